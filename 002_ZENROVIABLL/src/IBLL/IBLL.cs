/*
 * Declares the business layer's services as interfaces only; no implementation or shared state
 * lives here. Callers pass plain string ids for project, package group, supplier, expert and file.
 * They get back ADO.NET DataSet or DataTable objects, model objects or lists of them, or bool and
 * int results. The T_3 and T_4 families repeat many members with the same shape over their own
 * model types, so a change to one contract often has a twin in the other. Several methods take a
 * single filter string instead of ids, and some take a DataSet or DataTable the caller already
 * holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using ZENROVIA.CommClass;
using ZENROVIA.Model;

namespace ZENROVIA.IBLL
{
    // The services of the BLL classes: each interface holds the public instance methods of the BLL class
    // that implements it (007's DBReflectionDriver finds a service by its interface name).
    public interface IBLL_FileHelper
    {
        /// <summary>
        /// The caller picks a System.IO.FileMode and receives a FileStream; FileStream is
        /// IDisposable and this contract has no close member, so disposing the stream falls to the
        /// caller.
        /// </summary>
        FileStream GetFileStreamFromRatingControlServer(string filePathOnServer, FileMode fileMode);
        /// <summary>
        /// Returns the whole file as one byte array, so the full content sits in memory at once,
        /// unlike the stream form above.
        /// </summary>
        byte[] GetFileFromRatingControlServer(string filePathOnServer);
        /// <summary>
        /// The upload direction: content as a byte array, with the server directory and the bare
        /// file name passed separately; the bool reports the outcome.
        /// </summary>
        bool CopyFileToCS(byte[] file, string partialDirServer, string onlyFileName);
    }

    public interface IBLL_T_1_Agent
    {
        /// <summary>
        /// Looks up by project id and returns one string rather than a model or table.
        /// </summary>
        string GetAgentNameByProjectID(string proj_ID);
    }

    public interface IBLL_T_1_Supply
    {
        /// <summary>
        /// GetSupplyByID is overloaded by arity: one id here, or project, package group, supplier
        /// and file ids in the next form.
        /// </summary>
        DataSet GetSupplyByID(string pOrgId);
        DataSet GetSupplyByID(string pProjId, string pPackGroupId, string pSupplyId, string pFileId);
        bool Exit();
        DataSet GetApprovedSupply(string pProjId, string pPackGroupId);
    }

    public interface IBLL_T_3_BIDCALL_LETTER
    {
        DataSet GetByProjId(string projectId);
    }

    public interface IBLL_T_3_BidEva_Rpt
    {
        /// <summary>
        /// Returns int, while the HaveRpt checks below return bool.
        /// </summary>
        int UpdateRpt(ZENROVIA.Model.T_3_BidEva_Rpt model);
        bool HaveRpt(string proj_id);
        /// <summary>
        /// HaveRpt overloads differ by arity: project id alone, or project id plus package group
        /// id.
        /// </summary>
        bool HaveRpt(string proj_Id, string packgroup_Id);
        /// <summary>
        /// Takes a file path beside the project id, so the result also depends on a path the caller
        /// supplies.
        /// </summary>
        bool HaveRptInRatingControl(string projectID,string rptFilePath);
    }

    public interface IBLL_T_3_BidOpen_List
    {
        DataSet GetT3_BidOpenListInfo(string ProjectID,string PackGroupID,string BidOpenListId);
        string GetSupplyNames(string ProjectID, string PackGroupID);
        DataSet GetSupplyListInfo(string ProjectID, string PackGroupID);
        void InsertT3_BidOpenList(T_3_BidOpen_List model);
        void UpdateT3_BidOpenList(T_3_BidOpen_List model);
        /// <summary>
        /// Takes a DateTime and a remarks string with the model and returns bool, while the
        /// model-only update above returns void.
        /// </summary>
        bool UpdateT3_BidOpen(T_3_BidOpen_List model, DateTime time, string remarks);
        /// <summary>
        /// Same name as the model overload above; this form takes five strings, with total price
        /// and the encryption value both passed as text rather than numbers.
        /// </summary>
        void UpdateT3_BidOpenList(string projId, string packgroupId, string supplyId, string totalPrice, string Encrypt);
        bool CheckT3_BidOpenList(T_3_BidOpen_List model);
        /// <summary>
        /// Returns a double from three string ids; the T_4 interface has the same member.
        /// </summary>
        double GetPriceByID(string pid, string packid, string supplyid);
        T_3_BidOpen_List GetSupplyInfo(string pid, string packid, string supplyid);
        /// <summary>
        /// Takes a list of package group ids and returns a list of models, so one call spans
        /// several package groups of one project.
        /// </summary>
        IList<ZENROVIA.Model.T_3_BidOpen_List> GetModel(string pid, IList<string> packgroupID);
        /// <summary>
        /// Keyed by package group and supplier only; no project id is passed.
        /// </summary>
        bool DeleteModel(string packageGroupID, string supplyID);
        /// <summary>
        /// Takes one filter string and returns a DataSet; building that string is left to the
        /// caller.
        /// </summary>
        DataSet GetT3_BidOpenList(string whereStr);
        bool InsertSupplySign(T_3_Supply_Sign model);
    }

    public interface IBLL_T_3_BidTenderFile
    {
        /// <summary>
        /// Five separate strings in project, package group, file, creator, supplier order; since
        /// all are strings, swapped arguments still compile.
        /// </summary>
        void InsertBidTender_File(string Proj_Id, string PackGroup_Id, string File_ID, string Create_Id, string SUPPLY_ID);
        /// <summary>
        /// Mind the order: file id comes first, then project, package group and organization ids.
        /// </summary>
        DataSet GetBidTenderFileByID(string pFileId, string pProjId, string pPackGroupId, string pOrgId);
        /// <summary>
        /// DownLoadFile overloads: project, package group and file name return a string; the file
        /// name alone returns bytes.
        /// </summary>
        string DownLoadFile(string pProjId, string pPackGroupId, string pFileName);
        byte[] DownLoadFile(string pFileName);
        bool IsTenderFileExist(string pFilePath);
        DataTable GetBidTenderFile();
        DataTable GetAll();
        DataTable GetDataByProjIDAndSupplyID(string projID, string supplyID);
        DataTable GetDataBySupplyID(string supplyID);
        /// <summary>
        /// Takes a DataTable the caller already holds and returns bool.
        /// </summary>
        bool DecryptFile(DataTable dt);
        bool DeleteModel(string packageGroupID, string supplyID);
        /// <summary>
        /// UpdateModel overloads share the first three strings and differ in the fourth: a string
        /// file id here, an int encryption state below; C# picks the overload by that argument's
        /// type.
        /// </summary>
        bool UpdateModel(string prijID, string packageGroupID, string supplyID, string fileID);
        bool UpdateModel(string projId, string packageGroupId, string supplyId, int EncryptState);
        DataTable GetBidTenderInfo(string projId);
    }

    public interface IBLL_T_3_Bidconfirm_Advise
    {
        /// <summary>
        /// Takes a whole list plus the project and package group ids, returning one bool for the
        /// batch.
        /// </summary>
        bool InsertBidconfirmAdviseData(List<T_3_BidConfirm_Advise> listAdvise,string projId,string packgroupId);
        bool IsRecommended(string projId, string packgroupId);
        DataSet GetRecommendedInfo(string projId, string packgroupId);
        bool UpdateBidconfirmAdviseState(string projId, string packgroupId, string state);
    }

    public interface IBLL_T_3_ConfirmReport
    {
        /// <summary>
        /// Insert and InsertOrUpdate take the same model type and return bool; only the name tells
        /// them apart.
        /// </summary>
        bool Insert(ZENROVIA.Model.T_3_Confirm_BidEva_Rpt model);
        bool InsertOrUpdate(ZENROVIA.Model.T_3_Confirm_BidEva_Rpt model);
        /// <summary>
        /// Three keys, the last a person id.
        /// </summary>
        ZENROVIA.Model.T_3_Confirm_BidEva_Rpt GetModel(string projectId, string packgroupId, string personId);
        DataSet GetData(string strWhere);
    }

    public interface IBLL_T_3_Distribution
    {
        /// <summary>
        /// The T_4 Distribution interface repeats this pair with the same signatures.
        /// </summary>
        bool IsFileHasHandout(string projectId, string packageID);
        bool Insert(string projectId, string packageID);
    }

    public interface IBLL_T_3_ExpertCompare_Result
    {
        /// <summary>
        /// Returns int, while the login check below returns a string.
        /// </summary>
        int UpdatePassWord(string ProjectID, string ExpertID, string PassWord);
        /// <summary>
        /// Takes account and password only; the T_4 version adds project and package ids.
        /// </summary>
        List<Model.T_3_ExpertCompare_Result> GetExpertCompareResult(string pExpertAccount, string pExpertPassword);
        string ExpertLoginAuthentication(string pExpertAccount, string pExpertPassword);
        List<Model.T_3_ExpertCompare_Result> GetExpertInfo(string pPackGroupID,string ProjectID);
        /// <summary>
        /// Four string filters and an int state; the T_4 interface has the same parameter list.
        /// </summary>
        List<ZENROVIA.Model.T_3_ExpertCompare_Result> GetExpertListByNameOrExpertID(string ProjectID,string PackGroupID,string ExpertID,string ExpertNM,int State);
        List<Model.T_3_ExpertCompare_Result> GetModelList(string strWhere);
        DataSet GetList(string strWhere);
        bool IsExpertGroupLeader(string projectID,string packGroupID,string expertId);
        /// <summary>
        /// Takes a DataTable and returns a List of T_3_ExpertCompare_Result.
        /// </summary>
        List<ZENROVIA.Model.T_3_ExpertCompare_Result> DataTableList(System.Data.DataTable datatable);
    }

    public interface IBLL_T_3_Expert_Sign
    {
        /// <summary>
        /// Expert id comes first here, then project and package group ids.
        /// </summary>
        DataSet GetExpertSignInfoByID(string pExpertId, string pProjId, string pPackGroupId);
        bool InsertTableData(ZENROVIA.Model.T_3_Expert_Sign pModel);
        bool UpdateArriveStatus(ZENROVIA.Model.T_3_Expert_Sign pModel);
        /// <summary>
        /// Returns T_3_ExpertCompare_Result items, not T_3_Expert_Sign models.
        /// </summary>
        List<Model.T_3_ExpertCompare_Result> GetExpertInfo(string projectId, string packGroupId);
        /// <summary>
        /// The count takes a third string, while the update below takes an int status index.
        /// </summary>
        int GetExperStatusCount(string projectId, string packGroupId,string qutoKing);
        int UpdateExperStatus(string projectId, string packGroupId, int statusIndex);
    }

    public interface IBLL_T_3_Impl_Sche
    {
        ZENROVIA.Model.T_3_Impl_Sche GetImplScheByProjectID(string projectID);
        bool Add(ZENROVIA.Model.T_3_Impl_Sche model);
        bool Update(ZENROVIA.Model.T_3_Impl_Sche model);
        bool IsExists(string projID);
        /// <summary>
        /// Returns void, while Add and Update above return bool.
        /// </summary>
        void SaveImplSche(ZENROVIA.Model.T_3_Impl_Sche model);
    }

    public interface IBLL_T_3_PackGroup_Info
    {
        /// <summary>
        /// Package group id comes first, then project, sub-project and apply ids; the four-string
        /// form on IBLL_T_4_Proj_Items keeps that order.
        /// </summary>
        DataSet GetPackGroupInfoByID(string pPackGroupId, string pProjId, string pSubProjId, string pApplyId);
        DataSet GetPackGroupInfo(string pProjId, string pExpertApplyId);
        /// <summary>
        /// Adds a port string to the two ids that GetPackGroupInfo takes.
        /// </summary>
        DataSet GetPackGroupInfoForRating(string pProjId, string pExpertApplyId, string port);
        DataSet GetPackGroupInfoByProjId(string pProjId);
        bool UpdatePackGroupStatus(ZENROVIA.Model.T_3_PackGroup_Info pModel);
        bool UpdatePackGroupMethodID(string pProjId, string PackGroupId, string methodID);
        /// <summary>
        /// A bool flag goes with the project id.
        /// </summary>
        DataSet GetPackGroupByProjId(string pProjId, bool _isModify);
        /// <summary>
        /// Field name and value are both plain strings, so the caller picks at run time which field
        /// is updated.
        /// </summary>
        int UpdatePackState(string projectID, string packID,string fieldName,string value);
        string GetPurchaseFileInfoByProjIdAndPackId(string pProjId, string pPackId);
    }

    public interface IBLL_T_3_Proj_Info
    {
        /// <summary>
        /// GetUUIDByProjID and GetUUIDByProjID1 have identical signatures, which C# allows only
        /// under different names.
        /// </summary>
        string GetUUIDByProjID(string projId);
        string GetUUIDByProjID1(string projId);
        List<T_3_Proj_Info> GetListProjectInfoAll();
        List<T_3_Proj_Info> GetProjectForCreateReport();
        /// <summary>
        /// GetProjectListByNameOrPJID overloads: with or without a trailing int State.
        /// </summary>
        List<T_3_Proj_Info> GetProjectListByNameOrPJID(string projectID, string projectNM, int State);
        List<T_3_Proj_Info> GetProjectListByNameOrPJID(string projectID, string projectNM);
        List<T_3_Proj_Info> GetProjByCondition(string projectID, string projectNM,string type);
        List<T_3_Proj_Info> GetProjInfo(string pProjectID, string pProjectName, string pExpertId);
        T_3_Proj_Info GetProjByProjectID(string projectID);
        int UpdateProjectState(string ProjectID);
        /// <summary>
        /// Same field-name and value pattern as UpdatePackState, keyed by project id.
        /// </summary>
        int UpdateProject(string projectID, string fieldName, string value);
        int UpdateReqAttach(string ProjectID, string FileName);
        DataSet GetList(string strWhere);
        List<T_3_Proj_Info> GetModelList(string strWhere);
        List<T_3_Proj_Info> DataTableToList(DataTable dt);
        DataSet GetALLUpdateProject();
        /// <summary>
        /// GetProjInfo has three overloads with different return types: a list for three strings, a
        /// DataSet for two strings and two ints, a DataTable for one string.
        /// </summary>
        DataSet GetProjInfo(string pId, string pName, int pBeginState, int pEndState);
        DataTable GetProjInfo(string pId);
    }

    public interface IBLL_T_3_Purchase_File_Attach
    {
        void Update(T_3_Purchase_File_Attach model);
        DataSet GetPurchaseFileAttachData(string _proj_id);
        /// <summary>
        /// Takes the old and new file ids plus an IDictionaryManager of string pairs from the
        /// TELDARA collections.
        /// </summary>
        int UpdatePackageGroupFile_ID(string _proj_id, string _old_file_ID,string _new_file_ID, TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string> _list);
        DataTable SelectAttachData(string _proj_id);
        bool UpdateAttachState(string _proj_id);
        List<T_3_Purchase_File_Attach> GetListPurchaseFileAll();
        List<T_3_Purchase_File_Attach> GetListPurchaseFileAll(string strWhere);
        List<T_3_Purchase_File_Attach> GetModelList(string strWhere);
        List<T_3_Purchase_File_Attach> DataTableToList(DataTable dt);
        string GetFileNameByProjIDAndPackID(string projID, string packID);
        /// <summary>
        /// A bool isDefaultFile follows the three strings.
        /// </summary>
        void UpdatePurchaseFileAttachByProjID(string id, string _attach_id, string strValue, bool isDefaultFile);
        DataTable GetPackageNmUnionAttachFile(string proid, string attach_id);
        bool ExistAttachIdIsNull(string projid);
        bool InsertIntoRatingPurFile(T_3_RatingPurFile model);
        /// <summary>
        /// Three ids with the expert id last; IBLL_T_4_Expert_Sign declares the same member.
        /// </summary>
        DataSet DownLoadBefore(string _proj_id, string _packgroup_id, string _expert_id);
    }

    public interface IBLL_T_3_RatingQuota_View
    {
        DataSet GetRatingQuotaData(string _projId, string _packGroupId);
    }

    public interface IBLL_T_3_Rating_Quota
    {
        /// <summary>
        /// Five ids, the first a UUID; the two-id overload below returns a DataTable instead of a
        /// DataSet.
        /// </summary>
        DataSet GetRatingQuotaByID(string pUUID, string pQuotaId, string pMethodId, string pProjID, string pPackGroupId);
        string GetParentRatingQuotaName(string quotaId);
        string GetRootParentRatingQuotaName(string quotaId);
        Model.T_3_Rating_Quota GetT_3_Rating_QuotaById(string quotaId);
        /// <summary>
        /// GetParentRatingQuotaName has an id-only form above and this form taking project, package
        /// group and quota name.
        /// </summary>
        string GetParentRatingQuotaName(string projectId,string packageGroupId, string quotaName);
        DataTable GetRatingQuotaByMethodID(string pProjID);
        DataTable GetRatingQuotaByID(string proj_ID, string group_ID);
        bool InsertTable(ZENROVIA.Model.T_3_Rating_Quota model);
        List<ZENROVIA.Model.T_3_Rating_Quota> SelectRatingQuotaByID(string projId, string methodID);
        /// <summary>
        /// SelectRatingQuotaByID overloads: two ids, or three starting with a template id.
        /// </summary>
        List<ZENROVIA.Model.T_3_Rating_Quota> SelectRatingQuotaByID(string templateID, string groupId, string methodID);
        List<ZENROVIA.Model.T_3_Rating_Quota> SelectRatingQuotaClinds(string projId, string groupId, string quotaId);
        bool IsExistsPackgroupQuota(string projId, string groupId, string methodID);
        /// <summary>
        /// A bool isChecked goes with the model.
        /// </summary>
        void UpdateRatingQuota(ZENROVIA.Model.T_3_Rating_Quota model, bool isChecked);
        void DeleteRatingQuotaByKindID(string proj_ID, string packGroup_ID, string kindID);
        void DeleteRatingQuotaByID(string proj_ID, string packGroup_ID, string quotaId);
        IList<string> SelectRatingQuotaNames(string projId, string groupId);
        DataSet GetQuota(string where);
        bool InsertData(ZENROVIA.Model.T_3_RatingPromit model);
        DataSet SelectExpertPromit(string pProjID, string pPackGroupId, string pExpertId);
    }

    public interface IBLL_T_4_BidEva_Rpt
    {
        int UpdateRpt(T_4_BidEva_Rpt model);
        bool HaveRpt(string proj_id);
        bool HaveRpt(string proj_Id, string packgroup_Id);
        bool HaveRptInRatingControl(string projectID, string rptFilePath);
        /// <summary>
        /// Adds a list read by project and package ids, which the T_3 report interface lacks.
        /// </summary>
        IList<T_4_BidEva_Rpt> GetBidEva_RptInfo(string proj_Id, string pack_Id);
    }

    public interface IBLL_T_4_BidOpen_List
    {
        DataSet GetT4_BidOpenListInfo(string ProjectID, string PackGroupID, string BidOpenListId);
        string GetSupplyNames(string ProjectID, string PackGroupID);
        DataSet GetSupplyListInfo(string ProjectID, string PackGroupID);
        void InsertT4_BidOpenList(T_4_BidOpen_List model);
        void UpdateT4_BidOpenList(T_4_BidOpen_List model);
        bool UpdateT4_BidOpen(ZENROVIA.Model.T_4_BidOpen_List model, DateTime time,string remarks);
        void UpdateT4_BidOpenList(string projId, string packgroupId, string supplyId, string totalPrice, string Encrypt);
        bool CheckT4_BidOpenList(T_4_BidOpen_List model);
        double GetPriceByID(string pid, string packid, string supplyid);
        T_4_BidOpen_List GetSupplyInfo(string pid, string packid, string supplyid);
        IList<T_4_BidOpen_List> GetModel(string pid, IList<string> packgroupID);
        bool DeleteModel(string packageGroupID, string supplyID);
        DataSet GetT4_BidOpenList(string whereStr);
        /// <summary>
        /// Takes T_3_Supply_Sign, the same model type as the T_3 interface, while
        /// IBLL_T_4_BidTenderSign uses T_4_Supply_Sign.
        /// </summary>
        bool InsertSupplySign(T_3_Supply_Sign model);
    }

    public interface IBLL_T_4_BidTenderSign
    {
        System.Data.DataSet GetBidTenderOpenInfo(string projId, string scheId, string packId, string supId);
        /// <summary>
        /// GetModel overloads: a list of package group ids returns a list of models; a single id
        /// returns a DataSet.
        /// </summary>
        IList<ZENROVIA.Model.New_Model.T_4_BidTender_Sign> GetModel(string Proj_Id, IList<string> packgroupID);
        System.Data.DataSet GetModel(string Proj_Id, string packgroupID);
        /// <summary>
        /// GetModelByProjId overloads: project and supplier; project, package group and supplier;
        /// or project, a List of package groups and supplier, where the middle argument's type
        /// picks between the last two.
        /// </summary>
        Model.New_Model.T_4_BidTender_Sign GetModelByProjId(string proj_Id, string supply_Id);
        Model.New_Model.T_4_BidTender_Sign GetModelByProjId(string proj_Id, string packgroupID, string supply_Id);
        Model.New_Model.T_4_BidTender_Sign GetModelByProjId(string proj_Id, List<string> packgroupID, string supply_Id);
        bool Update(string file_id,string proj_Id,string proj_Items_Id);
        /// <summary>
        /// Update overloads: three strings, or a model with a DateTime and remarks.
        /// </summary>
        bool Update(ZENROVIA.Model.New_Model.T_4_BidTender_Sign model, DateTime time, string remarks);
        bool IsTenderFileExist(string pFilePath);
        string DownLoadFile(string pProjId, string pPackGroupId, string pFileName);
        byte[] DownLoadFile(string pFileName);
        /// <summary>
        /// Third DownLoadFile overload adds a long offset and returns an InfoStruct instead of a
        /// string or bytes.
        /// </summary>
        InfoStruct DownLoadFile(string pFileName, long offset);
        System.Data.DataSet GetBidTenderFileByID(string pFileId, string pProjId, string pPackGroupId, string pOrgId);
        bool UpdateModel(string projId, string packageGroupId, string supplyId, int EncryptState);
        System.Data.DataTable GetBidTenderInfo(string projId);
        bool IsSupplySign(Model.T_4_Supply_Sign model);
        /// <summary>
        /// Takes a DateTime beside the model.
        /// </summary>
        bool InsertSupplySign(Model.T_4_Supply_Sign model, DateTime time);
        System.Data.DataSet GetSupplyInfo(Model.T_4_Supply_Sign model);
        System.Data.DataSet GetSupplyListInfo(string ProjectID, string PackGroupID);
        /// <summary>
        /// GetSupplyListInfo overloads: one package group id or a List of them.
        /// </summary>
        System.Data.DataSet GetSupplyListInfo(string ProjectID, List<string> PackGroupID);
        System.Data.DataSet GetSupplyById(string pProjId, string pPackGroupId, string pSupplyId,string pFileId);
        System.Data.DataSet GetBidTenderSupplyInfo(string projId, string scheId, string packGroupId);
        string getSupplyNameById(string supplyId, string projId, string packGroupId);
        bool UpadteSignSmb(string supplyId, string projId, string packGroupId, string value);
        System.Data.DataSet GetApprovedSupply(string pProjId, string pPackGroupId);
        bool UpdateQualificationFileID(string _projId, string _suppid, string _file_id);
        System.Data.DataSet GetAllSupply(string _pro_id);
        /// <summary>
        /// An int _mode goes with the model; what each value does is decided by the implementation.
        /// </summary>
        bool SetSupQuaData(Model.New_Model.T_4_SupperQua _model, int _mode);
        System.Data.DataSet GetQuaFileID();
        bool UpdateCertNo(string _projId, string _suppid, string _cert_no);
    }

    public interface IBLL_T_4_BidTender_Discount
    {
        /// <summary>
        /// Takes a List of package group ids plus a discount id and a schedule id.
        /// </summary>
        DataSet GetBidTender_DiscountInfo(string ProjectID, List<string> packGroupIdList, string DiscountInfoId, string _sche_id);
        DataSet GetDiscountInfo(string ProjectID, string ProItemsId, string DiscountInfoId, string _sche_id);
        bool CheckBidTenderDiscount(Model.T_4_BidTender_Discount model);
        void UpdateBidTenderDiscount(Model.T_4_BidTender_Discount model);
        void Update(string proj_Id, string proj_Items_Id, string sign_Id, string encryptState);
        bool UpdateRevoke(string proj_Id, string proj_Items_Id, string discount_id, string discount);
        /// <summary>
        /// Five-argument overload: three ids, a DateTime and the discount as a string.
        /// </summary>
        void UpdateBidTenderDiscount(string proj_Id, string proj_Items_Id, string sign_Id, DateTime dt1,string bidTender_Discount);
        void InsertBidTenderDiscountInfo(Model.T_4_BidTender_Discount model);
        /// <summary>
        /// GetModel overloads: a list of ids returns a list of models; one id returns one model.
        /// </summary>
        System.Collections.Generic.IList<Model.T_4_BidTender_Discount> GetModel(string proj_Id, System.Collections.Generic.IList<string> packgroupID);
        ZENROVIA.Model.T_4_BidTender_Discount GetModel(string proj_Id, string packgroupID);
        DataSet GetList(string strWhere);
        DataSet GetApprovedSupply(string pProjId, string pPackGroupId);
        /// <summary>
        /// Same three keys as the next member; this one returns a double, that one a string.
        /// </summary>
        double GetSupplyDiscount(string projId, string packId, string supplyId);
        string GetSupplyDiscountId(string projId, string packId, string supplyId);
        /// <summary>
        /// Six strings of one type, so argument order is checked by nothing but the caller.
        /// </summary>
        DataSet GetDsDiscountInfo(string ProjectID, string ProItemsId, string DiscountInfoId, string _sche_id, string _price_level, string _itemNo);
        IList<Model.T_4_BidTender_Discount> GetSendData(string proj_Id);
    }

    public interface IBLL_T_4_Bidconfirm_Advise
    {
        bool InsertBidconfirmAdviseData(List<T_4_BidConfirm_Advise> listAdvise, string projId, string packgroupId);
        bool IsRecommended(string projId, string packgroupId);
        DataSet GetAdvisedInfo(string projId, string packgroupId);
        bool UpdateBidconfirmAdviseState(string projId, string packgroupId, string state);
        DataSet GetAdviseDataForDs(string projId, string packId);
    }

    public interface IBLL_T_4_ConfirmReport
    {
        bool Insert(T_4_Confirm_BidEva_Rpt model);
        bool InsertOrUpdate(T_4_Confirm_BidEva_Rpt model);
        T_4_Confirm_BidEva_Rpt GetModel(string projectId, string packgroupId, string personId);
        DataSet GetData(string strWhere);
    }

    public interface IBLL_T_4_DisCount_Review
    {
        DataSet GetSelectPreFerEntialInfo(string scheId, string projId, string projItemsId, string createdId);
        /// <summary>
        /// Takes a list and returns int; IBLL_T_4_Expert_Score has a member of the same name and
        /// shape for its own model.
        /// </summary>
        int ExecuteSqlTranReview(List<T_4_DisCount_Review> disCountReviews);
        DataSet GetList(string strWhere);
        /// <summary>
        /// GetList overloads: one filter string, or project, item and schedule ids.
        /// </summary>
        DataSet GetList(string _proj_id, string _proj_items_id, string _sche_id);
        DataTable GetExportData(string _proj_id, string _proj_items_id, string _export_id, string _if_jnqc, string _sche_id, string _export_name);
        DataTable GetSmallBusinessData(string _proj_id, string _proj_item_id);
    }

    public interface IBLL_T_4_DisCount_Review_Total
    {
        /// <summary>
        /// GetRecommendInfo and GetRecommendInfo_2019 share one signature, so only the name selects
        /// between them.
        /// </summary>
        DataSet GetRecommendInfo(string proj_Id, string packgroup_Id);
        DataSet GetRecommendInfo_2019(string proj_Id, string packgroup_Id);
        bool Add(List<T_4_DisCount_Review_Total> list);
        /// <summary>
        /// Takes no arguments, so the contract names no key to limit it.
        /// </summary>
        bool Delete();
    }

    public interface IBLL_T_4_Distribution
    {
        bool IsFileHasHandout(string projectId,string packageID);
        bool Insert(string projectId, string packageID);
    }

    public interface IBLL_T_4_ExpertCompare_Result
    {
        List<T_4_ExpertCompare_Result> GetExpertListByNameOrExpertID(string ProjectID, string PackGroupID, string ExpertID, string ExpertNM, int State);
        /// <summary>
        /// Adds project and package ids to the account and password the T_3 version takes.
        /// </summary>
        List<T_4_ExpertCompare_Result> GetExpertCompareResult(string pExpertAccount, string pExpertPassword, string projId,string packId);
        string ExpertLoginAuthentication(string pExpertAccount, string pExpertPassword);
        List<T_4_ExpertCompare_Result> GetExpertInfo(string pPackGroupID, string ProjectID);
        List<T_4_ExpertCompare_Result> GetModelList(string strWhere);
        DataSet GetList(string strWhere);
        int UpdatePassWord(string ProjectID, string ExpertID, string PassWord);
        List<T_4_ExpertCompare_Result> DataTableList(DataTable datatable);
        bool IsExpertGroupLeader(string projectID, string packGroupID, string expertId);
        /// <summary>
        /// GetList overloads: a filter string returns a DataSet; project and package ids return a
        /// list of models.
        /// </summary>
        List<T_4_ExpertCompare_Result> GetList(string projId, string packId);
        List<T_4_ExpertCompare_Result> GetListForExport(string projId, string packId);
    }

    public interface IBLL_T_4_Expert_Score
    {
        DataSet GetExpertScoreByID(string pUUID, string pAssessAccount, string pProjId, string pPackGroupId);
        bool InsertTableData(IList<ZENROVIA.Model.T_4_Expert_Score> pModel);
        bool UpdateTableData(IList<ZENROVIA.Model.T_4_Expert_Score> pModel);
        /// <summary>
        /// Takes a DataTable for a batch update, beside the list-based insert and update above.
        /// </summary>
        bool BatchUpdateData(DataTable pDtExpertScore);
        DataSet GetExpertScoreDataStatic(string project_id, string packGroup_id);
        DataSet GetExpertScoreData(string project_id, string packGroup_id);
        /// <summary>
        /// These take a DataSet the caller already holds rather than ids; the second also takes a
        /// List of supplier ids.
        /// </summary>
        DataTable GetScoreTotal(DataSet ds);
        DataTable GetExpertScoreTable(DataSet ds, List<string> colSupplyIdList);
        DataSet GetExpertScoreByPersonal(string pAssessAccount, string pProjId, string pPackGroupId);
        DataTable GetExpertScorePersonalSummary(string pAssessAccount, string pProjId, string pPackGroupId);
        DataSet GetExpreScoreSummary(string projId, string packId);
        /// <summary>
        /// Two methods with one signature, a DataSet and an int flag, told apart only by name.
        /// </summary>
        DataTable GetProjectTotalStatic(DataSet ds, int flag);
        DataTable GetProjectTotal(DataSet ds, int flag);
        /// <summary>
        /// The exists check and the delete take the same four keys, the last a quota kind.
        /// </summary>
        bool IsExsitExpertScoreData(string projId, string packId, string expertId, string quota_Kind);
        void DeleteExpertScoreData(string projId, string packId, string expertId, string quota_Kind);
        /// <summary>
        /// An int type follows the four string keys.
        /// </summary>
        DataSet SelectReviewInfo(string pAssessAccount, string projId, string packGroupId, string quotaKind,int type);
        int ExecuteSqlTranReview(List<T_4_Expert_Score> expertScoreList);
        DataSet SelectReviewSummary(string projId, string packgrounpId, string quotaKind, string account);
        DataSet GetQuotaInfo(string projId, string packgroundId, string expertAccount);
        double GetExpertScore(string projId, string packId, string supplyId);
    }

    public interface IBLL_T_4_Expert_Score_Total
    {
        int AddExpertScoreTotalResult(List<T_4_Expert_Score_Total> objExpertScoreTotalList);
    }

    public interface IBLL_T_4_Expert_Sign
    {
        DataSet GetExpertSignInfoByID(string pExpertId, string pProjId, string pPackGroupId);
        bool InsertTableData(T_4_Expert_Sign pModel);
        bool UpdateArriveStatus(T_4_Expert_Sign pModel);
        List<T_4_ExpertCompare_Result> GetExpertInfo(string projectId, string packGroupId);
        int GetExperStatusCount(string projectId, string packGroupId, string qutoKing);
        int UpdateExperStatus(string projectId, string packGroupId, int statusIndex);
        DataSet DownLoadBefore(string _proj_id, string _packgroup_id,string _expert_id);
        bool InsertIntoRatingPurFile(T_4_RatingPurFile model);
        int GetExperCount(string projectId, string packGroupId);
    }

    public interface IBLL_T_4_Impl_Sche
    {
        bool Exists(string Sche_Id);
        bool Add(ZENROVIA.Model.T_4_Impl_Sche model);
        /// <summary>
        /// UpdateFileInfo, UpdateModel and Update all take the same model type and return bool;
        /// only the name tells them apart.
        /// </summary>
        bool UpdateFileInfo(ZENROVIA.Model.T_4_Impl_Sche model);
        ZENROVIA.Model.T_4_Impl_Sche GetModel(string Sche_Id);
        DataSet GetList(string strWhere);
        List<ZENROVIA.Model.T_4_Impl_Sche> GetModelList(string strWhere);
        List<ZENROVIA.Model.T_4_Impl_Sche> DataTableToList(DataTable dt);
        DataSet GetAllList();
        bool UpdateModel(ZENROVIA.Model.T_4_Impl_Sche model);
        string GetFileNameByProjID(string projID);
        bool Update(ZENROVIA.Model.T_4_Impl_Sche model);
    }

    public interface IBLL_T_4_Proj_Info
    {
        bool Exists(string Intra_Proj_Code);
        bool Add(T_4_Proj_Info model);
        DataSet GetList(string strWhere);
        DataSet GetList_Return(string strWhere);
        T_4_Proj_Info GetProjInfoByProjId(string projId);
        /// <summary>
        /// Takes project id, schedule id and state as strings and returns bool, while
        /// UpdateProjState below returns void.
        /// </summary>
        bool UpdateProjSateByProjId(string projId, string scheId, string projState);
        bool Update(T_4_Proj_Info model);
        void UpdateProjState(string proj_id, string _state);
        T_4_Proj_Info GetProjByProjectID(string projectID);
        List<T_4_Proj_Info> GetProjByCondition(string projectID, string projectNM, string type);
        List<T_4_Proj_Info> GetModelList(string strWhere);
        List<T_4_Proj_Info> GetProjectListByNameOrPJID(string projectID, string projectNM, int State);
        List<T_4_Proj_Info> GetProjInfo(string pProjectID, string pProjectName, string pExpertId);
        List<T_4_Proj_Info> GetProjectForCreateReport();
        /// <summary>
        /// Takes a port string and returns a list of strings.
        /// </summary>
        IList<string> GetRatingProjInfo(string port);
    }

    public interface IBLL_T_4_Proj_Items
    {
        bool Exists(string _proj_Id);
        bool Add(T_4_Proj_Items model);
        bool Delete(string _proj_Id);
        /// <summary>
        /// Add overloads: one model or a List of them.
        /// </summary>
        bool Add(List<T_4_Proj_Items> list);
        bool Update(T_4_Proj_Items model);
        /// <summary>
        /// Update overloads: the model, or project id, item number, field name and value as
        /// strings.
        /// </summary>
        bool Update(string projectID, string items_No, string fieldName, string value);
        T_4_Proj_Items GetModel(string _projId, string _packgroupId);
        IList<T_4_Proj_Items> GetModel(string Proj_Id, IList<string> packgroupID);
        DataSet GetList(string strWhere);
        System.Data.DataTable GetPackGroupList(string strWhere);
        List<T_4_Proj_Items> GetModelList(string strWhere);
        List<T_4_Proj_Items> DataTableToList(DataTable dt);
        DataSet GetAllList();
        /// <summary>
        /// GetPackGroupInfoByID overloads differ in order: this two-string form takes the project
        /// id first, the four-string form below the package group id first; both are strings, so a
        /// swapped pair compiles.
        /// </summary>
        DataSet GetPackGroupInfoByID(string _projId, string _packGroupId);
        DataSet GetPackByCondition(string _projId, string _packGroupId);
        int UpdatePackState(string projectID,string packID, string fieldName, string value);
        DataSet GetPackGroupInfoByID(string pPackGroupId, string pProjId, string pSubProjId, string pApplyId);
        DataSet GetPackGroupInfo(string pProjId, string pExpertApplyId);
        DataSet GetPackGroupInfoForRating(string pProjId, string pExpertApplyId,string port);
        bool UpdatePackGroupStatus(T_4_Proj_Items pModel);
        string GetPurchaseFileInfoByProjIdAndPackId(string pProjId, string pPackId);
        DataSet GetPackGroupEncy(string projectId, string packGroupId);
    }

    public interface IBLL_T_4_Rating_Quota
    {
        DataSet GetRatingQuotaByID(string pUUID, string pQuotaId, string pMethodId, string pProjID, string pPackGroupId);
        string GetParentRatingQuotaName(string quotaId);
        string GetRootParentRatingQuotaName(string quotaId);
        T_4_Rating_Quota GetT_4_Rating_QuotaById(string quotaId);
        string GetParentRatingQuotaName(string projectId, string packageGroupId, string quotaName);
        DataTable GetRatingQuotaByMethodID(string pProjID);
        DataTable GetRatingQuotaByID(string proj_ID, string group_ID);
        bool InsertTable(T_4_Rating_Quota model);
        List<T_4_Rating_Quota> SelectRatingQuotaByID(string projId, string methodID);
        List<T_4_Rating_Quota> SelectRatingQuotaByID(string templateID, string groupId, string methodID);
        List<T_4_Rating_Quota> SelectRatingQuotaClinds(string projId, string groupId, string quotaId);
        bool IsExistsPackgroupQuota(string projId, string groupId, string methodID);
        void UpdateRatingQuota(T_4_Rating_Quota model,bool isChecked);
        void DeleteRatingQuotaByKindID(string proj_ID, string packGroup_ID,string kindID);
        void DeleteRatingQuotaByID(string proj_ID, string packGroup_ID,string quotaId);
        IList<string> SelectRatingQuotaNames(string projId,string groupId);
        DataSet GetQuota(string where);
        bool InsertData(T_4_RatingPromit model);
        DataSet SelectExpertPromit(string pProjID, string pPackGroupId, string pExpertId);
        /// <summary>
        /// Returns an IList of IDictionaryManager&lt;string, string&gt;, the same map type that
        /// UpdatePackageGroupFile_ID takes.
        /// </summary>
        IList<IDictionaryManager<string, string>> SelectRatingQuotaInsertInTable(string projId);
    }

    public interface IBLL_T_4_Result_Total
    {
        /// <summary>
        /// Takes a DataTable with project and package ids and returns bool.
        /// </summary>
        bool GatherData(DataTable dt, string projId, string packId);
        List<T_4_Result_Total> GetData(string pid, string packid);
        DataSet GetDataSet(string pid, string packid);
        DataSet GetRecommendedData(string projId, string packId);
        /// <summary>
        /// Returns a double for one supplier, the same shape as GetExpertScore and GetScore.
        /// </summary>
        double GetTotalScore(string projId, string packId, string supplyId);
        DataSet GetDataForExport(string projId, string packId);
    }

    public interface IBLL_T_4_price_score_info
    {
        bool AddorUpdate(ZENROVIA.Model.T_4_Price_Score_Info model);
        /// <summary>
        /// AddorUpdate has a single-model form and a list form.
        /// </summary>
        bool AddorUpdateList(List<Model.T_4_Price_Score_Info> list);
        DataSet GetData(string strWhere);
        ZENROVIA.Model.T_4_Price_Score_Info GetModel(string projId, string packId, string supplyId);
        double GetScore(string projId, string packId, string supplyId);
        DataSet GetScoreForExport(string projId, string packId);
    }

    public interface IBLL_TableLog
    {
        /// <summary>
        /// UpdateTableLogStateObject overloads: a single UUID returns bool; a list of UUIDs returns
        /// void, so the batch form reports no outcome.
        /// </summary>
        bool UpdateTableLogStateObject(string pTableName, string pUUID, int pState);
        void UpdateTableLogStateObject(string pTableName, IList<string> pUUID, int pState);
    }
}
