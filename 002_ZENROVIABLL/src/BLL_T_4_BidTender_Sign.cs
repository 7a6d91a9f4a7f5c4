/*
 * A business layer over the New_DAL DAL_T_4_BidTender_Sign for bid tender sign records, supplier
 * sign-in data and qualification data. It also provides file download helpers. Most methods
 * forward to a new DAL instance or to a static DAL method. Update(model, time, remarks) chains the
 * sign record update with BLL_T_4_Supply_Sign.UpdateT3_Supply. File access is limited to the
 * application base directory by TryGetPathInBase. The chunked DownLoadFile overload reads from a
 * caller-given offset into a buffer owned by the instance.
 */
using System;
using System.Collections.Generic;
using ZENROVIA.DAL;
using System.IO;
using ZENROVIA.CommClass;

namespace ZENROVIA.BLL
{
   public class BLL_T_4_BidTender_Sign:ZENROVIA.IBLL.IBLL_T_4_BidTenderSign
    {
       /// <summary>
       /// Holds the result of the latest chunked read. It is overwritten on every call and exists
       /// only to be returned.
       /// </summary>
       private InfoStruct fileInfo;
       /// <summary>
       /// Allocated once per instance and reused by every chunked read. After a call, only the
       /// first ReadCount bytes hold data from that read.
       /// </summary>
       private byte[] buffer = new byte[1024 * 1024 * 10];//10MB

       /// <summary>
       /// 获取开标一览表信息
       /// </summary>
       /// <param name="projId">项目Id</param>
       /// <param name="scheId">流程Id</param>
       /// <param name="packId">包封Id</param>
       /// <param name="supId">一览表供应商Id</param>
       /// <returns>开标一览表信息</returns>
       public System.Data.DataSet GetBidTenderOpenInfo(string projId, string scheId, string packId, string supId)
       {
           // Returns the bid-open information the DAL selects for the project, schedule, package
           // and supplier.
           return new ZENROVIA.DAL.New_DAL.DAL_T_4_BidTender_Sign().GetBidTenderOpenInfo(projId, scheId, packId, supId);
       }

       public IList<ZENROVIA.Model.New_Model.T_4_BidTender_Sign> GetModel(string Proj_Id, IList<string> packgroupID)
       {
           // The list overload returns typed models, while the single-id overload below returns a
           // DataSet.
           return new ZENROVIA.DAL.New_DAL.DAL_T_4_BidTender_Sign().GetModel(Proj_Id, packgroupID);
       }


       public System.Data.DataSet GetModel(string Proj_Id, string packgroupID)
       {

           return new ZENROVIA.DAL.New_DAL.DAL_T_4_BidTender_Sign().GetModel(Proj_Id, packgroupID);
       }

       /// <summary>
       /// 根据项目ID,供应商ID 查询
       /// </summary>
       /// <param name="proj_Id">项目ID</param>
       /// <param name="supply_Id">供应商ID</param>
       /// <returns></returns>
       public Model.New_Model.T_4_BidTender_Sign GetModelByProjId(string proj_Id, string supply_Id)
       {

         // These three overloads differ only in the package group filter: none, one id, or a list
         // of ids.
         return new ZENROVIA.DAL.New_DAL.DAL_T_4_BidTender_Sign().GetModelByProjId(proj_Id, supply_Id);
       }

       public Model.New_Model.T_4_BidTender_Sign GetModelByProjId(string proj_Id, string packgroupID, string supply_Id)
       {
           return new ZENROVIA.DAL.New_DAL.DAL_T_4_BidTender_Sign().GetModelByProjId(proj_Id,packgroupID,supply_Id);
       }

       public Model.New_Model.T_4_BidTender_Sign GetModelByProjId(string proj_Id, List<string> packgroupID, string supply_Id)
       {
           return new ZENROVIA.DAL.New_DAL.DAL_T_4_BidTender_Sign().GetModelByProjId(proj_Id, packgroupID, supply_Id);
       }

       /// <summary>
       /// 更新文件ID
       /// </summary>
       /// <param name="file_id">文件ID</param>
       /// <param name="proj_Id">项目ID</param>
       /// <param name="proj_Items_Id">包组ID</param>
       /// <returns></returns>
       public bool Update(string file_id,string proj_Id,string proj_Items_Id)
       {
           // Writes the file id for the project and package item only, with no supplier filter at
           // this layer.
           return new ZENROVIA.DAL.New_DAL.DAL_T_4_BidTender_Sign().Update(file_id,proj_Id,proj_Items_Id);
       }

