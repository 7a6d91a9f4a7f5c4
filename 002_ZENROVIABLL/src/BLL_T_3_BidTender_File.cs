/*
 * Business layer over the bid-tender file records and the tender files on disk. The record methods
 * pass project, pack-group and supplier ids to DAL_T_3_BidTender_File and return its DataSets,
 * DataTables or flags unchanged. The file methods first resolve a path under the application base
 * directory, then read the file or test that it exists. InsertBidTender_File chooses insert or
 * update from an existence count. DecryptFile walks a table of rows, looks up each supplier's
 * files for one project, and decrypts each file from a read folder into a write folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZENROVIA.CommClass;

namespace ZENROVIA.BLL
{
    public class BLL_T_3_BidTender_File : ZENROVIA.IBLL.IBLL_T_3_BidTenderFile
    {
        /// <summary>
        /// Shared DAL instance used by InsertBidTender_File, the EncryptState overload of
        /// UpdateModel and GetBidTenderInfo; the other methods call static DAL members or create
        /// their own instance.
        /// </summary>
        DAL.DAL_T_3_BidTender_File dal = new DAL.DAL_T_3_BidTender_File();

        public void InsertBidTender_File(string Proj_Id, string PackGroup_Id, string File_ID, string Create_Id, string SUPPLY_ID)
        {
            // Upsert keyed on project and pack group: a count of 0 inserts a full row, and a count
            // of 1 or more updates only File_ID, so Create_Id and SUPPLY_ID are ignored once a row
            // exists.
            int count = dal.CheckExists(Proj_Id, PackGroup_Id);
            if (count < 1)
                dal.InsertBidTender_File(Proj_Id, PackGroup_Id, File_ID, Create_Id, SUPPLY_ID);
            else
                dal.UpdateBidTender_File(Proj_Id, PackGroup_Id, File_ID);
        }

        /// <summary>
        /// 根据文件Id查询ICSS.Model.T_3_BidTender_File
        /// </summary>
        /// <param name="pFileId">文件ID</param>
        /// <param name="pProjId">项目Id</param>
        /// <param name="pPackGroupId">包Id</param>
        /// <param name="pOrgId">供应商ID</param>
        /// <returns>3招标文件URL</returns>
        public DataSet GetBidTenderFileByID(string pFileId, string pProjId, string pPackGroupId, string pOrgId)
        {
            // The catch only rethrows, so DAL exceptions reach the caller unchanged; the same
            // holds for the other rethrow-only try blocks in these files.
            try
            {
                DataSet vModel = ZENROVIA.DAL.DAL_T_3_BidTender_File.GetBidTenderFileByID(pFileId, pProjId, pPackGroupId, pOrgId);
                return vModel;
            }
            catch { throw; }
        }

        /// <summary>
        /// 根据文件Id返回下载路径
        /// </summary>
        /// <param name="pProjId"></param>
        /// <param name="pPackGroupId"></param>
        /// <param name="pFileName"></param>
        /// <returns>文件路径</returns>
        public string DownLoadFile(string pProjId, string pPackGroupId, string pFileName)
        {
            // Only builds a relative path string and never touches the disk; the inputs are joined
            // as given, so a value holding ".." changes where the path points.
            string vPath = System.IO.Path.Combine("G05", "DownFiles", pProjId, pPackGroupId, pFileName);
            return vPath;
        }

        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="pFileName">文件路径</param>
        /// <returns>字节数组</returns>
        public byte[] DownLoadFile(string pFileName)
        {
            // Resolves the caller's relative path against the application base; a null result
            // means the path pointed outside that directory, which is reported as
            // UnauthorizedAccessException carrying the requested name.
            string vServerFilePath = GetPathUnderBaseDirectory(pFileName);
            if (vServerFilePath == null)
                throw new UnauthorizedAccessException(pFileName);
            // Reads the whole file into memory at once; a missing file raises the
            // FileNotFoundException that File.ReadAllBytes throws.
            Byte[] vBytes = System.IO.File.ReadAllBytes(vServerFilePath);
            return vBytes;
        }

        /// <summary>
        /// Returns the absolute path for pRelativePath only when it stays inside the application
        /// base directory, otherwise null. The trailing separator is added so that a prefix test on
        /// "C:\app" does not also accept "C:\app2\x". GetFullPath collapses ".." segments first, so
        /// "..\x.txt" from base "C:\app\" becomes "C:\x.txt" and fails the test. An absolute input
        /// replaces the base in Path.Combine and is accepted only if it lies under the base. The
        /// prefix comparison ignores case.
        /// </summary>
        private static string GetPathUnderBaseDirectory(string pRelativePath)
        {
            string vBasePath = System.IO.Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
            if (!vBasePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                vBasePath += System.IO.Path.DirectorySeparatorChar;
            string vFullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(vBasePath, pRelativePath));
            return vFullPath.StartsWith(vBasePath, StringComparison.OrdinalIgnoreCase) ? vFullPath : null;
        }

        /// <summary>
        /// 数据文件是否存在
        /// </summary>
        /// <param name="pFilePath"></param>
        /// <returns></returns>
        public bool IsTenderFileExist(string pFilePath)
        {
            // Out-of-base paths report false instead of throwing, so callers cannot tell them
            // apart from a missing file.
            var path = GetPathUnderBaseDirectory(pFilePath);
            if (path == null)
                return false;
            return System.IO.File.Exists(path);
        }

        /// <summary>
        /// 获取所有记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetBidTenderFile()
        {
            try
            {
                DataTable dt = ZENROVIA.DAL.DAL_T_3_BidTender_File.GetBidTenderFile();
                return dt;
            }
            catch { throw; }
        }

        /// <summary>
        /// BELBELOR => files:[{File_ID:'',File_Nm:''}]
        /// </summary>
        /// <returns></returns>
        public DataTable GetAll()
        {
            try
            {
                DataTable dt = ZENROVIA.DAL.DAL_T_3_BidTender_File.GetAll();
                return dt;
            }
            catch { throw; }
        }

        public DataTable GetDataByProjIDAndSupplyID(string projID, string supplyID)
        {
            return ZENROVIA.DAL.DAL_T_3_BidTender_File.GetDataByProjIDAndSupplyID(projID,supplyID);
        }

        public DataTable GetDataBySupplyID(string supplyID)
        {
            return ZENROVIA.DAL.DAL_T_3_BidTender_File.GetDataBySupplyID(supplyID);
        }

        /// <summary>
        /// GP00 解密
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool DecryptFile(DataTable dt)
        {
           
            try
            {
                // Files are read from the gs5s03 folder and written to the gs5g04 folder. Both
                // hang off SysConfig.GetFileDocument by plain string concatenation, so that
                // setting must end with a separator.
                var SourceFolder = SysConfig.GetFileDocument + @"gs5g04\gs5s03"; //read folder
                var TargetFolder = SysConfig.GetFileDocument + @"gs5g04\gs5g04"; //write folder
                EnumerableRowCollection<DataRow> query = from d in dt.AsEnumerable() select d;
                // Only one project is processed: the first Proj_Id in row order, since group keys
                // keep first-appearance order. An empty table gives null here and no suppliers, so
                // the method returns true without decrypting anything.
                string projID = (from d in query group d by d["Proj_Id"].ToString() into g select g.Key).FirstOrDefault();
                // One pass per distinct Supply_Id, so a supplier listed on several rows is looked
                // up once.
                var suppliers = (from d in query group d by d["Supply_Id"].ToString() into g select g.Key); //分组
                foreach (var item in suppliers)
                {
                    // File rows come from the DAL by project and supplier, with empty file and
                    // pack-group ids; only the first table is read.
                    var fileDataTable = DAL.DAL_T_3_BidTender_File.GetBidTenderFileByID(string.Empty, projID, string.Empty, item).Tables[0];
                    var fileID = string.Empty;
                    var fileType = string.Empty;
                    foreach (DataRow row in fileDataTable.Rows)
                    {
                        fileID = row["File_Id"].ToString();
                        fileType = row["File_Type"].ToString();
                        // Each file is addressed as folder\File_Id.File_Type. For example, id
                        // "abc" with type "pdf" is read from "...\gs5s03\abc.pdf" and written to
                        // "...\gs5g04\abc.pdf".
                        var sourceFileName = string.Format(@"{0}\{1}.{2}", SourceFolder, fileID, fileType);
                        var targetFileName = string.Format(@"{0}\{1}.{2}", TargetFolder, fileID, fileType);
                        CryptoTransform crypto = new CryptoTransform();
                        crypto.Decrypt(sourceFileName, targetFileName);
                    }
                }
                // The result is true whenever every decryption returns; any failure propagates as
                // an exception, so false is never returned.
                return true;
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

          /// <summary>
        /// 得到某个条码允许下载的数据
        /// </summary>
        /// <param name="prijID"></param>
        /// <param name="packgroupID"></param>
        /// <returns></returns>
        public IList<Model.T_3_BidTender_File> GetModel(string prijID, IList<string> packgroupID)
        {
            return new DAL.DAL_T_3_BidTender_File().GetModel(prijID, packgroupID);
        }

        /// <summary>
        /// 删除不允许下载的数据
        /// </summary>
        /// <param name="packageGroupID"></param>
        /// <param name="supplyID"></param>
        /// <returns></returns>
        public bool DeleteModel(string packageGroupID, string supplyID)
        {
            return new DAL.DAL_T_3_BidTender_File().DeleteModel(packageGroupID, supplyID);
        }

        /// <summary>
        /// 更改数据允许在线下载
        /// </summary>
        /// <param name="prijID"></param>
        /// <param name="packageGroupID"></param>
        /// <param name="supplyID"></param>
        /// <param name="fileID"></param>
        /// <returns></returns>
        public bool UpdateModel(string prijID, string packageGroupID, string supplyID, string fileID)
        {
            return new DAL.DAL_T_3_BidTender_File().UpdateModel(prijID, packageGroupID, supplyID, fileID);
        }

        /// <summary>
        /// 加密状态 1加密 0未加密
        /// </summary>
        /// <param name="EncryptState"></param>
        public bool UpdateModel(string projId, string packageGroupId, string supplyId, int EncryptState)
        {
            return dal.UpdateModel(projId, packageGroupId, supplyId, EncryptState);
        }

        /// <summary>
        /// 获取加密的信息
        /// </summary>
        /// <param name="projId"></param>
        /// <returns></returns>
        public DataTable GetBidTenderInfo(string projId)
        {
            return dal.GetBidTenderInfo(projId);
        }
    }
}
