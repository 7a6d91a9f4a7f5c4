/*
 * Reads and writes the bid-opening list table T_3_BidOpen_List, along with related project,
 * schedule, pack group, bail and sign-up tables. Every statement is built as literal SQL text,
 * with values embedded through SqlValue rather than bound as parameters, and is run on DataAccess.
 * Most write and reader methods first open DataAccess if it reports closed. Several writes log the
 * failing statement and rethrow a generic exception, while a few let database errors propagate
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Globalization;

namespace ZENROVIA.DAL
{
    public class DAL_T_3_BidOpen_List:CommClass.DalBase //T_3_BidOpen_List的数据库访问类 
    {
        #region 自定义方法

        public DataSet GetT3_BidOpenList(string ProjectID, string PackGroupID, string BidOpenListId)
        {
            StringBuilder sql = new StringBuilder();
            // RowNum is the constant 1 on every row, and BidTender_IsOK and BigPersonRemark are
            // fixed text columns rather than values read from a table.
            sql.Append("select 1 as RowNum, b.proj_id,p.project_Nm,c.BidOpen_Begin_Date,c.BidOpen_Addr,b.Supply_Nm,");
            sql.Append("BidTender_Money,e.If_Pay,Impl_Sche as BidTender_Remark,'完好' as BidTender_IsOK,b.BidTender_Total,d.PackGroup_Nm,b.PackGroup_Id,");
            sql.Append("'-' as BigPersonRemark");
            // The left joins keep every opening-list row. T_3_Impl_Sche is matched on project
            // alone, so several schedule rows for one project repeat each list row.
            sql.Append(" from ((((T_3_BidOpen_List as b left join T_3_proj_Info p on b.proj_id=p.proj_id)");
            sql.Append(" left join T_3_Impl_Sche as c on b.proj_id = c.proj_id)");
            sql.Append(" left join T_3_PackGroup_Info d on b.PackGroup_Id=d.PackGroup_Id)");
            sql.Append(" left join T_3_Bail_Rec e on b.proj_id = e.proj_id and e.PACKGROUP_ID = b.PackGroup_Id and e.SUPPLY_ID = b.Supply_Id)");
            // ProjectID always filters. PackGroupID and BidOpenListId add filters only when
            // non-empty, and a null for either throws when Length is read.
            sql.Append(" where b.Proj_Id='"+SqlValue(ProjectID)+"'");
            if(PackGroupID.Length>0)
            {
                sql.Append(" and b.PackGroup_Id='"+SqlValue(PackGroupID)+"'");
            }
            if (BidOpenListId.Length > 0)
            {
                sql.Append(" and b.BidOpen_List_Id='" + SqlValue(BidOpenListId) + "'");
            }
            return DataAccess.ExecuteDataset(sql.ToString());
        }

        /// <summary>
        /// 取得开标的供应商的名称集合
        /// </summary>
        /// <param name="ProjectID"></param>
        /// <param name="PackGroupID"></param>
        /// <returns></returns>
        public string GetSupplyNames(string ProjectID, string PackGroupID)
        {
            string strWhere = string.Format(" Proj_Id='{0}' and PackGroup_Id='{1}'", SqlValue(ProjectID), SqlValue(PackGroupID));
            DataSet ds = DataAccess.ExecuteDataset("select Supply_cn from T_1_Supply where org_id in ( select Supply_ID from T_3_BidOpen_List where 1=1 and " + strWhere + ")");
            // The names are joined with commas and the trailing comma is trimmed: rows "A" and "B"
            // give "A,B", and no rows give an empty string. There is no ORDER BY, so names come in
            // whatever order the query returns.
            List<string> list = ds.Tables[0].Rows.Cast<DataRow>().Select(dr => dr["Supply_cn"].ToString()).ToList();
            string supplyNames = string.Empty;
            foreach (string supplyName in list)
            {
                supplyNames = supplyNames + supplyName + ",";
            }
            supplyNames = supplyNames.TrimEnd(',');
            return supplyNames;
        }

        /// <summary>
        /// 根据项目ID和标包ID得到开标的供应商信息
        /// </summary>
        /// <param name="ProjectID">项目ID</param>
        /// <param name="PackGroupID">标包ID</param>
        /// <returns>供应商信息</returns>
        public System.Data.DataSet GetSupplyListInfo(string ProjectID, string PackGroupID)
        {
            StringBuilder sql = new StringBuilder();
            // IF_PAY is a constant empty column. Sign-up rows are matched where the tender sign's
            // Proj_Items_Id equals the supplier sign's PackGroup_Id.
            sql.Append("select b.Supply_Nm,b.Contact_Tel as Supply_Tel,c.Sign_Date,c.Sign_State,b.Supply_Id,b.proj_id,c.PackGroup_Id,c.Remarks,'' as IF_PAY ");
            sql.Append(" from (T_4_BidTender_Sign as b ");
            sql.Append(" left join T_4_Supply_Sign as c on b.proj_id = c.proj_Id  and b.Proj_Items_Id=c.PackGroup_Id)");
            sql.Append(" where b.Proj_Id='" + SqlValue(ProjectID) + "'");
            if(PackGroupID.Length>0)
            {
                // This filter reads the left-joined c table, so when PackGroupID is given, rows
                // without a matching T_4_Supply_Sign record drop out.
                sql.Append(" and c.PackGroup_Id='" + SqlValue(PackGroupID) + "'");
            }
            return DataAccess.ExecuteDataset(sql.ToString());
        }
        #endregion

        #region 基本方法
        public DataSet GetT3_BidOpenList(string whereStr)
        {
            if (!string.IsNullOrEmpty(whereStr))
            {
                // whereStr is appended verbatim and does not pass through SqlValue, so callers
                // must supply complete SQL with their own quoting. A null or empty whereStr
                // returns null, not an empty DataSet.
                return DataAccess.ExecuteDataset("select *  from T_3_BidOpen_List where 1=1 and " + whereStr);
            }
            return null;
        }

        public void InsertT3_BidOpenList(ZENROVIA.Model.T_3_BidOpen_List model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_3_BidOpen_List");
            strSql.Append("(UUID,BidOpen_List_Id,Proj_Id,PackGroup_Id,Supply_Nm,Supply_Contact,");
            strSql.Append("Supply_Tel,Prove_Money,BidTender_State,BidTender_Total,Supply_Id,BidTender_Total_Encrypt)");
            // PROVE_MONEY and BIDTENDER_TOTAL are written unquoted as numbers; every other value
            // is quoted and passed through SqlValue.
            strSql.AppendFormat("values('{0}','{1}','{2}','{3}','{4}','{5}','{6}',{7},'{8}',{9},'{10}','{11}')", SqlValue(model.UUID), SqlValue(model.BIDOPEN_LIST_ID), SqlValue(model.PROJ_ID), SqlValue(model.PACKGROUP_ID), SqlValue(model.SUPPLY_NM), SqlValue(model.SUPPLY_CONTACT), SqlValue(model.SUPPLY_TEL), model.PROVE_MONEY, SqlValue(model.BIDTENDER_STATE), model.BIDTENDER_TOTAL, SqlValue(model.SUPPLY_ID), SqlValue(model.BIDTENDER_TOTAL_ENCRYPT));
            // The connection is opened only when DataAccess reports it closed, and this method
            // leaves it open afterwards.
            if (DataAccess.IsClosed)
                DataAccess.Open();
            try
            {
                DataAccess.ExecuteNonQuery(strSql.ToString());
            }
            catch (Exception e)
            {
                // The statement and error message are logged, then replaced by a generic exception
                // with no inner exception, so the details exist only in the log.
                Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n错误原因为：" + e.Message);
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
        }

        public void UpdateT3_BidOpenList(ZENROVIA.Model.T_3_BidOpen_List model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_3_BidOpen_List ");
            // Only BidTender_Total changes, on every row that matches the project, pack group and
            // supplier triple.
            strSql.AppendFormat("set BidTender_Total={0} ", model.BIDTENDER_TOTAL);
            strSql.AppendFormat("where Proj_Id='{0}' and PackGroup_Id='{1}' and Supply_Id='{2}'", SqlValue(model.PROJ_ID), SqlValue(model.PACKGROUP_ID), SqlValue(model.SUPPLY_ID));
            if (DataAccess.IsClosed)
                DataAccess.Open();
            try
            {
                DataAccess.ExecuteNonQuery(strSql.ToString());
            }
            catch (Exception e)
            {
                Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n错误原因为：" + e.Message);
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
        }
        /// <summary>
        /// 更新供应商联系人、供应商联系电话
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateT3_BidOpen(ZENROVIA.Model.T_3_BidOpen_List model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_3_BidOpen_List ");
            strSql.AppendFormat("set Supply_Contact='{0}' ", SqlValue(model.SUPPLY_CONTACT));
            strSql.AppendFormat(", Supply_Tel='{0}' ", SqlValue(model.SUPPLY_TEL));
            strSql.AppendFormat("where Proj_Id='{0}' and PackGroup_Id='{1}' and Supply_Id='{2}';", SqlValue(model.PROJ_ID), SqlValue(model.PACKGROUP_ID), SqlValue(model.SUPPLY_ID));
            if (DataAccess.IsClosed)
                DataAccess.Open();
            // Unlike the other writes, this has no catch, so database errors reach the caller
            // unchanged. The result is true when at least one row was updated.
            int r = DataAccess.ExecuteNonQuery(strSql.ToString());
            if (r > 0)
                return true;
            else
                return false;
        }

        public void UpdateT3_BidOpenList(string projId, string packgroupId, string supplyId, string totalPrice,string Encrypt) //供应商唱标投标函卡片更新的接口
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_3_BidOpen_List ");
            decimal total;
            // The total is parsed before any SQL is built, so bad input never reaches the
            // database. NumberStyles.Float allows a sign, a decimal point and an exponent but no
            // thousands separator. So "1234.50" is written as 1234.50 and "1.5e3" as 1500, while
            // "1,234.50" is logged and rejected.
            if (!decimal.TryParse(totalPrice, NumberStyles.Float, CultureInfo.InvariantCulture, out total))
            {
                Log.Error("投标总价格式不正确：" + totalPrice);
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
            strSql.AppendFormat("set BidTender_Total={0}", total.ToString(CultureInfo.InvariantCulture));
            strSql.AppendFormat(",BidTender_Total_Encrypt='{0}' ", SqlValue(Encrypt));
            strSql.AppendFormat("where Proj_Id='{0}' and PackGroup_Id='{1}' and Supply_Id='{2}'", SqlValue(projId), SqlValue(packgroupId), SqlValue(supplyId));
            if (DataAccess.IsClosed)
                DataAccess.Open();
            try
            {
                DataAccess.ExecuteNonQuery(strSql.ToString());
            }
            catch (Exception e)
            {
                Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n错误原因为：" + e.Message);
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
        }

        public bool CheckT3_BidOpenList(ZENROVIA.Model.T_3_BidOpen_List model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) from T_3_BidOpen_List ");
            strSql.AppendFormat("where Proj_Id='{0}' and PackGroup_Id='{1}' and Supply_Id='{2}'", SqlValue(model.PROJ_ID), SqlValue(model.PACKGROUP_ID), SqlValue(model.SUPPLY_ID));

            if (DataAccess.IsClosed)
                DataAccess.Open();
            // The count is true when at least one row already exists for the project, pack group
            // and supplier triple.
            int i = Convert.ToInt32(DataAccess.ExecuteScalar(strSql.ToString()));
            if (i > 0)
                return true;
            else
                return false;
        }

        public double GetPriceByID(string pid, string packid, string supplyid) //共享T_3_BidOpen_List表中的数据
        {
            string cmdText = string.Format("select  BidTender_Total from T_3_BidOpen_List where Proj_Id='{0}' and PackGroup_Id='{1}' and Supply_Id='{2}'", SqlValue(pid), SqlValue(packid), SqlValue(supplyid));
            object o = DataAccess.ExecuteScalar(cmdText);
            // If no row matches, ExecuteScalar returns null, which becomes 0.0; if several rows
            // match, the first one's value is used.
            return o == null ? 0.0 : Convert.ToDouble(o);
        }

        public ZENROVIA.Model.T_3_BidOpen_List GetSupplyInfo(string pid, string packid, string supplyid)
        {
            // The data comes from T_4_BidTender_Sign, not T_3_BidOpen_List, filtered by the same
            // three ids, and only its first row is mapped into an opening-list model.
            string cmdText = string.Format("select  * from T_4_BidTender_Sign where Proj_Id='{0}' and PackGroup_Id='{1}' and Supply_Id='{2}'", SqlValue(pid), SqlValue(packid), SqlValue(supplyid));
            DataSet ds = DataAccess.ExecuteDataset(cmdText);
            ZENROVIA.Model.T_3_BidOpen_List model = new Model.T_3_BidOpen_List();

            // When no row matches, an empty model with default values is returned rather than
            // null.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                model.PACKGROUP_ID = packid;
                model.SUPPLY_ID = supplyid;
                model.UUID = ds.Tables[0].Rows[0]["UUID"].ToString();
                model.PROJ_ID = pid;
                model.SUPPLY_NM = ds.Tables[0].Rows[0]["Supply_Nm"].ToString();
                model.SUPPLY_CONTACT = ds.Tables[0].Rows[0]["Supply_Contact"].ToString();
                model.SUPPLY_TEL = ds.Tables[0].Rows[0]["Supply_Tel"].ToString();
                // A DBNull deposit becomes 0; any other value goes through decimal.Parse on its
                // string form.
                model.PROVE_MONEY = ds.Tables[0].Rows[0]["Prove_Money"] == DBNull.Value ? 0m : decimal.Parse(ds.Tables[0].Rows[0]["Prove_Money"].ToString());
                model.BIDTENDER_STATE = ds.Tables[0].Rows[0]["BidTender_State"].ToString();
                // The total is copied as text into BidTender_Total1, which leaves BIDTENDER_TOTAL
                // at its default value.
                model.BidTender_Total1 = ds.Tables[0].Rows[0]["BidTender_Total"].ToString();//供应商补充的字段，无法根据原来的系统合适存储投标价。
                model.BIDOPEN_LIST_ID = ds.Tables[0].Rows[0]["BidOpen_List_Id"].ToString();
            }
            return model;
        }

        public IList<Model.T_3_BidOpen_List> GetModel(string pid, IList<string> packgroupID)
        {
            string list = string.Empty;
            // Builds the in list: ids "G1" and "G2" become 'G1','G2', each passed through
            // SqlValue, with no comma after the last one.
            for (int i = 0; i < packgroupID.Count; i++)
            {
                if (i + 1 == packgroupID.Count)
                    list += string.Format("'{0}'", SqlValue(packgroupID[i]));
                else
                    list += string.Format("'{0}',", SqlValue(packgroupID[i]));
            }
            string cmdText = string.Format("select  * from T_3_BidOpen_List where Proj_Id='{0}' and PackGroup_Id in({1})", SqlValue(pid), list);

            if (DataAccess.IsClosed)
                DataAccess.Open();
            System.Data.IDataReader dr = DataAccess.ExecuteReader(cmdText);
            IList<ZENROVIA.Model.T_3_BidOpen_List> models = new List<ZENROVIA.Model.T_3_BidOpen_List>();
            while (dr.Read())
            {
                ZENROVIA.Model.T_3_BidOpen_List model = new ZENROVIA.Model.T_3_BidOpen_List();
                model.UUID = dr["UUID"].ToString();
                model.BIDOPEN_LIST_ID = dr["BidOpen_List_Id"].ToString();
                model.PROJ_ID = dr["Proj_Id"].ToString();
                model.PACKGROUP_ID = dr["PackGroup_Id"].ToString();
                model.SUPPLY_NM = dr["Supply_Nm"].ToString();
                model.SUPPLY_CONTACT = dr["Supply_Contact"].ToString();
                model.SUPPLY_TEL = dr["Supply_Tel"].ToString();
                decimal result = new decimal();
                // TryParse leaves 0 when the value is not a number, including DBNull, whose string
                // form is empty.
                decimal.TryParse(dr["Prove_Money"].ToString(), out result);
                model.PROVE_MONEY = result;
                model.BIDTENDER_STATE = dr["BidTender_State"].ToString();
                decimal result2 = new decimal();
                decimal.TryParse(dr["BidTender_Total"].ToString(), out result2);
                model.BIDTENDER_TOTAL = result2;
                model.SUPPLY_ID = dr["Supply_Id"].ToString();
                model.BIDTENDER_TOTAL_ENCRYPT = dr["BidTender_Total_Encrypt"].ToString();
                models.Add(model);
            }
            if (dr!=null)
            dr.Close();
            return models;
        }


        public bool DeleteModel(string packageGroupID, string supplyID)
        {
            // The delete is not limited by Proj_Id, so matching rows in every project are removed.
            // It returns true if any row was deleted.
            string cmd = string.Format("delete from T_3_BidOpen_List where PackGroup_Id='{0}' and Supply_Id='{1}'", SqlValue(packageGroupID), SqlValue(supplyID));
            if (DataAccess.IsClosed)
                DataAccess.Open();
            int i = DataAccess.ExecuteNonQuery(cmd);
            if (i > 0)
                return true;
            else
                return false;
        }

        //记录供应商报名信息

        public bool InsertSupplySign(ZENROVIA.Model.T_3_Supply_Sign model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Insert into T_4_Supply_Sign ");
            strSql.Append("(UUID,Supply_Id,Proj_Id,PackGroup_Id,Sign_Date,Sign_State,Remarks) ");
            // All seven values are quoted as text, including SIGN_DATE, which SqlValue converts to
            // a string.
            strSql.AppendFormat("values('{0}','{1}','{2}','{3}','{4}','{5}','{6}')", SqlValue(model.UUID), SqlValue(model.SUPPLY_ID), SqlValue(model.PROJ_ID), SqlValue(model.PACKGROUP_ID), SqlValue(model.SIGN_DATE), SqlValue(model.SIGN_STATE), SqlValue(model.REMARKS));
            if (DataAccess.IsClosed)
                DataAccess.Open();
            try
            {
                return DataAccess.ExecuteNonQuery(strSql.ToString()) > 0;
            }
            catch (System.Exception e)
            {
                Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n错误原因为：" + e.Message);
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
        }
        #endregion

        private static string SqlValue(object value)
        {
            // Converts any value to text with Convert.ToString and doubles each single quote so it
            // stays inside a quoted SQL literal. For example, it's becomes it''s, and null becomes
            // an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
