/*
 * Reads and writes purchase requirement rows in T_3_Req. Add and Update build SQL text by
 * concatenating model values. GetReq, GetPlanItem and InsertReq instead hand OleDb parameters to
 * DALCommon. GetListByApply_Id reads an application's rows through GetList; when there are none,
 * it seeds them from the purchase task and purchase apply tables and reads again. GetList and
 * GetSpecificTable append a caller-supplied where clause exactly as given.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.OleDb;

using ZENROVIA.CommClass;
using ZENROVIA.Model;
namespace ZENROVIA.DAL
{
	/// <summary>
	/// 数据访问类:采购申请
	/// </summary>
	public class DAL_T_3_Req:DalBase
	{
		public DAL_T_3_Req()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(ZENROVIA.Model.T_3_Req model)
		{
			// Two lists grow in parallel: column names in strSql1 and values in strSql2, each
			// entry ending in a comma. Only non-null model properties add an entry, so any column
			// left out gets the table's default or null.
			StringBuilder strSql=new StringBuilder();
			StringBuilder strSql1=new StringBuilder();
			StringBuilder strSql2=new StringBuilder();
			if (model.UUID != null)
			{
				strSql1.Append("UUID,");
                // Text values are wrapped in single quotes exactly as they are held in the model.
                strSql2.Append("'" + model.UUID + "',");
			}
			if (model.Purchase_Req_Id != null)
			{
				strSql1.Append("Purchase_Req_Id,");
                strSql2.Append("'" + model.Purchase_Req_Id + "',");
			}
			if (model.Proj_Id != null)
			{
				strSql1.Append("Proj_Id,");
                strSql2.Append("'" + model.Proj_Id + "',");
			}
			if (model.Apply_Id != null)
			{
				strSql1.Append("Apply_Id,");
				strSql2.Append("'" + model.Apply_Id + "',");
			}
			if (model.PackGroup_Id != null)
			{
				strSql1.Append("PackGroup_Id,");
				strSql2.Append("'" + model.PackGroup_Id + "',");
			}
			if (model.Purchase_Item != null)
			{
				strSql1.Append("Purchase_Item,");
				strSql2.Append("'" + model.Purchase_Item + "',");
			}
			if (model.Goods_Nm != null)
			{
				strSql1.Append("Goods_Nm,");
				strSql2.Append("'" + model.Goods_Nm + "',");
			}
            if (model.Item_Nm != null)
            {
                strSql1.Append("Item_Nm,");
                strSql2.Append("'" + model.Item_Nm + "',");
            }
            if (model.Goods_Model != null)
			{
				strSql1.Append("Goods_Model,");
				strSql2.Append("'" + model.Goods_Model + "',");
			}
			if (model.Purchase_Number != null)
			{
				strSql1.Append("Purchase_Number,");
				// Purchase_Number, Purchase_Price and Purchase_Budge go in without quotes, so
				// their ToString form becomes a numeric literal, e.g. a price of 12.5 appends
				// 12.5,.
				strSql2.Append(""+model.Purchase_Number+",");
			}
			if (model.Purchase_Unit != null)
			{
				strSql1.Append("Purchase_Unit,");
				strSql2.Append("'" + model.Purchase_Unit + "',");
			}
			if (model.Purchase_Price != null)
			{
				strSql1.Append("Purchase_Price,");
				strSql2.Append(""+model.Purchase_Price+",");
			}
			if (model.Purchase_Budge != null)
			{
				strSql1.Append("Purchase_Budge,");
				strSql2.Append(""+model.Purchase_Budge+",");
			}
			if (model.Create_Time != null)
			{
				strSql1.Append("Create_Time,");
				// Date values are quoted using their default ToString form.
				strSql2.Append("'" + model.Create_Time + "',");
			}
			if (model.Handle_Time != null)
			{
				strSql1.Append("Handle_Time,");
				strSql2.Append("'" + model.Handle_Time + "',");
			}
			if (model.Req_Opinion != null)
			{
				strSql1.Append("Req_Opinion,");
				strSql2.Append("'" + model.Req_Opinion + "',");
			}
			if (model.Attach_Id != null)
			{
				strSql1.Append("Attach_Id,");
				strSql2.Append("'" + model.Attach_Id + "',");
			}
			if (model.Req_State != null)
			{
				strSql1.Append("Req_State,");
				strSql2.Append("'" + model.Req_State + "',");
			}
			if (model.Expert_reply_list != null)
			{
				strSql1.Append("expert_reply_list,");
				strSql2.Append("'" + model.Expert_reply_list + "',");
			}
			strSql.Append("insert into T_3_Req(");
			// Remove(Length - 1) drops the trailing comma, e.g. UUID,Proj_Id, becomes
			// UUID,Proj_Id. If every property is null, both lists are empty and Remove(-1) throws
			// ArgumentOutOfRangeException before any SQL runs.
			strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
			strSql.Append(")");
			// Returns true when at least one row was inserted.
			return (DataAccess.ExecuteNonQuery(strSql.ToString()) > 0);
		}
        /// <summary>
        /// 更新采购申请
        /// </summary>
        public bool Update(ZENROVIA.Model.T_3_Req model)
        {
            // Every column appears in the set list. Non-null properties are written, and null ones
            // are explicitly set to null, so a field left unset in the model is cleared in the row
            // rather than kept.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_3_Req set ");
            if (model.Purchase_Req_Id != null)
            {
                strSql.Append("Purchase_Req_Id='" + model.Purchase_Req_Id + "',");
            }
            else
            {
                strSql.Append("Purchase_Req_Id= null ,");
            }
            if (model.Proj_Id != null)
            {
                strSql.Append("Proj_Id='" + model.Proj_Id + "',");
            }
            else
            {
                strSql.Append("Proj_Id= null ,");
            }
            if (model.Apply_Id != null)
            {
                strSql.Append("Apply_Id='" + model.Apply_Id + "',");
            }
            else
            {
                strSql.Append("Apply_Id= null ,");
            }
            if (model.PackGroup_Id != null)
            {
                strSql.Append("PackGroup_Id='" + model.PackGroup_Id + "',");
            }
            else
            {
                strSql.Append("PackGroup_Id= null ,");
            }
            if (model.Purchase_Item != null)
            {
                strSql.Append("Purchase_Item='" + model.Purchase_Item + "',");
            }
            else
            {
                strSql.Append("Purchase_Item= null ,");
            }
            if (model.Goods_Nm != null)
            {
                strSql.Append("Goods_Nm='" + model.Goods_Nm + "',");
            }
            else
            {
                strSql.Append("Goods_Nm= null ,");
            }
            if (model.Item_Nm != null)
            {
                strSql.Append("Item_Nm='" + model.Item_Nm + "',");
            }
            else
            {
                strSql.Append("Item_Nm= null ,");
            }
            if (model.Goods_Model != null)
            {
                strSql.Append("Goods_Model='" + model.Goods_Model + "',");
            }
            else
            {
                strSql.Append("Goods_Model= null ,");
            }
            if (model.Purchase_Number != null)
            {
                // As in Add, the three numeric fields are written unquoted.
                strSql.Append("Purchase_Number=" + model.Purchase_Number + ",");
            }
            else
            {
                strSql.Append("Purchase_Number= null ,");
            }
            if (model.Purchase_Unit != null)
            {
                strSql.Append("Purchase_Unit='" + model.Purchase_Unit + "',");
            }
            else
            {
                strSql.Append("Purchase_Unit= null ,");
            }
            if (model.Purchase_Price != null)
            {
                strSql.Append("Purchase_Price=" + model.Purchase_Price + ",");
            }
            else
            {
                strSql.Append("Purchase_Price= null ,");
            }
            if (model.Purchase_Budge != null)
            {
                strSql.Append("Purchase_Budge=" + model.Purchase_Budge + ",");
            }
            else
            {
                strSql.Append("Purchase_Budge= null ,");
            }
            if (model.Create_Time != null)
            {
                strSql.Append("Create_Time='" + model.Create_Time + "',");
            }
            else
            {
                strSql.Append("Create_Time= null ,");
            }
            if (model.Handle_Time != null)
            {
                strSql.Append("Handle_Time='" + model.Handle_Time + "',");
            }
            else
            {
                strSql.Append("Handle_Time= null ,");
            }
            if (model.Req_Opinion != null)
            {
                strSql.Append("Req_Opinion='" + model.Req_Opinion + "',");
            }
            else
            {
                strSql.Append("Req_Opinion= null ,");
            }
            if (model.Attach_Id != null)
            {
                strSql.Append("Attach_Id='" + model.Attach_Id + "',");
            }
            else
            {
                strSql.Append("Attach_Id= null ,");
            }
            if (model.Req_State != null)
            {
                strSql.Append("Req_State='" + model.Req_State + "',");
            }
            else
            {
                strSql.Append("Req_State= null ,");
            }
            if (model.Expert_reply_list != null)
            {
                strSql.Append("expert_reply_list='" + model.Expert_reply_list + "',");
            }
            else
            {
                strSql.Append("expert_reply_list= null ,");
            }
            // Every branch ends its fragment with a comma, and the expert_reply_list fragment is
            // appended last. The last comma in the text is therefore always the trailing one, even
            // if a value contains commas, and removing it leaves a valid set list.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // The row is matched by the model's own Purchase_Req_Id, which the set list also
            // writes back unchanged. A null id concatenates as empty, so the clause becomes
            // Purchase_Req_Id=''.
            strSql.Append(" where Purchase_Req_Id='" + model.Purchase_Req_Id + "' ");
            bool result = (DataAccess.ExecuteNonQuery(strSql.ToString()) > 0);
            return result;
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string Purchase_Req_Id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_3_Req ");
			strSql.Append(" where Purchase_Req_Id='" + Purchase_Req_Id + "' " );
			// True when any row was removed; false when no row matched.
			return (DataAccess.ExecuteNonQuery(strSql.ToString()) > 0);
		}
		public bool DeleteByUUID(string pUUID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_3_Req ");
			// Same as Delete, but matches on UUID, which targets a single requirement row rather
			// than every row sharing a Purchase_Req_Id.
			strSql.Append(" where UUID='" + pUUID + "' " );
			return (DataAccess.ExecuteNonQuery(strSql.ToString()) > 0);
		}
        public DataSet GetSpecificTable(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Six columns are returned under display aliases for item, goods name, model,
            // quantity, unit and budget.
            strSql.Append("select Item_Nm as 采购品目,");
            strSql.Append("Goods_Nm as 商品名称,");
            strSql.Append("Goods_Model as 规格型号,");
            strSql.Append("Purchase_Number as 数量,");
            strSql.Append("Purchase_Unit as 单位,");
            strSql.Append("Purchase_Budge as 预算");
            strSql.Append(" FROM T_3_Req ");
            // A blank or whitespace-only condition returns the whole table. A null condition
            // throws NullReferenceException at Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DataAccess.ExecuteDataset(strSql.ToString());
        }
        public DataSet GetListByApply_Id(string Apply_Id)
        {
            DataSet ds = GetList("Apply_Id='" + Apply_Id + "'");
            // Returns null when the query yields no DataSet or a DataSet without tables.
            if (ds != null && ds.Tables.Count != 0)
            {
                if (ds.Tables[0].Rows.Count == 0) //如果申请下面没有有商品需求则自动创建
                {
                    try
                    {
                        //创建申请下的采购要求
                        StringBuilder strSql = new StringBuilder();
                        // INSERT ... SELECT adds one requirement per row of the joined task and
                        // apply rows. B.UUID becomes UUID and A.UUID becomes Purchase_Req_Id.
                        // PackGroup_Id is null, goods name and model are empty strings, and price
                        // is '0.00'. The unit comes from A.Task_Unit and the budget from
                        // B.Budge_Money. Because of the left join, a task with no apply row still
                        // yields a row with the B-side values null.
                        strSql.Append("insert into T_3_Req(");
                        strSql.Append(" UUID,Purchase_Req_Id,Proj_Id,Apply_Id ,PackGroup_Id,Purchase_Item,Goods_Nm,Goods_Model,Purchase_Number,Purchase_Unit,Purchase_Price,Purchase_Budge");
                        strSql.Append(")");
                        strSql.Append(@"Select B.UUID ,A.UUID,A.Proj_Id,A.Apply_Id,null,B.Item_Nm,'','',B.Purchase_Number,
A.Task_Unit,'0.00',B.Budge_Money 
from T_3_Purchase_Task A left join T_3_Purchase_Apply B on A.Apply_Id=b.Apply_Id where A.Apply_Id='" + Apply_Id + "'");
                        string delStr = "delete from T_3_Req where Apply_Id='" + Apply_Id + "'";
                        // The delete runs before the insert, so after seeding the application's
                        // rows come only from the INSERT ... SELECT.
                        DataAccess.ExecuteNonQuery(delStr);
                        string sql = strSql.ToString().Replace(",)", ")");
                        DataAccess.ExecuteNonQuery(sql);
                        // Reads again so the caller receives the newly seeded rows, not the empty
                        // DataSet.
                        return GetList("Apply_Id='" + Apply_Id + "'");
                    }
                    catch
                    {
                        // Any failure in the delete, insert or re-read returns null, the same
                        // value as the missing-DataSet case.
                        return null;
                    }
                }
                else
                {
                    return ds;
                }
            }
           return null;
        }
		/// <summary>
        /// 获得数据列表
		/// </summary>
        public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM T_3_Req ");
			if(strWhere.Trim()!="")
			{
                // strWhere is appended unchanged after where. A blank value returns every row.
                strSql.Append(" where " + strWhere);
			}
			return DataAccess.ExecuteDataset(strSql.ToString());
		}

		#region
		/// <summary>
		/// 根据申请编号获取：采购申请
		/// </summary>
		public DataSet GetReq(string pProjID, string pApplyID)
		{
			try
			{
				DataSet dSet = null;
                string strCmd = "SELECT * FROM T_3_Req WHERE Proj_Id=@Proj_Id AND Apply_ID=@ApplyID";
				IList<OleDbParameter> paramList = new List<OleDbParameter>();
                // OleDb binds parameters by position, not by name, so the list order must match
                // the order of the placeholders in the command text.
                paramList.Add(new OleDbParameter("@Proj_Id", OleDbType.VarChar) { Value = pProjID });
				paramList.Add(new OleDbParameter("@ApplyID", OleDbType.VarChar) { Value = pApplyID });

				dSet = DALCommon.SelectTableData(strCmd.ToString(), paramList);
				return dSet;
			}
			catch(Exception)
			{
				throw;
			}
		}
		public DataSet GetReq(string pProjID, string pApplyID,string pPurchaseItem)
		{
			try
			{
				DataSet dSet = null;
                string strCmd = "SELECT * FROM T_3_Req WHERE Proj_Id=@Proj_Id AND Apply_ID=@ApplyID";
				IList<OleDbParameter> paramList = new List<OleDbParameter>();
                paramList.Add(new OleDbParameter("@Proj_Id", OleDbType.VarChar) { Value = pProjID });
				paramList.Add(new OleDbParameter("@ApplyID", OleDbType.VarChar) { Value = pApplyID }); 

				dSet = DALCommon.SelectTableData(strCmd.ToString(), paramList);
				return dSet;
			}
			catch(Exception)
			{
				throw;
			}
		}

        public DataSet GetPlanItem(string tApplyID)
        {
            try
            {
                DataSet dSet = null;
                    string strCmd = "SELECT * FROM T_3_PURCHASE_PLAN_ITEM"
                                + " WHERE APPLY_ID=@APPLY_ID";
                IList<OleDbParameter> paramList = new List<OleDbParameter>();
                paramList.Add(new OleDbParameter("@APPLY_ID", OleDbType.VarChar) { Value = tApplyID });

                dSet = DALCommon.SelectTableData(strCmd.ToString(), paramList);
                return dSet;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 插入采购申请及采购采购标的关系信息表
        /// </summary>
        public bool InsertReq(T_3_Req tModel)
        {
            try
            {
                bool result = false;
                if (tModel == null)
                {
                    // A null model returns false without touching the database.
                    return result;
                }

                // Nineteen columns and nineteen placeholders, in the same order. Unlike Add and
                // Update, this writes Create_Id and does not write expert_reply_list.
                string strSQL = "INSERT INTO T_3_Req (UUID,Purchase_Req_Id,Proj_Id,Apply_Id,PackGroup_Id,Purchase_Item,"
                    + "Goods_Nm,Item_Nm,Goods_Model,Purchase_Number,Purchase_Unit,Purchase_Price,Purchase_Budge,"
                    + "Create_Time,Handle_Time,Req_Opinion,Attach_Id,Req_State,Create_Id)"
                    + " VALUES (@UUID,@Purchase_Req_Id,@Proj_Id,@Apply_Id,@PackGroup_Id,@Purchase_Item,@Goods_Nm,@Item_Nm,@Goods_Model,"
                    + " @Purchase_Number,@Purchase_Unit,@Purchase_Price,@Purchase_Budge,@Create_Time,@Handle_Time,@Req_Opinion,@Attach_Id,@Req_State,@Create_Id)";

                IList<OleDbParameter> paramList = new List<OleDbParameter>();
                paramList.Add(new OleDbParameter("@UUID", OleDbType.VarChar) { Value = tModel.UUID });
                paramList.Add(new OleDbParameter("@Purchase_Req_Id", OleDbType.VarChar) { Value = tModel.Purchase_Req_Id });
                paramList.Add(new OleDbParameter("@Proj_Id", OleDbType.VarChar) { Value = tModel.Proj_Id });
                paramList.Add(new OleDbParameter("@Apply_Id", OleDbType.VarChar) { Value = tModel.Apply_Id });
                // PackGroup_Id is trimmed, e.g. " P01 " is stored as "P01". A null PackGroup_Id
                // throws NullReferenceException, which the catch rethrows.
                paramList.Add(new OleDbParameter("@PackGroup_Id", OleDbType.VarChar) { Value = tModel.PackGroup_Id.Trim() });
                paramList.Add(new OleDbParameter("@Purchase_Item", OleDbType.VarChar) { Value = tModel.Purchase_Item });
                paramList.Add(new OleDbParameter("@Goods_Nm", OleDbType.VarChar) { Value = tModel.Goods_Nm });
                paramList.Add(new OleDbParameter("@Item_Nm", OleDbType.VarChar) { Value = tModel.Item_Nm });
                paramList.Add(new OleDbParameter("@Goods_Model", OleDbType.VarChar) { Value = tModel.Goods_Model });
                // Parameter types are declared per column: Integer for the quantity, Numeric for
                // price and budget, and Date for the two timestamps.
                paramList.Add(new OleDbParameter("@Purchase_Number", OleDbType.Integer) { Value = tModel.Purchase_Number });
                paramList.Add(new OleDbParameter("@Purchase_Unit", OleDbType.VarChar) { Value = tModel.Purchase_Unit });
                paramList.Add(new OleDbParameter("@Purchase_Price", OleDbType.Numeric) { Value = tModel.Purchase_Price });
                paramList.Add(new OleDbParameter("@Purchase_Budge", OleDbType.Numeric) { Value = tModel.Purchase_Budge });
                paramList.Add(new OleDbParameter("@Create_Time", OleDbType.Date) { Value = tModel.Create_Time });
                paramList.Add(new OleDbParameter("@Handle_Time", OleDbType.Date) { Value = tModel.Handle_Time });
                paramList.Add(new OleDbParameter("@Req_Opinion", OleDbType.VarChar) { Value = tModel.Req_Opinion });
                paramList.Add(new OleDbParameter("@Attach_Id", OleDbType.VarChar) { Value = tModel.Attach_Id });
                paramList.Add(new OleDbParameter("@Req_State", OleDbType.VarChar) { Value = tModel.Req_State });
                paramList.Add(new OleDbParameter("@Create_Id", OleDbType.VarChar) { Value = tModel.Create_Id });

                // The boolean from DALCommon.ExecuteSql is returned as it stands.
                result = DALCommon.ExecuteSql(strSQL, paramList);
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #endregion  BasicMethod
    }
}
