/*
 * Downloads e-commerce scheme data: nine tables, the server template files and the returned
 * purchase files. SaveTable first reads deletion records from ImportDataBLL.DeleteRecord and
 * passes each one to the inherited Remove under the upper-cased table name, then hands the table
 * list to the base save. SaveFile runs two stages in order, templates and then returned files, and
 * reports progress through OnDownloadHander before and after each stage. Both stages write into a
 * gs5g02 folder under SysConfig.GetFileDocument.
 */
using System.Collections.Generic;
using TELDARA.ARGS;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using TELDARA.IO.FileDirectory;
using System.Data;

namespace Off_Line_Tools.PubControl.Download
{
    public class DownloadData02 : DownloadData
    {

        /// <summary>
        /// SetLoadTable sets this field, and it equals 9 after construction.
        /// </summary>
        int loadTableCount = 0;

        public DownloadData02()
        {
            SetLoadTable();
        }
        public DownloadData02(string data)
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
            // Each list entry maps a table name to a set of records, and each record maps column
            // names to values. The three nested loops below walk that shape.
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

                        // The column/value pairs are first copied into a fresh Dic and then passed
                        // on. For example, the table key "T_4_Proj_Info" reaches Remove as
                        // "T_4_PROJ_INFO".
                        this.Remove(tableName.ToUpper(), jitems2);


                        


                    }

                }

            }

            #endregion


            // Runs only after every deletion record has passed through Remove.
            base.SaveTable(tables);
        }

        IList<string> SetLoadTable()
        {
            IList<string> tables = DownloadTable.SetTable(DownloadTable.ProjInfoTable, DownloadTable.ScheExecScopeTable,
                                                DownloadTable.ScheItemsTable, DownloadTable.ProjItemsTable,DownloadTable.TemplateTable,
                                                DownloadTable.RatingQuotaTable, DownloadTable.AttachFilesTable, DownloadTable.AuditRecDetialTable,
                                                DownloadTable.ImplScheTable);
            loadTableCount = tables.Count;
            return tables;
        }

        /// <summary>
        /// Builds a new array on each read. It names all nine tables that SetLoadTable loads.
        /// </summary>
        public override string[] UnDeleteTable
        {
            get
            {
                return new string[] { DownloadTable.ProjInfoTable, DownloadTable.ScheExecScopeTable,
                    DownloadTable.ScheItemsTable,DownloadTable.ProjItemsTable,DownloadTable.RatingQuotaTable,
                    DownloadTable.TemplateTable,DownloadTable.AttachFilesTable,DownloadTable.AuditRecDetialTable,
                    DownloadTable.ImplScheTable
            };
            }
        }

        public override int LoadTableCount
        {
            get { return loadTableCount; }
        }

        public override void SaveFile()
        {

            #region 下载模板
            //参数
            base.OnDownloadHander(new TArgs<string>("开始下载服务器模板"));
            // The template folder is built by plain string concatenation onto GetFileDocument.
            // GetFileDocument therefore needs a trailing separator for the folder to nest inside
            // it.
            string templateRelativePath = "gs5g02";
            string TEMPLATE_ID = "TEMPLATE_ID";
            string TEMPLATE_NM = "TEMPLATE_NM";

            //查询子路径
            ImportDataBLL bll = new ImportDataBLL();
            DataTable templateTable = bll.getFileUrl("T_1_Template", string.Empty);





            string absolutePath = SysConfig.GetFileDocument;



            //创建电商数据下载路径
            DirectoryInstance.CreateDirectory(absolutePath + templateRelativePath);

            foreach (DataRow templateRow in templateTable.Rows)
            {
                // Each template is saved with its TEMPLATE_ID as the file name and no extension. A
                // failed download is reported by TEMPLATE_NM, and the loop moves on to the next
                // row.
                if (CommonDownLoad.DownLoadFileFromServer(templateRow[TEMPLATE_ID].ToString(),
                    absolutePath + templateRelativePath + "\\" + templateRow[TEMPLATE_ID].ToString()))
                {
                    base.OnDownloadHander(new TArgs<string>(string.Format("模板名称：{0} 下载成功！", templateRow[TEMPLATE_NM].ToString())));
                }
                else
                {
                    base.OnDownloadHander(new TArgs<string>(string.Format("模板名称：{0} 下载失败！", templateRow[TEMPLATE_NM].ToString())));
                }
            }

            base.OnDownloadHander(new TArgs<string>("下载服务器模板结束"));


            #endregion


            #region 下载退回的采购文件
            base.OnDownloadHander(new TArgs<string>("下载退回采购文件开始"));

            //设置保存路径
            string relativePath = string.Format(@"{0}\{1}", templateRelativePath, UserInfo.myUser.UName);
            string absolutetpath = SysConfig.GetFileDocument + relativePath;
            DirectoryInstance.CreateDirectory(absolutetpath);
            string projCode = string.Empty;
            string saveFile = string.Empty;

            //获取需要下载文件
            ZENROVIA.BLL.BLL_T_4_Attach_Files m_Attach_Files = new ZENROVIA.BLL.BLL_T_4_Attach_Files();
            var models = m_Attach_Files.GetModelList(" File_Type = '02'"); //退回类型：02 

            #region 下载文件到本地

            if (models != null)
            {

                foreach (var model_Attach in models)
                {
                    // The download key is the attachment id with ".doc" removed. For example,
                    // "P001.doc" becomes "P001", and the file is saved as P001.zip.
                    projCode = string.Format("{0}", model_Attach.Attach_Id.Replace(".doc", ""));

                    //下载采购文件
                    var file = JavaWebService.GetFile(projCode);
                    // A missing or empty download is skipped without any progress message, unlike
                    // a failure in the template stage.
                    if (file == null || file.Length == 0)
                        continue;

                    saveFile = string.Format(@"{0}\{1}", absolutetpath, projCode + ".zip");

                    // FileMode.Create overwrites any existing zip with the same name.
                    using (System.IO.FileStream fs = new System.IO.FileStream(saveFile, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    {
                        if (file != null && file.Length > 0)
                        {
                            fs.Write(file, 0, file.Length);
                            fs.Flush();
                            fs.Close();

                            ZENROVIA.Comm.Log.Instance.Debug(string.Format(@"下载招标文件：{0} 成功！", projCode + ".zip"));

                        }
                    }
                }

            }

            #endregion


            base.OnDownloadHander(new TArgs<string>("下载退回采购文件结束"));
            #endregion





            
        }

     


    }
}
