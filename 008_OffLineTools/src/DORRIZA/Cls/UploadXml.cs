using System;
using System.Collections.Generic;
using System.IO;
using TELDARA.XML;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.COLLECTIONS.KeyValue;
using ZENROVIA.BLL;

namespace Off_Line_Tools.DORRIZA.Cls
{
    /// <summary>
    /// The table data a tender-file submit sends with JavaWebService.SetData, kept like Xml_Upload in
    /// XmlData/Upload.xml under TABLELIST; the upload screens Clear it before the submit dialog opens.
    /// </summary>
    public class UploadXml : DefaultXmlDocument
    {
        private const string TenderFileName = "T_3_BidTender_File";

        public UploadXml()
            : base(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XmlData", "Upload.xml"), "TABLELIST")
        {
        }

        /// <summary>
        /// 添加项目中这些包组的投标文件
        /// </summary>
        public void AddTenderFile(string projId, IList<string> packIds)
        {
            foreach (ZENROVIA.Model.T_3_BidTender_File item in new BLL_T_3_BidTender_File().GetModel(projId, packIds))
            {
                IDictionaryManager<string, string> dictionaryModel = new SortedListManager<string, string>();
                dictionaryModel["UUID"] = item.UUID;
                dictionaryModel["FILE_ID"] = item.FILE_ID;
                dictionaryModel["PROJ_ID"] = item.PROJ_ID;
                dictionaryModel["PACKAGEGROUP_ID"] = item.PACKAGEGROUP_ID;
                dictionaryModel["FILE_URL"] = item.FILE_URL;
                dictionaryModel["START_DATE"] = item.START_DATE;
                dictionaryModel["FILE_STATE"] = item.FILE_STATE;
                dictionaryModel["SUPPLY_ID"] = item.SUPPLY_ID;
                dictionaryModel["CREATE_ID"] = item.CREATE_ID;
                dictionaryModel["CREATE_TIME"] = item.CREATE_TIME;
                base.Add(TenderFileName, dictionaryModel);
            }
        }
    }
}
