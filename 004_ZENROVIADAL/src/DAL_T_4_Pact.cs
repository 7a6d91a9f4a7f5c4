/*
 * Stores and loads rows of the T_4_Pact table, where each row carries a Pact_Id, the Proj_Id it
 * belongs to, supply and brand columns, begin and end dates, and three period counts with their
 * units. Add inserts all 22 columns with parameters, and DeleteByProjId removes every row of one
 * project. Both GetModel overloads query with parameters and convert each result row through
 * DataRowToModel: one returns the first match, the other the full list for a project. GetList
 * returns an unconverted DataSet filtered by caller-written SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using ZENROVIA.Financial.DBUtility;
namespace ZENROVIA.DAL
{
    public class DAL_T_4_Pact:ZENROVIA.CommClass.DalBase
    {
        public DAL_T_4_Pact()
		{}
		#region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Add(ZENROVIA.Model.T_4_Pact model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_4_Pact(");
            strSql.Append("UUID,Pact_Id,Proj_Id,Agent_Id,Pact_Supply_Id,Brand_Id,Pact_Supply_Nm,Service_Promise,ValidDate_Begin,ValidDate_End,Purchase_No,Items_Nm,Brand_Cn_Nm,Goods_Discount,Deliver_ValidDate,Deliver_ValidDate_Unit,Return_ValidDate,Return_ValidDate_Unit,Repair_ValidDate,Repair_ValidDate_Unit,Pact_Content,State)");
            strSql.Append(" values (");
            strSql.Append("@UUID,@Pact_Id,@Proj_Id,@Agent_Id,@Pact_Supply_Id,@Brand_Id,@Pact_Supply_Nm,@Service_Promise,@ValidDate_Begin,@ValidDate_End,@Purchase_No,@Items_Nm,@Brand_Cn_Nm,@Goods_Discount,@Deliver_ValidDate,@Deliver_ValidDate_Unit,@Return_ValidDate,@Return_ValidDate_Unit,@Repair_ValidDate,@Repair_ValidDate_Unit,@Pact_Content,@State)");

            QueryParameterCollection parameters = new QueryParameterCollection();
            parameters.Add("@UUID", model.UUID);
            parameters.Add("@Pact_Id", model.Pact_Id);
            parameters.Add("@Proj_Id", model.Proj_Id);
            parameters.Add("@Agent_Id", model.Agent_Id);
            parameters.Add("@Pact_Supply_Id", model.Pact_Supply_Id);
            parameters.Add("@Brand_Id", model.Brand_Id);
            parameters.Add("@Pact_Supply_Nm", model.Pact_Supply_Nm);
            parameters.Add("@Service_Promise", model.Service_Promise);
            parameters.Add("@ValidDate_Begin", model.ValidDate_Begin);
            parameters.Add("@ValidDate_End", model.ValidDate_End);
            parameters.Add("@Purchase_No", model.Purchase_No);
            parameters.Add("@Items_Nm", model.Items_Nm);
            parameters.Add("@Brand_Cn_Nm", model.Brand_Cn_Nm);
            parameters.Add("@Goods_Discount", model.Goods_Discount);
            parameters.Add("@Deliver_ValidDate", model.Deliver_ValidDate);
            parameters.Add("@Deliver_ValidDate_Unit", model.Deliver_ValidDate_Unit);
            parameters.Add("@Return_ValidDate", model.Return_ValidDate);
            parameters.Add("@Return_ValidDate_Unit", model.Return_ValidDate_Unit);
            parameters.Add("@Repair_ValidDate", model.Repair_ValidDate);
            parameters.Add("@Repair_ValidDate_Unit", model.Repair_ValidDate_Unit);
            parameters.Add("@Pact_Content", model.Pact_Content);
            parameters.Add("@State", model.State);
            // Parameters are added in column order, and the method reports true when the insert
            // affected at least one row.
            return DataAccess.ExecuteNonQuery(strSql.ToString(), parameters) > 0;
        }
     
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ZENROVIA.Model.T_4_Pact GetModel(string Pact_Id,string Proj_Id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 UUID,Pact_Id,Proj_Id,Agent_Id,Pact_Supply_Id,Brand_Id,Pact_Supply_Nm,Service_Promise,ValidDate_Begin,ValidDate_End,Purchase_No,Items_Nm,Brand_Cn_Nm,Goods_Discount,Deliver_ValidDate,Deliver_ValidDate_Unit,Return_ValidDate,Return_ValidDate_Unit,Repair_ValidDate,Repair_ValidDate_Unit,Pact_Content,State from T_4_Pact ");

            // "1=1" lets each optional filter below be appended as " and ..." whether or not
            // another filter came before it.
            strSql.Append(" where 1=1 ");
            QueryParameterCollection parameters = new QueryParameterCollection();
            // Each filter is applied only when its argument is non-empty. For example, Pact_Id
            // "P1" with no Proj_Id gives where 1=1 and Pact_Id=@Pact_Id, and with both empty the
            // query returns the first row of the whole table.
            if(!string.IsNullOrEmpty(Pact_Id))
            {
                strSql.Append(" and Pact_Id=@Pact_Id");
                parameters.Add("@Pact_Id", Pact_Id);
            }
            if (!string.IsNullOrEmpty(Proj_Id))
            {
                strSql.Append(" and Proj_Id=@Proj_Id");
                parameters.Add("@Proj_Id", Proj_Id);
            }
            ZENROVIA.Model.T_4_Pact model = new ZENROVIA.Model.T_4_Pact();
            DataSet ds = DataAccess.ExecuteDataset(strSql.ToString(), parameters);
            // Only the first row is converted; null signals that nothing matched.
            if (ds.Tables[0].Rows.Count > 0)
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
        public IList<ZENROVIA.Model.T_4_Pact> GetModel(string Proj_Id)
        {

            // The select names columns in upper case while DataRowToModel reads them in mixed
            // case; DataRow lookups by name fall back to a case-insensitive match, so both forms
            // find the same column.
            string sql = @"select UUID,PACT_ID,PROJ_ID,AGENT_ID,PACT_SUPPLY_ID,BRAND_ID,PACT_SUPPLY_NM,SERVICE_PROMISE,VALIDDATE_BEGIN,VALIDDATE_END,PURCHASE_NO,ITEMS_NM,BRAND_CN_NM,GOODS_DISCOUNT,DELIVER_VALIDDATE,DELIVER_VALIDDATE_UNIT,RETURN_VALIDDATE,RETURN_VALIDDATE_UNIT,REPAIR_VALIDDATE,REPAIR_VALIDDATE_UNIT,PACT_CONTENT,STATE from T_4_Pact where Proj_Id =@Proj_Id";
            QueryParameterCollection parameters = new QueryParameterCollection();
            // A null Proj_Id is sent as an empty string, so the query then matches only rows whose
            // Proj_Id is '' and not rows where it is NULL.
            parameters.Add("@Proj_Id", Proj_Id ?? string.Empty);
            DataSet ds = DataAccess.ExecuteDataset(sql, parameters);
            IList<ZENROVIA.Model.T_4_Pact> list = new List<ZENROVIA.Model.T_4_Pact>();
            // No rows gives an empty list rather than null, so callers can iterate the result
            // directly.
            if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                // Rows are converted in the order the DataSet returns them; the query has no order
                // by, so that order is not fixed.
                for (int i = 0; i < dt.Rows.Count;i++)
                {
                    list.Add(DataRowToModel(dt.Rows[i]));
                }
            }
            return list;
        }
        /// <summary>
        /// Builds a model from one row; a null row yields a model with only default values. NULL
        /// columns come back as DBNull, whose text is empty. Text fields then become "", while the
        /// empty-text checks keep the two date fields and the four integer fields at their defaults
        /// instead of letting DateTime.Parse or int.Parse throw.
        /// </summary>
        public ZENROVIA.Model.T_4_Pact DataRowToModel(DataRow row)
        {
            ZENROVIA.Model.T_4_Pact model = new ZENROVIA.Model.T_4_Pact();
            if (row != null)
            {
                if (row["UUID"] != null)
                {
                    model.UUID = row["UUID"].ToString();
                }
                if (row["Pact_Id"] != null)
                {
                    model.Pact_Id = row["Pact_Id"].ToString();
                }
                if (row["Proj_Id"] != null)
                {
                    model.Proj_Id = row["Proj_Id"].ToString();
                }
                if (row["Agent_Id"] != null)
                {
                    model.Agent_Id = row["Agent_Id"].ToString();
                }
                if (row["Pact_Supply_Id"] != null)
                {
                    model.Pact_Supply_Id = row["Pact_Supply_Id"].ToString();
                }
                if (row["Brand_Id"] != null)
                {
                    model.Brand_Id = row["Brand_Id"].ToString();
                }
                if (row["Pact_Supply_Nm"] != null)
                {
                    model.Pact_Supply_Nm = row["Pact_Supply_Nm"].ToString();
                }
                if (row["Service_Promise"] != null)
                {
                    model.Service_Promise = row["Service_Promise"].ToString();
                }
                // DateTime.Parse reads the text with the current culture, the same culture the
                // DataRow value's ToString used, so the date round-trips through one format.
                if (row["ValidDate_Begin"] != null && row["ValidDate_Begin"].ToString() != "")
                {
                    model.ValidDate_Begin = DateTime.Parse(row["ValidDate_Begin"].ToString());
                }
                if (row["ValidDate_End"] != null && row["ValidDate_End"].ToString() != "")
                {
                    model.ValidDate_End = DateTime.Parse(row["ValidDate_End"].ToString());
                }
                if (row["Purchase_No"] != null)
                {
                    model.Purchase_No = row["Purchase_No"].ToString();
                }
                if (row["Items_Nm"] != null)
                {
                    model.Items_Nm = row["Items_Nm"].ToString();
                }
                if (row["Brand_Cn_Nm"] != null)
                {
                    model.Brand_Cn_Nm = row["Brand_Cn_Nm"].ToString();
                }
                // int.Parse accepts only whole-number text, so Goods_Discount and the three period
                // counts must hold integers; text such as 9.5 raises a FormatException.
                if (row["Goods_Discount"] != null && row["Goods_Discount"].ToString() != "")
                {
                    model.Goods_Discount = int.Parse(row["Goods_Discount"].ToString());
                }
                if (row["Deliver_ValidDate"] != null && row["Deliver_ValidDate"].ToString() != "")
                {
                    model.Deliver_ValidDate = int.Parse(row["Deliver_ValidDate"].ToString());
                }
                if (row["Deliver_ValidDate_Unit"] != null)
                {
                    model.Deliver_ValidDate_Unit = row["Deliver_ValidDate_Unit"].ToString();
                }
                if (row["Return_ValidDate"] != null && row["Return_ValidDate"].ToString() != "")
                {
                    model.Return_ValidDate = int.Parse(row["Return_ValidDate"].ToString());
                }
                if (row["Return_ValidDate_Unit"] != null)
                {
                    model.Return_ValidDate_Unit = row["Return_ValidDate_Unit"].ToString();
                }
                if (row["Repair_ValidDate"] != null && row["Repair_ValidDate"].ToString() != "")
                {
                    model.Repair_ValidDate = int.Parse(row["Repair_ValidDate"].ToString());
                }
                if (row["Repair_ValidDate_Unit"] != null)
                {
                    model.Repair_ValidDate_Unit = row["Repair_ValidDate_Unit"].ToString();
                }
                if (row["Pact_Content"] != null)
                {
                    model.Pact_Content = row["Pact_Content"].ToString();
                }
                if (row["State"] != null)
                {
                    model.State = row["State"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select UUID,Pact_Id,Proj_Id,Agent_Id,Pact_Supply_Id,Brand_Id,Pact_Supply_Nm,Service_Promise,ValidDate_Begin,ValidDate_End,Purchase_No,Items_Nm,Brand_Cn_Nm,Goods_Discount,Deliver_ValidDate,Deliver_ValidDate_Unit,Return_ValidDate,Return_ValidDate_Unit,Repair_ValidDate,Repair_ValidDate_Unit,Pact_Content,State ");
            strSql.Append(" FROM T_4_Pact ");
            // strWhere is placed verbatim after " where " and must be a complete SQL condition;
            // whitespace-only text returns every pact, and null throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DataAccess.ExecuteDataset(strSql.ToString());
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool DeleteByProjId(string Proj_Id)
		{
		
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_4_Pact " );
            // Every pact of the project is removed in one statement; the result is true if at
            // least one row went, and false when the project had none.
            strSql.Append(" where Proj_Id= @Proj_Id");

            QueryParameterCollection parameters = new QueryParameterCollection();
            // As in GetModel(Proj_Id), a null id becomes '', which never matches rows whose
            // Proj_Id is NULL.
            parameters.Add("@Proj_Id", Proj_Id ?? string.Empty);
			int rows=DataAccess.ExecuteNonQuery(strSql.ToString(), parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
      

		#endregion  BasicMethod
    }
}
