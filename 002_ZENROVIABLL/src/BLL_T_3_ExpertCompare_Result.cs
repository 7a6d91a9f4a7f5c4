/*
 * Business-logic layer for expert scoring records: it turns caller arguments into SQL filter text,
 * sends that text to the data-access class, and maps the returned DataTable rows into model
 * objects. Login checks, group-leader checks and lookups all go through GetModelList, which calls
 * GetList and then DataTableList. Every string value placed inside quotes in a filter is passed
 * through EscapeSql first. Password and duty updates go straight to a new data-access instance.
 * DataTableList returns null rather than an empty list when no rows match, so callers must check
 * for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using ZENROVIA.CommClass;

namespace ZENROVIA.BLL
{
   public class BLL_T_3_ExpertCompare_Result:IBLL.IBLL_T_3_ExpertCompare_Result
    {
        /// <summary>
        /// Shared data-access instance, used only by GetList; the other methods that reach the data
        /// layer create their own instance per call.
        /// </summary>
        private readonly DAL.DAL_T_3_ExpertCompare_Result expertCompareResult=new DAL_T_3_ExpertCompare_Result();
       /// <summary>
       /// 修改专家打分密码
       /// </summary>
       /// <param name="ProjectID">项目编号</param>
       /// <param name="ExpertID">专家编号</param>
       /// <param name="PassWord">专家密码</param>
       /// <returns>专家打分密码</returns>
       public int UpdatePassWord(string ProjectID, string ExpertID, string PassWord)
        {
            // The data layer's return value is passed through unchanged; an exception from it is
            // swallowed and reported as 1.
            int i = 0;
            try
            {
                i = new DAL.DAL_T_3_ExpertCompare_Result().UpdatePassWord(ProjectID, ExpertID, PassWord);
            }
            catch (Exception)
            {
                i = 1;
            }
            return i;         
        }

       /// <summary>
       /// 通过专家账号和密码进行登录验证
       /// </summary>
       /// <param name="pExpertAccount">账号</param>
       /// <param name="pExpertPassword">密码</param>
       /// <returns>验证后的操作结果</returns>
       public List<Model.T_3_ExpertCompare_Result> GetExpertCompareResult(string pExpertAccount, string pExpertPassword)
       {
           try
           {
               // Stays null when DataTableList finds no rows, so a failed lookup returns null, not
               // an empty list.
               List<Model.T_3_ExpertCompare_Result> model = null;
               StringBuilder strWhere = new StringBuilder();
               // Each condition is added only for a non-empty argument, and " and " is prefixed
               // only once text already exists. With both arguments empty the filter is an empty
               // string.
               if (!string.IsNullOrEmpty(pExpertAccount))
               {
                   strWhere.Append(strWhere.Length > 0 ? string.Format( " and Expert_Account='{0}' ", EscapeSql(pExpertAccount)) : string.Format( "  Expert_Account='{0}' ", EscapeSql(pExpertAccount)));
              
               }
               if (!string.IsNullOrEmpty(pExpertPassword))
               {
                   strWhere.Append(strWhere.Length > 0 ? string.Format(" and Expert_Pwd='{0}' ", EscapeSql(pExpertPassword)) : string.Format( "  Expert_Pwd='{0}' ", EscapeSql(pExpertPassword)));
   
               }
               model = GetModelList(strWhere.ToString());
               return model;
           }
           catch
           {
               // Rethrows the original exception with its stack trace intact; the try/catch adds
               // no handling of its own.
               throw;
           }
       }

       /// <summary>
       /// 专家登录验证
       /// </summary>
       /// <param name="pExpertAccount">专家账号</param>
       /// <param name="pExpertPassword">专家密码</param>
       /// <returns></returns>
       public string ExpertLoginAuthentication(string pExpertAccount, string pExpertPassword)
       {
           // Default result meaning failure. In Server mode it survives whenever the web service
           // call throws.
           string strResult = "-1";
           string strLoginType = SysConfig.RatingConsoleLoginAuthentication;
           // The config value is lowercased before comparing, so "Server" or "SERVER" also selects
           // the web service. Any other value falls back to the database check.
           if (strLoginType.ToLower().Equals("server"))//登录验证方式：Server（Webservice服务）  数据库（Database）
           {
               try
               {
                   // The web service's string is returned as is, so its codes reach the caller
                   // unchanged.
                   strResult = WebServiceHelper.GetUserCheck(pExpertAccount, pExpertPassword);
               }
               catch (Exception)
               {
               }
           }
           else
           {
               List<T_3_ExpertCompare_Result> lstExpertCompareResult = null;
               // A null or empty account skips the query, which leaves the list null and the
               // result "-1".
               if (!string.IsNullOrEmpty(pExpertAccount))
               {
                   // A null password becomes an empty string, so the filter still matches
                   // Expert_Pwd=''. For example, account "a'b" with password "x" gives
                   // Expert_Account='a''b' and Expert_Pwd='x'.
                   string strWhere = string.Format("  Expert_Account='{0}' and Expert_Pwd='{1}' ", EscapeSql(pExpertAccount), EscapeSql(pExpertPassword ?? string.Empty));
                   lstExpertCompareResult = GetModelList(strWhere);
               }
               // Any matching row counts as success ("0"), however many rows match.
               if (lstExpertCompareResult != null && lstExpertCompareResult.Count > 0)
                   strResult = "0";
               else
                   strResult = "-1";
           }
           return strResult;
       }
        /// <summary>
        /// 获取专家信息
        /// </summary>
        /// <param name="pPackGroupID">包组ID</param>
        public List<Model.T_3_ExpertCompare_Result> GetExpertInfo(string pPackGroupID,string ProjectID)
       {
            // Only the first table of the returned DataSet is mapped. Tables[0] throws if the data
            // layer returns a DataSet with no tables.
            DataSet ds = new DAL.DAL_T_3_ExpertCompare_Result().GetExpertInfoByPackGroupID(pPackGroupID,ProjectID);
            return DataTableList(ds.Tables[0]);
       }
        /// <summary>
        /// 根据专家编号 项目编号获取专家信息
        /// </summary>
        /// <param name="ProjectID">项目编号,包组编号,专家编号,专家姓名,状态</param>
        /// <returns>专家信息</returns>
       public List<ZENROVIA.Model.T_3_ExpertCompare_Result> GetExpertListByNameOrExpertID(string ProjectID,string PackGroupID,string ExpertID,string ExpertNM,int State)
       {
           StringBuilder strWhere  = new StringBuilder();
           // The expert condition is always written first, so the optional ones can start with "
           // and ". A null ExpertID is concatenated as an empty string, giving Expert_Id=''.
           strWhere.Append(" T_3_ExpertCompare_Result.Expert_Id='" + EscapeSql(ExpertID) + "'");
           if (!string.IsNullOrEmpty(ProjectID))
               strWhere.Append(" and T_3_ExpertCompare_Result.Proj_Id='" + EscapeSql(ProjectID) + "'");
           if (!string.IsNullOrEmpty(PackGroupID))
               strWhere.Append(" and T_3_ExpertCompare_Result.PackGroup_Id='" + EscapeSql(PackGroupID) + "'");
           if (!string.IsNullOrEmpty(ExpertNM))
           {
               strWhere.Append(strWhere.Length > 0 ? string.Format( " and T_3_ExpertCompare_Result.Expert_Nm='{0}' ", EscapeSql(ExpertNM)) : string.Format( "  Expert_Pwd='{0}' ", EscapeSql(ExpertNM)));

           }
           return GetModelList(strWhere.ToString());
       }


       /// <summary>
       /// 获得数据列表
       /// </summary>
       public List<Model.T_3_ExpertCompare_Result> GetModelList(string strWhere)
       {
          // The filter text is passed on as given. Callers must escape any quoted values
          // themselves, as the methods above do.
          DataSet ds=GetList(strWhere);
          return DataTableList(ds.Tables[0]);  
       }
       /// <summary>
       /// 获取数据
       /// </summary>
       /// <param name="strWhere"></param>
       /// <returns></returns>
       public DataSet  GetList(string strWhere)
       {
        return expertCompareResult.GetProgromTable(strWhere);
       }
        /// <summary>
        /// 专家是否是组长
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="expertId"></param>
        /// <returns></returns>
       public bool IsExpertGroupLeader(string projectID,string packGroupID,string expertId)
       {
           // Without a logged-in user the method returns false without querying.
           if (UserInfo.myUser != null)
           {
               BLL.BLL_T_3_ExpertCompare_Result bll_compareResult = new BLL_T_3_ExpertCompare_Result();
               // The name filter is empty, so only project, pack group and expert narrow the
               // query.
               List<ZENROVIA.Model.T_3_ExpertCompare_Result> lstResult = bll_compareResult.GetExpertListByNameOrExpertID(projectID, packGroupID,expertId, "", 0);
               // Only the first row returned is checked. The test is substring-based: "1" passes,
               // and so does any value containing a 1 such as "10", while "0" fails.
               if (lstResult != null && lstResult.Count > 0 && lstResult[0].If_Group_Leader.Contains("1"))
               { return true; }
           }
           return false;
       }
        /// <summary>
        /// 修改专家岗位
        /// </summary>
        /// <param name="projId">项目ID</param>
        /// <param name="expertId">专家ID</param>
        /// <param name="duty">岗位</param>
       public static void UpdateExpertDuty(string ProjectID, string PackGroupId, string ExpertID, string duty)
        {
            // A new data-access instance is created on each call because the method is static and
            // cannot use the instance field.
            DAL_T_3_ExpertCompare_Result dal = new DAL_T_3_ExpertCompare_Result();
            dal.UpdateExpertDuty(ProjectID, PackGroupId, ExpertID, duty);
        }
       /// <summary>
       /// 把DataTable转化成List<Model.T_3_ExpertCompare_Result>对象
       /// </summary>
       /// <param name="datatable">datatable对象</param>
       /// <returns></returns>
       public List<ZENROVIA.Model.T_3_ExpertCompare_Result> DataTableList(System.Data.DataTable datatable)
       {
           List<ZENROVIA.Model.T_3_ExpertCompare_Result> list = new List<T_3_ExpertCompare_Result>();
           ZENROVIA.Model.T_3_ExpertCompare_Result model = null;
           if (datatable.Rows.Count > 0)
           {
               for (int n = 0; n < datatable.Rows.Count; n++)
               {
                   model = new ZENROVIA.Model.T_3_ExpertCompare_Result();

                   // Every column is read by name, so the table must contain all of these columns
                   // or the indexer throws. A database NULL arrives as DBNull, whose ToString() is
                   // "", so such fields keep the model's default value.
                   if (datatable.Rows[n]["UUID"] != null && datatable.Rows[n]["UUID"].ToString() != "")
                   {
                       model.UUID = datatable.Rows[n]["UUID"].ToString();
                   }
                   if (datatable.Rows[n]["Expert_Id"] != null && datatable.Rows[n]["Expert_Id"].ToString() != "")
                   {
                       model.Expert_Id = datatable.Rows[n]["Expert_Id"].ToString();
                   }
                   if (datatable.Rows[n]["Proj_Id"] != null && datatable.Rows[n]["Proj_Id"].ToString() != "")
                   {
                       model.Proj_Id = datatable.Rows[n]["Proj_Id"].ToString();
                   }
                   if (datatable.Rows[n]["ExpertApply_Id"] != null && datatable.Rows[n]["ExpertApply_Id"].ToString() != "")
                   {
                       model.ExpertApply_Id = datatable.Rows[n]["ExpertApply_Id"].ToString();
                   }
                   if (datatable.Rows[n]["Expert_Nm"] != null && datatable.Rows[n]["Expert_Nm"].ToString() != "")
                   {
                       model.Expert_Nm = datatable.Rows[n]["Expert_Nm"].ToString();
                   }
                   if (datatable.Rows[n]["Expert_Gender"] != null && datatable.Rows[n]["Expert_Gender"].ToString() != "")
                   {
                       // The stored code is turned into a display label: "01" becomes 男, and any
                       // other non-empty code becomes 女.
                       model.Expert_Gender = datatable.Rows[n]["Expert_Gender"].ToString() == "01" ? "男" : "女";
                   }
                   if (datatable.Rows[n]["Idcard_No"] != null && datatable.Rows[n]["Idcard_No"].ToString() != "")
                   {
                       model.Idcard_No = datatable.Rows[n]["Idcard_No"].ToString();
                   }
                   if (datatable.Rows[n]["Expert_Tel"] != null && datatable.Rows[n]["Expert_Tel"].ToString() != "")
                   {
                       model.Expert_Tel = datatable.Rows[n]["Expert_Tel"].ToString();

                   }

                   if (datatable.Rows[n]["Expert_Pwd"] != null && datatable.Rows[n]["Expert_Pwd"].ToString() != "")
                   {
                       model.Expert_Pwd = datatable.Rows[n]["Expert_Pwd"].ToString();

                   }
                   if (datatable.Rows[n]["Expert_Account"] != null && datatable.Rows[n]["Expert_Account"].ToString() != "")
                   {
                       model.Expert_Account = datatable.Rows[n]["Expert_Account"].ToString();

                   }
                   if (datatable.Rows[n]["Rece_State"] != null && datatable.Rows[n]["Rece_State"].ToString() != "")
                   {
                       model.Rece_State = datatable.Rows[n]["Rece_State"].ToString();

                   }
                   if (datatable.Rows[n]["Arrive_Status"] != null && datatable.Rows[n]["Arrive_Status"].ToString() != "")
                   {
                      
                       // The raw numeric status is kept in ArriveNum. Convert.ToInt32 throws if
                       // the column holds non-numeric text.
                       model.ArriveNum =Convert.ToInt32(datatable.Rows[n]["Arrive_Status"]);
                      
                       RatingFlow rateFlow = RatingFlow.Default;
                       if (datatable.Rows[n]["Arrive_Status"] != null && datatable.Rows[n]["Arrive_Status"].ToString().Length > 0)
                       {
                           // Enum.Parse accepts the numeric string and casts it to RatingFlow even
                           // when no member has that value. Such a value matches no case below and
                           // falls to the default label.
                           rateFlow = (RatingFlow)Enum.Parse(typeof(RatingFlow), datatable.Rows[n]["Arrive_Status"].ToString());
                       }
                       switch (rateFlow)
                       {

                           case RatingFlow.Default:
                               model.Arrive_Status = "未签到";
                               break;
                           case RatingFlow.ExpertReady:
                               model.Arrive_Status = "签到";
                               break;
                           case RatingFlow.ExpertDownload:
                               model.Arrive_Status = "下载";
                               break;
                           case RatingFlow.SymmetryProgress:
                               model.Arrive_Status = "符合性审查";
                               break;
                           case RatingFlow.SymmetrySummaryProgress:
                               model.Arrive_Status = "符合性审查汇总";
                               break;
                           case RatingFlow.EvaluationProgress:
                               model.Arrive_Status = "商务技术评审";
                               break;
                           case RatingFlow.EvaluationSummaryProgress:
                               model.Arrive_Status = "商务技术评审汇总";
                               break;
                           case RatingFlow.ExpertScoreProgress:
                               model.Arrive_Status = "专家评分";
                               break;
                           case RatingFlow.ExpertScored:
                               model.Arrive_Status = "评标结束";
                               break;
                           case RatingFlow.ExpertDisableProgress:
                               model.Arrive_Status = "废标";
                               break;
                           // Values outside the listed members get the same "not signed in" label
                           // as Default.
                           default:
                               model.Arrive_Status = "未签到";
                               break;
                       }
                   }
                   else
                   {
                       // A missing or empty status gets the same label as Default, and ArriveNum
                       // keeps its default.
                       model.Arrive_Status = "未签到";
                   }
                   if (datatable.Rows[n]["If_Group_Leader"] != null && datatable.Rows[n]["If_Group_Leader"].ToString() != "")
                   {
                       model.If_Group_Leader = datatable.Rows[n]["If_Group_Leader"].ToString();

                   }

                   list.Add(model);
               }
               return list;
           }
           else
           {
               return null;
           }

       }

       /// <summary>
       /// 转义SQL字符串中的单引号
       /// </summary>
       private static string EscapeSql(string value)
       {
           // Doubles each single quote so a value cannot end the SQL string literal it is placed
           // in. For example, a'b becomes a''b, and null is returned unchanged.
           return value == null ? value : value.Replace("'", "''");
       }
    }
}
