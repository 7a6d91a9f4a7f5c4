/*
 * Downloads bid-opening data: eight tables plus the tender files for the current user, and reads
 * back that user's tender projects. SaveTable applies the ImportDataBLL deletion records through
 * the inherited Remove before the base save, in the same way as DownloadData02. SaveFile clears
 * the stored bid-opening XML when that file exists, then fetches each attachment's zip into a
 * gs5g03 folder keyed by user id, reporting each result through OnDownloadHander. GetTenderFile
 * joins the local T_4_BidTender_File rows for the current user and organisation to T_4_Proj_Info
 * by PROJ_ID.
 */
using System.Collections.Generic;
using TELDARA.ARGS;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.Model;
using Off_Line_Tools.RALSANO.Cls;
using TELDARA.IO.FileDirectory;

namespace Off_Line_Tools.PubControl.Download
{
    public class DownloadData03 : DownloadData
    {

        int loadTableCount = 0;


        /// <summary>
        /// SaveFile creates this lazily, and only when XmlData\BidOpen.xml exists under the
        /// application base directory. Otherwise it stays null.
        /// </summary>
        Off_Line_Tools.RALSANO.Cls.Xml_BidOpen xml_BidOpen = null;

        public DownloadData03()
        {
            SetLoadTable();
        }
        public DownloadData03(string data)
            : base(data)
        {
            SetLoadTable();
        }
        public override void SaveTable(IList<string> tables)
        {

            if (tables == null)
                tables = SetLoadTable();


            #region 清理数据


            //清理数据
            ImportDataBLL m_ids = new ImportDataBLL();
            // The nesting is table name, then records, then column/value pairs. Each record
            // reaches Remove under the upper-cased table name, for example "T_4_ONLINE_ITEMS".
            IList<IDic<string, IDic<string, IDic<string, string>>>> transData_List = m_ids.DeleteRecord();
            foreach (IDic<string, IDic<string, IDic<string, string>>> items in transData_List)
            {

                foreach (KeyValuePair<string, IDic<string, IDic<string, string>>> ditmse in items.Dictionary)
                {
                    var tableName = ditmse.Key;




                    foreach (KeyValuePair<string, IDic<string, string>> jitem in ditmse.Value.Dictionary)
                    {

                        IDic<string, string> jitems2 = new Dic<string, string>();
                        foreach (KeyValuePair<string, string> key_Value in jitem.Value.Dictionary)
                        {
                            jitems2[key_Value.Key] = key_Value.Value;
                        }

                        this.Remove(tableName.ToUpper(), jitems2);





                    }

                }

            }

            #endregion


            base.SaveTable(tables);
        }

        IList<string> SetLoadTable()
        {
            IList<string> tables = DownloadTable.SetTable(DownloadTable.ProjInfoTable,
                DownloadTable.BidTenderSignTable, DownloadTable.RatingQuotaTable, DownloadTable.ProjItemsTable,       
                DownloadTable.AttachFilesTable, DownloadTable.BidTenderDiscount,DownloadTable.SchePriceLevelTable,
                    DownloadTable.OnlineItems);
            loadTableCount = tables.Count;
            return tables;
        }

        /// <summary>
        /// Builds a new array on each read. It names all eight tables that SetLoadTable loads, in a
        /// different order.
        /// </summary>
        public override string[] UnDeleteTable
        {
            get
            {
                return new string[] { DownloadTable.ProjInfoTable, DownloadTable.BidTenderSignTable,
                    DownloadTable.RatingQuotaTable,DownloadTable.AttachFilesTable,DownloadTable.ProjItemsTable,DownloadTable.BidTenderDiscount,
                    DownloadTable.SchePriceLevelTable, DownloadTable.OnlineItems
                                    };
            }
        }

        public override int LoadTableCount
        {
            get { return loadTableCount; }
        }

