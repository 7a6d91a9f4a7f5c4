/*
 * Reads and updates bid registration rows in T_4_BidTender_Sign for the bidding workflow, together
 * with supplier sign-in rows in T_4_Supply_Sign and qualification results in T_4_SupperQua. Most
 * queries are built as SQL text: filter values go through SqlText and sit inside single quotes,
 * while the update statements pass values through QueryParameterCollection or OleDbParameter
 * placeholders. Instance methods run on the inherited DataAccess object, and several of them open
 * it first when it is closed. The static methods run through DALCommon.SelectTableData instead.
 * The single-record readers map rows through DataRowToModel, and GetBidTenderFileByID takes its
 * parameter column types from InsertFields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using ZENROVIA.Model.New_Model;
using ZENROVIA.CommClass;
using System.Data.OleDb;
using ZENROVIA.Model;
using ZENROVIA.Financial.DBUtility;
using TELDARA.LOG;

namespace ZENROVIA.DAL.New_DAL
{
    /// <summary>
    /// Data access for sign-up rows keyed by project id, package id (Proj_Items_Id, which callers
    /// also call pack group id) and supplier id. The read methods differ in what they return when
    /// nothing matches: some return null, some an empty model, and some the raw DataSet.
    /// </summary>
    public class DAL_T_4_BidTender_Sign : DalBase
    {
        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 获取投标价格信息（用于开标）
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="scheId"></param>
        /// <param name="packId"></param>
        /// <param name="supId"></param>
        /// <returns></returns>
        public DataSet GetBidTenderOpenInfo(string projId, string scheId, string packId, string supId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT distinct  a.Item_No,a.BidTender_Brand_Nm,a.Sign_Id, b.Purchase_Item_Nm , c.Price_Level_Id,c.Price_Lower ,c.Price_Upper,c.BidTender_Discount,d.PackGroup_Nm,d.PackGroup_No  FROM  ");
            strSql.Append("(((T_4_BidTender_Sign a LEFT JOIN T_1_PURCHASE_ITEM b ON a.Item_No=b.Purchase_Item_No)  ");
            // Subquery c joins the scheme's price levels to their discounts, so an item keeps a
            // row for each price level even when no discount has been entered.
            strSql.Append("LEFT JOIN (SELECT Price_Lower,Price_Upper,Items_Id, t.Price_Level_Id,BidTender_Discount FROM T_4_Sche_Price_Level t LEFT JOIN T_4_BidTender_Discount s ");
            strSql.AppendFormat(" ON t.Price_Level_Id  = s.Price_Level_Id WHERE t.Sche_Id = '{0}') c ON a.Item_No=c.Items_Id)", SqlText(scheId));
            // The joins are nested in parentheses, the form Access SQL needs when more than two
            // tables are joined in one FROM clause.
            strSql.Append(" LEFT JOIN T_4_Proj_Items d ON a.Proj_Items_Id =d.Proj_Items_Id) ");
            strSql.AppendFormat(" WHERE a.Proj_Id  = '{0}' ", SqlText(projId));
            strSql.AppendFormat(" AND a.Supply_Id  = '{0}'", SqlText(supId));
            strSql.AppendFormat(" AND a.Proj_Items_Id  = '{0}' order by c.Price_Lower ,b.Purchase_Item_Nm  asc", SqlText(packId));
            try
            {
                // Opens the shared connection only when it is closed, so a connection the caller
                // already has open is reused.
                if (DataAccess.IsClosed) DataAccess.Open();
                DataSet ds = DataAccess.ExecuteDataset(strSql.ToString());
                // The SQL text is logged at debug level only after the query has run without
                // throwing.
                TELDARA.LOG.TextLog.Instance.WriteDebugLog(strSql.ToString());
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) return ds;
                return null;
            }
            catch (Exception ex)
            {
                // The full SQL and the provider message go to the log, while the caller gets only
                // a generic message, so the details of a failure have to be looked up in the log.
                DalBase.Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n错误原因为：" + ex.Message);
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
        }

        /// <summary>
        /// Marks the sign-up rows of one project package as state '30' and stores the file id.
        /// There is no supplier filter, so every supplier's row in that package changes. Returns
        /// true when at least one row was updated.
        /// </summary>
        public bool Update(string file, string proj_Id, string proj_Items_Id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_4_BidTender_Sign set BidTender_State = '30', ");
            strSql.Append("file_id=@file_id ");
            strSql.Append(" where  Proj_Id=@Proj_Id and Proj_Items_Id=@Proj_Items_Id");
            QueryParameterCollection parameters = new QueryParameterCollection();
            parameters.Add("@file_id", file);
            parameters.Add("@Proj_Id", proj_Id);
            parameters.Add("@Proj_Items_Id", proj_Items_Id);

            int rowCount = this.DataAccess.ExecuteNonQuery(strSql.ToString(), parameters);
            if (rowCount > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Updates the contact name and phone on the single supplier's row for a project package,
        /// matched on project, package and supplier. Returns false when no row matched.
        /// </summary>
        public bool Update(T_4_BidTender_Sign model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_4_BidTender_Sign set Contact_Nm = @Contact_Nm, ");
            strSql.Append("Contact_Tel=@Contact_Tel ");
            strSql.Append(" where  Proj_Id=@Proj_Id and Proj_Items_Id=@Proj_Items_Id and supply_id = @supply_id");
            QueryParameterCollection parameters = new QueryParameterCollection();
            parameters.Add("@Contact_Nm", model.Contact_Nm);
            parameters.Add("@Contact_Tel", model.Contact_Tel);
            parameters.Add("@Proj_Id", model.Proj_Id);
            parameters.Add("@Proj_Items_Id", model.Proj_Items_Id);
            parameters.Add("@supply_id", model.Supply_Id);

            int rowCount = this.DataAccess.ExecuteNonQuery(strSql.ToString(), parameters);
            if (rowCount > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Loads all sign-up rows of a project whose package id is in the given list and returns
        /// them as models, or an empty list when none match. The list must hold at least one id,
        /// because with none the IN clause is empty.
        /// </summary>
        public IList<T_4_BidTender_Sign> GetModel(string Proj_Id, IList<string> packgroupID)
        {
            string tempStr = string.Empty;
            for (int i = 0; i < packgroupID.Count; i++)
            {
                // The last id gets no trailing comma, for example ["P1","P2"] builds 'P1','P2'.
                if ((i + 1) == packgroupID.Count)
                    tempStr += string.Format("'{0}'", SqlText(packgroupID[i]));
                else
                    tempStr += string.Format("'{0}',", SqlText(packgroupID[i]));
            }
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select  UUID,SIGN_ID,PROJ_ID,SIGN_DATE,SUPPLY_ID,SUPPLY_NM,IF_ORIGINAL,PROJ_ITEMS_ID,ITEM_NO,BIDTENDER_BRAND_NM,BIDTENDER_BRAND_ID,CONTACT_NM,CONTACT_TEL,BIDTENDER_STATE,IF_QUA_PASS,IF_BIDCONFIRM,FILE_ID,QUA_FILE_ID,Cert_No from T_4_BidTender_Sign where Proj_Id='{0}' and Proj_Items_Id in ({1})", SqlText(Proj_Id), tempStr);
            DataSet ds = this.DataAccess.ExecuteDataset(strSql.ToString());

            IList<T_4_BidTender_Sign> lstModel = new List<T_4_BidTender_Sign>();
            // Indexing Tables[0] requires the DataSet to hold at least one table.
            if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    lstModel.Add(DataRowToModel(dt.Rows[j]));
                }
            }
            return lstModel;
        }

        /// <summary>
        /// Returns the raw DataSet of sign-up rows for one project package without mapping them and
        /// without checking for rows.
        /// </summary>
        public DataSet GetModel(string Proj_Id, string packgroupID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select  UUID,SIGN_ID,PROJ_ID,SIGN_DATE,SUPPLY_ID,SUPPLY_NM,IF_ORIGINAL,PROJ_ITEMS_ID,ITEM_NO,BIDTENDER_BRAND_NM,BIDTENDER_BRAND_ID,CONTACT_NM,CONTACT_TEL,BIDTENDER_STATE,IF_QUA_PASS,IF_BIDCONFIRM,FILE_ID,QUA_FILE_ID,Cert_No from T_4_BidTender_Sign where Proj_Id='{0}' and Proj_Items_Id ='{1}'", SqlText(Proj_Id), SqlText(packgroupID));
            return this.DataAccess.ExecuteDataset(strSql.ToString());
        }

        /// <summary>
        /// Finds one supplier's sign-up in a project across all packages. Only the first returned
        /// row is mapped, and because the query has no ORDER BY, which package's row that is
        /// depends on the database when the supplier joined several packages.
        /// </summary>
        public T_4_BidTender_Sign GetModelByProjId(string proj_Id, string supply_Id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select  UUID,SIGN_ID,PROJ_ID,SIGN_DATE,SUPPLY_ID,SUPPLY_NM,IF_ORIGINAL,PROJ_ITEMS_ID,ITEM_NO,BIDTENDER_BRAND_NM,BIDTENDER_BRAND_ID,CONTACT_NM,CONTACT_TEL,BIDTENDER_STATE,IF_QUA_PASS,IF_BIDCONFIRM,FILE_ID,QUA_FILE_ID,Cert_No from T_4_BidTender_Sign where Proj_Id='{0}'  and Supply_Id='{1}'", SqlText(proj_Id), SqlText(supply_Id));

            DataSet ds = this.DataAccess.ExecuteDataset(strSql.ToString());
            if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                // No match yields a new, unfilled model rather than null, so callers must inspect
                // its fields to tell that nothing was found.
                return new T_4_BidTender_Sign();
            }
        }

        /// <summary>
        /// Finds the sign-up row of one supplier in one project package, or returns an empty model
        /// when there is none.
        /// </summary>
        public T_4_BidTender_Sign GetModelByProjId(string proj_Id, string packgroupID, string supply_Id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select UUID,SIGN_ID,PROJ_ID,SIGN_DATE,SUPPLY_ID,SUPPLY_NM,IF_ORIGINAL,PROJ_ITEMS_ID,ITEM_NO,BIDTENDER_BRAND_NM,BIDTENDER_BRAND_ID,CONTACT_NM,CONTACT_TEL,BIDTENDER_STATE,IF_QUA_PASS,IF_BIDCONFIRM,FILE_ID,QUA_FILE_ID,Cert_No from T_4_BidTender_Sign where Proj_Id='{0}' and Proj_Items_Id ='{1}' and Supply_Id='{2}'", SqlText(proj_Id), SqlText(packgroupID), SqlText(supply_Id));

            DataSet ds = this.DataAccess.ExecuteDataset(strSql.ToString());
            if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return new T_4_BidTender_Sign();
            }
        }


        /// <summary>
        /// Same lookup as above, but the package must be one of several ids. Only the first
        /// distinct row is mapped.
        /// </summary>
        public T_4_BidTender_Sign GetModelByProjId(string proj_Id, List<string> packgroupID, string supply_Id)
        {
            StringBuilder strSql = new StringBuilder();
            string tempIds = string.Empty;
            foreach (string packId in packgroupID)
            {
                // Every id is followed by a comma, and TrimEnd removes the last one, so ["A","B"]
                // builds 'A','B'. An empty list builds an empty IN clause.
                tempIds += "'" + SqlText(packId) + "',";
            }
            strSql.AppendFormat("select distinct UUID,SIGN_ID,PROJ_ID,SIGN_DATE,SUPPLY_ID,SUPPLY_NM,IF_ORIGINAL,PROJ_ITEMS_ID,ITEM_NO,BIDTENDER_BRAND_NM,BIDTENDER_BRAND_ID,CONTACT_NM,CONTACT_TEL,BIDTENDER_STATE,IF_QUA_PASS,IF_BIDCONFIRM,FILE_ID,QUA_FILE_ID,Cert_No from T_4_BidTender_Sign where Proj_Id='{0}' and Proj_Items_Id in ({1}) and Supply_Id='{2}'", SqlText(proj_Id), tempIds.TrimEnd(','), SqlText(supply_Id));

            DataSet ds = this.DataAccess.ExecuteDataset(strSql.ToString());
            if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return new T_4_BidTender_Sign();
            }
        }

        /// <summary>
        /// Copies the columns of a sign-up row into a new model. A null row yields an empty model.
        /// Each column read must exist in the row, or the DataRow indexer throws, so rows must come
        /// from a query that selects all of them. The select lists in this class do.
        /// </summary>
        public T_4_BidTender_Sign DataRowToModel(DataRow row)
        {
            T_4_BidTender_Sign model = new T_4_BidTender_Sign();

            if (row != null)
            {
                // Database NULLs come back as DBNull.Value, not null, so these checks pass for
                // them. DBNull.ToString() then gives an empty string.
                if (row["UUID"] != null)
                {
                    model.UUID = row["UUID"].ToString();
                }
                if (row["Sign_Id"] != null)
                {
                    model.Sign_Id = row["Sign_Id"].ToString();
                }
                if (row["Proj_Id"] != null)
                {
                    model.Proj_Id = row["Proj_Id"].ToString();
                }
                // The extra empty-string test is what skips NULL dates. A non-empty value is
                // parsed with the current culture, and text that cannot be parsed throws
                // FormatException.
                if (row["Sign_Date"] != null && row["Sign_Date"].ToString() != "")
                {
                    model.Sign_Date = DateTime.Parse(row["Sign_Date"].ToString());
                }
                if (row["Supply_Id"] != null)
                {
                    model.Supply_Id = row["Supply_Id"].ToString();
                }
                if (row["Supply_Nm"] != null)
                {
                    model.Supply_Nm = row["Supply_Nm"].ToString();
                }
                if (row["If_Original"] != null)
                {
                    model.If_Original = row["If_Original"].ToString();
                }
                if (row["Proj_Items_Id"] != null)
                {
                    model.Proj_Items_Id = row["Proj_Items_Id"].ToString();
                }
                if (row["Item_No"] != null)
                {
                    model.Item_No = row["Item_No"].ToString();
                }
                if (row["BidTender_Brand_Nm"] != null)
                {
                    model.BidTender_Brand_Nm = row["BidTender_Brand_Nm"].ToString();
                }
                if (row["BidTender_Brand_Id"] != null)
                {
                    model.BidTender_Brand_Id = row["BidTender_Brand_Id"].ToString();
                }
                if (row["Contact_Nm"] != null)
                {
                    model.Contact_Nm = row["Contact_Nm"].ToString();
                }
                if (row["Contact_Tel"] != null)
                {
                    model.Contact_Tel = row["Contact_Tel"].ToString();
                }
                if (row["BidTender_State"] != null)
                {
                    model.BidTender_State = row["BidTender_State"].ToString();
                }
                if (row["File_ID"] != null)
                {
                    model.File_ID = row["File_ID"].ToString();
                }
                if (row["QUA_FILE_ID"] != null)
                {
                    // The column QUA_FILE_ID maps to the property Qua_File_Id, so the casing
                    // differs between the two.
                    model.Qua_File_Id = row["QUA_FILE_ID"].ToString();
                }
                if (row["Cert_No"] != null)
                {
                    model.Cert_No = row["Cert_No"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// 获取投标报价文件信息
        /// </summary>
        /// <param name="projId"></param>
        /// <returns></returns>
        public DataTable GetBidTenderInfo(string projId)
        {
            StringBuilder strSql = new StringBuilder();
            // Both joins are INNER, so a sign-up without a matching attachment is left out.
            // FileFullName joins id and type, so file id F01 with type pdf gives F01.pdf.
            strSql.Append("SELECT a.*,b.File_Name AS File_Name,b.File_Type AS File_Type,a.File_id+'.'+b.File_Type AS FileFullName, b.Attach_Id FROM ((T_4_BidTender_Sign a INNER JOIN T_4_Attach_Files b ON a.File_Id=b.Attach_Id) ");
            // Packages whose Pack_State is '16' are excluded through this subquery.
            strSql.AppendFormat(" INNER JOIN (SELECT Proj_Items_Id FROM T_4_Proj_Items t WHERE t.Proj_Id = '{0}' AND t.Pack_State<>'16') c ON a.Proj_Items_Id = c.Proj_Items_Id) ", SqlText(projId));
            strSql.AppendFormat("where a.Proj_Id  = '{0}'", SqlText(projId));

            if (DataAccess.IsClosed) DataAccess.Open();
            DataSet ds = DataAccess.ExecuteDataset(strSql.ToString());
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) return ds.Tables[0];
            return null;
        }

        /// <summary>
        /// 根据fileid获取投标报价信息
        /// </summary>
        /// <param name="pfileId">财审文件编号</param>
        /// <param name="pProjId">项目编号</param>
        /// <returns>DataSet</returns>
        public static DataSet GetBidTenderFileByID(string pFileId,string pProjId,string pPackGroupId,string pOrgId)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                string sql = "SELECT DISTINCT a.*,b.File_Name AS File_Name,b.File_Type AS File_Type,a.File_id+'.'+b.File_Type AS FileFullName  FROM T_4_BidTender_Sign a INNER JOIN T_4_Attach_Files b ON a.File_Id=b.Attach_Id ";

                IList<OleDbParameter> lParam = new List<OleDbParameter>();
                OleDbParameter oParam = null;
                if (!string.IsNullOrEmpty(pFileId))
                {
                    // The first condition added starts without "and", and each later one is
                    // prefixed with it. The StringBuilder length tells which case applies.
                    strSql.Append(strSql.Length > 0 ? " and a.File_Id = @File_Id" : " a.File_Id = @File_Id");
                    // The parameter type comes from InsertFields, which builds a fresh dictionary
                    // on each access. The key must match its spelling there exactly, or the lookup
                    // throws KeyNotFoundException.
                    oParam = new OleDbParameter("@File_Id", InsertFields["File_Id"]);
                    oParam.Value = pFileId;
                    // Parameters are added in the same order as their placeholders are appended,
                    // which keeps them aligned when the OLE DB provider binds them by position.
                    lParam.Add(oParam);
                }
                if (!string.IsNullOrEmpty(pProjId))
                {
                    strSql.Append(strSql.Length > 0 ? " and a.Proj_Id = @Proj_Id" : " a.Proj_Id = @Proj_Id");
                    oParam = new OleDbParameter("@Proj_Id", InsertFields["Proj_Id"]);
                    oParam.Value = pProjId;
                    lParam.Add(oParam);
                }
                if (!string.IsNullOrEmpty(pPackGroupId))
                {
                    strSql.Append(strSql.Length > 0 ? " and a.Proj_Items_Id = @Proj_Items_Id" : " a.Proj_Items_Id = @Proj_Items_Id");
                    oParam = new OleDbParameter("@Proj_Items_Id", InsertFields["Proj_Items_Id"]);
                    oParam.Value = pPackGroupId;
                    lParam.Add(oParam);
                }
                if (!string.IsNullOrEmpty(pOrgId))
                {
                    strSql.Append(strSql.Length > 0 ? " and a.Supply_Id = @Supply_Id" : " a.Supply_Id = @Supply_Id");
                    oParam = new OleDbParameter("@Supply_Id", InsertFields["Supply_Id"]);
                    oParam.Value = pOrgId;
                    lParam.Add(oParam);
                }
                // WHERE is attached only when at least one filter was added, so an empty filter
                // set does not leave a dangling keyword.
                if (strSql.Length > 0)
                {
                    sql = sql + " WHERE " + strSql.ToString();
                }
                DataSet ds = null;
                ds = DALCommon.SelectTableData(sql, lParam);
                return ds;
            }
            catch (Exception ex)
            {
                // The error is logged and then rethrown to the caller.
                ZENROVIA.CommClass.DalBase.Log.Error(ex);
                throw ex;
            }
        }


        public bool UpdateModel(string projId, string packageGroupId, string supplyId,int EncryptState)
        {
            return false;
        }

        /// <summary>
        /// 插入投标资料
        /// </summary>
        public static IDictionary<string, OleDbType> InsertFields
        {
            get
            {
                IDictionary<string, OleDbType> columns = new Dictionary<string, OleDbType>();
                columns.Add("File_Id", OleDbType.VarChar);
                columns.Add("Proj_Id", OleDbType.VarChar);
                columns.Add("Proj_Items_Id", OleDbType.VarChar);
                columns.Add("Supply_Id", OleDbType.VarChar);
                columns.Add("File_Url", OleDbType.VarChar);
                columns.Add("Start_Date", OleDbType.DBDate);
                columns.Add("File_State", OleDbType.VarChar);

                return columns;
            }
        }


        /// <summary>
        /// 供应商是否已签到
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool IsSupplySign(T_4_Supply_Sign model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from T_4_Supply_Sign ");
            strSql.Append(" where Supply_Id = '" + SqlText(model.SUPPLY_ID) + "'");
            strSql.Append(" and Proj_Id = '" + SqlText(model.PROJ_ID) + "'");
            strSql.Append(" and PackGroup_Id ='" + SqlText(model.PACKGROUP_ID) + "'");
            DataSet ds = DataAccess.ExecuteDataset(strSql.ToString());
            return ds.Tables[0].Rows.Count > 0;
        }
        /// <summary>
        /// 供应商签到信息入库
        /// </summary>
        /// <param name="model"></param>        
        /// <returns></returns>
        public bool InsertSupplySign(T_4_Supply_Sign model, DateTime time)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" insert into T_4_Supply_Sign ");
            strSql.Append(" (UUID,Supply_Id,Proj_Id,Sign_Date,Sign_State,PackGroup_Id,Remarks)");
            strSql.Append(" values ");
            strSql.AppendFormat("('{0}','{1}','{2}','{3}','{4}','{5}','{6}')",
                SqlText(model.UUID), SqlText(model.SUPPLY_ID), SqlText(model.PROJ_ID), time, SqlText(model.SIGN_STATE), SqlText(model.PACKGROUP_ID), SqlText(model.REMARKS));
            return DataAccess.ExecuteNonQuery(strSql.ToString()) > 0;
        }

        /// <summary>
        /// 获取供应商签到信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataSet GetSupplyInfo(T_4_Supply_Sign model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from T_4_Supply_Sign ");
            strSql.Append(" where Supply_Id = '" + SqlText(model.SUPPLY_ID) + "'");
            strSql.Append(" and Proj_Id = '" + SqlText(model.PROJ_ID) + "'");

            if (!string.IsNullOrEmpty(model.PACKGROUP_ID))
            {
                strSql.Append(" and PackGroup_Id ='" + SqlText(model.PACKGROUP_ID) + "'");
            }
            return DataAccess.ExecuteDataset(strSql.ToString());
        }

        /// <summary>
        /// 获取供应商签到信息
        /// </summary>
        /// <param name="ProjectID"></param>
        /// <param name="PackGroupID"></param>
        /// <returns></returns>
        public DataSet GetSupplyListInfo(string ProjectID, string PackGroupID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select b.Supply_Nm,b.Contact_Tel as Supply_Tel,c.Sign_Date,c.Sign_State,b.Sign_Id,b.Supply_Id,b.proj_id,b.Proj_Items_Id as PackGroup_Id,c.Remarks,'' as IF_PAY,b.File_ID ");
            strSql.Append(" from (T_4_BidTender_Sign as b ");
            // The LEFT JOIN keeps suppliers that have registered but not signed in. Their
            // Sign_Date, Sign_State and Remarks come back as NULL, and IF_PAY is always an empty
            // constant column.
            strSql.Append(" left join T_4_Supply_Sign as c on b.proj_id = c.proj_Id  and b.Proj_Items_Id=c.PackGroup_Id and b.Supply_Id=c.Supply_Id)");
            strSql.Append(" where b.Proj_Id='" + SqlText(ProjectID) + "'");
            // PackGroupID must not be null, since its Length is read. An empty string returns
            // every package of the project.
            if (PackGroupID.Length > 0)
            {
                strSql.Append(" and b.Proj_Items_Id='" + SqlText(PackGroupID) + "'");
            }
            return DataAccess.ExecuteDataset(strSql.ToString());
        }

        /// <summary>
        /// 获取供应商签到信息  20150421
        /// </summary>
        /// <param name="ProjectID"></param>
        /// <param name="PackGroupID"></param>
        /// <returns></returns>
        public DataSet GetSupplyListInfo(string ProjectID, List<string> PackGroupID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select b.Supply_Nm,b.Contact_Tel as Supply_Tel,c.Sign_Date,c.Sign_State,b.Sign_Id,b.Supply_Id,b.proj_id,b.Proj_Items_Id as PackGroup_Id,c.Remarks,'' as IF_PAY,b.File_ID,t.PackGroup_Nm, t.BidOpen_Begin_Date ");
            strSql.Append(" from ((T_4_BidTender_Sign  b ");
            strSql.Append(" left join T_4_Supply_Sign  c on b.proj_id = c.proj_Id  and b.Proj_Items_Id=c.PackGroup_Id and b.Supply_Id=c.Supply_Id) ");
            // Subquery t pairs each project's bid-opening date with its packages, so both columns
            // are matched on project and package.
            strSql.Append(" left join (select m.BidOpen_Begin_Date ,n.PackGroup_Nm ,n.Proj_Id ,n.Proj_Items_Id  from T_4_Proj_Info  m left join T_4_Proj_Items  n on m.Proj_Id = n.Proj_Id )  t on b.proj_id = t.proj_Id  and b.Proj_Items_Id=t.Proj_Items_Id ) ");
            strSql.Append(" where b.Proj_Id='" + SqlText(ProjectID) + "'");
            if (PackGroupID.Count > 0)
            {
                string str = string.Empty;
                foreach (var item in PackGroupID)
                {
                    str += "'" + SqlText(item) + "',";
                }
                strSql.Append(" and b.Proj_Items_Id in (" + str.TrimEnd(',') + ")");
            }
            return DataAccess.ExecuteDataset(strSql.ToString());
        }

        /// <summary>
        /// 获取投标报价文件信息
        /// </summary>
        /// <param name="pfileId">财审文件编号</param>
        /// <param name="pProjId">项目编号</param>
        /// <returns>DataSet</returns>
        public static DataSet GetSupplyById(string pProjId, string pPackGroupId, string pSupplyId, string pFileId)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT c.*,d.File_Id,d.Proj_Id,d.Proj_Items_Id,d.Supply_Id,d.File_Type,d.FileFullName ");
                strSql.Append("FROM T_4_BidTender_Sign c ");
                // Subquery d holds sign-up rows joined to their attachment files. The RIGHT JOIN
                // keeps every row of d and adds row c with the same supplier, project and package.
                strSql.Append("RIGHT JOIN ( ");
                strSql.Append("SELECT a.*,b.File_Name AS File_Name,b.File_Type AS File_Type,a.File_id+'.'+b.File_Type AS FileFullName  FROM T_4_BidTender_Sign a INNER JOIN ");
                strSql.Append("T_4_Attach_Files b ON a.File_Id=b.Attach_Id ) d ON c.supply_id=d.Supply_Id  and c.proj_id= d.proj_id and c.proj_items_id = d.proj_items_id ");


                // WHERE is always appended, so at least one of the four filters has to be
                // non-empty for the statement to be complete.
                strSql.Append(" WHERE ");
                StringBuilder strWhere = new StringBuilder();
                IList<OleDbParameter> lParam = new List<OleDbParameter>();
                OleDbParameter oParam = null;

                if (!string.IsNullOrEmpty(pProjId))
                {
                    strWhere.Append(strWhere.Length > 0 ? " and d.Proj_Id = @Proj_Id" : " d.Proj_Id = @Proj_Id");
                    oParam = new OleDbParameter("@Proj_Id", OleDbType.VarChar);
                    oParam.Value = pProjId;
                    lParam.Add(oParam);
                }
                if (!string.IsNullOrEmpty(pPackGroupId))
                {
                    strWhere.Append(strWhere.Length > 0 ? " and d.Proj_Items_Id = @PackGroup_Id" : "  d.Proj_Items_Id = @PackGroup_Id");
                    oParam = new OleDbParameter("@PackGroup_Id", OleDbType.VarChar);
                    oParam.Value = pPackGroupId;
                    lParam.Add(oParam);
                }
                if (!string.IsNullOrEmpty(pSupplyId))
                {
                    strWhere.Append(strWhere.Length > 0 ? " and d.Supply_Id = @Supply_Id" : "  d.Supply_Id = @Supply_Id");
                    oParam = new OleDbParameter("@Supply_Id", OleDbType.VarChar);
                    oParam.Value = pSupplyId;
                    lParam.Add(oParam);
                }
                if (!string.IsNullOrEmpty(pFileId))
                {
                    strWhere.Append(strWhere.Length > 0 ? " and d.File_Id = @File_Id" : "  d.File_Id = @File_Id");
                    oParam = new OleDbParameter("@File_Id", OleDbType.VarChar);
                    oParam.Value = pFileId;
                    lParam.Add(oParam);
                }
                // The parameters were collected in the order their placeholders appear in
                // strWhere.
                strSql.Append(strWhere);

                DataSet ds = null;
                ds = DALCommon.SelectTableData(strSql.ToString(), lParam);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Returns the suppliers of one package with their brands, the package's discounts, the
        /// package name and the scheme's price range for each item. Returns null when no row
        /// matches.
        /// </summary>
        public DataSet GetBidTenderSupplyInfo(string projId, string scheId, string packGroupId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT a.Supply_Nm,a.BidTender_Brand_Nm,a.BidTender_Brand_Id,a.Supply_Id,a.Item_No,b.Discount_Info_Id, b.BidTender_Discount , c.PackGroup_Nm,d.Price_Level_Id,d.Price_Lower +'-'+d.Price_Upper AS PriceRange FROM  ");
            // Discounts are joined only on project and package, not on supplier, so each sign-up
            // row repeats once for every discount row in the package.
            strSql.Append("(((T_4_BidTender_Sign a LEFT JOIN T_4_BidTender_Discount b ON a.Proj_Id=b.Proj_Id AND a.Proj_Items_Id = b.Proj_Items_Id)  ");
            strSql.Append("LEFT JOIN  T_4_Proj_items c ON a.Proj_Id=c.Proj_Id AND a.Proj_Items_Id = c.Proj_Items_Id)  ");
            strSql.AppendFormat("LEFT JOIN (SELECT Price_Lower,Price_Upper,Items_Id, Price_Level_Id FROM T_4_Sche_Price_Level WHERE Sche_Id = '{0}') d ON a.Item_No=d.Items_Id)  ", SqlText(scheId));
            strSql.AppendFormat("WHERE a.Proj_Id  = '{0}'", SqlText(projId));
            strSql.AppendFormat("AND a.Proj_Items_Id  = '{0}'", SqlText(packGroupId));
            try
            {
                if (DataAccess.IsClosed) DataAccess.Open();
                DataSet ds = DataAccess.ExecuteDataset(strSql.ToString());
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) return ds;
                return null;
            }
            catch (Exception ex)
            {
                DalBase.Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n错误原因为：" + ex.Message);
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
        }

        /// <summary>
        /// Returns the supplier name registered for one project package, taken from the first
        /// column of the first row, or null when the supplier has no sign-up there.
        /// </summary>
        public string getSupplyNameById(string supplyId, string projId, string packGroupId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Supply_Nm from T_4_BidTender_Sign tbts ");
            strSql.AppendFormat("where tbts.Supply_Id = '{0}' and tbts.Proj_Id = '{1}' and tbts.Proj_Items_Id = '{2}' ", SqlText(supplyId), SqlText(projId), SqlText(packGroupId));
            try
            {
                DataSet ds = DataAccess.ExecuteDataset(strSql.ToString());
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) return ds.Tables[0].Rows[0][0].ToString();
                return null;
            }
            catch (Exception ex)
            {
                DalBase.Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n错误原因为：" + ex.Message);
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
        }


        /// <summary>
        /// 修改中小企业标志
        /// </summary>
        /// <param name="supplyId">供应商Id</param>
        /// <param name="projId">项目Id</param>
        /// <param name="packGroupId">包件Id</param>
        /// <param name="value">Y .N</param>
        /// <returns></returns>
        public bool UpdateSignSmb(string supplyId, string projId, string packGroupId, string value)
        {
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append("Update T_4_BidTender_Sign set If_Smb = @If_Smb ");
                // "1=1" lets each optional filter that follows start with "And".
                strSql.Append(" Where 1=1 ");
                if (!string.IsNullOrEmpty(projId)) strSql.AppendFormat(" And Proj_Id ='{0}'", SqlText(projId));
                if (!string.IsNullOrEmpty(supplyId)) strSql.AppendFormat(" And Supply_Id ='{0}'", SqlText(supplyId));
                if (!string.IsNullOrEmpty(packGroupId)) strSql.AppendFormat(" And Proj_Items_Id ='{0}'", SqlText(packGroupId));

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@If_Smb", value);

                //更新数据库
                int rowCount = this.DataAccess.ExecuteNonQuery(strSql.ToString(), parameters);

                if (rowCount > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Unlike most methods here, a failure is logged and reported as false instead of
                // thrown, so callers cannot tell an error apart from no matching rows.
                DalBase.Log.Error(string.Format("执行语句 {0} 时出错! \r\n 出错原因为 ： {1}", strSql.ToString(), ex.Message));
                return false;
            }
        }

        /// <summary>
        /// 通过评标的供应商
        /// </summary>
        /// <returns></returns>
        public static DataSet GetApprovedSupply(string pProjId, string pPackGroupId)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" SELECT * from ( ");
                strSql.Append(" SELECT * from T_4_BidTender_Sign a ");
                strSql.AppendFormat(" where a.Proj_Id = '{0}' and a.Proj_Items_Id = '{1}' ", SqlText(pProjId), SqlText(pPackGroupId));
                strSql.Append(" and a.Supply_Id not in (select distinct Assessment_Supply from T_4_Expert_Score where Assess_Value = 'false' ");
                strSql.AppendFormat(" and Proj_Id = '{0}' and PackGroup_Id = '{1}')", SqlText(pProjId), SqlText(pPackGroupId));
                strSql.AppendFormat(" and a.Supply_Id not in (select SupID from T_4_SupperQua where Result = '不通过' and Pro_ID = '{0}')) b ", SqlText(pProjId));
                strSql.Append(" left join T_4_BidTender_Discount c on c.Sign_Id = b.Sign_Id ");
                // Because this condition is on the joined discount table, sign-ups without a
                // discount row whose EncryptState is '2' drop out, so the LEFT JOIN works like an
                // inner join here.
                strSql.Append(" where 1 = 1 and c.EncryptState = '2' ");

                DataSet ds = DALCommon.SelectTableData(strSql.ToString(), null);
                return ds;
            }
            catch
            {
                // The bare throw rethrows the exception unchanged, keeping its stack trace.
                throw;
            }
        }

        /// <summary>
        /// 更新资格证书id
        /// </summary>
        /// <param name="_projId"></param>
        /// <param name="_suppid"></param>
        /// <param name="_file_id"></param>
        /// <returns></returns>
        public bool UpdateQualificationFileID(string _projId, string _suppid, string _file_id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_4_BidTender_Sign set ");
            strSql.Append("Qua_File_id=@file_id ");
            strSql.Append(" where  1=1 ");
            strSql.Append(" and Proj_Id=@Proj_Id ");
            strSql.Append(" and Supply_Id=@Supply_Id ");
            QueryParameterCollection parameters = new QueryParameterCollection();
            parameters.Add("@file_id", _file_id);
            parameters.Add("@Proj_Id", _projId);
            parameters.Add("@Supply_Id", _suppid);

            try
            {
                int rowCount = this.DataAccess.ExecuteNonQuery(strSql.ToString(), parameters);
                if (rowCount > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                DalBase.Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n错误原因为：" + ex.Message);
                throw new Exception("执行数据库更新时出现错误，请联系系统人员进行检查！");
            }
        }


        /// <summary>
        /// 查询供应商资格证书文件
        /// </summary>
        /// <param name="_pro_id"></param>
        /// <returns></returns>
        public DataSet GetAllSupply(string _pro_id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select max(t1.Proj_Id) as Proj_Id, t1.Supply_Nm, ");
            // Grouping is by supplier id and name, so max() reduces the values of the supplier's
            // package rows to one per column. For a supplier named S the file name is S_资审文件.doc.
            strSql.Append(" t1.Supply_Id, max(t1.Supply_Nm + '_' + '资审文件.doc') as fileName, max(t1.Qua_File_id) as fileId, ");
            // Adding text to a NULL reason gives NULL, so iif falls back to the result alone.
            // Result R with reason Q gives R-原因：Q.
            strSql.Append(" iif(max(t2.Result)+'-原因：'+ max(t2.reason) is null,max(t2.Result),max(t2.Result)+'-原因：'+ max(t2.reason))as result, ");
            strSql.Append(" max(t2.reason) as reason");
            strSql.Append(" from T_4_BidTender_Sign t1 ");
            strSql.Append(" left join T_4_SupperQua t2 on t2.Pro_ID = t1.Proj_Id and t2.SupID = t1.Supply_Id ");
            strSql.Append(" where 1 = 1 ");
            strSql.Append(" and t1.Proj_Id = '" + SqlText(_pro_id) + "' ");
            strSql.Append(" group by t1.Supply_Id, t1.Supply_Nm ");
            strSql.Append(" order by t1.Supply_Nm ");

            try
            {
                if (DataAccess.IsClosed) DataAccess.Open();
                DataSet ds = DataAccess.ExecuteDataset(strSql.ToString());
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) return ds;
                return null;
            }
            catch (Exception ex)
            {
                DalBase.Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n错误原因为：" + ex.Message);
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
        }


        /// <summary>
        /// 新增或者更新供应商资格证书通过与否
        /// </summary>
        /// <param name="_model"></param>
        /// <param name="_mode"></param>
        /// <returns></returns>
        public bool SetSupQuaData(ZENROVIA.Model.New_Model.T_4_SupperQua _model, int _mode)
        {
            StringBuilder strSql = new StringBuilder();
            bool isOk = false;
            try
            {
                if (_mode == 0)
                {
                    strSql.Append("select * from T_4_SupperQua where 1=1 ");
                    strSql.Append(" and Pro_ID ='" + SqlText(_model.Pro_ID) + "' ");
                    strSql.Append(" and SupID ='" + SqlText(_model.SupID) + "' ");
                    // The dataset is indexed straight away, so the query must return a table.
                    DataTable dt = this.DataAccess.ExecuteDataset(strSql.ToString()).Tables[0];
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        isOk = true;
                    }
                    else
                    {
                        isOk = false;
                    }
                }
                else if (_mode == 1)
                {
                    strSql.Append(" insert into T_4_SupperQua ");
                    strSql.Append(" (UUID,Pro_ID,SupID,SupNm,Result,Reason,Qua_File_Id)");
                    strSql.Append(" values ");
                    strSql.AppendFormat("('{0}','{1}','{2}','{3}','{4}','{5}','{6}')",
                                        SqlText(_model.UUID), SqlText(_model.Pro_ID), SqlText(_model.SupID), SqlText(_model.SupNm), SqlText(_model.Result), SqlText(_model.Reason), SqlText(_model.QuaFileID));
                    isOk = this.DataAccess.ExecuteNonQuery(strSql.ToString()) > 0;
                }
                else if (_mode == 2)
                {
                    strSql.Append(" update T_4_SupperQua ");
                    strSql.Append(" set Result = @Result,Reason = @Reason");
                    strSql.Append(" where 1=1 ");
                    strSql.Append(" and Pro_ID = @Proj_Id and SupID = @SupID");
                    QueryParameterCollection parameters = new QueryParameterCollection();
                    parameters.Add("@Result", _model.Result);
                    parameters.Add("@Reason", _model.Reason);
                    parameters.Add("@Proj_Id", _model.Pro_ID);
                    parameters.Add("@SupID", _model.SupID);
                    int rowCount = this.DataAccess.ExecuteNonQuery(strSql.ToString(), parameters);
                    if (rowCount > 0)
                    {
                        isOk = true;
                    }
                    else
                    {
                        isOk = false;
                    }
                }

                return isOk;
            }
            catch (Exception er)
            {
                // A failure is written to the debug log and the method returns whatever isOk held
                // at that point, which is false unless an earlier step had set it.
                TextLog.Instance.WriteDebugLog(er.Message);
                return isOk;
            }
        }

        /// <summary>
        /// 查询供应商资格证书文件ID
        /// </summary>
        /// <returns></returns>
        public DataSet GetQuaFileID()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select t1.Supply_Id, t1.Supply_Nm, ");
            strSql.Append(" max(t1.Qua_File_id) as quafileId ");
            strSql.Append(" from T_4_BidTender_Sign t1 ");
            strSql.Append(" where 1 = 1 ");
            strSql.Append(" group by t1.Supply_Id, t1.Supply_Nm ");
            strSql.Append(" order by t1.Supply_Nm ");

            try
            {
                if (DataAccess.IsClosed) DataAccess.Open();
                DataSet ds = DataAccess.ExecuteDataset(strSql.ToString());
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) return ds;
                return null;
            }
            catch (Exception ex)
            {
                DalBase.Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n错误原因为：" + ex.Message);
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
        }
        /// <summary>
        /// 更新原厂证书id
        /// </summary>
        /// <param name="_projId"></param>
        /// <param name="_suppid"></param>
        /// <param name="_cert_no"></param>
        /// <returns></returns>
        public bool UpdateCertNo(string _projId, string _suppid, string _cert_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_4_BidTender_Sign set ");
            strSql.Append("Cert_No=@cert_no ");
            strSql.Append(" where  1=1 ");
            strSql.Append(" and Proj_Id=@Proj_Id ");
            strSql.Append(" and Supply_Id=@Supply_Id ");
            QueryParameterCollection parameters = new QueryParameterCollection();
            parameters.Add("@cert_no", _cert_no);
            parameters.Add("@Proj_Id", _projId);
            parameters.Add("@Supply_Id", _suppid);

            try
            {
                int rowCount = this.DataAccess.ExecuteNonQuery(strSql.ToString(), parameters);
                if (rowCount > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                DalBase.Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n错误原因为：" + ex.Message);
                throw new Exception("执行数据库更新时出现错误，请联系系统人员进行检查！");
            }
        }


    }
}
