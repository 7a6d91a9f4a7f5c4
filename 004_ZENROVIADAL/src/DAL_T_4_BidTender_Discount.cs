/*
 * Reads and writes supplier quotation rows in T_4_BidTender_Discount by building SQL text and
 * running it through the inherited DataAccess object, or through DALCommon in the one static
 * query. Most methods start from a fixed statement and add a filter only when the matching
 * argument is non-empty, after passing string values through SafeSql. The writes set EncryptState
 * to '0', '2', an empty string or a caller-given value, and some reads filter on that column or on
 * BidTender_Encrypt_Time, so the order of updates decides which rows later queries return. The
 * insert, the updates and the existence check log the failing SQL and throw a generic exception in
 * its place.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Collections.Generic;
using ZENROVIA.CommClass;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// Data access for quotation rows, built on DalBase, whose DataAccess connection is opened on
    /// demand by most methods before they run a statement.
    /// </summary>
    public class DAL_T_4_BidTender_Discount : DalBase
    {
        #region  BasicMethod

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SafeSql(string value)
        {
            // Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. it's
            // becomes it''s. A null stays null, and string.Format then renders it as an empty
            // string, so '{0}' becomes ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 是否存在供应商报价数据
        /// </summary>
        public bool CheckBidTenderDiscount(ZENROVIA.Model.T_4_BidTender_Discount model)
        {
            StringBuilder strSql = new StringBuilder();
            // WHERE 1=1 lets every optional filter start with AND. With all four model fields
            // empty, the count covers the whole table.
            strSql.Append("SELECT COUNT(*) FROM T_4_BidTender_Discount WHERE 1=1 ");
            // Each filter is added only for a non-empty field, so empty fields widen the match
            // rather than matching empty columns.
            if (!string.IsNullOrEmpty(model.Proj_Id))
                strSql.AppendFormat("AND Proj_Id = '{0}' ", SafeSql(model.Proj_Id));
            if (!string.IsNullOrEmpty(model.Proj_Items_Id))
                strSql.AppendFormat("AND Proj_Items_Id = '{0}' ", SafeSql(model.Proj_Items_Id));
            if (!string.IsNullOrEmpty(model.Item_No))
                strSql.AppendFormat("AND Item_No = '{0}' ", SafeSql(model.Item_No));
            if (!string.IsNullOrEmpty(model.Price_Level_Id))
                strSql.AppendFormat("AND Price_Level_Id = '{0}' ", SafeSql(model.Price_Level_Id));
            try
            {
                // COUNT(*) comes back as a scalar, and any count of one or more means at least one
                // quotation matches.
                int count = Convert.ToInt32(DataAccess.ExecuteScalar(strSql.ToString()));
                if (count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // The SQL text and the driver message go to the log, and callers get only the
                // generic message below, not the original exception.
                Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n" + "错误原因为：" + e.Message);
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
        }

        /// <summary>
        /// 修改报价加密状态
        /// </summary>
        public void Update(string proj_Id, string proj_Items_Id, string sign_Id, string encryptState)
        {
            // Sets EncryptState to the caller's value on every row that matches the non-empty
            // filters. If all three IDs are empty, every row in the table is updated.
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("UPDATE T_4_BidTender_Discount SET EncryptState= '{0}' ", SafeSql(encryptState));
            strSql.Append("WHERE 1 = 1 ");
            if (!string.IsNullOrEmpty(proj_Id))
                strSql.AppendFormat("AND Proj_Id = '{0}' ", SafeSql(proj_Id));
            if (!string.IsNullOrEmpty(proj_Items_Id))
                strSql.AppendFormat("AND Proj_Items_Id = '{0}' ", SafeSql(proj_Items_Id));
            if (!string.IsNullOrEmpty(sign_Id))
                strSql.AppendFormat("AND Sign_Id = '{0}' ", SafeSql(sign_Id));
            // Opens the shared connection only when it is closed, so the method can run whether or
            // not a caller opened it earlier.
            if (DataAccess.IsClosed)
                DataAccess.Open();
            try
            {
                DataAccess.ExecuteNonQuery(strSql.ToString());
            }
            catch (Exception e)
            {
                Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n" + "错误原因为：" + e.Message);
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
        }

        /// <summary>
        /// Resets a quotation to the given discount and blanks both encrypted columns and
        /// EncryptState. Returns true only when at least one row changed, so false means no row
        /// matched the filters.
        /// </summary>
        public bool UpdateRevoke(string proj_Id, string proj_Items_Id, string discount_id, string discount)
        {
            StringBuilder strSql = new StringBuilder();
            // EncryptState becomes an empty string here, so GetApprovedSupply, which keeps only
            // state '2', no longer returns these rows.
            strSql.AppendFormat("UPDATE T_4_BidTender_Discount SET BidTender_Discount='{0}',BidTender_Total_Encrypt = '',EncryptState= '',Bidtender_Temp_Encrypt='' ", SafeSql(discount));
            strSql.Append("WHERE 1 = 1 ");
            if (!string.IsNullOrEmpty(proj_Id))
                strSql.AppendFormat("AND Proj_Id = '{0}' ", SafeSql(proj_Id));
            if (!string.IsNullOrEmpty(proj_Items_Id))
                strSql.AppendFormat("AND Proj_Items_Id = '{0}' ", SafeSql(proj_Items_Id));
            if (!string.IsNullOrEmpty(discount_id))
                strSql.AppendFormat("AND Discount_Info_Id = '{0}' ", SafeSql(discount_id));

            if (DataAccess.IsClosed)
                DataAccess.Open();
            try
            {
                // ExecuteNonQuery returns the affected row count, and any count above zero becomes
                // true.
                return DataAccess.ExecuteNonQuery(strSql.ToString()) > 0;
            }
            catch (Exception e)
            {
                Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n" + "错误原因为：" + e.Message);
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
        }
        /// <summary>
        /// 修改报价数据
        /// </summary>
        public void UpdateBidTenderDiscount(ZENROVIA.Model.T_4_BidTender_Discount model)
        {
            StringBuilder strSql = new StringBuilder();
            // Writing a new discount always resets EncryptState to '0', whatever it was before.
            strSql.AppendFormat("UPDATE T_4_BidTender_Discount SET BidTender_Discount = '{0}',EncryptState='0' ", SafeSql(model.BidTender_Discount));
            // The encrypted columns are written only when the model carries a non-null value. An
            // empty string still overwrites, but null leaves the stored value as it is.
            if (model.BidTender_Total_Encrypt != null)
            {
                strSql.AppendFormat(" ,BidTender_Total_Encrypt ='{0}' ", SafeSql(model.BidTender_Total_Encrypt));
            }
            if (model.Bidtender_Temp_Encrypt != null)
            {
                strSql.AppendFormat(" ,Bidtender_Temp_Encrypt ='{0}' ", SafeSql(model.Bidtender_Temp_Encrypt));
            }
            // The WHERE clause follows any optional SET items, so the SET list must be complete
            // before this point.
            strSql.Append("WHERE 1 = 1 ");
            if (!string.IsNullOrEmpty(model.Proj_Id))
                strSql.AppendFormat("AND Proj_Id = '{0}' ", SafeSql(model.Proj_Id));
            if (!string.IsNullOrEmpty(model.Proj_Items_Id))
                strSql.AppendFormat("AND Proj_Items_Id = '{0}' ", SafeSql(model.Proj_Items_Id));
            if (!string.IsNullOrEmpty(model.Item_No))
                strSql.AppendFormat("AND Item_No = '{0}' ", SafeSql(model.Item_No));
            if (!string.IsNullOrEmpty(model.Price_Level_Id))
                strSql.AppendFormat("AND Price_Level_Id = '{0}' ", SafeSql(model.Price_Level_Id));

            try
            {
                DataAccess.ExecuteNonQuery(strSql.ToString());
            }
            catch (Exception e)
            {
                Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n" + "错误原因为：" + e.Message);
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
        }

        /// <summary>
        /// 修改报价数据
        /// </summary>
        public void UpdateBidTenderDiscount(string proj_Id, string proj_Items_Id, string discount_Info_Id, DateTime dt1, string bidTender_Discount)
        {
            StringBuilder strSql = new StringBuilder();
            // Marks matching rows with state '2' and stamps BidTender_Encrypt_Time. dt1 is
            // formatted by DateTime.ToString under the current culture, so the text the database
            // receives depends on that culture. GetSendData later reads only rows whose time is
            // set.
            strSql.AppendFormat("UPDATE T_4_BidTender_Discount SET BidTender_Discount = '{0}',EncryptState='2',BidTender_Encrypt_Time = '{1}' ", SafeSql(bidTender_Discount), dt1);
            strSql.Append("WHERE 1 = 1 ");
            if (!string.IsNullOrEmpty(proj_Id))
                strSql.AppendFormat("AND Proj_Id = '{0}' ", SafeSql(proj_Id));
            if (!string.IsNullOrEmpty(proj_Items_Id))
                strSql.AppendFormat("AND Proj_Items_Id = '{0}' ", SafeSql(proj_Items_Id));
            if (!string.IsNullOrEmpty(discount_Info_Id))
                strSql.AppendFormat("AND Discount_Info_Id = '{0}' ", SafeSql(discount_Info_Id));
            // This update matches on Discount_Info_Id, whereas the model overload matches on
            // Item_No and Price_Level_Id. An empty ID drops that filter.
            if (DataAccess.IsClosed)
                DataAccess.Open();
            try
            {
                DataAccess.ExecuteNonQuery(strSql.ToString());
            }
            catch (Exception e)
            {
                Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n" + "错误原因为：" + e.Message);
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
        }
        /// <summary>
        /// 增加一条供应商报价数据
        /// </summary>
        public void InsertBidTenderDiscountInfo(ZENROVIA.Model.T_4_BidTender_Discount model)
        {
            StringBuilder strSql = new StringBuilder();
            // EncryptState, Bidtender_Temp_Encrypt and BidTender_Encrypt_Time are not named, so
            // the database supplies their values.
            strSql.Append("INSERT INTO T_4_BidTender_Discount(UUID,Discount_Info_Id,Sign_Id,Price_Level_Id,Proj_Id,Proj_Items_Id,Item_No,BidTender_Discount,");
            strSql.Append("IF_BidConfirm,BidTender_Total_Encrypt) VALUES( ");
            // IF_BidConfirm and BidTender_Total_Encrypt are written as SQL null, not as empty
            // strings.
            strSql.AppendFormat(" '{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}',null,null)",
                                SafeSql(model.UUID), SafeSql(model.Discount_Info_Id), SafeSql(model.Sign_Id), SafeSql(model.Price_Level_Id), SafeSql(model.Proj_Id), SafeSql(model.Proj_Items_Id), SafeSql(model.Item_No), SafeSql(model.BidTender_Discount));

            try
            {
                DataAccess.ExecuteNonQuery(strSql.ToString());
            }
            catch (Exception e)
            {
                Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n" + "错误原因为：" + e.Message);
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
        }

        public IList<ZENROVIA.Model.T_4_BidTender_Discount> GetModel(string proj_Id, IList<string> packgroupID)
        {
            string strpackId = string.Empty;
            // Builds a comma-separated, quoted list for the IN clause. For IDs a and b, the list
            // becomes 'a','b', and the comma is added only before the last item.
            for (int i = 0; i < packgroupID.Count; i++)
            {
                // An empty list leaves strpackId empty, and the clause then reads in ().
                if (i + 1 == packgroupID.Count)
                    strpackId += string.Format("'{0}'", SafeSql(packgroupID[i]));
                else
                    strpackId += string.Format("'{0}',", SafeSql(packgroupID[i]));
            }
            // Lists the columns explicitly so the reader can fill every model field, including
            // Bidtender_Temp_Encrypt.
            string strSql = string.Format("select UUID,DISCOUNT_INFO_ID,SIGN_ID,PRICE_LEVEL_ID,PROJ_ID,PROJ_ITEMS_ID,ITEM_NO,BIDTENDER_DISCOUNT,IF_BIDCONFIRM,BIDTENDER_TOTAL_ENCRYPT,BIDTENDER_TEMP_ENCRYPT,EncryptState from T_4_BidTender_Discount  where Proj_Id ='{0}' and Proj_Items_Id in ({1})", SafeSql(proj_Id), strpackId);
            if (DataAccess.IsClosed)
                DataAccess.Open();
            // The reader stays on the shared connection until it is closed after the loop.
            IDataReader reader = DataAccess.ExecuteReader(strSql);
            IList<ZENROVIA.Model.T_4_BidTender_Discount> list = new List<ZENROVIA.Model.T_4_BidTender_Discount>();
            while (reader.Read())
            {
                ZENROVIA.Model.T_4_BidTender_Discount model = new ZENROVIA.Model.T_4_BidTender_Discount();
                // Calling ToString on a DBNull column gives an empty string, so null columns
                // arrive as "" rather than null.
                model.UUID = reader["UUID"].ToString();
                model.Discount_Info_Id = reader["Discount_Info_Id"].ToString();
                model.Sign_Id = reader["Sign_Id"].ToString();
                model.Price_Level_Id = reader["Price_Level_Id"].ToString();
                model.Proj_Id = reader["Proj_Id"].ToString();
                model.Proj_Items_Id = reader["Proj_Items_Id"].ToString();
                model.Item_No = reader["Item_No"].ToString();
                model.BidTender_Discount = reader["BidTender_Discount"].ToString();
                model.IF_BidConfirm = reader["IF_BidConfirm"].ToString();
                model.BidTender_Total_Encrypt = reader["BidTender_Total_Encrypt"].ToString();
                model.Bidtender_Temp_Encrypt = reader["Bidtender_Temp_Encrypt"].ToString();
                model.EncryptState = reader["EncryptState"].ToString();
                list.Add(model);
            }
            // Closing the reader after the rows are read frees the connection for the next
            // statement.
            if (reader != null)
                reader.Close();
            return list;

        }

        public ZENROVIA.Model.T_4_BidTender_Discount GetModel(string proj_Id, string packgroupID)
        {
            // Matches a single pack. Unlike the list overload, this select leaves
            // Bidtender_Temp_Encrypt unread.
            string strSql = string.Format("select * from T_4_BidTender_Discount  where Proj_Id ='{0}' and Proj_Items_Id ='{1}'", SafeSql(proj_Id), SafeSql(packgroupID));
            if (DataAccess.IsClosed)
                DataAccess.Open();
            IDataReader reader = DataAccess.ExecuteReader(strSql);
            ZENROVIA.Model.T_4_BidTender_Discount model = new ZENROVIA.Model.T_4_BidTender_Discount();
            // Each row overwrites the same model, so with several matches the fields come from the
            // last row read. With no match, a fresh model with default values is returned.
            while (reader.Read())
            {
                model.UUID = reader["UUID"].ToString();
                model.Discount_Info_Id = reader["Discount_Info_Id"].ToString();
                model.Sign_Id = reader["Sign_Id"].ToString();
                model.Price_Level_Id = reader["Price_Level_Id"].ToString();
                model.Proj_Id = reader["Proj_Id"].ToString();
                model.Proj_Items_Id = reader["Proj_Items_Id"].ToString();
                model.Item_No = reader["Item_No"].ToString();
                model.BidTender_Discount = reader["BidTender_Discount"].ToString();
                model.IF_BidConfirm = reader["IF_BidConfirm"].ToString();
                model.BidTender_Total_Encrypt = reader["BidTender_Total_Encrypt"].ToString();
                model.EncryptState = reader["EncryptState"].ToString();
            }
            if (reader != null)
                reader.Close();
            // Callers cannot tell whether a row was found except by checking the fields for
            // default values.
            return model;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *");
            strSql.Append(" FROM T_4_BidTender_Discount ");
            // strWhere is appended as raw SQL after WHERE, so callers pass a complete condition.
            // An empty or blank string returns the whole table. A null value throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DataAccess.ExecuteDataset(strSql.ToString());
        }

        /// <summary>
        /// 根据项目、分组、折扣信息获得供应商报价数据
        /// </summary>
        public DataSet GetBidTender_DiscountInfo(string ProjectID, List<string> packGroupIdList, string DiscountInfoId, string _sche_id)
        {
            StringBuilder strSql = new StringBuilder();
            // RowNum is the constant 1 on every row, not a running number.
            strSql.Append("select 1 as RowNum, b.proj_id,p.Proj_Nm,p.BidOpen_Begin_Date,p.BidOpen_Addr,c.Supply_Nm,");
            strSql.Append("c.BidTender_Brand_Nm,b.Item_No,e.Purchase_Item_Nm,b.BidTender_Discount,d.PackGroup_Nm,b.Proj_Items_Id,");
            // Joins the two price bounds with a hyphen and reuses the name Price_Level_Id, e.g. a
            // lower bound of 100 and an upper bound of 500 give 100-500. Without a matching level,
            // the result is null.
            strSql.Append("(f.Price_Lower + '-' + f.Price_Upper) as Price_Level_Id");
            // Every left join is wrapped in its own parentheses, so the joins apply one at a time
            // from left to right, starting at the quotation table b.
            strSql.Append(" from (((((T_4_BidTender_Discount as b left join T_4_proj_Info p on b.proj_id=p.proj_id)");
            strSql.Append(" left join T_4_BidTender_Sign as c on b.proj_id = c.proj_id and b.sign_id = c.sign_id)");
            strSql.Append(" left join T_4_Proj_Items d on b.Proj_Items_Id = d.Proj_Items_Id and b.proj_id = d.proj_id)");
            strSql.Append(" left join T_1_PURCHASE_ITEM as e on e.Purchase_Item_No = b.Item_No)");
            // The price-level table is filtered to one schedule before the join, so a level ID
            // joins only to that schedule's bounds.
            strSql.Append(" left join (select * from T_4_Sche_Price_Level where Sche_Id = '" + SafeSql(_sche_id) + "') as f on f.Price_Level_Id = b.Price_Level_Id)");
            strSql.Append(" where b.Proj_Id='" + SafeSql(ProjectID) + "'");

            // A null or empty list drops the pack filter and returns the project's rows for all
            // packs.
            if (packGroupIdList != null && packGroupIdList.Count > 0)
            {
                string strPackGroupId = string.Empty;
                foreach (string packGroupId in packGroupIdList)
                {
                    strPackGroupId = strPackGroupId + "'" + SafeSql(packGroupId) + "',";
                }
                // TrimEnd removes the trailing comma, e.g. 'a','b', becomes 'a','b'.
                strSql.Append(" and b.Proj_Items_Id in (" + strPackGroupId.TrimEnd(',') + ")");
            }
            // DiscountInfoId must not be null because Length is read. Pass an empty string to skip
            // this filter.
            if (DiscountInfoId.Length > 0)
            {
                strSql.Append(" and b.Discount_Info_Id ='" + SafeSql(DiscountInfoId) + "'");
            }
            strSql.Append(" order by c.Supply_Nm,c.BidTender_Brand_Nm,b.Item_No,b.BidTender_Discount");

            return DataAccess.ExecuteDataset(strSql.ToString());
        }

        public DataSet GetDiscountInfo(string ProjectID, string ProItemsId, string DiscountInfoId, string _sche_id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select 1 as RowNum, b.proj_id,p.Proj_Nm,p.BidOpen_Begin_Date,p.BidOpen_Addr,c.Supply_Nm,b.Discount_Info_Id,");
            strSql.Append("c.BidTender_Brand_Nm,b.Item_No,e.Purchase_Item_Nm,b.BidTender_Discount,d.PackGroup_Nm,b.Proj_Items_Id,");
            strSql.Append("b.Price_Level_Id,");
            strSql.Append("f.Price_Lower,f.Price_Upper,b.EncryptState,d.PackNo,c.Supply_Id");
            strSql.Append(" from (((((T_4_BidTender_Discount as b left join T_4_proj_Info p on b.proj_id=p.proj_id)");
            strSql.Append(" left join T_4_BidTender_Sign as c on b.proj_id = c.proj_id and b.sign_id = c.sign_id)");
            strSql.Append(" left join T_4_Proj_Items d on b.Proj_Items_Id = d.Proj_Items_Id and b.proj_id = d.proj_id)");
            strSql.Append(" left join T_1_PURCHASE_ITEM as e on e.Purchase_Item_No = b.Item_No)");
            strSql.Append(" left join (select * from T_4_Sche_Price_Level where Sche_Id = '" + SafeSql(_sche_id) + "') as f on f.Price_Level_Id = b.Price_Level_Id)");
            strSql.Append(" where b.Proj_Id='" + SafeSql(ProjectID) + "'");
            // Drops rows whose pack has state 16 but keeps rows with no matching pack, where
            // Pack_State is null.
            strSql.Append(" and (d.Pack_State <> '16' or d.Pack_State is null) ");
            if (ProItemsId.Length > 0)
            {
                // ProItemsId is appended as it stands, so the caller must pass a full
                // parenthesised list such as ('a','b'), or an empty string to skip the filter.
                strSql.Append(" and b.Proj_Items_Id in " + ProItemsId);
            }
            if (DiscountInfoId.Length > 0)
            {
                strSql.Append(" and b.Discount_Info_Id ='" + SafeSql(DiscountInfoId) + "'");
            }
            strSql.Append(" order by c.Supply_Nm,c.BidTender_Brand_Nm,b.Item_No,b.Price_Level_Id,d.PackNo,b.BidTender_Discount");

            return DataAccess.ExecuteDataset(strSql.ToString());
        }

        /// <summary>
        /// 获得所有通过资格性评审和符合性评审供应商的报价信息
        /// </summary>
        public static System.Data.DataSet GetApprovedSupply(string pProjId, string pPackGroupId)
        {
            // Static, so it uses DALCommon instead of the instance DataAccess connection.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" SELECT * from ( ");
                strSql.Append(" SELECT * from T_4_BidTender_Sign a ");
                strSql.AppendFormat(" where a.Proj_Id = '{0}' and a.Proj_Items_Id = '{1}' ", SafeSql(pProjId), SafeSql(pPackGroupId));
                // Leaves out any supplier with at least one expert score of 'false' for this
                // project and pack group.
                strSql.Append(" and a.Supply_Id not in (select distinct Assessment_Supply from T_4_Expert_Score where Assess_Value = 'false' ");
                strSql.AppendFormat(" and Proj_Id = '{0}' and PackGroup_Id = '{1}')", SafeSql(pProjId), SafeSql(pPackGroupId));
                // Also leaves out suppliers whose qualification result is 不通过 for the project,
                // whichever pack it was recorded against.
                strSql.AppendFormat(" and a.Supply_Id not in (select SupID from T_4_SupperQua where Result = '不通过' and Pro_ID = '{0}')) b ", SafeSql(pProjId));
                strSql.Append(" left join T_4_BidTender_Discount c on c.Sign_Id = b.Sign_Id ");
                // The filter on c.EncryptState turns the left join into a match-only join, so only
                // suppliers with a quotation in state '2' are returned.
                strSql.Append(" where 1 = 1 and c.EncryptState = '2' ");

                DataSet ds = DALCommon.SelectTableData(strSql.ToString(), null);
                return ds;
            }
            catch
            {
                // Rethrows the original exception unchanged, so the caller sees the real error
                // without logging here.
                throw;
            }
        }

        /// <summary>
        /// 根据项目、分组、供应商 获得供应商成交折扣
        /// </summary>
        public double GetSupplyDiscount(string projId, string packId, string supplyId)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Joins quotation and sign rows on Sign_Id, and the sign row gives the project,
                // pack and supplier.
                strSql.Append(" SELECT t1.BidTender_Discount FROM T_4_BidTender_Discount t1, T_4_BidTender_Sign t2 ");
                strSql.AppendFormat("WHERE t1.Sign_Id = t2.Sign_Id AND t2.Proj_Id = '{0}' AND t2.Proj_Items_Id = '{1}' AND t2.Supply_Id='{2}' ", SafeSql(projId), SafeSql(packId), SafeSql(supplyId));
                if (DataAccess.IsClosed)
                    DataAccess.Open();
                DataSet ds = DataAccess.ExecuteDataset(strSql.ToString());
                // Only the first row is used when several quotations match.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Parses with the current culture, e.g. "0.95" gives 0.95. An empty or
                    // non-numeric value throws a FormatException, which is logged and rethrown.
                    return double.Parse(ds.Tables[0].Rows[0]["BidTender_Discount"].ToString());
                }

                // Zero means no quotation was found, so it cannot be told apart from a stored
                // discount of 0.
                return 0;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// 根据项目、分组、供应商 获得供应商折扣信息Id
        /// </summary>
        public string GetSupplyDiscountId(string projId, string packId, string supplyId)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" SELECT t1.Discount_Info_Id FROM T_4_BidTender_Discount t1, T_4_BidTender_Sign t2 ");
                strSql.AppendFormat("WHERE t1.Sign_Id = t2.Sign_Id AND t2.Proj_Id = '{0}' AND t2.Proj_Items_Id = '{1}' AND t2.Supply_Id='{2}' ", SafeSql(projId), SafeSql(packId), SafeSql(supplyId));
                if (DataAccess.IsClosed)
                    DataAccess.Open();
                DataSet ds = DataAccess.ExecuteDataset(strSql.ToString());
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0].Rows[0]["Discount_Info_Id"].ToString();
                }

                // An empty string means no quotation matched this project, pack and supplier.
                return "";
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw;
            }
        }

        public DataSet GetDsDiscountInfo(string ProjectID, string ProItemsId, string DiscountInfoId, string _sche_id, string _price_level, string _itemNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select 1 as RowNum, b.proj_id,p.Proj_Nm,p.BidOpen_Begin_Date,p.BidOpen_Addr,c.Supply_Nm,b.Discount_Info_Id,");
            strSql.Append("c.BidTender_Brand_Nm,b.Item_No,e.Purchase_Item_Nm,b.BidTender_Discount,d.PackGroup_Nm,b.Proj_Items_Id,");
            strSql.Append("b.Price_Level_Id,");
            strSql.Append("f.Price_Lower,f.Price_Upper,b.EncryptState,d.PackNo");
            strSql.Append(" from (((((T_4_BidTender_Discount as b left join T_4_proj_Info p on b.proj_id=p.proj_id)");
            strSql.Append(" left join T_4_BidTender_Sign as c on b.proj_id = c.proj_id and b.sign_id = c.sign_id)");
            strSql.Append(" left join T_4_Proj_Items d on b.Proj_Items_Id = d.Proj_Items_Id and b.proj_id = d.proj_id)");
            strSql.Append(" left join T_1_PURCHASE_ITEM as e on e.Purchase_Item_No = b.Item_No)");
            strSql.Append(" left join (select * from T_4_Sche_Price_Level where Sche_Id = '" + SafeSql(_sche_id) + "') as f on f.Price_Level_Id = b.Price_Level_Id)");
            strSql.Append(" where b.Proj_Id='" + SafeSql(ProjectID) + "'");
            // Keeps only rows whose joined price level and item number are both the literal '-'.
            // Rows with no matching price level have a null f.Price_Level_Id and are dropped, so
            // the left join to f acts as a match-only join.
            strSql.Append(" and f.Price_Level_Id='-' and b.Item_No = '-'");
            strSql.Append(" and (d.Pack_State <> '16' or d.Pack_State is null) ");
            if (ProItemsId.Length > 0)
            {
                strSql.Append(" and b.Proj_Items_Id in " + ProItemsId);
            }
            if (DiscountInfoId.Length > 0)
            {
                strSql.Append(" and b.Discount_Info_Id ='" + SafeSql(DiscountInfoId) + "'");
            }
            strSql.Append(" order by c.Supply_Nm,c.BidTender_Brand_Nm,b.Item_No,b.Price_Level_Id,d.PackNo,b.BidTender_Discount");

            return DataAccess.ExecuteDataset(strSql.ToString());
        }

        /// <summary>
        /// 获得供应商列表
        /// </summary>
        public IList<ZENROVIA.Model.T_4_BidTender_Discount> GetSendData(string proj_Id)
        {
            StringBuilder strSql = new StringBuilder();
            // Groups by supplier and project, so each supplier appears once with its largest UUID
            // and latest encryption time. Quotations with no matching sign row fall into one group
            // whose Supply_Id is null.
            strSql.Append("select max(t.UUID) as UUID,t.Proj_Id, a.Supply_Id, max(t.BidTender_Encrypt_Time) as BidTender_Encrypt_Time from(T_4_BidTender_Discount t ");
            strSql.Append("left join T_4_BidTender_Sign a on a.Sign_Id = t.Sign_Id ");
            strSql.Append("AND a.Proj_Id = t.Proj_Id) ");
            strSql.Append("where 1 = 1 ");
            if (!string.IsNullOrEmpty(proj_Id))
            {
                strSql.AppendFormat("and t.Proj_Id ='{0}' ", SafeSql(proj_Id));
            }

            // Only rows stamped by the Discount_Info_Id overload of UpdateBidTenderDiscount have a
            // time here, so unstamped quotations are ignored.
            strSql.Append("and t.BidTender_Encrypt_Time is not null ");
            // With an empty proj_Id, the grouping covers all projects, giving one row per supplier
            // and project.
            strSql.Append("group by a.Supply_Id,t.Proj_Id");
            if (DataAccess.IsClosed)
                DataAccess.Open();
            IDataReader reader = DataAccess.ExecuteReader(strSql.ToString());
            IList<ZENROVIA.Model.T_4_BidTender_Discount> list = new List<ZENROVIA.Model.T_4_BidTender_Discount>();
            while (reader.Read())
            {
                ZENROVIA.Model.T_4_BidTender_Discount model = new ZENROVIA.Model.T_4_BidTender_Discount();
                model.UUID = reader["UUID"].ToString();
                model.Proj_Id = reader["Proj_Id"].ToString();
                // The time is read back as text, and a null Supply_Id becomes an empty string
                // through DBNull.ToString.
                model.BidTender_Encrypt_Time = reader["BidTender_Encrypt_Time"].ToString();
                model.Supply_Id = reader["Supply_Id"].ToString();
                list.Add(model);
            }
            if (reader != null)
                reader.Close();
            return list;
        }

        #endregion  BasicMethod
    }
}
