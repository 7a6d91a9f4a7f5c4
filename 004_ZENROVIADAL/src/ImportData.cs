/*
 * Does bulk data maintenance over two databases. It runs lists of SQL statements in one
 * transaction, either on the shared OleDb connection or on a MySQL connection built from a base64
 * system parameter. It also runs single statements while flagging key conflicts, and prunes
 * project and package group rows. The two public pruning methods first delete TableLog rows in
 * state 0, then keep only the projects whose UUIDs are still logged and delete the rest. Some of
 * the kept rows are recorded in the tables field, which DeleteRecord returns.
 */
namespace ZENROVIA.DAL
{
	using TELDARA.COLLECTIONS.KeyValue;
	using TELDARA.COLLECTIONS.KeyValue.Interface;
	using TELDARA.SYSTEM.String;
	using ZENROVIA.CommClass;
	using ZENROVIA.Comm;
	using ZENROVIA.Model;
	using ZENROVIA.Financial.DBUtility;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	using System.Data.OleDb;
	using System.Linq;
	using System.Text;
	using System.Windows.Forms;
	using MySql.Data.MySqlClient;

    /// <summary>
    /// 表数据导入
    /// </summary>
    public class ImportData : DalBase
    {
        /// <summary>
        /// Runs one statement on a caller-supplied command and returns true only when exactly one
        /// row is affected. The connection is opened if it is closed but is never closed here, so
        /// the caller owns it. An OleDbException with the error code treated as a primary key
        /// conflict returns false and sets pIsRepeatKey; any other error is logged and rethrown.
        /// </summary>
        public bool ExecuteSql(string pSql, OleDbCommand pCmd, ref bool pIsRepeatKey)
        {
            // Reset first so the flag is false on every path except the key conflict.
            pIsRepeatKey = false;
            if (string.IsNullOrEmpty(pSql))
            {
                throw new Exception("插入语句不能为空!");
            }
            if (pCmd == null)
            {
                throw new Exception("操作对象不能为空！");
            }
            if (pCmd.Connection.State == ConnectionState.Closed)
            {
                pCmd.Connection.Open();
            }
            bool isSucces = false;
            try
            {
                pCmd.CommandType = CommandType.Text;
                pCmd.CommandText = pSql;
                isSucces = (pCmd.ExecuteNonQuery() == 1);
                return isSucces;
            }
            catch (OleDbException ex)
            {
                if (ex.ErrorCode == -2147467259)//主键冲突
                {
                    pIsRepeatKey = true;
                    return isSucces;
                }
                DalBase.Log.Error(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                DalBase.Log.Error(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 根据传表的数量来判断是否用事务  用ole连接ACCESS 做了事务处理 
        /// </summary> 
        public bool SetTabelSQLOleDbTransaction(List<string> list)
        {
            OleDbTransaction trans = null;
            using (OleDbCommand sqlcom = new OleDbCommand())
            {
                try
                {
                    sqlcom.Connection = DALCommon.Connection;

                    sqlcom.Connection.Open();
                    trans = sqlcom.Connection.BeginTransaction();
                    sqlcom.Transaction = trans;
                    for (int i = 0; i < list.Count; i++)
                    {
                        sqlcom.CommandType = System.Data.CommandType.Text;
                        sqlcom.CommandText = list[i];
                        sqlcom.ExecuteNonQuery();
                    }

                    trans.Commit();

                    return true;
                }
                catch (System.Exception ex)
                {
                    // CommandText still holds the statement that failed, or is empty if the error
                    // came before the loop.
                    ZENROVIALog.Error("执行语句：" + sqlcom.CommandText + "时，出错！\n错误原因：" + ex.Message);
                    if (trans != null)
                    {
                        trans.Rollback();
                    }
                    throw ex;
                }
                finally
                {
                    if (sqlcom.Connection.State != ConnectionState.Closed)
                    {
                        sqlcom.Connection.Close();
                    }
                }
            }
        }


        /// <summary>
        /// 根据传表的数量来判断是否用事务  用mysqql 连接local
        /// </summary> 
        public bool SetTabelSQLMysqlTransaction(List<string> list)
        {
            // Uses the same transaction pattern as the OleDb version, but on a new MySqlConnection
            // whose connection string is the base64-decoded conStrxygh system parameter.
            MySqlTransaction trans = null;

            using (MySqlCommand sqlcom = new MySqlCommand())
            {
                try
                {
                    sqlcom.Connection = new MySqlConnection(BaseStr(SysConfig.GetSystemParamByName("conStrxygh")));
                    sqlcom.Connection.Open();
                    trans = sqlcom.Connection.BeginTransaction();
                    sqlcom.Transaction = trans;

                    for (int i = 0; i < list.Count; i++)
                    {
                        sqlcom.CommandType = System.Data.CommandType.Text;
                        sqlcom.CommandText = list[i];
                        sqlcom.ExecuteNonQuery();
                    }

                    trans.Commit(); 

                    return true;
                }
                catch (System.Exception ex)
                {
                    ZENROVIALog.Error("执行语句：" + sqlcom.CommandText + "时，出错！\n错误原因：" + ex.Message);
                    if (trans != null)
                    {
                        trans.Rollback();
                    }
                    throw ex;
                }
                finally
                {
                    if (sqlcom.Connection.State != ConnectionState.Closed)
                    {
                        sqlcom.Connection.Close();
                    }
                }
            }

        }
        /// <summary>
        /// 删除记录 并生成补录记录
        /// </summary>
        private IList<IDic<string, IDic<string, IDic<string, string>>>> tables = new List<IDic<string, IDic<string, IDic<string, string>>>>();
        /// <summary>
        /// 强制删除
        /// </summary> 
        public IList<IDic<string, IDic<string, IDic<string, string>>>> DeleteRecord()
        {
            // Deletes TableLog rows in state '0' and gathers the Table_UUID of each T_4_PROJ_INFO
            // log entry with State above 0. It passes them as an IN list to DeleteProject, which
            // deletes every T_4_Proj_Info row outside that list.
            if (DataAccess.IsClosed) DataAccess.Open();
            string sql = string.Format("delete from TableLog where State = '0'");
            int num = DataAccess.ExecuteNonQuery(sql);

            sql = string.Format("select * from TableLog where Table_Name ='{0}' and State > 0", "T_4_PROJ_INFO");
            IDataReader reader = DataAccess.ExecuteReader(sql);
            IList<string> UUIDList = new List<string>();

            while (reader.Read())
            {
                UUIDList.Add(reader["Table_UUID"].ToString());
            }

            string uuidformat = StringHelperInstance.Join(",", UUIDList.ToArray(), true);
            // With no logged UUIDs the list falls back to '', so the later delete removes every
            // project whose UUID is a non-empty value.
            if (string.IsNullOrEmpty(uuidformat)) uuidformat = "''";

            DeleteProject(uuidformat);

            return tables;
        }

        /// <summary>
        /// 权限维护时删除项目及没有权限的项目和包组
        /// </summary>
        /// <param name="id"></param>
        private void DeleteProject(string id)
        {

            // id must already be a formatted IN list. The snapshot reads the projects whose UUID
            // is in that list and stores Proj_Id and Create_Org_Id under each UUID. The delete
            // below removes projects not in the list, so the recorded rows are the ones kept.
            IList<string> projfolderlist = new List<string>();

            IDic<string, IDic<string, IDic<string, string>>> dictable = new Dic<string, IDic<string, IDic<string, string>>>();
            IDic<string, IDic<string, string>> dicprojList = new Dic<string, IDic<string, string>>();

            /*备份删除数据表*/
            string sql = string.Format("select * from T_4_Proj_Info where UUID in({0})", id);
            IDataReader reader = DataAccess.ExecuteReader(sql);
            while (reader.Read())
            {
                string uuid = reader["UUID"].ToString();
                string projId = reader["Proj_Id"].ToString();
                string create_Org_Id = reader["Create_Org_Id"].ToString();
                projfolderlist.Add(projId);
                IDic<string, string> dictionary = new Dic<string, string>();
                dictionary["Proj_Id"] = projId;
                dictionary["Create_Org_Id"] = create_Org_Id;
                dicprojList.Add(uuid, dictionary);
            }
            dictable.Add("T_4_Proj_Info", dicprojList);
            tables.Add(dictable);

            string projidformat = StringHelperInstance.Join(",", projfolderlist.ToArray(), true);
            if (string.IsNullOrEmpty(projidformat)) projidformat = "''";
            sql = string.Format("delete from T_4_Proj_Info where UUID not in({0})", id);
            int num = DataAccess.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 删除 不满足的包组表
        /// </summary>
        /// <param name="id"></param>
        private void DeletePackgroup(string id)
        {
            // Records the T_3_PackGroup_Info rows whose Proj_Id is in the given IN list, storing
            // Proj_Id and PackGroup_Id under each UUID. It then deletes the package groups whose
            // Proj_Id is outside that list.
            IDic<string, IDic<string, IDic<string, string>>> dictable = new Dic<string, IDic<string, IDic<string, string>>>();
            IDic<string, IDic<string, string>> dicpackList = new Dic<string, IDic<string, string>>();

            /*备份删除数据表*/
            string sql = string.Empty;
            sql = string.Format("select * from T_3_PackGroup_Info where Proj_Id in({0})", id);
            IDataReader reader = DataAccess.ExecuteReader(sql);
            while (reader.Read())
            {
                string uuid = reader["UUID"].ToString();
                string projId = reader["Proj_Id"].ToString();
                string packageGroupId = reader["PackGroup_Id"].ToString();
                IDic<string, string> dictionary = new Dic<string, string>();
                dictionary["Proj_Id"] = projId;
                dictionary["PackGroup_Id"] = packageGroupId;
                dicpackList.Add(uuid, dictionary);
            }
            dictable.Add("T_3_PackGroup_Info", dicpackList);
            tables.Add(dictable);
            sql = string.Format("delete from T_3_PackGroup_Info where Proj_Id not in({0})", id);
            int num = DataAccess.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 3阶升级到4阶时候删除项目及没有权限的项目和包组
        /// </summary>
        public void DeleteProject()
        {
            // Prunes the third-stage tables. It deletes state-0 TableLog rows and keeps only the
            // T_3_Proj_Info rows whose UUID is logged for T_3_PROJ_INFO with State above 0. It
            // then deletes package groups whose Proj_Id is not among the kept projects.
            IDic<string, IDic<string, IList<string>>> dictable = new Dic<string, IDic<string, IList<string>>>();
            IDic<string, IList<string>> dicprojList = new Dic<string, IList<string>>();

            if (DataAccess.IsClosed) DataAccess.Open();

            string sql = string.Empty;
            int num = 0;

            sql = string.Format("delete from TableLog where State ={0}", 0);
            num = DataAccess.ExecuteNonQuery(sql);

            sql = string.Format("select * from TableLog where Table_Name ='{0}' and State > 0", "T_3_PROJ_INFO");
            IDataReader reader = DataAccess.ExecuteReader(sql);
            IList<string> UUIDList = new List<string>();

            while (reader.Read())
            {
                UUIDList.Add(reader["Table_UUID"].ToString());
            }

            string uuidformat = StringHelperInstance.Join(",", UUIDList.ToArray(), true);
            if (string.IsNullOrEmpty(uuidformat)) uuidformat = "''";


            //项目处理
            sql = string.Format("select * from T_3_Proj_Info where UUID in({0})", uuidformat);
            reader = DataAccess.ExecuteReader(sql);
            IList<string> projfolderlist = new List<string>();
            while (reader.Read())
            {
                string projid = reader["Proj_Id"].ToString();
                string create_OrgId = reader["Create_Org_Id"].ToString();
                projfolderlist.Add(projid);

                // Proj_Id and Create_Org_Id are parallel lists: the same index in both belongs to
                // one project row. Both keys are created together on the first row.
                if (dicprojList.ContainsKey("Proj_Id"))
                {
                    dicprojList["Proj_Id"].Add(projid);
                    dicprojList["Create_Org_Id"].Add(create_OrgId);
                }
                else
                {
                    IList<string> proj_ids =new List<string>();
                    proj_ids.Add(projid);
                    IList<string> create_OrgIds = new List<string>();
                    create_OrgIds.Add(create_OrgId);
                    dicprojList.Add("Proj_Id", proj_ids);
                    dicprojList.Add("Create_Org_Id", create_OrgIds);
                }
                
            }
            dictable.Add("T_3_Proj_Info", dicprojList);
            string projidformat = StringHelperInstance.Join(",", projfolderlist.ToArray(), true);
            sql = string.Format("delete from T_3_Proj_Info where UUID not in({0})", uuidformat);
            if (string.IsNullOrEmpty(projidformat)) projidformat = "''";
            num = DataAccess.ExecuteNonQuery(sql);

            //包组处理
            sql = string.Format("delete from T_3_PackGroup_Info where Proj_Id not in({0})", projidformat);
            num = DataAccess.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 一次性删除更新本地
        /// </summary>
        public bool ClertTableList()
        {
            List<string> sqlList = new List<string>();

            // With an empty list, this opens the OleDb connection, commits an empty transaction,
            // closes the connection and returns true.
            return SetTabelSQLOleDbTransaction(sqlList);

        }



        /// <summary>
        /// 加载对应的表
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <returns>datatable</returns>
        public DataTable getDataTableByTableName(string TableName)
        {
            // TableName is concatenated into the SQL unchanged; the first result table holds every
            // column of that table.
            return DataAccess.ExecuteDataset("select * from " + TableName).Tables[0];
        }

        /// <summary>
        /// 加载对应的表
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <returns>datatable</returns>
        public DataTable getDataTableByTableName(string TableName, string Columents)
        {
            // Selects every column of the named table and returns the first result table.
            return DataAccess.ExecuteDataset("select *  from " + TableName).Tables[0];
        }

        private static string BaseStr(string _basestr)
        {
            string _result = string.Empty;
            // Throws FormatException when the text is not valid base64. The bytes are read with
            // Encoding.Default, whose code page depends on the runtime and machine.
            byte[] barray = Convert.FromBase64String(_basestr);
            _result = Encoding.Default.GetString(barray);
            return _result;
        }

    }
}
