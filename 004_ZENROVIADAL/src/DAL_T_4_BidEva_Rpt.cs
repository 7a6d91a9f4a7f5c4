/*
 * Stores and reads the report template chosen for a project's pack group in T_4_BidEva_Rpt.
 * UpdateRpt asks HaveRpt whether a row already exists, then either inserts or updates. HaveRpt
 * rests on GetBidEva_RptInfo, where an empty pack id widens the check to the whole project.
 */
using System;
using System.Data;
using ZENROVIA.CommClass;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 评标报告数据类：T_4_BidEva_Rpt
    /// </summary>
    public class DAL_T_4_BidEva_Rpt : DalBase
    {
        /// <summary>
        /// 保存评审中的报告明细（项目包组已有则修改模版）
        /// </summary>
        public int UpdateRpt(T_4_BidEva_Rpt model)
        {
            if (!HaveRpt(model.Proj_Id, model.PackGroup_Id))
            {
                // Create_Time is stamped only when a new row is created; the update branch writes
                // whatever Create_Time the model already carries.
                model.Create_Time = DateTime.Now;
                string cols = "UUID,BidEva_Rpt_Id,Template_Id,Proj_Id,PackGroup_Id,Template_Nm,Create_Id,Create_Time,Template_Type";
                return DataAccess.ExecuteNonQuery(DalModel.InsertSql("T_4_BidEva_Rpt", cols), DalModel.Params(model, cols));
            }
            // Template_Id and BidEva_Rpt_Id are left unchanged by the update. Both branches return
            // the affected row count.
            return DataAccess.ExecuteNonQuery(DalModel.UpdateSql("T_4_BidEva_Rpt", "Template_Nm,Template_Type,Create_Time", "Proj_Id=@Proj_Id and PackGroup_Id=@PackGroup_Id"),
                DalModel.Params(model, "Template_Nm,Template_Type,Create_Time,Proj_Id,PackGroup_Id"));
        }

        /// <summary>
        /// 判断是否已选择报表模版
        /// </summary>
        public bool HaveRpt(string proj_id)
        {
            // Passing null for the pack group makes the check cover any report of the project.
            return HaveRpt(proj_id, null);
        }

        public bool HaveRpt(string proj_Id, string packgroup_Id)
        {
            return GetBidEva_RptInfo(proj_Id, packgroup_Id).Tables[0].Rows.Count > 0;
        }

        /// <summary>
        /// 评标报告信息；包组列以Proj_Items_Id给出（专家抽取的标段）
        /// </summary>
        public DataSet GetBidEva_RptInfo(string proj_Id, string pack_Id)
        {
            // The pack group comes back under the alias Proj_Items_Id, so callers must read that
            // column name, not PackGroup_Id.
            string strSql = "select UUID,Proj_Id,PackGroup_Id as Proj_Items_Id,Template_Id,BidEva_Rpt_Id,Template_Nm,Template_Type,Create_Id,Create_Time from T_4_BidEva_Rpt where Proj_Id = @Proj_Id";
            // A null or empty pack id drops the pack-group condition.
            if (string.IsNullOrEmpty(pack_Id)) return DataAccess.ExecuteDataset(strSql, DalModel.Parms("@Proj_Id", proj_Id));
            return DataAccess.ExecuteDataset(strSql + " and PackGroup_Id = @PackGroup_Id", DalModel.Parms("@Proj_Id", proj_Id, "@PackGroup_Id", pack_Id));
        }
    }
}
