/*
 * Describes one stored-procedure parameter by its name, SqlDbType, direction and value. All four
 * are set in one constructor call, and each can be replaced later through its property.
 */
using System.Data;

namespace TELDARA.DATA
{
    /// <summary>
    /// 描述存储过程的参数传入类型以及输入参数、输出参数等
    /// </summary>
    public class SP_ArgsEntity
    {
        /// <summary>
        /// Stores the four values as given without any checks, so a null name or value is kept as
        /// is.
        /// </summary>
        public SP_ArgsEntity(string argsName, SqlDbType sqlDbType, ParameterDirection direction, object value)
        {
            this.argsName = argsName;
            this.sqlDbType = sqlDbType;
            this.direction = direction;
            this.value = value;
        }

        #region ArgsName
        private string argsName;
        /// <summary>
        /// 参数名
        /// </summary>
        public string ArgsName
        {
            get { return argsName; }
            set { argsName = value; }
        }
        #endregion

        #region SqlDbType
        private SqlDbType sqlDbType;
        /// <summary>
        /// 传入参数的数据类型
        /// </summary>
        public SqlDbType SqlDbType
        {
            get { return sqlDbType; }
            set { sqlDbType = value; }
        }
        #endregion

        #region Direction
        private ParameterDirection direction;
        /// <summary>
        /// 传入参数方向
        /// </summary>
        public ParameterDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }
        #endregion

        #region Value
        /// <summary>
        /// 参数值
        /// </summary>
        private object value;
        /// <summary>
        /// Typed as object so that any value fits; nothing here checks that it matches SqlDbType.
        /// </summary>
        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }
        #endregion
    }
}