       /// <summary>
       /// 更新数据（包含更新签到时间和修改说明）
       /// </summary>
       /// <param name="model">开标一览表实体</param>
       /// <param name="remarks">修改说明</param>
       /// <param name="time">签到时间</param>
       /// <returns>true/false</returns>
       public bool Update(ZENROVIA.Model.New_Model.T_4_BidTender_Sign model, DateTime time, string remarks)
       {
           // The && short-circuits. A false sign record update skips the sign-in update, and a
           // false sign-in update makes the method return false after the sign record has already
           // been written.
           return new ZENROVIA.DAL.New_DAL.DAL_T_4_BidTender_Sign().Update(model)
               && new BLL_T_4_Supply_Sign().UpdateT3_Supply(model.Proj_Id, model.Proj_Items_Id, model.Supply_Id, time, remarks);
       }


       /// <summary>
       /// 加密文件是否存在
       /// </summary>
       /// <param name="pFilePath">文件路径</param>
       /// <returns></returns>
       public bool IsTenderFileExist(string pFilePath)
       {
           string filepath;
           if (!TryGetPathInBase(pFilePath, out filepath))
           {
               // A path outside the base directory counts as a missing file.
               return false;
           }
           return File.Exists(filepath);

       }

       /// <summary>
       /// The same check as in BLL_T_4_BidTender_File. The resolved full path has to start with the
       /// base directory plus a trailing separator, compared without case, so ".." segments or
       /// rooted names that leave the base fail.
       /// </summary>
       private static bool TryGetPathInBase(string pFileName, out string filepath)
       {
           string basePath = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
           if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
           {
               basePath += Path.DirectorySeparatorChar;
           }
           filepath = Path.GetFullPath(Path.Combine(basePath, pFileName));
           return filepath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
       }

       /// <summary>
       /// 获取一览表的加密文件下载路径
       /// </summary>
       /// <param name="pProjId"></param>
       /// <param name="pPackGroupId"></param>
       /// <param name="pFileName"></param>
       /// <returns></returns>
       public string DownLoadFile(string pProjId, string pPackGroupId, string pFileName)
       {
           // Path.Combine inserts the platform separator. For example, ("P1", "G2", "a.enc") gives
           // G05\DownFiles\P1\G2\a.enc on Windows. A rooted later segment drops the segments
           // before it, and a null segment throws ArgumentNullException.
           return Path.Combine("G05", "DownFiles", pProjId, pPackGroupId, pFileName);
       }

       /// <summary>
       /// 下载文件
       /// </summary>
       /// <param name="pFileName">加密文件的文件名</param>
       /// <returns>文件的二进制流</returns>
       public byte[] DownLoadFile(string pFileName)
       {
           string filepath;
           if (!TryGetPathInBase(pFileName, out filepath))
           {
               // Names resolving outside the base directory throw instead of reading.
               throw new UnauthorizedAccessException("文件路径不在程序目录内");
           }

           byte[] file = File.ReadAllBytes(filepath);
           return file;
       }

