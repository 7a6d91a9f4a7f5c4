/*
 * Queries and updates pack-group rows of T_3_PackGroup_Info by project, pack group and related
 * ids. The static methods that query directly create a new instance only to reach the inherited
 * DataAccess. GetPackGroupInfo and GetPackGroupInfoByProjId both funnel into GetPackGroupInfoByID,
 * passing null for the conditions they do not use. The update methods return whether any row
 * changed, except UpdatePackState, which returns the affected count.
 */
using System;
using System.Data;
using ZENROVIA.CommClass;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 包信息数据类：T_3_PackGroup_Info
    /// </summary>
    public class DAL_T_3_PackGroup_Info : DalBase
    {
        /// <summary>
        /// 按评标包、项目、子项、专家需求取包数据（空条件不限）
        /// </summary>
        public static DataSet GetPackGroupInfoByID(string pPackGroupId, string pProjId, string pSubProjId, string pApplyId)
        {
            // The four column names pair with the four arguments in order: PackGroup_Id with
            // pPackGroupId, Proj_Id with pProjId, SubProj_Id with pSubProjId and Apply_Id with
            // pApplyId.
            return DalModel.SelectWhere(new DAL_T_3_PackGroup_Info(), "T_3_PackGroup_Info", "PackGroup_Id,Proj_Id,SubProj_Id,Apply_Id", pPackGroupId, pProjId, pSubProjId, pApplyId);
        }

        /// <summary>
        /// 通过项目和专家遴选申请id获得评标包的列表
        /// </summary>
        public static DataSet GetPackGroupInfo(string pProjId, string pExpertApplyId)
        {
            // Passes null for the pack-group and sub-project conditions, leaving project and
            // expert application.
            return GetPackGroupInfoByID(null, pProjId, null, pExpertApplyId);
        }

        public static DataSet GetPackGroupInfoByProjId(string pProjId)
        {
            // Passes null for everything except the project.
            return GetPackGroupInfoByID(null, pProjId, null, null);
        }

        /// <summary>
        /// 项目的包；_isModify时只取有变更记录(T_3_Vie_Alter_File)的包
        /// </summary>
        public static DataSet GetPackGroupByProjId(string pProjId, bool _isModify)
        {
            string strSql = "select * from T_3_PackGroup_Info where Proj_Id = @Proj_Id";
            // Both parameters carry the same project id, but @Alter_Proj_Id is only referenced
            // once _isModify appends the subquery. For project P, the result then keeps only those
            // packs of P that have a change-file row recorded for P.
            if (_isModify) strSql += " and PackGroup_Id in (select PackGroup_Id from T_3_Vie_Alter_File where Proj_Id = @Alter_Proj_Id)";
            // Both parameters are bound on every call, whether or not the subquery was appended.
            return new DAL_T_3_PackGroup_Info().DataAccess.ExecuteDataset(strSql, DalModel.Parms("@Proj_Id", pProjId, "@Alter_Proj_Id", pProjId));
        }

        public static bool UpdatePackGroupStatus(string pUUID, string pPackState)
        {
            // Keyed by UUID alone, not by project; returns false when the UUID is unknown.
            return new DAL_T_3_PackGroup_Info().DataAccess.ExecuteNonQuery("update T_3_PackGroup_Info set Pack_State = @Pack_State where UUID = @UUID", DalModel.Parms("@Pack_State", pPackState, "@UUID", pUUID)) > 0;
        }

        public bool UpdatePackGroupMethodID(string pProjId, string PackGroupId, string methodID)
        {
            // Only the pack group matching both the project and the pack id gets the new
            // Method_Id.
            return DataAccess.ExecuteNonQuery("update T_3_PackGroup_Info set Method_Id = @Method_Id where Proj_Id = @Proj_Id and PackGroup_Id = @PackGroup_Id", DalModel.Parms("@Method_Id", methodID, "@Proj_Id", pProjId, "@PackGroup_Id", PackGroupId)) > 0;
        }

        /// <summary>
        /// 废标：记下结束标志、原因和日期
        /// </summary>
        public bool SetPackGroupAbandonedTender(string projectId, string packGroupId, string overInfo)
        {
            // If_Over is set to the literal '1' and Over_Date to the local time of the call,
            // together with the reason.
            return DataAccess.ExecuteNonQuery("update T_3_PackGroup_Info set If_Over = '1', Over_Info = @Over_Info, Over_Date = @Over_Date where Proj_Id = @Proj_Id and PackGroup_Id = @PackGroup_Id",
                DalModel.Parms("@Over_Info", overInfo, "@Over_Date", DateTime.Now, "@Proj_Id", projectId, "@PackGroup_Id", packGroupId)) > 0;
        }

        /// <summary>
        /// 修改包的某一列
        /// </summary>
        public int UpdatePackState(string projectID, string packID, string fieldName, string value)
        {
            // fieldName is placed into the SQL text rather than bound, so it must be a real column
            // of T_3_PackGroup_Info; only the value travels as a parameter. Returns the affected
            // row count, which is 0 when the project and pack do not match.
            return DataAccess.ExecuteNonQuery(string.Format("update T_3_PackGroup_Info set {0} = @Value where Proj_Id = @Proj_Id and PackGroup_Id = @PackGroup_Id", fieldName), DalModel.Parms("@Value", value, "@Proj_Id", projectID, "@PackGroup_Id", packID));
        }

        /// <summary>
        /// 包所选采购文件的路径
        /// </summary>
        public string GetPurchaseFileInfoByProjIdAndPackId(string pProjId, string pPackId)
        {
            // The pack's Purchase_File_Id is matched to an attachment's PurchaseFile_Attach_Id
            // within the same project.
            string strSql = "select a.PurchaseFile_Path from T_3_Purchase_File_Attach a inner join T_3_PackGroup_Info b on a.Proj_Id = b.Proj_Id and a.PurchaseFile_Attach_Id = b.Purchase_File_Id where b.Proj_Id = @Proj_Id and b.PackGroup_Id = @PackGroup_Id";
            // Returns an empty string when the pack has no matching attachment, because
            // Convert.ToString maps null and DBNull to "".
            return Convert.ToString(DataAccess.ExecuteScalar(strSql, DalModel.Parms("@Proj_Id", pProjId, "@PackGroup_Id", pPackId)));
        }
    }
}
