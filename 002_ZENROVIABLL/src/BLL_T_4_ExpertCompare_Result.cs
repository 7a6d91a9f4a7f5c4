/*
 * Business layer for expert-selection result records. It builds SQL condition fragments from
 * caller arguments, with single quotes escaped by EscapeSql, and passes them through GetModelList
 * and GetList to the shared DAL field. DataTableList then maps the returned first table into
 * T_4_ExpertCompare_Result objects, translating the gender code and the numeric arrival status
 * into Chinese display text. ExpertLoginAuthentication chooses between a web-service check and a
 * local account lookup by configuration. IsExpertGroupLeader reuses the ID query to read the
 * leader flag of the first match.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using ZENROVIA.IBLL;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using ZENROVIA.CommClass;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// 业务逻辑层:专家抽取结果表
    /// </summary>
    public class BLL_T_4_ExpertCompare_Result : IBLL_T_4_ExpertCompare_Result
    {
        /// <summary>
        /// Shared by the instance methods GetExpertInfo and GetList(strWhere); the other methods
        /// construct their own DAL objects.
        /// </summary>
        DAL_T_4_ExpertCompare_Result expertCompareResult = new DAL_T_4_ExpertCompare_Result();

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' literal: O'Neil
            // becomes O''Neil. Null stays null, and concatenating null between quotes gives '', so
            // a null ID becomes an empty-string comparison.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 业务逻辑层：根据专家Id获取专家
        /// </summary>
        /// <param name="ExpertID"></param>
        /// <returns></returns>
        public List<T_4_ExpertCompare_Result> GetExpertListByNameOrExpertID(string ProjectID, string PackGroupID, string ExpertID, string ExpertNM, int State)
        {
            StringBuilder sq = new StringBuilder();
            // The Expert_Id condition is always written first, even for an empty ExpertID (giving
            // Expert_Id=''). That is why the following clauses can begin with "and".
            sq.Append(" T_4_ExpertCompare_Result.Expert_Id='" + EscapeSql(ExpertID) + "'");
            if (!string.IsNullOrEmpty(ProjectID))
            {
                sq.Append(" and T_4_ExpertCompare_Result.Proj_Id='" + EscapeSql(ProjectID) + "'");
            }
            if (!string.IsNullOrEmpty(PackGroupID))
            {
                sq.Append(" and T_4_ExpertCompare_Result.PackGroup_Id='" + EscapeSql(PackGroupID) + "'");
            }
            if (!string.IsNullOrEmpty(ExpertNM))
            {
                sq.Append(sq.Length > 0 ? string.Format(" and T_4_ExpertCompare_Result.Expert_Nm='{0}' ", EscapeSql(ExpertNM)) : string.Format("  Expert_Pwd='{0}' ", EscapeSql(ExpertNM)));
            }

            // Example: ExpertID "E1" and ProjectID "P1" produce "
            // T_4_ExpertCompare_Result.Expert_Id='E1' and T_4_ExpertCompare_Result.Proj_Id='P1'".
            // The result is null when nothing matches.
            return GetModelList(sq.ToString());

        }

        /// <summary>
        /// 业务逻辑层:获取专家抽取信息
        /// </summary>
        /// <param name="pExpertAccount">登陆账号</param>
        /// <param name="pExpertPassword">登陆密码</param>
        /// <param name="projId">项目编号</param>
        /// <param name="packId">包组编号</param>
        /// <returns></returns>
        public List<T_4_ExpertCompare_Result> GetExpertCompareResult(string pExpertAccount, string pExpertPassword, string projId,string packId)
        {
            try
            {
                List<T_4_ExpertCompare_Result> retDs = null;
                StringBuilder sq = new StringBuilder();
                // Each non-empty argument adds one equality condition. The sq.Length test decides
                // whether to prefix "and", so whichever argument comes first starts without it.
                // Example: account "a" and password "p" give "  Expert_Account='a'  and
                // Expert_Pwd='p' ". If all four are empty, the DAL receives an empty string.
                if (!string.IsNullOrEmpty(pExpertAccount))
                {
                    sq.Append(sq.Length > 0 ? string.Format(" and Expert_Account='{0}' ", EscapeSql(pExpertAccount)) : string.Format("  Expert_Account='{0}' ", EscapeSql(pExpertAccount)));
                }
                if (!string.IsNullOrEmpty(pExpertPassword))
                {
                    sq.Append(sq.Length > 0 ? string.Format(" and Expert_Pwd='{0}' ", EscapeSql(pExpertPassword)) : string.Format("  Expert_Pwd='{0}' ", EscapeSql(pExpertPassword)));
                }
                if (!string.IsNullOrEmpty(projId))
                {
                    sq.Append(sq.Length > 0 ? string.Format(" and T_4_ExpertCompare_Result.Proj_Id='{0}' ", EscapeSql(projId)) : string.Format("  T_4_ExpertCompare_Result.Proj_Id='{0}' ", EscapeSql(projId)));
                }
                if (!string.IsNullOrEmpty(packId))
                {
                    sq.Append(sq.Length > 0 ? string.Format(" and T_4_ExpertCompare_Result.PackGroup_Id='{0}' ", EscapeSql(packId)) : string.Format("  T_4_ExpertCompare_Result.PackGroup_Id='{0}' ", EscapeSql(packId)));
                }
                // DataTableList returns null when no row matched, so retDs can be null here.
                retDs = GetModelList(sq.ToString());
                return retDs;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 专家登陆认证
        /// </summary>
        /// <param name="pExpertAccount">专家登陆账号</param>
        /// <param name="pExpertPassword">专家登陆密码</param>
        /// <returns></returns>
        public string ExpertLoginAuthentication(string pExpertAccount, string pExpertPassword)
        {
            // "-1" is the default outcome in both modes: it is returned when the server check
            // throws, or in local mode when either credential is empty or no row matches.
            string retStr = "-1";
            string _auth = SysConfig.RatingConsoleLoginAuthentication;
            // The configured mode is compared case-insensitively with "server"; a null setting
            // would make ToLower throw before either branch runs.
            if (_auth.ToLower().Equals("server"))//生产环境：服务器认证
            {
                try
                {
                    // Whatever string the web service returns is passed back unchanged. Any
                    // exception is swallowed and leaves "-1".
                    retStr = WebServiceHelper.GetUserCheck(pExpertAccount, pExpertPassword);
                }
                catch (Exception)
                {

                }
            }
            else if (!string.IsNullOrEmpty(pExpertAccount) && !string.IsNullOrEmpty(pExpertPassword))
            {
                // Local mode matches account and password across all projects and pack groups,
                // because the empty projId and packId add no conditions. Any matching row yields
                // "0".
                List<T_4_ExpertCompare_Result> retDs = GetExpertCompareResult(pExpertAccount, pExpertPassword, string.Empty, string.Empty);
                if (retDs != null && retDs.Count > 0)
                {
                    retStr = "0";
                }
            }
            return retStr;
        }

        /// <summary>
        /// 业务逻辑层:获取专家评审抽取结果信息
        /// </summary>
        /// <param name="pPackGroupID"></param>
        /// <returns></returns>
        /// <param name="ProjectID"></param>
        public List<T_4_ExpertCompare_Result> GetExpertInfo(string pPackGroupID, string ProjectID)
        {
            // The arguments go to the DAL in the order pack group first, then project. Tables[0]
            // is read without a null check on the DataSet.
            DataSet ds = expertCompareResult.GetExpertInfoByPackGroupID(pPackGroupID, ProjectID);
            List<T_4_ExpertCompare_Result> exresult = DataTableList(ds.Tables[0]);
            return exresult;
        }


        /// <summary>
        /// Returns null, not an empty list, when the query yields no rows.
        /// </summary>
        public List<T_4_ExpertCompare_Result> GetModelList(string strWhere)
        {
            DataSet ds = GetList(strWhere);
            List<T_4_ExpertCompare_Result> exresult = DataTableList(ds.Tables[0]);
            return exresult;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return expertCompareResult.GetProgromTable(strWhere);
        }
        /// <summary>
        /// 密码重置
        /// </summary>
        /// <param name="ProjectID"></param>
        /// <param name="ExpertID"></param>
        /// <returns></returns>
        public int UpdatePassWord(string ProjectID, string ExpertID, string PassWord)
        {
            // Returns the DAL's result, or 1 when the DAL throws; the exception itself is not
            // propagated.
            int ints = 0;
            try
            {
                DAL_T_4_ExpertCompare_Result dalExpertCompare = new DAL_T_4_ExpertCompare_Result();
                ints = dalExpertCompare.UpdatePassWord(ProjectID, ExpertID, PassWord);

            }
            catch (Exception)
            {
                ints = 1;
            }
            return ints;
        }

        /// <summary>
        /// Static, so it can be called without an instance. It builds its own DAL and discards
        /// whatever the update returns.
        /// </summary>
        public static void UpdateExpertDuty(string ProjectID, string PackGroupId, string ExpertID,string duty)
        {
            DAL_T_4_ExpertCompare_Result dalExpertCompare = new DAL_T_4_ExpertCompare_Result();
            dalExpertCompare.UpdateExpertDuty(ProjectID, PackGroupId, ExpertID, duty);
        }

        /// <summary>
        /// 将datatable 转换为List<T_4_ExpertCompare_Result>
        /// </summary>
        /// <param name="datatable"></param>
        /// <returns></returns>
        public List<T_4_ExpertCompare_Result> DataTableList(DataTable datatable)
        {
            // Maps rows one at a time. A column whose value prints as "" (including DBNull) leaves
            // that property at its default. Every listed column must exist in the table, or the
            // indexer throws.
            List<T_4_ExpertCompare_Result> Ex_Result = new List<T_4_ExpertCompare_Result>();
            T_4_ExpertCompare_Result _ex_Result = null;
            if (datatable.Rows.Count > 0)
            {
                for (int i = 0; i < datatable.Rows.Count; i++)
                {
                    _ex_Result = new T_4_ExpertCompare_Result();
                    // The DataRow indexer yields DBNull rather than null for empty cells, so the
                    // "" comparison is the test that filters them out.
                    if ((datatable.Rows[i]["UUID"] != null) && (datatable.Rows[i]["UUID"].ToString() != ""))
                    {
                        _ex_Result.UUID = datatable.Rows[i]["UUID"].ToString();
                    }
                    if ((datatable.Rows[i]["Expert_Id"] != null) && (datatable.Rows[i]["Expert_Id"].ToString() != ""))
                    {
                        _ex_Result.Expert_Id = datatable.Rows[i]["Expert_Id"].ToString();
                    }
                    if ((datatable.Rows[i]["Proj_Id"] != null) && (datatable.Rows[i]["Proj_Id"].ToString() != ""))
                    {
                        _ex_Result.Proj_Id = datatable.Rows[i]["Proj_Id"].ToString();
                    }
                    if ((datatable.Rows[i]["ExpertApply_Id"] != null) && (datatable.Rows[i]["ExpertApply_Id"].ToString() != ""))
                    {
                        _ex_Result.ExpertApply_Id = datatable.Rows[i]["ExpertApply_Id"].ToString();
                    }
                    if ((datatable.Rows[i]["Expert_Nm"] != null) && (datatable.Rows[i]["Expert_Nm"].ToString() != ""))
                    {
                        _ex_Result.Expert_Nm = datatable.Rows[i]["Expert_Nm"].ToString();
                    }
                    if ((datatable.Rows[i]["Expert_Gender"] != null) && (datatable.Rows[i]["Expert_Gender"].ToString() != ""))
                    {
                        // Code "01" maps to 男; any other non-empty code maps to 女.
                        _ex_Result.Expert_Gender = datatable.Rows[i]["Expert_Gender"].ToString() == "01" ? "男" : "女";
                    }
                    if ((datatable.Rows[i]["Idcard_No"] != null) && (datatable.Rows[i]["Idcard_No"].ToString() != ""))
                    {
                        _ex_Result.Idcard_No = datatable.Rows[i]["Idcard_No"].ToString();
                    }
                    if ((datatable.Rows[i]["Expert_Tel"] != null) && (datatable.Rows[i]["Expert_Tel"].ToString() != ""))
                    {
                        _ex_Result.Expert_Tel = datatable.Rows[i]["Expert_Tel"].ToString();
                    }
                    if ((datatable.Rows[i]["Expert_Pwd"] != null) && (datatable.Rows[i]["Expert_Pwd"].ToString() != ""))
                    {
                        _ex_Result.Expert_Pwd = datatable.Rows[i]["Expert_Pwd"].ToString();
                    }
                    if ((datatable.Rows[i]["Expert_Account"] != null) && (datatable.Rows[i]["Expert_Account"].ToString() != ""))
                    {
                        _ex_Result.Expert_Account = datatable.Rows[i]["Expert_Account"].ToString();
                    }
                    if ((datatable.Rows[i]["Rece_State"] != null) && (datatable.Rows[i]["Rece_State"].ToString() != ""))
                    {
                        _ex_Result.Rece_State = datatable.Rows[i]["Rece_State"].ToString();
                    }
                    if ((datatable.Rows[i]["Arrive_Status"] != null) && (datatable.Rows[i]["Arrive_Status"].ToString() != ""))
                    {
                        // The raw integer is kept in ArriveNum alongside the display text; a
                        // non-numeric value makes Convert.ToInt32 throw.
                        _ex_Result.ArriveNum = Convert.ToInt32(datatable.Rows[i]["Arrive_Status"]);

                        RatingFlow enum_Arr_State = (RatingFlow)0;
                        if (datatable.Rows[i]["Arrive_Status"] != null && datatable.Rows[i]["Arrive_Status"].ToString().Length > 0)
                        {
                            // Enum.Parse accepts either a member name or a number. A number with
                            // no matching RatingFlow member still parses and falls through to the
                            // default branch.
                            enum_Arr_State = (RatingFlow)Enum.Parse(typeof(RatingFlow), datatable.Rows[i]["Arrive_Status"].ToString());
                        }
                        switch (enum_Arr_State)
                        {
                            case RatingFlow.NotSigned:
                                _ex_Result.Arrive_Status = "未签到";
                                break;
                            case RatingFlow.Signed:
                                _ex_Result.Arrive_Status = "签到";
                                break;
                            case RatingFlow.Downloaded:
                                _ex_Result.Arrive_Status = "下载";
                                break;
                            case RatingFlow.ConformityCheck:
                                _ex_Result.Arrive_Status = "符合性审查";
                                break;
                            case RatingFlow.ConformityCheckSummary:
                                _ex_Result.Arrive_Status = "符合性审查汇总";
                                break;
                            case RatingFlow.BidOfferCheck:
                                _ex_Result.Arrive_Status = "投标优惠率评审";
                                break;
                            case RatingFlow.BidOfferCheckSummary:
                                _ex_Result.Arrive_Status = "投标优惠率评审汇总";
                                break;
                            case RatingFlow.ExpertScore:
                                _ex_Result.Arrive_Status = "专家评分";
                                break;
                            case RatingFlow.Finished:
                                _ex_Result.Arrive_Status = "评标结束";
                                break;
                            case RatingFlow.Abandon:
                                _ex_Result.Arrive_Status = "废标";
                                break;
                            default:
                                _ex_Result.Arrive_Status = "未签到";
                                break;
                        }
                    }
                    else
                    {
                        // An empty or DBNull status gets the same 未签到 text as NotSigned and
                        // unknown values, while ArriveNum stays at its default.
                        _ex_Result.Arrive_Status = "未签到";
                    }
                    //专家组长
                    if ((datatable.Rows[i]["If_Group_Leader"] != null) && (datatable.Rows[i]["If_Group_Leader"].ToString() != ""))
                    {
                        _ex_Result.If_Group_Leader = datatable.Rows[i]["If_Group_Leader"].ToString();
                    }
                    if ((datatable.Rows[i]["PackGroup_Id"] != null) && (datatable.Rows[i]["PackGroup_Id"].ToString() != ""))
                    {
                        _ex_Result.PackgGroup_Id = datatable.Rows[i]["PackGroup_Id"].ToString();
                    }
                    Ex_Result.Add(_ex_Result);
                }
                // A table with rows yields one object per row in table order; an empty table
                // yields null, which every caller of this method inherits.
                return Ex_Result;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 判断是否为专家组长
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="packGroupID"></param>
        /// <param name="expertId"></param>
        /// <returns></returns>
        public bool IsExpertGroupLeader(string projectID, string packGroupID, string expertId)
        {
            // Without a current user this returns false without querying. Otherwise it looks up
            // the expert by project, pack group and expert ID, with an empty name.
            if (UserInfo.myUser != null)
            {
                BLL_T_4_ExpertCompare_Result bll_ExpertCompareResult = new BLL_T_4_ExpertCompare_Result();
                List<T_4_ExpertCompare_Result> exCmpResultEns = bll_ExpertCompareResult.GetExpertListByNameOrExpertID(projectID, packGroupID, expertId, "",0);
                // Only the first matching row is checked, and it counts as leader when its flag
                // text contains "1" anywhere, for example "1" or "01".
                if (exCmpResultEns != null && exCmpResultEns.Count > 0 && exCmpResultEns[0].If_Group_Leader.Contains("1"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获得一组标段专家信息
        /// </summary>
        /// <param name="projId">项目编号</param>
        /// <param name="packId">标段编号</param>
        /// <returns></returns>
        public List<T_4_ExpertCompare_Result> GetList(string projId, string packId)
        {
            DataSet ds = new DAL_T_4_ExpertCompare_Result().GetList(projId, packId);
            // A null DataSet gives null; otherwise the first table is mapped, so no rows also
            // gives null.
            return ds != null ? DataTableList(ds.Tables[0]) : null;
        }

        /// <summary>
        /// 获得一组标段专家信息
        /// </summary>
        /// <param name="projId">项目编号</param>
        /// <param name="packId">标段编号</param>
        /// <returns></returns>
        public List<T_4_ExpertCompare_Result> GetListForExport(string projId, string packId)
        {
            DataSet ds = new DAL_T_4_ExpertCompare_Result().GetListForExport(projId, packId);
            // Same mapping as GetList, but over the DAL's export query.
            return ds != null ? DataTableList(ds.Tables[0]) : null;
        }
    }
}