       public InfoStruct DownLoadFile(string pFileName, long offset)
        {
            try
            {
                string filepath;
                if (!TryGetPathInBase(pFileName, out filepath))
                {
                    throw new UnauthorizedAccessException("文件路径不在程序目录内");
                }
                // FileShare.Read lets other readers open the file at the same time. The stream is
                // closed before the result is returned.
                using (FileStream fileStream = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // A negative offset throws. An offset at or past the end leaves Read returning
                    // 0, which signals that nothing remains.
                    fileStream.Position = offset;
                    // Reads at most 10 MB per call. The caller advances offset by ReadCount. For
                    // example, a 25 MB file read at offsets 0, 10 MB and 20 MB yields 10, 10 and 5
                    // MB, and the next call at 25 MB yields 0.
                    int readCount = fileStream.Read(buffer, 0, buffer.Length);
                    fileInfo = new InfoStruct()
                    {
                        ReadCount = readCount,
                        TempBuffer = buffer,
                        FileSzie = fileStream.Length
                    };
                }
                return fileInfo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

       //根据文件ID获取开标一览表文件
       public System.Data.DataSet GetBidTenderFileByID(string pFileId, string pProjId, string pPackGroupId, string pOrgId)
       {
           try
           {
               // This calls a static DAL method, so no instance is created.
               return ZENROVIA.DAL.New_DAL.DAL_T_4_BidTender_Sign.GetBidTenderFileByID(pFileId, pProjId, pPackGroupId, pOrgId);
           }
           catch
           {
               throw;
           }
       }

       public bool UpdateModel(string projId, string packageGroupId, string supplyId, int EncryptState)
       {
           // Sets the encrypt state for one supplier in a package group.
           return new DAL.New_DAL.DAL_T_4_BidTender_Sign().UpdateModel(projId, packageGroupId, supplyId, EncryptState);
       }

       public System.Data.DataTable GetBidTenderInfo(string projId)
       {
           return new DAL.New_DAL.DAL_T_4_BidTender_Sign().GetBidTenderInfo(projId);
       }

       public bool IsSupplySign(Model.T_4_Supply_Sign model)
       {
           return new DAL.New_DAL.DAL_T_4_BidTender_Sign().IsSupplySign(model);
       }


       public bool InsertSupplySign(Model.T_4_Supply_Sign model, DateTime time)
       {
           // The sign-in time is passed separately from the model to the DAL.
           return new DAL.New_DAL.DAL_T_4_BidTender_Sign().InsertSupplySign(model,time);
       }

       public System.Data.DataSet GetSupplyInfo(Model.T_4_Supply_Sign model)
       {
           return new DAL.New_DAL.DAL_T_4_BidTender_Sign().GetSupplyInfo(model);
       }

       public System.Data.DataSet GetSupplyListInfo(string ProjectID, string PackGroupID)
       {
           try
           {
               // This overload takes a single package group id; the next takes a list. Both
               // rethrow DAL exceptions unchanged.
               System.Data.DataSet ds = new DAL.New_DAL.DAL_T_4_BidTender_Sign().GetSupplyListInfo(ProjectID, PackGroupID);
               return ds;
           }
           catch (Exception)
           {
               throw;
           }
       }

       public System.Data.DataSet GetSupplyListInfo(string ProjectID, List<string> PackGroupID)
       {
           try
           {
               System.Data.DataSet ds = new DAL.New_DAL.DAL_T_4_BidTender_Sign().GetSupplyListInfo(ProjectID, PackGroupID);
               return ds;
           }
           catch (Exception)
           {
               throw;
           }
       }

       public System.Data.DataSet GetSupplyById(string pProjId, string pPackGroupId, string pSupplyId,string pFileId)
       {
           // A static DAL lookup filtered by project, package group, supplier and file id.
           return ZENROVIA.DAL.New_DAL.DAL_T_4_BidTender_Sign.GetSupplyById(pProjId, pPackGroupId, pSupplyId,pFileId);
       }

       public System.Data.DataSet GetBidTenderSupplyInfo(string projId, string scheId, string packGroupId)
       {
           return new ZENROVIA.DAL.New_DAL.DAL_T_4_BidTender_Sign().GetBidTenderSupplyInfo(projId, scheId, packGroupId);
       }


       public string getSupplyNameById(string supplyId, string projId, string packGroupId)
       {
           return new ZENROVIA.DAL.New_DAL.DAL_T_4_BidTender_Sign().getSupplyNameById(supplyId, projId, packGroupId);
       }


       public bool UpadteSignSmb(string supplyId, string projId, string packGroupId, string value)
       {
           // Forwards to the DAL's UpdateSignSmb with the same arguments.
           return new ZENROVIA.DAL.New_DAL.DAL_T_4_BidTender_Sign().UpdateSignSmb(supplyId, projId, packGroupId, value);
       }

       public System.Data.DataSet GetApprovedSupply(string pProjId, string pPackGroupId)
       {
           return ZENROVIA.DAL.New_DAL.DAL_T_4_BidTender_Sign.GetApprovedSupply(pProjId, pPackGroupId);
       }


       public bool UpdateQualificationFileID(string _projId, string _suppid, string _file_id)
       {
           return new ZENROVIA.DAL.New_DAL.DAL_T_4_BidTender_Sign().UpdateQualificationFileID(_projId,_suppid,_file_id);
       }

       public System.Data.DataSet GetAllSupply(string _pro_id)
       {
           return new ZENROVIA.DAL.New_DAL.DAL_T_4_BidTender_Sign().GetAllSupply(_pro_id);
       }

       public bool SetSupQuaData(Model.New_Model.T_4_SupperQua _model, int _mode)
       {
           // _mode is passed unchanged; the DAL decides what each value does.
           return new ZENROVIA.DAL.New_DAL.DAL_T_4_BidTender_Sign().SetSupQuaData(_model,_mode);
       }

       public System.Data.DataSet GetQuaFileID()
       {
           return new ZENROVIA.DAL.New_DAL.DAL_T_4_BidTender_Sign().GetQuaFileID();
       }

       public bool UpdateCertNo(string _projId, string _suppid, string _cert_no)
       {
           // Stores a supplier's certificate number for one project.
           return new ZENROVIA.DAL.New_DAL.DAL_T_4_BidTender_Sign().UpdateCertNo(_projId,_suppid,_cert_no);
       }
    }
}
