/*
 * Gathers the data for step 3 into one file, Upload.xml under the application's base directory,
 * with one table for each record kind named by the five constants. Each Add method copies a model
 * object's properties into a dictionary keyed by column name and appends it with the inherited
 * base.Add. Several template columns are filled with fixed strings instead of model values.
 * XmlClear empties the document, and ToString returns its XML text, so the gathered rows can be
 * read out as one string.
 */
using System;
using TELDARA.XML;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.COLLECTIONS.KeyValue;
using ZENROVIA.Model;

namespace Off_Line_Tools.BELBELOR.Cls
{
    //步骤3 数据文件编制上传
    public class Xml_Upload : DefaultXmlDocument
    {
        #region 数据元素定义
        /// <summary>
        /// Table names inside Upload.xml. The two purchase file tables use mixed-case keys such as
        /// PurchaseFile_Id, unlike the upper-case keys of the other three, so anything reading them
        /// must match that exact case.
        /// </summary>
        private const string TemplateName = "T_1_TEMPLATE";
        private const string BidEva_ScheName = "T_3_BIDEVA_SCHE";
        private const string RatingQuotaName = "T_4_Rating_Quota";
        private const string PurchaseFileInfo = "T_3_Purchase_File_Info";
        private const string PurchaseFileVolume = "T_3_Purchase_File_Volume";
        #endregion
        #region 数据元素操作

        /// <summary>
        /// All five tables share this one file, whose path is built from the AppDomain base
        /// directory plus XmlData.
        /// </summary>
        public Xml_Upload()
            : base(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "XmlData", "Upload.xml"), "TABLELIST")
        {
        }

        /// <summary>
        /// 添加采购文件模板
        /// </summary>
        /// <param name="item"></param>
        public void AddTemplate(ZENROVIA.Model.T_1_Template item)
        {
            IDictionaryManager<string, string> dictionaryModel = new SortedListManager<string, string>();

            dictionaryModel["UUID"] = item.UUID;
            dictionaryModel["TEMPLATE_ID"] = item.Template_Id;
            // TEMPLATE_KIND_CODE, TEMPLATE_VER, TEMPLATE_DESC and BEGIN_CODE are fixed literals,
            // not taken from item, so every template row written here carries the same four
            // values.
            dictionaryModel["TEMPLATE_KIND_CODE"] = "2";
            dictionaryModel["TEMPLATE_NM"] = item.Template_Nm;
            dictionaryModel["ISSUE_ORG_ID"] = item.Issue_Org_Id;
            dictionaryModel["TEMPLATE_SCOPE"] = item.Template_Scope;
            dictionaryModel["AREA_CODE"] = item.Area_Code;
            dictionaryModel["ISSUE_DATE"] = item.Issue_Date;
            dictionaryModel["TEMPLATE_VER"] = "VER";
            dictionaryModel["TEMPLATE_DESC"] = "TEMPLATE_DESC";
            dictionaryModel["BEGIN_CODE"] = "0";
            dictionaryModel["TEMPLATE_ATTR_CODE"] = item.Template_Attr_Code;
            base.Add(TemplateName, dictionaryModel);
        }
        /// <summary>
        /// 添加评分算法
        /// </summary>
        /// <param name="item"></param>
        public void AddBidEva(ZENROVIA.Model.T_3_BidEva_Sche item)
        {
            IDictionaryManager<string, string> dictionaryModel = new SortedListManager<string, string>();

            // Twelve columns are copied one to one from the model. METHOD_ID uses the same column
            // name as on the rating quota rows added by AddRatingQuota.
            dictionaryModel["UUID"] = item.UUID;
            dictionaryModel["METHOD_ID"] = item.Method_Id;
            dictionaryModel["METHOD_NM"] = item.Method_Nm;
            dictionaryModel["TEMPLATE_ID"] = item.Template_Id;
            dictionaryModel["PROJ_ID"] = item.Proj_Id;
            dictionaryModel["PACKGROUP_ID"] = item.PackGroup_Id;
            dictionaryModel["METHOD_ATTR"] = item.Method_Attr;
            dictionaryModel["METHOD_QUOTA"] = item.Method_Quota;
            dictionaryModel["BIDEVA_CONDITIONS"] = item.BidEva_Conditions;
            dictionaryModel["CALCULATION_FORMULA"] = item.Calculation_Formula;
            dictionaryModel["CREATE_ID"] = item.Create_Id;
            dictionaryModel["CREATE_TIME"] = item.Create_Time;

            base.Add(BidEva_ScheName, dictionaryModel);
        
        }

