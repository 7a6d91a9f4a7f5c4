/*
 * Builds SQL text by string concatenation for the bid-opening list table and its related supplier,
 * sign-in and bail tables. It runs that text through the inherited DataAccess object and returns
 * the results as DataSets, strings, numbers or T_4_BidOpen_List models. Every text value placed
 * inside quotes first passes through SqlText, while numeric model fields are formatted straight
 * into the statement. Every writing method opens DataAccess first when IsClosed reports it closed,
 * and four of them log the failing statement and rethrow a generic exception. Rows are identified
 * by the combination of project, pack group and supplier IDs, which CheckT4_BidOpenList can test
 * before InsertT4_BidOpenList adds a row.
 */
using ZENROVIA.CommClass;
using ZENROVIA.Comm;
using ZENROVIA.Model;
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using System.Text;
using System.Linq;
using System.Globalization;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 开标相关操作类
    /// </summary>
    public class DAL_T_4_BidOpen_List : DalBase
    {
        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // A null value stays null, which concatenation and string.Format render as empty text,
            // so it becomes ''; any other object goes through ToString and each single quote is
            // doubled, e.g. O'Neil becomes O''Neil, so the quote is read as a character rather
            // than ending the literal.
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        #region 开标准备部分
        /// <summary>
        /// 获取开标一览表
        /// </summary>
        public DataSet GetT4_BidOpenList(string ProjectID, string PackGroupID, string BidOpenListId)
        {
            // Starts from T_4_BidOpen_List and left-joins project, schedule, pack group and bail
            // tables, so a bid row still appears when a joined table has no match, with nulls in
            // those columns; RowNum is the constant 1 on every row and the status and remark
            // columns are fixed literals.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select 1 as RowNum, b.proj_id,p.project_Nm,c.BidOpen_Begin_Date,c.BidOpen_Addr,b.Supply_Nm,");
            strSql.Append("BidTender_Money,e.If_Pay,Impl_Sche as BidTender_Remark,'完好' as BidTender_IsOK,b.BidTender_Total,d.PackGroup_Nm,b.PackGroup_Id,");
            strSql.Append("'-' as BigPersonRemark");
            strSql.Append(" from ((((T_4_BidOpen_List as b left join T_4_proj_Info p on b.proj_id=p.proj_id)");
            strSql.Append(" left join T_4_Impl_Sche as c on b.proj_id = c.proj_id)");
            strSql.Append(" left join T_4_PackGroup_Info d on b.PackGroup_Id=d.PackGroup_Id)");
            // The bail record is matched on project, pack group and supplier together, so If_Pay
            // reflects that one supplier's record in that pack group.
            strSql.Append(" left join T_4_Bail_Rec e on b.proj_id = e.proj_id and e.PACKGROUP_ID = b.PackGroup_Id and e.SUPPLY_ID = b.Supply_Id)");
            strSql.Append(" where b.Proj_Id='" + SqlText(ProjectID) + "'");
            // An empty PackGroupID or BidOpenListId skips that filter and returns every row for
            // the project; a null argument throws on Length before any query runs.
            if (PackGroupID.Length > 0)
            {
                strSql.Append(" and b.PackGroup_Id='" + SqlText(PackGroupID) + "'");
            }
            if (BidOpenListId.Length > 0)
            {
                strSql.Append(" and b.BidOpen_List_Id='" + SqlText(BidOpenListId) + "'");
            }
            return DataAccess.ExecuteDataset(strSql.ToString());
        }

        /// <summary>
        /// 根据标包获取供应商列表
        /// </summary>
        /// <param name="ProjectID"></param>
        /// <param name="PackGroupID"></param>
        /// <returns></returns>
        public string GetSupplyNames(string ProjectID, string PackGroupID)
        {
            // The subquery collects the Supply_ID values of the project's pack group, and the
            // outer query matches them against org_id in T_1_Supply.
            string flitStr = string.Format(" Proj_Id='{0}' and PackGroup_Id='{1}'", SqlText(ProjectID), SqlText(PackGroupID));
            //供应商登记UUID集合
            DataSet ds = DataAccess.ExecuteDataset("select Supply_cn from T_1_Supply where org_id in ( select Supply_ID from T_4_BidOpen_List where 1=1 and " + flitStr + ")");
            // A NULL Supply_cn becomes an empty string through DBNull.ToString.
            List<string> list = ds.Tables[0].Rows.Cast<DataRow>().Select(t => t["Supply_cn"].ToString()).ToList();
            string supllyNames = string.Empty;
            foreach (string l in list)
            {
                // Names are joined with a trailing comma that TrimEnd then removes, e.g. A and B
                // give "A,B," and then "A,B"; no rows give an empty string, and TrimEnd removes
                // every trailing comma, so A followed by an empty name also ends as "A".
                supllyNames += l + ",";
            }
            supllyNames=supllyNames.TrimEnd(',');
            return supllyNames;
        }
        /// <summary>
        /// 供应商获取
        /// </summary>
        /// <param name="ProjectID"></param>
        /// <param name="PackGroupID"></param>
        /// <returns></returns>
        public DataSet GetSupplyListInfo(string ProjectID, string PackGroupID)
        {
            StringBuilder strSql = new StringBuilder();
            // Joins sign-in, bail and supplier registration data onto each bid row; the bail data
            // here comes from T_3_Bail_Rec, while GetT4_BidOpenList reads T_4_Bail_Rec.
            strSql.Append("select e.Supply_Cn,b.Supply_Nm, b.Supply_Tel,c.Sign_Date,c.Sign_State,b.Supply_Id,b.proj_id,b.PackGroup_Id,c.Remarks,a.IF_PAY ");
            strSql.Append(" from (((T_4_BidOpen_List as b ");
            strSql.Append(" left join T_3_Supply_Sign as c on b.proj_id = c.proj_Id and b.Supply_Id=c.Supply_Id and b.PackGroup_Id=c.PackGroup_Id)");
            strSql.Append(" left join T_3_Bail_Rec as a on b.proj_id = a.PROJ_ID and b.Supply_Id=a.SUPPLY_ID and a.PACKGROUP_ID=b.PackGroup_Id )");
            strSql.Append(" left join T_1_Supply as e on b.Supply_Id = e.Org_Id )");
            strSql.Append(" where b.Proj_Id='" + SqlText(ProjectID) + "'");
            // An empty PackGroupID returns the suppliers of every pack group in the project.
            if (PackGroupID.Length > 0)
            {
                strSql.Append(" and b.PackGroup_Id='" + SqlText(PackGroupID) + "'");
            }

            return DataAccess.ExecuteDataset(strSql.ToString());
        }
        #endregion

        /// <summary>
        /// 获取开标一览表
        /// </summary>
        public DataSet GetT4_BidOpenList(string whereStr)
        {
            // whereStr is appended verbatim after "1=1 and", so it must be a complete condition
            // with its own quoting; a null or empty argument returns null rather than an empty
            // DataSet, so callers must check for null.
            if (!string.IsNullOrEmpty(whereStr))
            {
                return DataAccess.ExecuteDataset("select *  from T_4_BidOpen_List where 1=1 and " + whereStr);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 开标一览表添加
        /// </summary>
        public void InsertT4_BidOpenList(T_4_BidOpen_List model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_4_BidOpen_List");
            strSql.Append("(UUID,BidOpen_List_Id,Proj_Id,PackGroup_Id,Supply_Nm,Supply_Contact,");
            strSql.Append("Supply_Tel,Prove_Money,BidTender_State,BidTender_Total,Supply_Id,BidTender_Total_Encrypt)");
            // Placeholders 7 and 9 are unquoted numeric fields, formatted with the thread's
            // current culture because no format provider is passed; all other values are quoted
            // text.
            strSql.AppendFormat("values('{0}','{1}','{2}','{3}','{4}','{5}','{6}',{7},'{8}',{9},'{10}','{11}')",
               SqlText(model.UUID), SqlText(model.BIDOPEN_LIST_ID), SqlText(model.PROJ_ID), SqlText(model.PACKGROUP_ID), SqlText(model.SUPPLY_NM),
               SqlText(model.SUPPLY_CONTACT), SqlText(model.SUPPLY_TEL), model.PROVE_MONEY, SqlText(model.BIDTENDER_STATE), model.BIDTENDER_TOTAL, SqlText(model.SUPPLY_ID), SqlText(model.BIDTENDER_TOTAL_ENCRYPT));

            // The connection is opened only when closed, so a connection already open is reused as
            // is.
            if (DataAccess.IsClosed)
                DataAccess.Open();
            try
            {
                DataAccess.ExecuteNonQuery(strSql.ToString());
            }
            catch (Exception err)
            {
                // The full statement and error message go to the log, and the caller receives only
                // a generic exception without the original as its inner exception.
                ZENROVIA.CommClass.DalBase.Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n错误原因为：" + err.Message);//报错日志
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
        }

        /// <summary>
        /// 修改开标一览表
        /// </summary>
        public void UpdateT4_BidOpenList(T_4_BidOpen_List model)
        {
            // Only BidTender_Total changes; if no row matches the three IDs, nothing is updated
            // and no error is raised.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_4_BidOpen_List ");
            strSql.AppendFormat("set BidTender_Total={0} ", model.BIDTENDER_TOTAL);
            strSql.AppendFormat("where Proj_Id='{0}' and PackGroup_Id='{1}' and Supply_Id='{2}'",
                SqlText(model.PROJ_ID), SqlText(model.PACKGROUP_ID), SqlText(model.SUPPLY_ID));
            if (DataAccess.IsClosed)
                DataAccess.Open();
            try
            {
                DataAccess.ExecuteNonQuery(strSql.ToString());
            }
            catch (Exception err)
            {
                ZENROVIA.CommClass.DalBase.Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n错误原因为：" + err.Message);//报错日志
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
        }

        /// <summary>
        ///  修改开标一览表
        /// </summary>
        public bool UpdateT4_BidOpen(T_4_BidOpen_List model)
        {
            // Updates the contact name and phone for the row matching the three IDs and returns
            // true when at least one row changed; there is no try/catch, so database errors reach
            // the caller unwrapped and unlogged.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_4_BidOpen_List ");
            strSql.AppendFormat("set Supply_Contact='{0}' ", SqlText(model.SUPPLY_CONTACT));
            strSql.AppendFormat(", Supply_Tel='{0}' ", SqlText(model.SUPPLY_TEL));
            strSql.AppendFormat("where Proj_Id='{0}' and PackGroup_Id='{1}' and Supply_Id='{2}';",
                SqlText(model.PROJ_ID), SqlText(model.PACKGROUP_ID), SqlText(model.SUPPLY_ID));
            if (DataAccess.IsClosed)
                DataAccess.Open();
            int row = DataAccess.ExecuteNonQuery(strSql.ToString());
            if (row > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 根据项目Id和标包更新开标一览表
        /// </summary>
        /// <param name="projId">项目Id</param>
        /// <param name="packgroupId">标包Id</param>
        /// <param name="totalPrice">总价</param>
        public void UpdateT4_BidOpenList(string projId, string packgroupId, string supplyId, string totalPrice, string Encrypt)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_4_BidOpen_List ");
            decimal total;
            // Parses with NumberStyles.Float under the invariant culture, so "1234.50" and "1.2e3"
            // (1200) are accepted, while "1,234.50" is rejected because Float does not allow
            // thousands separators; a rejected value throws the generic exception before any SQL
            // is built or run.
            if (!decimal.TryParse(totalPrice, NumberStyles.Float, CultureInfo.InvariantCulture, out total))
                throw new Exception("操作失败，请联系系统人员进行检查！");
            // The invariant culture keeps '.' as the decimal point in the SQL, whatever the
            // server's culture is.
            strSql.AppendFormat(CultureInfo.InvariantCulture, "set BidTender_Total={0}", total);
            // The encrypted text is written next to the numeric total in the same statement, so
            // both columns change together.
            strSql.AppendFormat(",BidTender_Total_Encrypt='{0}' ", SqlText(Encrypt));
            strSql.AppendFormat("where Proj_Id='{0}' and PackGroup_Id='{1}' and Supply_Id='{2}'", SqlText(projId), SqlText(packgroupId), SqlText(supplyId));
            if (DataAccess.IsClosed)
                DataAccess.Open();
            try
            {
                DataAccess.ExecuteNonQuery(strSql.ToString());
            }
            catch (Exception err)
            {
                ZENROVIA.CommClass.DalBase.Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n错误原因为：" + err.Message);//报错日志
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
        }

        /// <summary>
        /// 验证是否已存在
        /// </summary>
        public bool CheckT4_BidOpenList(T_4_BidOpen_List model)
        {

            // Counts rows sharing the project, pack group and supplier key; any count above zero
            // means the row already exists.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) from T_4_BidOpen_List ");
            strSql.AppendFormat("where Proj_Id='{0}' and PackGroup_Id='{1}' and Supply_Id='{2}'",
                SqlText(model.PROJ_ID), SqlText(model.PACKGROUP_ID), SqlText(model.SUPPLY_ID));
            if (DataAccess.IsClosed)
                DataAccess.Open();
            // Convert.ToInt32 accepts the count whatever numeric type the provider returns for
            // count(*).
            int rows = Convert.ToInt32(DataAccess.ExecuteScalar(strSql.ToString()));

            if (rows > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 根据标包和供应商ID获取报价
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="packid"></param>
        /// <param name="supplyid"></param>
        /// <returns></returns>
        public double GetPriceByID(string pid, string packid, string supplyid)
        {
            // A null scalar returns 0, so a missing row reads as a zero price.
            string sql = string.Format("select  BidTender_Total from T_4_BidOpen_List where Proj_Id='{0}' and PackGroup_Id='{1}' and Supply_Id='{2}'", SqlText(pid), SqlText(packid), SqlText(supplyid));
            object obj = DataAccess.ExecuteScalar(sql);
            if (obj == null)
                return 0;
            else
                return Convert.ToDouble(obj);
        }

        /// <summary>
        /// 根据标包和供应商ID获取供应商信息
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="packid"></param>
        /// <param name="supplyid"></param>
        /// <returns></returns>
        public T_4_BidOpen_List GetSupplyInfo(string pid, string packid, string supplyid)
        {
            // Always returns a model; when no row matches, it comes back with its fields unset, so
            // callers need another check, such as an empty UUID, to tell it apart.
            string sql = string.Format("select  * from T_4_BidOpen_List where Proj_Id='{0}' and PackGroup_Id='{1}' and Supply_Id='{2}'", SqlText(pid), SqlText(packid), SqlText(supplyid));
            DataSet ds = DataAccess.ExecuteDataset(sql);
            T_4_BidOpen_List _model = new T_4_BidOpen_List();
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // The key fields are copied from the arguments rather than from the row, and only
                // the first returned row is read.
                _model.PACKGROUP_ID = packid;
                _model.SUPPLY_ID = supplyid;
                _model.UUID = ds.Tables[0].Rows[0]["UUID"].ToString();
                _model.PROJ_ID = pid;
                _model.SUPPLY_NM = ds.Tables[0].Rows[0]["Supply_Nm"].ToString();
                _model.SUPPLY_CONTACT = ds.Tables[0].Rows[0]["Supply_Contact"].ToString();
                _model.SUPPLY_TEL = ds.Tables[0].Rows[0]["Supply_Tel"].ToString();
                // A NULL Prove_Money becomes 0; any other value is parsed from its current-culture
                // string form.
                _model.PROVE_MONEY = ds.Tables[0].Rows[0]["Prove_Money"] == DBNull.Value ? 0m : decimal.Parse(ds.Tables[0].Rows[0]["Prove_Money"].ToString());
                _model.BIDTENDER_STATE = ds.Tables[0].Rows[0]["BidTender_State"].ToString();
                // The total is stored as text in BidTender_Total1, not in BIDTENDER_TOTAL; a NULL
                // becomes an empty string.
                _model.BidTender_Total1 = ds.Tables[0].Rows[0]["BidTender_Total"].ToString();
                _model.BIDOPEN_LIST_ID = ds.Tables[0].Rows[0]["BidOpen_List_Id"].ToString();
            }
            return _model;
        }


        /// <summary>
        /// 获取供应商报价信息
        /// </summary>
        /// <param name="pid">项目ID</param>
        /// <param name="packgroupID">标包集合</param>
        /// <returns></returns>
        public IList<T_4_BidOpen_List> GetModel(string pid, IList<string> packgroupID)
        {
            // Builds the quoted IN list, e.g. P1 and P2 give 'P1','P2'; an empty list leaves pk
            // empty and gives "in()", so callers pass at least one pack group ID.
            string pk = string.Empty;
            for (int i = 0; i < packgroupID.Count; i++)
            {
                if (i + 1 == packgroupID.Count)
                    pk += string.Format("'{0}'", SqlText(packgroupID[i]));
                else
                    pk += string.Format("'{0}',", SqlText(packgroupID[i]));
            }
            string sql = string.Format("select  * from T_4_BidOpen_List where Proj_Id='{0}' and PackGroup_Id in({1})", SqlText(pid), pk);
            if (DataAccess.IsClosed)
                DataAccess.Open();
            //定义数据读取对象
            IDataReader reader = DataAccess.ExecuteReader(sql);
            //定义一个List来作为返回的整体对象
            IList<T_4_BidOpen_List> list = new List<T_4_BidOpen_List>();
            //读取每一行数据        
            while (reader.Read())
            {
                // Each reader row maps to a new model, with column values converted through
                // ToString.
                T_4_BidOpen_List model = new T_4_BidOpen_List();
                model.UUID = reader["UUID"].ToString();
                model.BIDOPEN_LIST_ID = reader["BidOpen_List_Id"].ToString();
                model.PROJ_ID = reader["Proj_Id"].ToString();
                model.PACKGROUP_ID = reader["PackGroup_Id"].ToString();
                model.SUPPLY_NM = reader["Supply_Nm"].ToString();
                model.SUPPLY_CONTACT = reader["Supply_Contact"].ToString();
                model.SUPPLY_TEL = reader["Supply_Tel"].ToString();
                // TryParse leaves 0 when parsing fails, including for NULL, whose ToString is
                // empty; the same applies to the total two lines below.
                decimal prove; decimal.TryParse(reader["Prove_Money"].ToString(), out prove);
                model.PROVE_MONEY = prove;
                model.BIDTENDER_STATE = reader["BidTender_State"].ToString();
                decimal total; decimal.TryParse(reader["BidTender_Total"].ToString(), out total);
                model.BIDTENDER_TOTAL = total;
                model.SUPPLY_ID = reader["Supply_Id"].ToString();
                model.BIDTENDER_TOTAL_ENCRYPT = reader["BidTender_Total_Encrypt"].ToString();
                list.Add(model);
            }
            //关闭读取器释放资源
            if (reader != null)
                reader.Close();
            // The reader is closed only after the loop finishes, and the list keeps the rows in
            // the order the database returned them.
            return list;
        }

        /// <summary>
        /// 清除开标一览表信息
        /// </summary>
        /// <param name="packageGroupID"></param>
        /// <param name="supplyID"></param>
        /// <returns></returns>
        public bool DeleteModel(string packageGroupID, string supplyID)
        {
            // Deletes by pack group and supplier only, with no project filter, so every matching
            // row is removed whatever its project; returns true when at least one row was deleted.
            string sql = string.Format("delete from T_4_BidOpen_List where PackGroup_Id='{0}' and Supply_Id='{1}'", SqlText(packageGroupID), SqlText(supplyID));
            if (DataAccess.IsClosed)
                DataAccess.Open();
            int rows = DataAccess.ExecuteNonQuery(sql);
            if (rows > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 插入供应商签到信息
        /// </summary>
        public bool InsertSupplySign(T_3_Supply_Sign model)
        {
            // Every value is quoted, including SIGN_DATE, which is written as its ToString text in
            // whatever format that produces.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Insert into T_3_Supply_Sign ");
            strSql.Append("(UUID,Supply_Id,Proj_Id,PackGroup_Id,Sign_Date,Sign_State,Remarks) ");
            strSql.AppendFormat("values('{0}','{1}','{2}','{3}','{4}','{5}','{6}')",
               SqlText(model.UUID), SqlText(model.SUPPLY_ID), SqlText(model.PROJ_ID), SqlText(model.PACKGROUP_ID), SqlText(model.SIGN_DATE), SqlText(model.SIGN_STATE), SqlText(model.REMARKS));
            if (DataAccess.IsClosed)
                DataAccess.Open();
            try
            {
                // Returns true when the insert affected at least one row; failures are logged and
                // rethrown as the generic exception.
                return DataAccess.ExecuteNonQuery(strSql.ToString()) > 0;
            }
            catch (Exception err)
            {
                ZENROVIA.CommClass.DalBase.Log.Error("执行语句：\n" + strSql.ToString() + "时出错！\n错误原因为：" + err.Message);//报错日志
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
        }
    }
}
