/*
 * Uploads a prepared template. The zip beside the template folder goes up through
 * JavaWebService.SetFile, and the returned name becomes the template's ID. Cls_XmlUploadHelper
 * builds XML holding the template plus its local scheme and criteria, which is sent with SetData.
 * Only a reply of "01" lets the code delete the template folder, the zip, the mapping entry and
 * the local scheme and criteria records.
 */
using System;
using System.IO;
using TELDARA.XML;
using ZENROVIA.BLL;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.COLLECTIONS.KeyValue;
using ZENROVIA.Model;
using ZENROVIA.CommClass;


namespace Off_Line_Tools.BELBELOR.Cls
{
    public class Cls_UploadData
    {
        private Cls_XmlUploadHelper m_XmlUploadHelper;
        public Cls_UploadData()
        {
            if (m_XmlUploadHelper == null)
                m_XmlUploadHelper = new Cls_XmlUploadHelper();
        }

        /// <summary>
        /// 上传数据
        /// </summary>
        /// <param name="templatePath">模板保存路径</param>
        public void UploadData(string templatePath)
        {
            Xml_Mapping xmlBLL = new Xml_Mapping();
            // If no mapping is found for the path, the call ends without doing anything.
            MappingEntity model = xmlBLL.SelectModel(templatePath);
            if (model != null)
                UploadData(model);
        }

        /// <summary>
        /// 上传数据
        /// </summary>
        public void UploadData(MappingEntity model)
        {
            if (model != null)
            {
                #region 上传压缩包
                // The zip is expected beside the template folder, named after the folder path plus
                // .zip.
                string templateZip = string.Format("{0}.zip", model.TemplatePath);
                if (!File.Exists(templateZip))
                    throw new Exception("没有可上传模板");

                byte[] templateZipByte = null;
                using (FileStream fs = new FileStream(templateZip, FileMode.Open))
                {
                    templateZipByte = new byte[fs.Length];
                    fs.Read(templateZipByte, 0, (int)fs.Length);
                }
                string downloadId = string.Empty;
                // When set, the template ID is appended after a comma to the fixed prefix.
                string secodeId = string.IsNullOrEmpty(model.TemplateID) ? "gs5g00" : "gs5g00," + model.TemplateID;
                downloadId = JavaWebService.SetFile(templateZip, secodeId, templateZipByte);

                // The service's returned file name, without its extension, becomes both the UUID
                // and the Template_Id of the template record.
                downloadId = Path.GetFileNameWithoutExtension(downloadId);
                #endregion

                #region 上传模板信息
                string project_PurchaseItem_Nm = model.PurchaseItem;
                BLL_T_1_Purchase_Item bllPro = new BLL_T_1_Purchase_Item();
                string project_PurchaseItem_Id = bllPro.GetCodeByName(project_PurchaseItem_Nm);

                T_1_Template item = new T_1_Template();
                item.UUID = downloadId;
                item.Template_Id = downloadId;

                item.Template_Nm = model.TemplateName;
                item.Template_Scope = project_PurchaseItem_Id;
                item.Issue_Date = model.TemplateDate;
                item.Issue_Org_Id = model.IssueOrgId;
                // Any code other than "0", including null, is sent as "1".
                item.Template_Attr_Code = model.TemplateAttrCode == "0" ? "0" : "1";

                string xmlStr = m_XmlUploadHelper.GetUploadXmlString(item, model.MethodID);
                downloadId = JavaWebService.SetData(xmlStr);
                #endregion

                #region 删除临时文件
                //上传成功后再删除压缩文件和文件夹（Mapping.xml映射保存）
                if (string.IsNullOrEmpty(downloadId) || !downloadId.Equals("01"))
                    throw new Exception("上传失败");

                TELDARA.IO.FileDirectory.DirectoryInstance.Delete(model.TemplatePath, true);
                File.Delete(templateZip);
                IDictionaryManager<string, string> dir = new SortedListManager<string, string>();
                dir["TemplatePath"] = model.TemplatePath;
                Xml_Mapping xmlBLL = new Xml_Mapping();
                xmlBLL.DeleteMapping(dir);

                // Deletes the local scheme and criteria stored under the method ID remembered by
                // GetUploadXmlString, so it must come after that call.
                m_XmlUploadHelper.Clear();

                #endregion
            }
        }

    }
}
