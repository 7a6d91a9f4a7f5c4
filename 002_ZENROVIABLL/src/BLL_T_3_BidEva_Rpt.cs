/*
 * Saves changes to bid evaluation reports and checks whether a report exists for a project,
 * optionally per package group. Each call uses a fresh DAL_T_3_BidEva_Rpt. HaveRptInRatingControl
 * adds a file check on top of the single-argument existence check.
 */
using System;
using ZENROVIA.IBLL;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.IO;

namespace ZENROVIA.BLL
{
    public class BLL_T_3_BidEva_Rpt : IBLL_T_3_BidEva_Rpt
    {
        public int UpdateRpt(ZENROVIA.Model.T_3_BidEva_Rpt model)
        {
            return new DAL_T_3_BidEva_Rpt().UpdateRpt(model);
        }

        public bool HaveRpt(string proj_id)
        {
            return new DAL_T_3_BidEva_Rpt().HaveRpt(proj_id);
        }

        /// <summary>
        /// 含有项目推荐意见书
        /// </summary>
        /// <param name="proj_Id"></param>
        /// <returns></returns>
        public bool HaveRpt(string proj_Id, string packgroup_Id)
        {
            return new DAL_T_3_BidEva_Rpt().HaveRpt(proj_Id, packgroup_Id);
        }

        

        /// <summary>
        /// 有项目推荐意见书，并且 COMMSET.XML配置的相应文件名存在
        /// </summary>
        /// <param name="projectID"></param>
        /// <returns></returns>
        public bool HaveRptInRatingControl(string projectID,string rptFilePath)
        {
            // A relative rptFilePath is resolved against the application base directory. An
            // absolute rptFilePath comes back from Path.Combine unchanged.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,rptFilePath);
            // The && short-circuits, so the disk is checked only after the database reports a
            // report.
            return HaveRpt(projectID) && File.Exists(path);
        }

    }
}
