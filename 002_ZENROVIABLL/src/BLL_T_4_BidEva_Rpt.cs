/*
 * Business-layer wrapper for bid-evaluation report records. Each method creates a fresh
 * DAL_T_4_BidEva_Rpt, forwards its arguments and keeps no state between calls.
 * HaveRptInRatingControl combines the database existence check with a check that the report file
 * is on disk under the application base directory. GetBidEva_RptInfo turns the first table of the
 * query result into a list of T_4_BidEva_Rpt models.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace ZENROVIA.BLL
{
    using System.Data;
    using ZENROVIA.DAL;
    using ZENROVIA.IBLL;
    using ZENROVIA.Model;
    using System.IO;

    /// <summary>
    /// 评标报告表业务逻辑类
    /// </summary>
    public class BLL_T_4_BidEva_Rpt : IBLL_T_4_BidEva_Rpt
    {

        /// <summary>
        /// 修改评标报告表
        /// </summary>
        /// <param name="model">评标报告表</param>
        /// <returns></returns>
        public int UpdateRpt(T_4_BidEva_Rpt model)
        {
            // Returns the DAL's integer result unchanged; no validation or mapping happens at this
            // layer.
            return new DAL_T_4_BidEva_Rpt().UpdateRpt(model);
        }


        #region IBLL_T_4_BidEva_Rpt 成员

        public bool HaveRpt(string proj_id)//是否存在开评标结果表
        {
            return new DAL_T_4_BidEva_Rpt().HaveRpt(proj_id);
        }

        public bool HaveRpt(string proj_Id, string packgroup_Id)//是否存在开评标结果表
        {
            return new DAL_T_4_BidEva_Rpt().HaveRpt(proj_Id, packgroup_Id);
        }

        public bool HaveRptInRatingControl(string projectID, string rptFilePath)
        {
            string fullDirectory = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, rptFilePath);
            // Both conditions must hold: a report record for the project and a file at rptFilePath
            // resolved against the base directory. Because && short-circuits, the disk is not
            // touched when no record exists. If rptFilePath is rooted, Path.Combine returns it as
            // given.
            return HaveRpt(projectID) && File.Exists(fullDirectory);
        }
        public IList<T_4_BidEva_Rpt> GetBidEva_RptInfo(string proj_Id, string pack_Id)//获取评标报告表的信息
        {
            DataSet ds = new DAL_T_4_BidEva_Rpt().GetBidEva_RptInfo(proj_Id, pack_Id);
            // Returns null rather than an empty list when there is no DataSet, no table or zero
            // rows, so callers must test for null before iterating.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                IList<T_4_BidEva_Rpt> listRptEn = new List<T_4_BidEva_Rpt>();
                foreach (DataRow dr in dt.Rows)
                {

                    T_4_BidEva_Rpt reportModel = new T_4_BidEva_Rpt();
                    // Values go through ToString, so a DBNull column becomes an empty string
                    // rather than null.
                    reportModel.UUID = dr["UUID"].ToString();
                    reportModel.Proj_Id = dr["Proj_Id"].ToString();
                    //专家抽取得标段为Proj_Items_Id,评审录入得标段为PackGroup_Id,本地修改值
                    reportModel.PackGroup_Id = dr["Proj_Items_Id"].ToString();
                    reportModel.Template_Id = dr["Template_Id"].ToString();
                    reportModel.BidEva_Rpt_Id = dr["BidEva_Rpt_Id"].ToString();
                    reportModel.Template_Nm = dr["Template_Nm"].ToString();
                    reportModel.Template_Type = dr["Template_Type"].ToString();
                    reportModel.Create_Id = dr["Create_Id"].ToString();
                    // Parses the text form of the column with the current culture; an empty or
                    // DBNull value becomes "" and makes DateTime.Parse throw FormatException,
                    // which ends the whole conversion.
                    reportModel.Create_Time = DateTime.Parse(dr["Create_Time"].ToString());
                    listRptEn.Add(reportModel);
                }
                return listRptEn;
            }
            return null;
        }
        #endregion
    }
}
