using System.Data;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_3_BidTender_File and BLL_T_4_BidTender_File (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_3_BidTenderFile
    {
        void InsertBidTender_File(string Proj_Id, string PackGroup_Id, string File_ID, string Create_Id, string SUPPLY_ID);
        DataSet GetBidTenderFileByID(string pFileId, string pProjId, string pPackGroupId, string pOrgId);
        string DownLoadFile(string pProjId, string pPackGroupId, string pFileName);
        byte[] DownLoadFile(string pFileName);
        bool IsTenderFileExist(string pFilePath);
        DataTable GetBidTenderFile();
        DataTable GetAll();
        DataTable GetDataByProjIDAndSupplyID(string projID, string supplyID);
        DataTable GetDataBySupplyID(string supplyID);
        bool DecryptFile(DataTable dt);
        bool DeleteModel(string packageGroupID, string supplyID);
        bool UpdateModel(string prijID, string packageGroupID, string supplyID, string fileID);
        bool UpdateModel(string projId, string packageGroupId, string supplyId, int EncryptState);
        DataTable GetBidTenderInfo(string projId);
    }
}
