/*
 * Turns models into parameterised SQL and back, matching model property names to column names,
 * with columns passed as one comma-separated string such as "A,B". InsertSql, UpdateSql and Params
 * all split that string in the same order, so statement text and parameters built from the same
 * string line up name for name. SelectWhere and ExecuteTran run commands through the DalBase they
 * are given. ToModel maps each result row back onto a new model by reflection.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Text;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 模型与表之间按同名属性/列转换（插入、修改语句，参数，数据行转模型）
    /// </summary>
    internal static class DalModel
    {
        /// <summary>
        /// insert into 表(列) values (@列)
        /// </summary>
        public static string InsertSql(string table, string columns)
        {
            // Prefixing the first column with "@" and each later one after ",@" names the values.
            // For example, InsertSql("T", "A,B") gives "insert into T(A,B) values (@A,@B)".
            return string.Format("insert into {0}({1}) values (@{2})", table, columns, columns.Replace(",", ",@"));
        }

        /// <summary>
        /// update 表 set 列=@列 where 条件（条件参数排在列参数之后）
        /// </summary>
        public static string UpdateSql(string table, string columns, string where)
        {
            string[] cols = columns.Split(',');
            // Each column becomes "col=@col". For example, UpdateSql("T", "A,B", "Id=@Id") gives
            // "update T set A=@A,B=@B where Id=@Id", so the caller adds the where parameters after
            // the column ones.
            for (int i = 0; i < cols.Length; i++) cols[i] = cols[i] + "=@" + cols[i];
            return string.Format("update {0} set {1} where {2}", table, string.Join(",", cols), where);
        }

        /// <summary>
        /// 按列名取模型同名属性的值作参数，顺序同列名
        /// </summary>
        public static QueryParameterCollection Params(object model, string columns)
        {
            QueryParameterCollection parms = new QueryParameterCollection();
            foreach (string col in columns.Split(','))
            {
                // Each column must name a public property of the model. Values are read in column
                // order, so for "A,B" the collection holds @A, then @B.
                parms.Add("@" + col, model.GetType().GetProperty(col).GetValue(model, null));
            }
            return parms;
        }

        /// <summary>
        /// 参数：名称、值交替给出
        /// </summary>
        public static QueryParameterCollection Parms(params object[] nameValues)
        {
            QueryParameterCollection parms = new QueryParameterCollection();
            // Arguments are read in pairs: an even index holds a name and the next index holds its
            // value. For example, Parms("@Id", 5) adds one parameter; the count must be even for
            // every name to have a value.
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                parms.Add((string)nameValues[i], nameValues[i + 1]);
            }
            return parms;
        }

        /// <summary>
        /// select * from 表，条件为各非空值等于其同序的列
        /// </summary>
        public static DataSet SelectWhere(DalBase dal, string table, string columns, params string[] values)
        {
            // Starting from "1=1" lets each filter be appended as " and ...", whether or not any
            // filter comes before it.
            StringBuilder where = new StringBuilder("1=1");
            QueryParameterCollection parms = new QueryParameterCollection();
            string[] cols = columns.Split(',');
            for (int i = 0; i < cols.Length; i++)
            {
                // Values match columns by position, and there must be at least as many values as
                // columns. An empty or null value drops that column from the filter. For example,
                // columns "A,B" with values ("", "x") gives "select * from T where 1=1 and B=@B".
                if (string.IsNullOrEmpty(values[i])) continue;
                where.AppendFormat(" and {0}=@{0}", cols[i]);
                parms.Add("@" + cols[i], values[i]);
            }
            return dal.DataAccess.ExecuteDataset(string.Format("select * from {0} where {1}", table, where), parms);
        }

        /// <summary>
        /// 数据行转模型：同名列有值的属性才赋值
        /// </summary>
        public static T ToModel<T>(DataRow row) where T : new()
        {
            T model = new T();
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                // A property is skipped if it has no setter, has no column of the same name, or
                // holds a value whose text is empty. DBNull's text is empty, so database nulls
                // keep the property's default.
                if (!p.CanWrite || !row.Table.Columns.Contains(p.Name) || row[p.Name].ToString() == "") continue;
                // For a Nullable property the value is converted to the underlying type. For
                // example, an int? property receives Convert.ChangeType(value, typeof(int)).
                p.SetValue(model, Convert.ChangeType(row[p.Name], Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType), null);
            }
            return model;
        }

        /// <summary>
        /// 在一个事务中对每个模型执行同一语句，任一失败则全部回滚并抛出
        /// </summary>
        public static int ExecuteTran(DalBase dal, string sql, IEnumerable models, string columns)
        {
            int rows = 0;
            dal.Tran.Begin();
            try
            {
                foreach (object model in models)
                {
                    // Every model is bound through Params with the same column list, so the sql
                    // must use exactly those parameter names. The return value is the sum of each
                    // statement's affected-row count.
                    rows += dal.DataAccess.ExecuteNonQuery(sql, Params(model, columns));
                }
                dal.Tran.Commit();
                return rows;
            }
            catch
            {
                // Any failure rolls back the work already done for earlier models, and the bare
                // throw passes the original exception to the caller.
                dal.Tran.Rollback();
                throw;
            }
            finally
            {
                // This runs on success and on failure alike. It closes the connection and sets
                // IsLocalOpen back to true.
                dal.DataAccess.Close();
                dal.DataAccess.IsLocalOpen = true;
            }
        }
    }
}
