/*
 * Shared string constants that name common SQL Server stored-procedure parameters, so callers use
 * one spelling.
 */
namespace TELDARA.DATA
{
    /// <summary>
    /// SQLSERVER存储过程常用参数变量
    /// </summary>
    public class SP_ArgsField
    {
        /// <summary>
        /// Unlike the other constants, this name has no @ prefix, so it is not in SQL Server
        /// parameter form.
        /// </summary>
        public const string SpName = "SpName";
        public const string PageSize = "@PageSize";
        public const string PageIndex = "@PageIndex";
        public const string TableName = "@TableName";
        public const string PrimaryKey = "@PrimaryKey";
        public const string Columns = "@Columns";
        public const string Conditions = "@Conditions";
        public const string SortType = "@SortType";
        public const string Total = "@Total";
    }
}
