/*
 * Records bid-open list attachment files and gives access to their encrypted copies on disk.
 * Insert and update calls go through DAL_T_4_BidTender_File: some use the shared dal field, others
 * use a fresh DAL instance or static DAL methods. Every disk read first passes through
 * TryGetPathInBase, which resolves the name against the application base directory and rejects any
 * result that lies outside it. DecryptFile takes the distinct suppliers of one project from a
 * query table, looks up each supplier's files and decrypts each one from the encrypted folder into
 * the decrypted folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENROVIA.DAL;
using System.IO;
using System.Data;

namespace ZENROVIA.BLL
{
   public class BLL_T_4_BidTender_File:IBLL.IBLL_T_3_BidTenderFile
    {
       /// <summary>
       /// A single DAL instance per BLL object. It is used by InsertBidTender_File, the
       /// EncryptState overload of UpdateModel and GetBidTenderInfo.
       /// </summary>
       DAL_T_4_BidTender_File dal = new DAL_T_4_BidTender_File();

        /// <summary>
        /// 插入开标一览表附件
        /// </summary>
        /// <param name="Proj_Id">项目ID</param>
        /// <param name="PackGroup_Id">包段ID</param>
        /// <param name="File_ID">文件ID</param>
        /// <param name="Create_Id">创建人ID</param>
        /// <param name="SUPPLY_ID">供应商ID</param>
        public void InsertBidTender_File(string Proj_Id, string PackGroup_Id, string File_ID, string Create_Id, string SUPPLY_ID)
        {
            // Existence is checked by project, package group and supplier, so each supplier keeps
            // its own record.
            int _temp=dal.GetModel(Proj_Id, new List<string> { PackGroup_Id }).Count(f => f.SUPPLY_ID == SUPPLY_ID);
            // Zero matches inserts a new row. Any count of one or more, including duplicates,
            // takes the update branch.
            if(_temp < 1)
            {
                dal.InsertBidTender_File(Proj_Id, PackGroup_Id, File_ID, Create_Id, SUPPLY_ID);
            }
            else
            {
                // On update, only File_ID of this supplier's row changes. Create_Id is used only
                // when a new row is inserted.
                dal.UpdateModel(Proj_Id, PackGroup_Id, SUPPLY_ID, File_ID);
            }
        }

        //根据文件ID获取开标一览表文件
       public DataSet GetBidTenderFileByID(string pFileId, string pProjId, string pPackGroupId, string pOrgId)
       {
           try
           {
               return DAL_T_4_BidTender_File.GetBidTenderFileByID(pFileId, pProjId, pPackGroupId, pOrgId);
           }
           catch
           {
               throw;
           }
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
            // Only builds a relative path with backslash separators; nothing on disk is checked.
            // For example, ("P1", "G2", "a.enc") gives G05\DownFiles\P1\G2\a.enc.
            return string.Format(@"G05\DownFiles\{0}\{1}\{2}", pProjId, pPackGroupId, pFileName);
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="pFileName">加密文件的文件名</param>
        /// <returns>文件的二进制流</returns>
        public byte[] DownLoadFile(string pFileName)
        {
            string filepath;
            // A name that resolves outside the base directory raises UnauthorizedAccessException
            // instead of being read.
            if (!TryGetPathInBase(pFileName, out filepath))
            {
                throw new UnauthorizedAccessException("文件路径不在程序目录内");
            }

            // The whole file is loaded into memory in one call, so memory use grows with file
            // size.
            byte[] file = File.ReadAllBytes(filepath);
            return file;
        }

        /// <summary>
        /// 文件是否存在
        /// </summary>
        /// <param name="pFilePath">文件路径</param>
        /// <returns></returns>
        public bool IsTenderFileExist(string pFilePath)
        {
            string filepath;
            if (!TryGetPathInBase(pFilePath, out filepath))
            {
                // A path outside the base directory is reported as not existing rather than
                // raising an error.
                return false;
            }
            return File.Exists(filepath);

        }

        /// <summary>
        /// Path.Combine returns pFileName unchanged when it is rooted, and GetFullPath collapses
        /// ".." segments, so both absolute and relative names are checked after resolution. For
        /// example, with base C:\app\, the name ..\x.txt resolves to C:\x.txt and fails the prefix
        /// test.
        /// </summary>
        private static bool TryGetPathInBase(string pFileName, out string filepath)
        {
            string basePath = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
            // The trailing separator matters for the prefix test. Without it, base C:\app would
            // also accept C:\app2\x.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            filepath = Path.GetFullPath(Path.Combine(basePath, pFileName));
            // The comparison ignores case.
            return filepath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        //获取开标一览表文件信息
       public DataTable GetBidTenderFile()
       {
           try
           {
               DataTable dt = DAL_T_4_BidTender_File.GetBidTenderFile();
               return dt;
           }
           catch
           {
               throw;
           }
       }

        //获取所有文件信息
       public DataTable GetAll()
       {
           try
           {
               DataTable dt = DAL_T_4_BidTender_File.GetAll();
               return dt;
           }
           catch
           {
               throw;
           }
       }

        /// <summary>
        /// 根据供应商ID和项目ID获取该供应商一览表的密文信息
        /// </summary>
        /// <param name="projID">项目ID</param>
        /// <param name="supplyID">供应商ID</param>
        /// <returns></returns>
       public DataTable GetDataByProjIDAndSupplyID(string projID, string supplyID)
       {
           return DAL_T_4_BidTender_File.GetDataByProjIDAndSupplyID(projID, supplyID);
       }

       /// <summary>
       /// 根据供应商ID获取该供应商一览表的密文信息
       /// </summary>
       /// <param name="supplyID">供应商ID</param>
       /// <returns></returns>
       public DataTable GetDataBySupplyID(string supplyID)
       {
           return DAL_T_4_BidTender_File.GetDataBySupplyID(supplyID);
       }

        /// <summary>
        /// 根据项目id和供应商id获取对应的所有加密的开标一览表文件
        /// </summary>
        /// <param name="dt">查询信息</param>
        public bool DecryptFile(DataTable dt)
        {
            try
            {
                //加密文件存放路径
                string EncFilePath = ZENROVIA.CommClass.SysConfig.GetFileDocument +@"gs5g04\gs5s03";
                //解密文件存放路径
                string DecFilePath = ZENROVIA.CommClass.SysConfig.GetFileDocument +@"gs5g04\gs5g04";
                var query = dt.AsEnumerable();
                // Only the first distinct Proj_Id is used, so every supplier in dt is looked up
                // under that one project. An empty dt leaves projID null, the loop never runs and
                // the method returns true.
                string projID = query.GroupBy(d => d["Proj_Id"].ToString()).Select(d => d.Key).FirstOrDefault();
                // Distinct Supply_Id values. Each supplier is processed once, however many rows it
                // has in dt.
                var supplyID = query.GroupBy(d => d["Supply_Id"].ToString()).Select(d => d.Key);
                foreach (string s in supplyID)
                {
                    // The file id and package group are passed as empty strings, and the supplier
                    // id goes in the pOrgId position. Only the first table of the result is used.
                    DataTable tempDt = ZENROVIA.DAL.DAL_T_4_BidTender_File.GetBidTenderFileByID("",projID, "",s).Tables[0];
                    string fileid = string.Empty;
                    string filetype = string.Empty;

                    foreach (DataRow dr in tempDt.Rows)
                    {
                        fileid = dr["File_Id"].ToString();
                        filetype = dr["File_Type"].ToString();
                        // The source and target share the name {File_Id}.{File_Type} in different
                        // folders. For example, File_Id F1 and File_Type pdf read
                        // EncFilePath\F1.pdf and write DecFilePath\F1.pdf.
                        string query1 = string.Format("{0}\\{1}.{2}", EncFilePath, fileid, filetype);
                        string t = string.Format("{0}\\{1}.{2}", DecFilePath, fileid, filetype);
                        ZENROVIA.CommClass.CryptoTransform c = new ZENROVIA.CommClass.CryptoTransform();
                        c.Decrypt(query1, t);
                    }

                }
                // True means every file was handed to Decrypt. Failures surface as exceptions,
                // never as a false return.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }

       /// <summary>
       /// 查询开标一览表
       /// </summary>
       /// <param name="prijID">项目ID</param>
       /// <param name="packgroupID">包组ID</param>
       /// <returns></returns>
       public IList<Model.T_4_BidTender_File> GetModel(string prijID, IList<string> packgroupID)
       {
           return new DAL_T_4_BidTender_File().GetModel(prijID, packgroupID);
       }

       /// <summary>
       /// 删除开标一览表
       /// </summary>
       /// <param name="packageGroupID">包组ID</param>
       /// <param name="supplyID">供应商ID</param>
       /// <returns></returns>
       public bool DeleteModel(string packageGroupID, string supplyID)
       {
           return new DAL_T_4_BidTender_File().DeleteModel(packageGroupID, supplyID);
       }

       public bool UpdateModel(string prijID, string packageGroupID, string supplyID, string fileID)
       {
           // This overload changes the file id of a supplier's row and uses a fresh DAL instance.
           return new DAL_T_4_BidTender_File().UpdateModel(prijID, packageGroupID, supplyID, fileID);
       }

       public bool UpdateModel(string projId, string packageGroupId, string supplyId, int EncryptState)
       {
           // This overload changes the encrypt state and uses the shared dal field.
           return dal.UpdateModel(projId, packageGroupId, supplyId, EncryptState);
       }

       public DataTable GetBidTenderInfo(string projId)
       {
           return dal.GetBidTenderInfo(projId);
       }
    }
}
