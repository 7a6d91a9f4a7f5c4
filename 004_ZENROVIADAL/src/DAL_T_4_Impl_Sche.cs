/*
 * Reads and writes rows of the T_4_Impl_Sche table through DataAccess, one statement per call,
 * with no state kept between calls. Inserts, updates and the existence check pass values as named
 * parameters. GetModel and GetFileNameByProjID instead put an escaped key inside a quoted SQL
 * literal. GetList appends a caller-written condition exactly as given. GetModel hands the first
 * row it finds to DataRowToModel, which is also public so callers can map rows from GetList the
 * same way. Failures are handled differently per method: some rethrow, UpdateModel logs and
 * returns false, and GetFileNameByProjID logs and throws a generic exception.
 */
using System;
using System.Data;
using System.Text;
using ZENROVIA.Financial.DBUtility;
using ZENROVIA.Model;
namespace ZENROVIA.DAL
{
	public  class DAL_T_4_Impl_Sche :ZENROVIA.CommClass.DalBase
	{
		public DAL_T_4_Impl_Sche()
		{}
		/// <summary>
		/// Doubles each backslash and each single quote so the value can sit inside a single-quoted
		/// SQL literal, e.g. O'Brien becomes O''Brien. Null stays null, and string concatenation
		/// then turns it into nothing, so GetModel(null) searches for Sche_Id=''.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
		}
		public bool Exists(string Sche_Id)
		{
			// A null id is sent as an empty string, so the count then looks for rows whose Sche_Id
			// is empty. The method returns true when at least one row matches, not only when
			// exactly one does.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from T_4_Impl_Sche");
			strSql.Append(" where Sche_Id=@Sche_Id ");
			QueryParameterCollection parameterCollection = new QueryParameterCollection();
			parameterCollection.Add("@Sche_Id", Sche_Id ?? string.Empty);
			return Convert.ToInt32(DataAccess.ExecuteScalar(strSql.ToString(), parameterCollection)) > 0;
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(ZENROVIA.Model.T_4_Impl_Sche model)
        {
            // Writes every column named in the list below, and each column has a parameter of the
            // same name. The result is true when the database reports at least one inserted row;
            // any exception reaches the caller.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into T_4_Impl_Sche(");
                strSql.Append("UUID,Sche_Id,Sche_Nm,File_Id,Qua_Audit_Rule,Pact_Url,Inspect_Check_Rule,Agent_Qua_Req,Pact_Date_Begin,Pact_Date_End,Sche_Url,BidConfirm_Rule,Other_Req,Est_Org_Id,Est_Date,Audit_State,Est_User_Id,Sche_Contact,Sche_Contact_Mobile)");
                strSql.Append(" values (");
                strSql.Append("@UUID,@Sche_Id,@Sche_Nm,@File_Id,@Qua_Audit_Rule,@Pact_Url,@Inspect_Check_Rule,@Agent_Qua_Req,@Pact_Date_Begin,@Pact_Date_End,@Sche_Url,@BidConfirm_Rule,@Other_Req,@Est_Org_Id,@Est_Date,@Audit_State,@Est_User_Id,@Sche_Contact,@Sche_Contact_Mobile)");
                QueryParameterCollection parameterCollection = new QueryParameterCollection();
                parameterCollection.Add("@UUID", model.UUID);
                parameterCollection.Add("@Sche_Id", model.Sche_Id);
                parameterCollection.Add("@Sche_Nm", model.Sche_Nm);
                parameterCollection.Add("@File_Id", model.File_Id);
                parameterCollection.Add("@Qua_Audit_Rule", model.Qua_Audit_Rule);
                parameterCollection.Add("@Pact_Url", model.Pact_Url);
                parameterCollection.Add("@Inspect_Check_Rule", model.Inspect_Check_Rule);
                parameterCollection.Add("@Agent_Qua_Req", model.Agent_Qua_Req);
                parameterCollection.Add("@Pact_Date_Begin", model.Pact_Date_Begin);
                parameterCollection.Add("@Pact_Date_End", model.Pact_Date_End);
                parameterCollection.Add("@Sche_Url", model.Sche_Url);
                parameterCollection.Add("@BidConfirm_Rule", model.BidConfirm_Rule);
                parameterCollection.Add("@Other_Req", model.Other_Req);
                parameterCollection.Add("@Est_Org_Id", model.Est_Org_Id);
                parameterCollection.Add("@Est_Date", model.Est_Date);
                parameterCollection.Add("@Audit_State", model.Audit_State);
                parameterCollection.Add("@Est_User_Id", model.Est_User_Id);
                parameterCollection.Add("@Sche_Contact", model.Sche_Contact);
                parameterCollection.Add("@Sche_Contact_Mobile", model.Sche_Contact_Mobile);
                return (DataAccess.ExecuteNonQuery(strSql.ToString(), parameterCollection) > 0);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ZENROVIA.Model.T_4_Impl_Sche model)
        {
            // Changes only the nine descriptive columns listed here, matching the row by Sche_Id.
            // UUID, File_Id, Pact_Url, Inspect_Check_Rule, Sche_Url, the Est_* columns and
            // Audit_State keep their stored values. The result is false when no row has that
            // Sche_Id.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_4_Impl_Sche set ");
            strSql.Append("Sche_Nm=@Sche_Nm,");
            strSql.Append("Pact_Date_Begin=@Pact_Date_Begin,");
            strSql.Append("Pact_Date_End=@Pact_Date_End,");
            strSql.Append("Sche_Contact=@Sche_Contact,");
            strSql.Append("Sche_Contact_Mobile=@Sche_Contact_Mobile,");
            strSql.Append("Qua_Audit_Rule=@Qua_Audit_Rule,");
            strSql.Append("Agent_Qua_Req=@Agent_Qua_Req,");
            strSql.Append("BidConfirm_Rule=@BidConfirm_Rule,");
            strSql.Append("Other_Req=@Other_Req");
            strSql.Append(" where Sche_Id=@Sche_Id  ");
            QueryParameterCollection parameterCollection = new QueryParameterCollection();
            parameterCollection.Add("@Sche_Nm", model.Sche_Nm);
            parameterCollection.Add("@Pact_Date_Begin", model.Pact_Date_Begin);
            parameterCollection.Add("@Pact_Date_End", model.Pact_Date_End);
            parameterCollection.Add("@Sche_Contact", model.Sche_Contact);
            parameterCollection.Add("@Sche_Contact_Mobile", model.Sche_Contact_Mobile);
            parameterCollection.Add("@Qua_Audit_Rule", model.Qua_Audit_Rule);
            parameterCollection.Add("@Agent_Qua_Req", model.Agent_Qua_Req);
            parameterCollection.Add("@BidConfirm_Rule", model.BidConfirm_Rule);
            parameterCollection.Add("@Other_Req", model.Other_Req);
            parameterCollection.Add("@Sche_Id", model.Sche_Id);
            return (DataAccess.ExecuteNonQuery(strSql.ToString(), parameterCollection) > 0);
        }
        /// <summary>
        /// 更新授权书和附件ID
        /// </summary>
        public bool UpdateFileInfo(ZENROVIA.Model.T_4_Impl_Sche model)
        {
            // Sets only Pact_Url and File_Id for the row with this Sche_Id, leaving every other
            // column as Update or UpdateModel last wrote it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_4_Impl_Sche set ");
            strSql.Append("Pact_Url=@Pact_Url,");
            strSql.Append("File_Id=@File_Id");
            strSql.Append(" where Sche_Id=@Sche_Id  ");
            QueryParameterCollection parameterCollection = new QueryParameterCollection();
            parameterCollection.Add("@Pact_Url", model.Pact_Url);
            parameterCollection.Add("@File_Id", model.File_Id);
            parameterCollection.Add("@Sche_Id", model.Sche_Id);
            return (DataAccess.ExecuteNonQuery(strSql.ToString(), parameterCollection) > 0);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ZENROVIA.Model.T_4_Impl_Sche GetModel(string Sche_Id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * from T_4_Impl_Sche ");
			// The key is escaped and embedded as a literal rather than passed as a parameter.
			strSql.Append(" where Sche_Id='"+EscapeSql(Sche_Id)+"'  ");

			ZENROVIA.Model.T_4_Impl_Sche model=new ZENROVIA.Model.T_4_Impl_Sche();
			DataSet ds=DataAccess.ExecuteDataset(strSql.ToString());
			// Only the first returned row is mapped. When nothing matches, the result is null, not
			// an empty model.
			if(ds.Tables[0].Rows.Count>0)
			{
				return DataRowToModel(ds.Tables[0].Rows[0]);
			}
			else
			{
				return null;
			}
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ZENROVIA.Model.T_4_Impl_Sche DataRowToModel(DataRow row)
		{
			// A null row yields a new model with every property at its default. Indexing a column
			// name the row lacks throws, so the row must carry all the columns read here, as rows
			// from GetModel and GetList do.
			ZENROVIA.Model.T_4_Impl_Sche model=new ZENROVIA.Model.T_4_Impl_Sche();
			if (row != null)
			{
				// A database NULL arrives as DBNull, not null, so this test passes and
				// DBNull.ToString() stores an empty string in the property.
				if(row["UUID"]!=null)
				{
					model.UUID=row["UUID"].ToString();
				}
				if(row["Sche_Id"]!=null)
				{
					model.Sche_Id=row["Sche_Id"].ToString();
				}
				if(row["Sche_Nm"]!=null)
				{
					model.Sche_Nm=row["Sche_Nm"].ToString();
				}
				if(row["File_Id"]!=null)
				{
					model.File_Id=row["File_Id"].ToString();
				}
				if(row["Qua_Audit_Rule"]!=null)
				{
					model.Qua_Audit_Rule=row["Qua_Audit_Rule"].ToString();
				}
				if(row["Pact_Url"]!=null)
				{
					model.Pact_Url=row["Pact_Url"].ToString();
				}
				if(row["Inspect_Check_Rule"]!=null)
				{
					model.Inspect_Check_Rule=row["Inspect_Check_Rule"].ToString();
				}
				if(row["Agent_Qua_Req"]!=null)
				{
					model.Agent_Qua_Req=row["Agent_Qua_Req"].ToString();
				}
				// Date columns also skip empty text, so a NULL date leaves the model's default
				// value instead of reaching DateTime.Parse. A non-empty value is parsed with the
				// current culture's date rules.
				if(row["Pact_Date_Begin"]!=null && row["Pact_Date_Begin"].ToString()!="")
				{
					model.Pact_Date_Begin=DateTime.Parse(row["Pact_Date_Begin"].ToString());
				}
				if(row["Pact_Date_End"]!=null && row["Pact_Date_End"].ToString()!="")
				{
					model.Pact_Date_End=DateTime.Parse(row["Pact_Date_End"].ToString());
				}
				if(row["Sche_Url"]!=null)
				{
					model.Sche_Url=row["Sche_Url"].ToString();
				}
				if(row["BidConfirm_Rule"]!=null)
				{
					model.BidConfirm_Rule=row["BidConfirm_Rule"].ToString();
				}
				if(row["Other_Req"]!=null)
				{
					model.Other_Req=row["Other_Req"].ToString();
				}
				if(row["Est_Org_Id"]!=null)
				{
					model.Est_Org_Id=row["Est_Org_Id"].ToString();
				}
				if(row["Est_Date"]!=null && row["Est_Date"].ToString()!="")
				{
					model.Est_Date=DateTime.Parse(row["Est_Date"].ToString());
				}
				if(row["Audit_State"]!=null)
				{
					model.Audit_State=row["Audit_State"].ToString();
				}
				if(row["Est_User_Id"]!=null)
				{
					model.Est_User_Id=row["Est_User_Id"].ToString();
				}
				if(row["Sche_Contact"]!=null)
				{
					model.Sche_Contact=row["Sche_Contact"].ToString();
				}
				if(row["Sche_Contact_Mobile"]!=null)
				{
					model.Sche_Contact_Mobile=row["Sche_Contact_Mobile"].ToString();
				}
			}
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			// Selects the same columns that Add writes.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select UUID,Sche_Id,Sche_Nm,File_Id,Qua_Audit_Rule,Pact_Url,Inspect_Check_Rule,Agent_Qua_Req,Pact_Date_Begin,Pact_Date_End,Sche_Url,BidConfirm_Rule,Other_Req,Est_Org_Id,Est_Date,Audit_State,Est_User_Id,Sche_Contact,Sche_Contact_Mobile ");
			strSql.Append(" FROM T_4_Impl_Sche ");
			// A blank or whitespace-only condition returns the whole table, and a null condition
			// throws at Trim(). Otherwise the condition text is used verbatim after "where".
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DataAccess.ExecuteDataset(strSql.ToString());
		}
        /// <summary>
        /// 根据执行计划ID更新授权事项和资格审查要求
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateModel(ZENROVIA.Model.T_4_Impl_Sche model)
        {
            // Only fields with non-empty values join the SET list. An empty or null property
            // therefore leaves its column as stored, and this method cannot clear a column.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update T_4_Impl_Sche set ");
            QueryParameterCollection parameterCollection = new QueryParameterCollection();
            if (!string.IsNullOrEmpty(model.Agent_Qua_Req))
            {
                strSql.Append("Agent_Qua_Req = @Agent_Qua_Req,");
                parameterCollection.Add("@Agent_Qua_Req", model.Agent_Qua_Req);
            }
            if (!string.IsNullOrEmpty(model.BidConfirm_Rule))
            {
                strSql.Append("BidConfirm_Rule = @BidConfirm_Rule,");
                parameterCollection.Add("@BidConfirm_Rule", model.BidConfirm_Rule);
            }
            if (!string.IsNullOrEmpty(model.Qua_Audit_Rule))
            {
                strSql.Append("Qua_Audit_Rule = @Qua_Audit_Rule,");
                parameterCollection.Add("@Qua_Audit_Rule", model.Qua_Audit_Rule);
            }
            if (!string.IsNullOrEmpty(model.Other_Req))
            {
                strSql.Append("Other_Req = @Other_Req,");
                parameterCollection.Add("@Other_Req", model.Other_Req);
            }
            if (!string.IsNullOrEmpty(model.File_Id))
            {
                strSql.Append("File_Id = @File_Id,");
                parameterCollection.Add("@File_Id", model.File_Id);
            }
            //去掉最后一个逗号
            int l = strSql.ToString().Length;
            string sql = strSql.ToString().Remove(l - 1);
            sql += " where Sche_Id = @Sche_Id";
            // A null Sche_Id is sent as an empty string.
            parameterCollection.Add("@Sche_Id", model.Sche_Id ?? string.Empty);

            try
            {
                // Database errors are written to the log and reported as false, the same result as
                // "no row matched".
                return DataAccess.ExecuteNonQuery(sql, parameterCollection) > 0;
            }
            catch (Exception ex)
            {
                Log.Error("执行语句：" + strSql.ToString() + "时出错，\n错误原因为：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 根据项目id查找执行计划id的授权书地址
        /// </summary>
        /// <param name="projID"></param>
        /// <returns></returns>
        public string GetFileNameByProjID(string projID)
        {
            // Finds the plan through the project row that shares its Sche_Id. Because the filter
            // is on the joined table b, plans with no matching project are excluded.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select a.Pact_Url from  T_4_impl_sche as a ");
            strSql.Append("left join T_4_Proj_Info b on a.Sche_Id = b.Sche_Id ");
            strSql.Append("where b.Proj_Id ='" + EscapeSql(projID) + "' ");

            try
            {
                // ExecuteScalar gives the first column of the first row. No matching row yields an
                // empty string, and a NULL Pact_Url also becomes empty text through
                // DBNull.ToString().
                object obj = DataAccess.ExecuteScalar(strSql.ToString());
                if (obj != null)
                    return obj.ToString();
                else return string.Empty;
            }
            catch (Exception ex)
            {
                // The original error text goes only to the log; the caller receives a new
                // exception with a fixed message.
                Log.Error("执行语句：" + strSql.ToString() + "时出错，\n错误原因为：" + ex.Message);
                throw new Exception("执行异常，请联系系统人员检查");
            }
        }    
	}
}