        public override void SaveFile()
        {
            #region 下载投标文件



            //设置保存路径
            string relativePath = "gs5g03";

            // This folder is keyed by UID, while DownloadData02 uses UName; for example
            // gs5g03\<UID>.
            string relativeUserPath = string.Format(@"{0}\{1}", relativePath, UserInfo.myUser.UID);

            string absolutetpath = SysConfig.GetFileDocument + relativeUserPath;

            DirectoryInstance.CreateDirectory(absolutetpath);





            //清空开标信息
            string projCode = string.Empty;
            string saveFile = string.Empty;
            // The path is resolved against the application base directory, not the document
            // folder, so this check does not depend on GetFileDocument.
            string bidOpenXmlFilePath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, @"XmlData\BidOpen.xml");
            if (System.IO.File.Exists(bidOpenXmlFilePath))
            {
                if (xml_BidOpen == null)
                    xml_BidOpen = new Xml_BidOpen();
                // Clear runs on every SaveFile call while the XML file exists, and it runs before
                // any tender file is fetched.
                xml_BidOpen.Clear();
            }


            //获取需要下载文件
            ZENROVIA.BLL.BLL_T_4_Attach_Files m_Attach_Files = new ZENROVIA.BLL.BLL_T_4_Attach_Files();
            var models = m_Attach_Files.GetModelList(string.Empty);

            #region 下载文件到本地

            if (models != null)
            {

                foreach (var model_Attach in models)
                {
                    // ".doc" is removed from the attachment id to form both the download key and
                    // the saved name. For example, "B7.doc" becomes B7.zip.
                    projCode = string.Format("{0}", model_Attach.Attach_Id.Replace(".doc", ""));

                    //下载投标文件
                    var file = JavaWebService.GetFile(projCode);
                    // Each missing or empty file produces its own failure message, which does not
                    // name the project, and then the loop continues.
                    if (file == null || file.Length == 0)
                    {
                        base.OnDownloadHander(new TArgs<string>("下载投标文件失败！请重新获取！"));
                        continue;
                    }

                    saveFile = string.Format(@"{0}\{1}", absolutetpath, projCode + ".zip");

                    // FileMode.Create replaces any earlier zip for the same key.
                    using (System.IO.FileStream fs = new System.IO.FileStream(saveFile, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    {
                        if (file != null && file.Length > 0)
                        {
                            fs.Write(file, 0, file.Length);
                            fs.Flush();
                            fs.Close();
                            base.OnDownloadHander(new TArgs<string>("投标文件下载成功！"));
                        }
                    }
                }
            }

            #endregion


            #endregion


        }

        ///<summary>
        ///获取投标项目信息
        ///</summary>
        public IList<T_3_Proj_Info> GetTenderFile()
        {
            IList<T_3_Proj_Info> list = new List<T_3_Proj_Info>();
            IDic<string, string> dic = new Dic<string, string>();
            // Both condition values come from the web service's user info, and SelectByCondition
            // receives both keys.
            dic["CREATE_ID"] = JavaWebService.getUserIdByUserInfo();
            dic["SUPPLY_ID"] = JavaWebService.getOrgIdByUserInfo();

            var orgTables = base.SelectByCondition("T_4_BidTender_File", dic);
            // Each bid-file row triggers its own project lookup, so a project with two bid-file
            // rows is added twice. When nothing matches, the result is an empty list rather than
            // null.
            foreach (var orgTable in orgTables)
            {
                IDic<string, string> dic1 = new Dic<string, string>();
                dic1["PROJ_ID"] = orgTable["PROJ_ID"];
                var itemTables = base.SelectByCondition("T_4_Proj_Info", dic1);
                foreach (IDictionaryManager<string, string> dic2 in itemTables)
                {
                    T_3_Proj_Info item = new T_3_Proj_Info();
                    // Only five fields are copied into the T_3_Proj_Info entity, and they are read
                    // by upper-case column names.
                    item.UUID = dic2["UUID"].ToString();
                    item.Proj_Id = dic2["PROJ_ID"].ToString();
                    item.Proj_code = dic2["PROJ_CODE"].ToString();
                    item.Parent_Proj_Id = dic2["PARENT_PROJ_ID"].ToString();
                    item.Project_Nm = dic2["PROJECT_NM"].ToString();
                    list.Add(item);
                }
            }

            return list;
        }
    }
}
