using System;
using System.Collections.Generic;
using ZENROVIA.CommClass;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_4_BidTender_Sign (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_4_BidTenderSign
    {
        System.Data.DataSet GetBidTenderOpenInfo(string projId, string scheId, string packId, string supId);
        IList<ZENROVIA.Model.New_Model.T_4_BidTender_Sign> GetModel(string Proj_Id, IList<string> packgroupID);
        System.Data.DataSet GetModel(string Proj_Id, string packgroupID);
        Model.New_Model.T_4_BidTender_Sign GetModelByProjId(string proj_Id, string supply_Id);
        Model.New_Model.T_4_BidTender_Sign GetModelByProjId(string proj_Id, string packgroupID, string supply_Id);
        Model.New_Model.T_4_BidTender_Sign GetModelByProjId(string proj_Id, List<string> packgroupID, string supply_Id);
        bool Update(string file_id,string proj_Id,string proj_Items_Id);
        bool Update(ZENROVIA.Model.New_Model.T_4_BidTender_Sign model, DateTime time, string remarks);
        bool IsTenderFileExist(string pFilePath);
        string DownLoadFile(string pProjId, string pPackGroupId, string pFileName);
        byte[] DownLoadFile(string pFileName);
        InfoStruct DownLoadFile(string pFileName, long offset);
        System.Data.DataSet GetBidTenderFileByID(string pFileId, string pProjId, string pPackGroupId, string pOrgId);
        bool UpdateModel(string projId, string packageGroupId, string supplyId, int EncryptState);
        System.Data.DataTable GetBidTenderInfo(string projId);
        bool IsSupplySign(Model.T_4_Supply_Sign model);
        bool InsertSupplySign(Model.T_4_Supply_Sign model, DateTime time);
        System.Data.DataSet GetSupplyInfo(Model.T_4_Supply_Sign model);
        System.Data.DataSet GetSupplyListInfo(string ProjectID, string PackGroupID);
        System.Data.DataSet GetSupplyListInfo(string ProjectID, List<string> PackGroupID);
        System.Data.DataSet GetSupplyById(string pProjId, string pPackGroupId, string pSupplyId,string pFileId);
        System.Data.DataSet GetBidTenderSupplyInfo(string projId, string scheId, string packGroupId);
        string getSupplyNameById(string supplyId, string projId, string packGroupId);
        bool UpadteSignSmb(string supplyId, string projId, string packGroupId, string value);
        System.Data.DataSet GetApprovedSupply(string pProjId, string pPackGroupId);
        bool UpdateQualificationFileID(string _projId, string _suppid, string _file_id);
        System.Data.DataSet GetAllSupply(string _pro_id);
        bool SetSupQuaData(Model.New_Model.T_4_SupperQua _model, int _mode);
        System.Data.DataSet GetQuaFileID();
        bool UpdateCertNo(string _projId, string _suppid, string _cert_no);
    }
}
