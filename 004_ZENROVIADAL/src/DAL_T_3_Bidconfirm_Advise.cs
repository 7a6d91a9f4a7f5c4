/*
 * Stores and reads recommended-candidate rows in T_3_BIDCONFIRM_ADVISE through the DataAccess
 * object inherited from DalBase. Writing replaces a project and pack group's rows: the matching
 * rows are deleted first, and then each model is inserted as a separate statement. Most statements
 * embed values as quoted literals escaped by SqlText, while the read query binds its ids as
 * parameters. Errors from the inserts, the reads and the state update are logged together with the
 * statement text and replaced by a generic exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    public class DAL_T_3_Bidconfirm_Advise : DalBase
    {
        /// <summary>
        /// 插入荐中候选人推荐数据
        /// </summary>
        /// <param name="listAdvise">推荐数据</param>
        /// <param name="projId">项目标识</param>
        /// <param name="packgroupId">包标识</param>
        /// <returns>插入完成返回true</returns>
        public bool InsertBidconfirmAdviseData(List<T_3_BidConfirm_Advise> listAdvise, string projId, string packgroupId)
        {
            // The filter starts with 1=1 so each id can be added with and, or left out; with both
            // ids empty the delete has only 1=1 and matches every row in the table.
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append("1=1 ");
            if (!string.IsNullOrEmpty(projId))
            {
                sbWhere.AppendFormat("and PROJ_ID = '{0}' ", SqlText(projId));
            }
            if (!string.IsNullOrEmpty(packgroupId))
            {
                sbWhere.AppendFormat("and PACKGROUP_ID = '{0}'", SqlText(packgroupId));
            }
            // The delete runs outside any try block, so its errors reach the caller unwrapped.
            string strdelete = string.Format(@"delete from T_3_BIDCONFIRM_ADVISE where {0}",sbWhere);
            DataAccess.ExecuteNonQuery(strdelete);
            foreach (var model in listAdvise)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into T_3_BIDCONFIRM_ADVISE(UUID,Supply_Id,Proj_Id,PackGroup_Id,Supply_Nm,Supply_Rank,Supply_Price,Advise_State)");
                // Every value, numbers included, is written as a quoted literal; for example, a
                // value a'b becomes 'a''b'.
                strSql.AppendFormat(" values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}')",
                    SqlText(model.UUID),
                    SqlText(model.Supply_Id),
                    SqlText(model.Proj_Id),
                    SqlText(model.PackGroup_Id),
                    SqlText(model.Supply_Nm),
                    SqlText(model.Supply_Rank),
                    SqlText(model.Supply_Price),
                    SqlText(model.AdviseState));
                try
                {
                    if (DataAccess.IsClosed)
                        DataAccess.Open();
                    DataAccess.ExecuteNonQuery(strSql.ToString());
                }
                catch (Exception ex)
                {
                    DalBase.Log.Error("执行语句 " + strSql.ToString() + " 时，出错！\n原因为：" + ex.Message);
                    // The loop stops at the first failing insert and the caller gets a generic
                    // message, while the failing statement and its cause go only to the log.
                    throw new Exception("存储汇总数据时出错，请联系系统人员！"); 
                }

            }
            // Reached only when every insert ran; an empty list still runs the delete and returns
            // true.
            return true;

        }

        /// <summary>
        /// 当前项目是否已推荐
        /// </summary>
        /// <param name="projId">当前项目id</param>
        /// <param name="packgroupId">当前项目包id</param>
        /// <returns>true : 已推荐 false : 未推荐</returns>
        public bool IsRecommended(string projId, string packgroupId)
        {
            // True when at least one row exists for this project and pack group.
            string strSql = string.Format("SELECT COUNT(*) FROM T_3_BIDCONFIRM_ADVISE WHERE Proj_Id = '{0}' AND PackGroup_Id = '{1}'", SqlText(projId), SqlText(packgroupId));
            try
            {
                if (DataAccess.IsClosed)
                    DataAccess.Open();
                return (int)DataAccess.ExecuteScalar(strSql) > 0 ? true : false;
            }
            catch (Exception ex)
            {
                DalBase.Log.Error("执行语句 " + strSql + " 时，出错！\n原因为：" + ex.Message);
                throw new Exception("存储汇总数据时出错，请联系系统人员！");
            }
        }

        ///<summary>
        /// 获取推荐信息
        ///</summary>
        ///<param name="projId">项目标识</param>
        ///<param name="packgroupId">包标识</param>
        public DataSet GetRecommendedInfo(string projId, string packgroupId)
        {
            StringBuilder strSql = new StringBuilder();
            // The left join keeps every recommendation even when there is no matching total row;
            // in that case Assess_Sum is null.
            strSql.Append("SELECT SUPPLY_RANK,SUPPLY_NM,SUPPLY_PRICE,b.Assess_Sum FROM T_3_BIDCONFIRM_ADVISE a LEFT JOIN T_3_Result_Total b ON ");
            strSql.Append("a.PROJ_ID = b.Proj_Id AND a.PACKGROUP_ID = b.PackGroup_Id AND a.SUPPLY_ID = b.Assessment_Supply ");
            strSql.Append("WHERE a.PROJ_ID = @PROJ_ID AND a.PACKGROUP_ID = @PACKGROUP_ID");
            QueryParameterCollection matches = new QueryParameterCollection();
            // Null ids are sent as empty strings, which match only rows whose ids are empty.
            matches.Add("@PROJ_ID", projId ?? string.Empty);
            matches.Add("@PACKGROUP_ID", packgroupId ?? string.Empty);
            try
            {
                if (DataAccess.IsClosed)
                    DataAccess.Open();

                return DataAccess.ExecuteDataset(strSql.ToString(), matches);
            }
            catch (Exception ex)
            {
                DalBase.Log.Error("执行语句 " + strSql.ToString() + " 时，出错！\n原因为：" + ex.Message);
                throw new Exception("存储汇总数据时出错，请联系系统人员！");
            }
        }

        /// <summary>
        /// 更新推荐中候选人信息推荐状态
        /// </summary>
        public bool UpdateBidconfirmAdviseState(string projId, string packgroupId, string state)
        {
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append("UPDATE T_3_BIDCONFIRM_ADVISE SET ");
            sbWhere.AppendFormat("ADVISE_STATE = '{0}' WHERE PROJ_ID = '{1}' AND PACKGROUP_ID = '{2}'",SqlText(state),SqlText(projId),SqlText(packgroupId));
            try
            {
                if (DataAccess.IsClosed)
                    DataAccess.Open();

                // True when at least one row's state changed; when no row matches, the result is
                // false and no exception is thrown.
                return DataAccess.ExecuteNonQuery(sbWhere.ToString()) > 0 ? true : false;
            }
            catch (Exception ex)
            {
                DalBase.Log.Error("执行语句 " + sbWhere.ToString() + " 时，出错！\n原因为：" + ex.Message);
                throw new Exception("存储汇总数据时出错，请联系系统人员！");
            }
        }

        /// <summary>
        /// 将值转换为单引号字符串常量中的文本
        /// </summary>
        private static string SqlText(object value)
        {
            // Convert.ToString turns null into an empty string, and each single quote is doubled
            // so the text stays inside its quoted literal.
            return Convert.ToString(value).Replace("'", "''");
        }

    }
}
