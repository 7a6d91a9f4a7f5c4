/*
 * Maps a type name given as text to the SQL Server or Oracle client's type enum; it is used when a
 * query parameter is built with an explicit type name. Input is trimmed and upper-cased before
 * matching, so " varchar " and "VarChar" both match VARCHAR. A null name throws
 * NullReferenceException from Trim.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;

namespace ZENROVIA.Financial.DBUtility
{
	/// <summary>
	/// Summary description for DbTypeEnum.
	/// </summary>
	public class DbTypeEnum
	{
        public static SqlDbType GetSqlTypeEnum(string dbType)
        {
            // Fourteen names are recognised; names such as NCHAR or SMALLINT are not listed and
            // take the default branch.
            switch (dbType.Trim().ToUpper())
            {
                case "BIT":
                    return SqlDbType.Bit;
                case "BINARY":
                    return SqlDbType.Binary;
                case "BIGINT":
                    return SqlDbType.BigInt;
                case "CHAR":
                    return SqlDbType.Char;
                case "DATETIME":
                    return SqlDbType.DateTime;
                case "DECIMAL":
                    return SqlDbType.Decimal;
                case "FLOAT":
                    return SqlDbType.Float;
                case "IMAGE":
                    return SqlDbType.Image;
                case "INT":
                    return SqlDbType.Int;
                case "MONEY":
                    return SqlDbType.Money;
               
                case "TEXT":
                    return SqlDbType.Text;
                
                case "TIMESTAMP":
                    return SqlDbType.Timestamp;
                case "VARCHAR":
                    return SqlDbType.VarChar;
                case "NVARCHAR":
                    return SqlDbType.NVarChar;
                // Unknown names fall back to BigInt, which is also default(SqlDbType).
                // SqlServerDataAccess treats that value as no explicit type and keeps the type
                // inferred from the parameter value.
                default:
                    return SqlDbType.BigInt;
            }

        }

        public static OracleType GetOracleTypeEnum(string dbType)
        {
            // Twelve names are recognised here, and they differ from the SQL Server list; for
            // example, INT32 and NUMBER match, but INT does not.
            switch (dbType.Trim().ToUpper())
            {
                case "BYTE":
                    return OracleType.Byte;
                case "CLOB":
                    return OracleType.Clob;
                case "INT32":
                    return OracleType.Int32;
                case "CHAR":
                    return OracleType.Char;
                case "DATETIME":
                    return OracleType.DateTime;
                case "DOUBLE":
                    return OracleType.Double;
                case "FLOAT":
                    return OracleType.Float;
                case "BLOB":
                    return OracleType.Blob;
                case "INT16":
                    return OracleType.Int16;
                case "NUMBER":
                    return OracleType.Number;
                case "TIMESTAMP":
                    return OracleType.Timestamp;
                case "VARCHAR":
                    return OracleType.VarChar;
                // Unknown names give the enum's zero value. OracleDataAccess applies the type only
                // when Enum.IsDefined accepts it; otherwise the provider keeps the type inferred
                // from the value.
                default:
                    return default(OracleType);
            }

        }

        public DbTypeEnum()
        {
        }
	}
}
