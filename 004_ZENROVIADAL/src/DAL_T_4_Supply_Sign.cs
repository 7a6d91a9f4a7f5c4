/*
 * Builds and runs SQL over supplier sign records, bid tender sign records, project items and bid
 * tender discounts, using the DataAccess object inherited from DalBase. Each value pasted into SQL
 * text first goes through SqlText. GetPackageGroup is the one method that also binds a value as a
 * named parameter. The three supplier-listing queries share one join chain and differ only in
 * their filters and ordering. GetData and GetData_T open the shared connection when it is closed,
 * fill several named tables into one DataSet with OleDbDataAdapter, and then close it; the other
 * methods hand a single statement to DataAccess.ExecuteDataset or ExecuteNonQuery.
 */
using ZENROVIA.Comm;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;
using ZENROVIA.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using OleDb = System.Data.OleDb;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 邀请供应商数据库操作类
    /// </summary>
    public class DAL_T_4_Supply_Sign : DalBase
    {
        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // A null value stays null. Otherwise every single quote is doubled, so it's becomes
            // it''s, which keeps the text inside the quotes that callers wrap around it.
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 获取项目标包的清单
        /// </summary>
        /// <param name="ProjectID"></param>
        /// <returns></returns>
        public DataSet GetProgromTable(string ProjectID)
        {
            StringBuilder sb = new StringBuilder();
            // The inner select joins each sign row to T_1_Supply on Org_Id and exposes Supply_Cn
            // as SuppyName. The outer join then adds PackGroup_Nm. Because both joins are inner,
            // sign rows without a matching supplier or pack group are dropped.
            sb.Append("select a.*,p.PackGroup_Nm from (select ss.UUID,Supply_Id,Proj_Id,Sign_Date,Sign_State,s.Supply_Cn as SuppyName,ss.PackGroup_Id");
            sb.Append("  from T_4_Supply_Sign ss inner join T_1_Supply s on ss.Supply_Id=s.Org_Id) a");
            sb.Append(" inner  join  T_3_PackGroup_Info p on a.PackGroup_Id=p.PackGroup_Id");
            // ProjectID must not be null, since Length is read directly. An empty string adds no
            // Where clause, so rows from all projects are returned.
            if (ProjectID.Length == 0)
            {
                //不指定
            }
            else
            {
                sb.Append(" Where a.Proj_Id='" + SqlText(ProjectID) +"'");
            }
            return DataAccess.ExecuteDataset(sb.ToString());
        }
        /// <summary>
        /// 按包段查询所有供应商数据
        /// </summary>
        /// <param name="packgroupId"></param>
        /// <returns></returns> 
        public DataSet GetALlSuppliesByPackageGroup(string ProjectID, string packgroupId)
        {
            
            StringBuilder sb = new StringBuilder();
            // EncryptState is always an empty text column. EncryptStateInt carries the discount
            // row's EncryptState, or 0 when that column is null. The iif function and the
            // parenthesised chain of joins follow the Access SQL dialect reached through OleDb.
            sb.Append("SELECT distinct a.*, p.PackGroup_Nm, '' as EncryptState, iif(T_4_BidTender_Discount.EncryptState is null,0, T_4_BidTender_Discount.EncryptState) as EncryptStateInt ");
            // Derived table a pairs each supplier sign row with the bid tender sign of the same
            // supplier, project and pack group. It takes Supply_Nm as SuppyName and sign_id from
            // the bid tender side.
            sb.Append(" FROM ((select ss.UUID,ss.Supply_Id,ss.Proj_Id,ss.Sign_Date,ss.Sign_State,s.Supply_Nm as SuppyName,ss.PackGroup_Id,s.sign_id " +
                    " from T_4_Supply_Sign ss inner join T_4_BidTender_Sign s on ss.Supply_Id=s.Supply_Id and ss.Proj_Id = s.Proj_Id and ss.PackGroup_Id = s.Proj_Items_Id) " +
                    " AS a INNER JOIN T_4_Proj_Items AS p ON a.PackGroup_Id = p.Proj_Items_Id)");
            // This is an inner join on project, item and Sign_Id, so suppliers that have no
            // discount row are left out entirely. The distinct in the select collapses duplicate
            // combined rows.
            sb.Append(" INNER JOIN T_4_BidTender_Discount ON a.Proj_Id = T_4_BidTender_Discount.Proj_Id and a.PackGroup_Id = T_4_BidTender_Discount.Proj_Items_Id and a.Sign_Id = T_4_BidTender_Discount.Sign_Id");
            // sb1 collects the optional filters. Its Length decides whether a filter starts with
            // Where or with and. With both values set the result is " Where a.Proj_Id='P1' and
            // a.PackGroup_Id='G1'"; with neither set there is no Where clause and every row is
            // returned.
            StringBuilder sb1 = new StringBuilder();
            if (string.IsNullOrEmpty(ProjectID) == false)
            {
                sb1.Append(sb1.Length == 0 ? " Where a.Proj_Id='" + SqlText(ProjectID) +"'" : " and a.Proj_Id='" + SqlText(ProjectID) +"'");
            }
            if (string.IsNullOrEmpty(packgroupId) == false)
            {
                sb1.Append(sb1.Length == 0 ? " Where a.PackGroup_Id='" + SqlText(packgroupId) +"'" : " and a.PackGroup_Id='" + SqlText(packgroupId) +"'");
            }
            sb.Append(sb1); 
            return DataAccess.ExecuteDataset(sb.ToString());
        }

        /// <summary>
        /// 按包段查询所有供应商数据
        /// </summary>
        /// <param name="packgroupIdList"></param>
        /// <returns></returns> 
        public DataSet GetALlSuppliesByPackageGroup(string ProjectID, List<string> packgroupIdList)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT distinct a.*, p.PackGroup_Nm, '' as EncryptState, iif(T_4_BidTender_Discount.EncryptState is null,0, T_4_BidTender_Discount.EncryptState) as EncryptStateInt ");
            sb.Append(" FROM ((select ss.UUID,ss.Supply_Id,ss.Proj_Id,ss.Sign_Date,ss.Sign_State,s.Supply_Nm as SuppyName,ss.PackGroup_Id,s.sign_id " +
                    " from T_4_Supply_Sign ss inner join T_4_BidTender_Sign s on ss.Supply_Id=s.Supply_Id and ss.Proj_Id = s.Proj_Id and ss.PackGroup_Id = s.Proj_Items_Id) " +
                    " AS a INNER JOIN T_4_Proj_Items AS p ON a.PackGroup_Id = p.Proj_Items_Id)");
            sb.Append(" INNER JOIN T_4_BidTender_Discount ON a.Proj_Id = T_4_BidTender_Discount.Proj_Id and a.PackGroup_Id = T_4_BidTender_Discount.Proj_Items_Id and a.Sign_Id = T_4_BidTender_Discount.Sign_Id");
            StringBuilder sb1 = new StringBuilder();
            if (string.IsNullOrEmpty(ProjectID) == false)
            {
                sb1.Append(sb1.Length == 0 ? " Where a.Proj_Id='" + SqlText(ProjectID) +"'" : " and a.Proj_Id='" + SqlText(ProjectID) +"'");
            }
            // packgroupIdList must not be null. An empty list adds no pack group filter.
            if (packgroupIdList.Count > 0)
            {
                string packgroupIds = string.Empty;
                foreach (string packgroupId in packgroupIdList)
                {
                    // For the list {"G1","G2"} this builds 'G1','G2', and the trailing comma is
                    // trimmed below, giving in('G1','G2').
                    packgroupIds += "'" + SqlText(packgroupId) + "',";
                }
                sb1.Append(sb1.Length == 0 ? " Where a.PackGroup_Id in(" + packgroupIds.TrimEnd(',') + ")" : " and a.PackGroup_Id in (" + packgroupIds.TrimEnd(',') + ")");
            }
            sb.Append(sb1);
            return DataAccess.ExecuteDataset(sb.ToString());
        }

        /// <summary>
        /// 按包段查询所有供应商数据
        /// </summary>
        /// <param name="packgroupId"></param>
        /// <returns></returns> 
        public DataSet GetPackageGroup(string ProjectID, string packgroupId)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT distinct a.*, p.PackGroup_Nm, '' as EncryptState, iif(T_4_BidTender_Discount.EncryptState is null,0, T_4_BidTender_Discount.EncryptState) as EncryptStateInt ");
            sb.Append(" FROM ((select ss.UUID,ss.Supply_Id,ss.Proj_Id,ss.Sign_Date,ss.Sign_State,s.Supply_Nm as SuppyName,ss.PackGroup_Id,s.sign_id " +
                    " from T_4_Supply_Sign ss inner join T_4_BidTender_Sign s on ss.Supply_Id=s.Supply_Id and ss.Proj_Id = s.Proj_Id and ss.PackGroup_Id = s.Proj_Items_Id) " +
                    " AS a INNER JOIN T_4_Proj_Items AS p ON a.PackGroup_Id = p.Proj_Items_Id)");
            sb.Append(" INNER JOIN T_4_BidTender_Discount ON a.Proj_Id = T_4_BidTender_Discount.Proj_Id and a.PackGroup_Id = T_4_BidTender_Discount.Proj_Items_Id and a.Sign_Id = T_4_BidTender_Discount.Sign_Id");
            StringBuilder sb1 = new StringBuilder();
            if (string.IsNullOrEmpty(ProjectID) == false)
            {
                sb1.Append(sb1.Length == 0 ? " Where a.Proj_Id='" + SqlText(ProjectID) +"'" : " and a.Proj_Id='" + SqlText(ProjectID) +"'");
            }
            // parms is passed to ExecuteDataset even when it holds nothing, which happens when
            // packgroupId is empty.
            QueryParameterCollection parms = new QueryParameterCollection();
            if (string.IsNullOrEmpty(packgroupId) == false)
            {
                // packgroupId is bound as @PackGroup_Id rather than pasted in, so it does not pass
                // through SqlText.
                sb1.Append(sb1.Length == 0 ? " Where a.PackGroup_Id = @PackGroup_Id" : " and a.PackGroup_Id = @PackGroup_Id");
                parms.Add("@PackGroup_Id", packgroupId);
            }
            sb.Append(sb1);
            // Sorts by pack group name, then by newest Sign_Date first within each name.
            sb.Append(" order by p.PackGroup_Nm,a.Sign_Date desc");
            return DataAccess.ExecuteDataset(sb.ToString(), parms);
        }

        /// <summary>
        /// 更新供应商
        /// </summary>
        /// <returns></returns> 
        public bool UpdateT3_Supply(string projId, string packgroupId, string supplyId, DateTime time, string remark)
        {
            StringBuilder strSql = new StringBuilder();
            // time is formatted through AppendFormat with the current culture's default DateTime
            // text. Every row matching the project, pack group and supplier gets the new date and
            // remark, and Sign_State '01'.
            strSql.AppendFormat("update T_4_Supply_Sign set Sign_Date='{0}',Remarks='{1}',Sign_State='01' where  Proj_Id='{2}' and PackGroup_Id='{3}' and Supply_Id='{4}'", time, SqlText(remark), SqlText(projId), SqlText(packgroupId), SqlText(supplyId));
            int rows = DataAccess.ExecuteNonQuery(strSql.ToString());
            // Returns true when at least one row was updated, and false when no row matched.
            if (rows > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 插入供应商信息
        /// </summary>
        public bool InsertSupplySign(T_4_Supply_Sign model, List<string> _list)
        {
            try
            {
                int sum = 0;
                // Runs one insert-select per pack group id in _list. Each statement copies
                // Supply_Id, Proj_Id and proj_items_id from matching T_4_BidTender_Sign rows and
                // takes the date, state and remark from model.
                for (int i = 0; i <= _list.Count - 1; i++)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append(" insert into T_4_Supply_Sign ");
                    // The Guid is created once per statement, so if a statement matches several
                    // bid tender rows, all of the inserted rows share that uuid.
                    strSql.AppendFormat(" select '{0}' as uuid,Supply_Id,Proj_Id,'{1}' as Sign_Date ,'{2}' as Sign_State,proj_items_id as PackGroup_Id, '{3}' as Remarks from T_4_BidTender_Sign ", Guid.NewGuid().ToString(), SqlText(model.SIGN_DATE), SqlText(model.SIGN_STATE), SqlText(model.REMARKS));
                    strSql.AppendFormat(" where Supply_Id = '{0}'", SqlText(model.SUPPLY_ID));
                    strSql.AppendFormat(" and Proj_Id = '{0}'", SqlText(model.PROJ_ID));
                    strSql.AppendFormat(" and proj_items_id = '{0}'", SqlText(_list[i]));
                    int rows = DataAccess.ExecuteNonQuery(strSql.ToString());
                    // sum counts the rows inserted across all ids. An empty _list, or ids that
                    // match nothing, give 0 and the method returns false.
                    sum = sum + rows;
                }
                if (sum > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// 获得大绿表数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetBigGreenData()
        {
            StringBuilder strSql = new StringBuilder();
            // & is Access string concatenation, so PackGroup_No 3 and PackGroup_Nm "Pipes" become
            // "3 - Pipes". There is no project filter, so every project is included.
            strSql.Append(" select b.PackNo as pakageNo, b.PackGroup_No & ' - ' & PackGroup_Nm as pakageName,t.Supply_Nm as supplyName,m.BidTender_Discount as discount ");
            strSql.Append(" from((T_4_bidtender_sign t ");
            // The left joins keep every bid tender sign row. Discount and pack columns are null
            // when no match exists.
            strSql.Append(" left join T_4_BidTender_Discount m on t.Sign_Id = m.Sign_Id and t.Proj_Id = m.Proj_Id and t.Proj_Items_Id = m.Proj_Items_Id) ");
            strSql.Append(" left join T_4_Proj_Items b on t.Proj_Id = b.Proj_Id and t.Proj_Items_Id = b.Proj_Items_Id) ");
            strSql.Append(" order by b.PackNo ");
            DataSet ds = DataAccess.ExecuteDataset(strSql.ToString());
            return ds;
        }

        /// <summary>
        /// 获得大绿表数据---查询已加密供应商的数量
        /// 获得大绿表数据---查询已签到供应商的数量
        /// 获得大绿表数据---查询已投标供应商的数量
        /// </summary>
        /// <param name="_xyghProjID">项目Id</param>
        /// <param name="_dsProjID">项目Id</param>
        /// <returns></returns>
        public DataSet GetData(string _xyghProjID,string _dsProjID)
        {
            DataSet ds = new DataSet();
            // Six count queries: each of the three measures is run once for _xyghProjID and once
            // for _dsProjID.
            string[] sqlStrs = new string[6];
            // The inner query groups by Supply_Id, so the outer count gives the number of distinct
            // suppliers, not rows. A supplier with three rows whose EncryptState is '2' counts
            // once. The EncryptState condition also drops left-join rows that have no discount
            // match.
            sqlStrs[0] = "SELECT count(1) as xyghEncryNm from(SELECT count(*) from (T_4_BidTender_Sign t LEFT JOIN T_4_BidTender_Discount a on a.Sign_Id =t.Sign_Id ";
            sqlStrs[0] +=" AND a.Proj_Id=t.Proj_Id) WHERE 1=1 AND t.Proj_Id = '"+SqlText(_xyghProjID)+"' AND a.EncryptState = '2' GROUP BY t.Supply_Id) ";

            sqlStrs[1] = "SELECT count(1) as dsEncryNm from(SELECT count(*) from (T_4_BidTender_Sign t LEFT JOIN T_4_BidTender_Discount a on a.Sign_Id =t.Sign_Id ";
            sqlStrs[1] += " AND a.Proj_Id=t.Proj_Id) WHERE 1=1  AND t.Proj_Id = '" + SqlText(_dsProjID) + "' AND a.EncryptState = '2' GROUP BY t.Supply_Id) ";

            // Number of distinct suppliers with at least one T_4_Supply_Sign row in the project.
            sqlStrs[2] = "SELECT COUNT(1) as xyghSignNm FROM (SELECT count(1) from t_4_supply_sign t where 1=1 AND t.Proj_Id = '" + SqlText(_xyghProjID) + "' group by t.Supply_Id)";

            sqlStrs[3] = "SELECT COUNT(1) as dsSignNm FROM (SELECT count(1) from t_4_supply_sign t where 1=1 AND t.Proj_Id = '" + SqlText(_dsProjID) + "' group by t.Supply_Id)";

            // Number of distinct suppliers with at least one T_4_BidTender_Sign row in the
            // project.
            sqlStrs[4] = "SELECT COUNT(1) as xyghTenderNm FROM (SELECT count(1) from T_4_BidTender_Sign t where 1=1 AND t.Proj_Id = '" + SqlText(_xyghProjID) + "' group by t.Supply_Id)";

            sqlStrs[5] = "SELECT COUNT(1) as dsTenderNm FROM (SELECT count(1) from T_4_BidTender_Sign t where 1=1 AND t.Proj_Id = '" + SqlText(_dsProjID) + "' group by t.Supply_Id)";
            
            // The adapters use the shared connection directly, so it is opened here only when
            // closed. DbConnection must be an OleDbConnection for the as-cast to yield a usable
            // connection.
            if (DataAccess.IsClosed)
                DataAccess.Open();
            OleDb.OleDbDataAdapter odda = new OleDb.OleDbDataAdapter(sqlStrs[0], DataAccess.DbConnection as OleDb.OleDbConnection);
            // Result tables are named ds0 to ds5 in the same order as sqlStrs, and callers read
            // them by these names.
            odda.Fill(ds, "ds0");

            odda = new OleDb.OleDbDataAdapter(sqlStrs[1], DataAccess.DbConnection as OleDb.OleDbConnection);
            odda.Fill(ds, "ds1");

            odda = new OleDb.OleDbDataAdapter(sqlStrs[2], DataAccess.DbConnection as OleDb.OleDbConnection);
            odda.Fill(ds, "ds2");

            odda = new OleDb.OleDbDataAdapter(sqlStrs[3], DataAccess.DbConnection as OleDb.OleDbConnection);
            odda.Fill(ds, "ds3");

            odda = new OleDb.OleDbDataAdapter(sqlStrs[4], DataAccess.DbConnection as OleDb.OleDbConnection);
            odda.Fill(ds, "ds4");

            odda = new OleDb.OleDbDataAdapter(sqlStrs[5], DataAccess.DbConnection as OleDb.OleDbConnection);
            odda.Fill(ds, "ds5");

            // The connection is closed only after all six fills have run.
            DataAccess.Close();
            return ds;
        }

        /// <summary>
        /// 获得大绿表数据--查询投标供应商的数量
        /// </summary>
        /// <param name="_xyghProjID">项目Id</param>
        /// <param name="_dsProjID">项目Id</param>
        /// <returns></returns>
        public DataSet GetData_T(string _xyghProjID, string _dsProjID)
        {
            DataSet ds = new DataSet();
            // Any exception is caught and discarded. The returned DataSet then holds only the
            // tables filled before the failure, possibly none, so callers must check for ds0 and
            // ds1.
            try
            {
                string[] sqlStrs = new string[2];
                // For each project item, sum(1) counts the bid tender sign rows with
                // BidTender_State '30'. Within a group, max() returns the single shared item id
                // and project id so they can be joined. The left join keeps counts whose item is
                // missing from T_4_PROJ_ITEMS, with null PackNo and name.
                sqlStrs[0] = " SELECT n.PackNo,n.PackGroup_Nm,m.num FROM((SELECT max(t.Proj_Items_Id) as Proj_Items_Id, max(t.Proj_Id) as Proj_Id,";
                sqlStrs[0] += "sum(1) as num FROM T_4_BIDTENDER_SIGN t WHERE 1=1 AND t.Proj_Id = '" + SqlText(_xyghProjID) + "'";
                sqlStrs[0] += " AND t.BidTender_State = '30' group by t.Proj_Items_Id) m";
                sqlStrs[0] += " LEFT JOIN T_4_PROJ_ITEMS n on n.proj_id = m.proj_id and n.Proj_Items_Id = m.Proj_Items_Id)";
                sqlStrs[0] += " WHERE 1=1 ORDER BY n.PackNo";

                sqlStrs[1] = " SELECT n.PackNo,n.PackGroup_Nm,m.num FROM((SELECT max(t.Proj_Items_Id) as Proj_Items_Id, max(t.Proj_Id) as Proj_Id,";
                sqlStrs[1] += "sum(1) as num FROM T_4_BIDTENDER_SIGN t WHERE 1=1 AND t.Proj_Id = '" + SqlText(_dsProjID) + "'";
                sqlStrs[1] += " AND t.BidTender_State = '30' group by t.Proj_Items_Id) m";
                sqlStrs[1] += " LEFT JOIN T_4_PROJ_ITEMS n on n.proj_id = m.proj_id and n.Proj_Items_Id = m.Proj_Items_Id)";
                // The second query repeats the first one for _dsProjID and is filled as table ds1.
                sqlStrs[1] += " WHERE 1=1 ORDER BY n.PackNo";

                if (DataAccess.IsClosed)
                    DataAccess.Open();
                OleDb.OleDbDataAdapter odda = new OleDb.OleDbDataAdapter(sqlStrs[0], DataAccess.DbConnection as OleDb.OleDbConnection);
                odda.Fill(ds, "ds0");

                odda = new OleDb.OleDbDataAdapter(sqlStrs[1], DataAccess.DbConnection as OleDb.OleDbConnection);
                odda.Fill(ds, "ds1");
                DataAccess.Close();
            }
            catch (Exception)
            { }

            return ds;
        }

        /// <summary>
        /// 获取未签到供应商
        /// </summary>
        /// <returns></returns>
        public DataSet GetNotSignSup()
        {
            // ds stays null if the query throws. The message is logged at debug level and null is
            // returned, so callers must test for null.
            DataSet ds = null;
            try
            {
                StringBuilder sb = new StringBuilder();
                // Selects suppliers that appear in T_4_BidTender_Sign but have no T_4_Supply_Sign
                // row in any project. Grouping by Supply_Id with max(Supply_Nm) yields one row and
                // one name per supplier.
                sb.Append(" select distinct t.Supply_Id,max(t.Supply_Nm) as Supply_Nm ");
                sb.Append(" from t_4_bidtender_sign t where t.supply_id not in");
                sb.Append(" (SELECT distinct b.Supply_Id from T_4_supply_sign b where 1 = 1 GROUP BY b.Supply_Id)");
                sb.Append(" GROUP BY t.Supply_Id");
                ds = DataAccess.ExecuteDataset(sb.ToString());
            }
            catch (Exception ex)
            {
                ZENROVIALog.Debug(ex.Message);
            }

            return ds;
        }
    }
}
