/*
 * Business wrapper for pack-group records; most methods forward project, pack-group or applicant
 * ids to DAL_T_3_PackGroup_Info and return its results unchanged. GetPackGroupInfoForRating adds a
 * step: it maps a listening port to a pack-group id through
 * ServiceParasManage.DicPackageServerObject, then trims the DAL's rows down to that pack group.
 */
using ZENROVIA.Net.Server;
using System;
using System.Data;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// BLL_T_3_PackGroup_Info 包信息维护业务逻辑
    /// </summary>  
    public class BLL_T_3_PackGroup_Info : IBLL.IBLL_T_3_PackGroup_Info
    {
        /// <summary>
        /// 从T_3_PackGroup_info表取得符合条件的数据
        /// </summary>
        /// <param name="pPackGroupId">评标包Id</param>
        /// <param name="pProjId">项目Id</param>
        /// <param name="pSubProjId">子项Id</param>
        /// <param name="pApplyId">专家需求Id</param>
        /// <returns>包数据集</returns>
        public DataSet GetPackGroupInfoByID(string pPackGroupId, string pProjId, string pSubProjId, string pApplyId)
        {
            try
            {
                DataSet vDataSource = DAL.DAL_T_3_PackGroup_Info.GetPackGroupInfoByID(pPackGroupId, pProjId, pSubProjId, pApplyId);
                return vDataSource;
            }
            catch { throw; }
        }

        /// <summary>
        /// 通过专家遴选申请id获得评标包的列表信息(在职工评比打分的时候使用)
        /// </summary>
        /// <param name="pExpertApplyId">专家申请id</param>
        /// <returns>评标包的列表信息</returns>
        public DataSet GetPackGroupInfo(string pProjId, string pExpertApplyId)
        {
            try
            {
                DataSet vDataSource = DAL.DAL_T_3_PackGroup_Info.GetPackGroupInfo(pProjId, pExpertApplyId);
                return vDataSource;
            }
            catch { throw; }
        }
       /// <summary>
        /// 评标包扩展
       /// </summary>
       /// <param name="pProjId"></param>
       /// <param name="pExpertApplyId"></param>
       /// <param name="port"></param>
       /// <returns></returns>
        public DataSet GetPackGroupInfoForRating(string pProjId, string pExpertApplyId, string port)
        {
            try
            {
                string packgroup = "";
                // A non-numeric port throws FormatException here, while a null string converts to
                // 0.
                int _port = Convert.ToInt32(port);
                // Takes the key of the first dictionary entry whose server listens on this port.
                // With no match, packgroup stays "" and the filter below drops every row whose
                // PackGroup_Id is non-empty.
                foreach (var item in ServiceParasManage.DicPackageServerObject)
			    {
                    if (item.Value.HostPort == _port)
			        {
                        packgroup = item.Key;
                        break;
			        }
			    }
                DataSet vDataSource = DAL.DAL_T_3_PackGroup_Info.GetPackGroupInfo(pProjId, pExpertApplyId);
                // Rows are removed from the DAL's own table in place, so the returned DataSet
                // holds only the matching pack group.
                if (vDataSource != null && vDataSource.Tables.Count > 0 && vDataSource.Tables[0].Rows.Count > 0)
                {
                    // The index advances only when a row is kept, because RemoveAt shifts the
                    // later rows down. For example, ids [A, B, A] with packgroup A: i=0 keeps A,
                    // i=1 removes B leaving [A, A], i=1 keeps A, and i=2 ends the loop.
                    for (int i = 0; i < vDataSource.Tables[0].Rows.Count; )
                    {
                        // The comparison is ordinal and case-sensitive.
                        if(vDataSource.Tables[0].Rows[i]["PackGroup_Id"].ToString().Equals(packgroup))
                        {
                            i++;
                        }
                        else
                        {
                            vDataSource.Tables[0].Rows.RemoveAt(i);
                        }
                    }
                }
                return vDataSource;
            }
            catch { throw; }
        }

        /// <summary>
        /// 通过项目Id获得评标包的列表信息
        /// </summary>
        /// <param name="pProjId">项目Id</param>
        /// <returns>评标包的列表信息</returns>
        public DataSet GetPackGroupInfoByProjId(string pProjId)
        {
            try
            {
                DataSet vDataSource = DAL.DAL_T_3_PackGroup_Info.GetPackGroupInfoByProjId(pProjId);
                return vDataSource;
            }
            catch { throw; }
        }

           /// <summary>
        /// 更改包的状态。
        /// </summary>
        /// <param name="pModel">包Model</param>
        /// <returns>返回标志</returns>
        public bool UpdatePackGroupStatus(ZENROVIA.Model.T_3_PackGroup_Info pModel)
        {
            try
            {
                bool vFlag = false;

                // A null model returns false without touching the database; otherwise only UUID
                // and Pack_State are sent.
                if (pModel == null)
                {
                    return vFlag;
                }

                vFlag = ZENROVIA.DAL.DAL_T_3_PackGroup_Info.UpdatePackGroupStatus(pModel.UUID, pModel.Pack_State);
                return vFlag;
            }
            catch { throw; }
        }

        /// <summary>
        /// 更新评比方法
        /// </summary>
        /// <param name="pProjId"></param>
        /// <param name="PackGroupId"></param>
        /// <param name="methodID"></param>
        /// <returns></returns>
        public bool UpdatePackGroupMethodID(string pProjId, string PackGroupId, string methodID)
        {
            // Creates a new DAL instance per call and returns its flag unchanged.
            return new DAL.DAL_T_3_PackGroup_Info().UpdatePackGroupMethodID(pProjId, PackGroupId, methodID);
        }

        /// <summary>
        /// 废标
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="packGroupId"></param>
        /// <returns></returns>
        public static bool SetPackGroupAbandonedTender(string projectId, string packGroupId,string overInfo)
        {

            try
            {
                bool flag = false;
                // Static, so callers can mark a pack group abandoned without an instance; overInfo
                // is passed along with the ids.
                flag = new DAL.DAL_T_3_PackGroup_Info().
                    SetPackGroupAbandonedTender(projectId, packGroupId,overInfo);
                return flag;

            }
            catch { throw; }
        }


        public DataSet GetPackGroupByProjId(string pProjId, bool _isModify)
        {
            try
            {
                DataSet vDataSource = ZENROVIA.DAL.DAL_T_3_PackGroup_Info.GetPackGroupByProjId(pProjId, _isModify);
                return vDataSource;
            }
            catch { throw; }
        }

        /// <summary>
        /// 修改包状态。
        /// </summary>
        /// <returns>返回标志</returns>
        public int UpdatePackState(string projectID, string packID,string fieldName,string value)
        {
            // The caller picks the column to change through fieldName and supplies its new content
            // in value; the DAL's int result is returned.
            return new ZENROVIA.DAL.DAL_T_3_PackGroup_Info().UpdatePackState(projectID, packID, fieldName, value);
        }

        /// <summary>
        /// 采购控制价文件路径
        /// </summary>
        /// <param name="pProjId"></param>
        /// <param name="pPackId"></param>
        /// <returns></returns>
        public string GetPurchaseFileInfoByProjIdAndPackId(string pProjId, string pPackId)
        {
            return new DAL.DAL_T_3_PackGroup_Info().GetPurchaseFileInfoByProjIdAndPackId(pProjId,pPackId);
        }
    }
}