        public void AddRatingQuota(ZENROVIA.Model.T_4_Rating_Quota item)
        {
            // Writes the same sixteen keys as Xml_RatingQuota.AddRatingQuota, but into the
            // RatingQuotaName table of Upload.xml instead of a separate file.
            IDictionaryManager<string, string> dictionaryModel = new SortedListManager<string, string>();

            dictionaryModel["UUID"] = item.UUID;
            dictionaryModel["QUOTA_ID"] = item.Quota_Id;
            dictionaryModel["METHOD_ID"] = item.Method_Id;
            dictionaryModel["TEMPLATE_ID"] = item.Template_Id;
            dictionaryModel["PROJ_ID"] = item.Proj_Id;
            dictionaryModel["PACKGROUP_ID"] = item.PackGroup_Id;
            dictionaryModel["QUOTA_NM"] = item.Quota_Nm;
            dictionaryModel["QUOTA_KIND"] = item.Quota_Kind;
            dictionaryModel["QUOTA_COMPARE"] = item.Quota_Compare;
            dictionaryModel["QUOTA_ASSESS"] = item.Quota_Assess;
            dictionaryModel["QUOTA_HIGHEST"] = item.Quota_Highest;
            dictionaryModel["QUOTA_LOWEST"] = item.Quota_Lowest;
            dictionaryModel["QUOTA_SCORE"] = item.Quota_Score;
            dictionaryModel["QUOTA_WEIGHTING"] = item.Quota_Weighting;
            dictionaryModel["QUOTA_LEVEL"] = item.Quota_level;
            dictionaryModel["PARENT_QUOTA_ID"] = item.Parent_Quota_Id;

            base.Add(RatingQuotaName, dictionaryModel);

        }

        /// <summary>
        /// 添加采购文件信息
        /// </summary>
        /// <param name="item"></param>
        public void AddPurchaseFileInfo(ZENROVIA.Model.T_3_Purchase_File_Info item)
        {
            IDictionaryManager<string, string> dictionaryModel = new SortedListManager<string, string>();

            dictionaryModel["UUID"] = item.UUID;
            // The key is spelled PurchaseFile_Id while the model property is PurchaseFile_id; the
            // key spelling is what ends up in the XML.
            dictionaryModel["PurchaseFile_Id"] = item.PurchaseFile_id;
            dictionaryModel["Proj_Id"] = item.Proj_Id;
            dictionaryModel["PurchaseFile_Nm"] = item.PurchaseFile_Nm;
            dictionaryModel["PurchaseFile_Attach"] = item.PurchaseFile_Attach;
            dictionaryModel["PurchaseFile_State"] = item.PurchaseFile_State;
            dictionaryModel["Create_Id"] = item.Create_Id;

            base.Add(PurchaseFileInfo, dictionaryModel); 
        }
        /// <summary>
        /// 添加采购文件卷册
        /// </summary>
        /// <param name="item"></param>
        public void AddPurchaseFileVolume(ZENROVIA.Model.T_3_Purchase_File_Volume item)
        {
            IDictionaryManager<string, string> dictionaryModel = new SortedListManager<string, string>();

            dictionaryModel["UUID"] = item.UUID;
            // PurchaseFile_Id and Proj_Id are spelled the same as in AddPurchaseFileInfo, so
            // volume rows and file info rows share those column names.
            dictionaryModel["PurchaseFile_Id"] = item.PurchaseFile_Id;
            dictionaryModel["Proj_Id"] = item.Proj_Id;
            dictionaryModel["PackGroup_Id"] = item.PackGroup_Id;
            dictionaryModel["Vol_Name"] = item.Vol_Name;
            base.Add(PurchaseFileVolume, dictionaryModel); 
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        public void XmlClear()
        {
            // base.Clear takes no table name, so the call is not limited to any one of the five
            // tables.
            base.Clear();
        }

        #endregion

        #region 重载
  
        public override string ToString()
        {
            // Returns the base's InnerXmlString instead of the type name, so converting or
            // concatenating this object as a string yields its XML text.
            return InnerXmlString;
        }
        #endregion
    }
}
