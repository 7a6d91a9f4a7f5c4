/*
 * Stores template mapping records in Mapping.xml under the application's base directory, using the
 * inherited DefaultXmlDocument operations. Each public method converts between a MappingEntity and
 * a string-keyed dictionary whose keys are the entity's property names. It then calls the base
 * Add, SelectByCondition, Update or Remove on the single table named by tableName. Reads filter
 * either by TemplatePath or by IssueOrgId, and updates locate rows by TemplatePath. MappingEntity
 * is a plain holder of nine string properties with no checks of its own.
 */
using System;
using System.Collections.Generic;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.XML;

namespace Off_Line_Tools.BELBELOR.Cls
{
    /// <summary>
    /// 步骤2 模板映射表
    /// </summary>
    public class Xml_Mapping : DefaultXmlDocument
    {
        /// <summary>
        /// Table name passed to every base call, so all rows written or read by this class belong
        /// to the same table inside Mapping.xml.
        /// </summary>
        private string tableName = "Mapping";
        /// <summary>
        /// The path is built from the AppDomain base directory plus XmlData and Mapping.xml, then
        /// passed to the base constructor with TABLELIST. The file location therefore follows the
        /// executable, not the current working directory.
        /// </summary>
        public Xml_Mapping()
            : base(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "XmlData", "Mapping.xml"), "TABLELIST")
        {
        }
        /// <summary>
        /// 添加映射
        /// </summary>
        /// <param name="model"></param>
        public void AddMapping(MappingEntity model)
        {
            // All nine entity properties are written here, so a row added by this method holds
            // every key that SelectModel and SelectList later read back through the indexer.
            IDictionaryManager<string, string> dictionaryModel = new SortedListManager<string, string>();
            dictionaryModel["TemplateID"] = model.TemplateID;
            dictionaryModel["TemplatePath"] = model.TemplatePath;
            dictionaryModel["TemplateName"] = model.TemplateName;
            dictionaryModel["MethodID"] = model.MethodID;
            dictionaryModel["PurchaseItem"] = model.PurchaseItem;
            dictionaryModel["TemplateDate"] = model.TemplateDate;
            dictionaryModel["TemplateType"] = model.TemplateType;
            dictionaryModel["IssueOrgId"] = model.IssueOrgId;
            dictionaryModel["TemplateAttrCode"] = model.TemplateAttrCode;
            base.Add(tableName, dictionaryModel);
        }
        /// <summary>
        /// 查询实体
        /// </summary>
        /// <param name="templatePath"></param>
        /// <returns></returns>
        public MappingEntity SelectModel(string templatePath)
        {
            IDictionaryManager<string, string> dictionaryconditon = new SortedListManager<string, string>();
            dictionaryconditon["TemplatePath"] = templatePath;
            // The query carries a single condition, TemplatePath equal to the argument; no other
            // column narrows the match.
            IList<IDictionaryManager<string, string>> ilist = SelectByCondition(tableName, dictionaryconditon);
            MappingEntity model = null;
            // When several rows share the path, only the first one returned is mapped. When none
            // match, model stays null and null is returned, so callers must check for it.
            if (ilist.Count > 0)
            {
                IDictionaryManager<string, string> item = ilist[0];
                model = new MappingEntity();
                model.TemplateID = item["TemplateID"];
                model.TemplatePath = item["TemplatePath"];
                model.TemplateName = item["TemplateName"];
                model.MethodID = item["MethodID"];
                model.PurchaseItem = item["PurchaseItem"];
                model.TemplateDate = item["TemplateDate"];
                model.TemplateType = item["TemplateType"];
                model.IssueOrgId = item["IssueOrgId"];
                model.TemplateAttrCode = item["TemplateAttrCode"];
            }
            return model;
        }

        /// <summary>
        /// 查询所有（默认机构ID）
        /// </summary>
        /// <returns></returns>
        public IList<MappingEntity> SelectList()
        {
            IList<MappingEntity> list = new List<MappingEntity>();

            IDictionaryManager<string, string> dictionaryconditon = new SortedListManager<string, string>();
            // The filter is the organisation ID returned by the web service helper. The list
            // therefore holds only rows whose IssueOrgId equals that value; rows stored under
            // another IssueOrgId are left out.
            dictionaryconditon["IssueOrgId"] = ZENROVIA.CommClass.JavaWebService.getOrgIdByUserInfo();
            IList<IDictionaryManager<string, string>> ilist = SelectByCondition(tableName, dictionaryconditon);
            // A null query result yields an empty list rather than null, so callers can iterate
            // the return value directly.
            if (ilist != null)
            {
                foreach (IDictionaryManager<string, string> item in ilist)
                {
                    MappingEntity model = new MappingEntity();
                    model.TemplateID = item["TemplateID"];
                    model.TemplatePath = item["TemplatePath"];
                    model.TemplateName = item["TemplateName"];
                    model.MethodID = item["MethodID"];
                    model.PurchaseItem = item["PurchaseItem"];
                    model.TemplateDate = item["TemplateDate"];
                    model.TemplateType = item["TemplateType"];
                    model.IssueOrgId = item["IssueOrgId"];
                    model.TemplateAttrCode = item["TemplateAttrCode"];
                    list.Add(model);
                }
            }
            return list;  
        }
        /// <summary>
        /// 删除映射
        /// </summary>
        /// <param name="value"></param>
        public void DeleteMapping(IDictionaryManager<string, string> value)
        {
            // The caller's dictionary is passed straight to base.Remove, so which rows are removed
            // depends entirely on the keys and values the caller puts in it.
            base.Remove(tableName, value);
        }
        /// <summary>
        /// 更新映射
        /// </summary>
        /// <param name="templatePath"></param>
        /// <param name="model"></param>
        public void UpdateMapping(string templatePath, MappingEntity model)
        {
            // Rows to change are located by the old templatePath argument, which may differ from
            // model.TemplatePath when the path itself is being changed.
            IDictionaryManager<string, string> dictionaryconditon = new SortedListManager<string, string>();
            dictionaryconditon["TemplatePath"] = templatePath;

            // Only TemplatePath, TemplateName, MethodID and PurchaseItem are sent as new values.
            // TemplateID, TemplateDate, TemplateType, IssueOrgId and TemplateAttrCode on the model
            // are not passed to Update.
            IDictionaryManager<string, string> dictionaryModel = new SortedListManager<string, string>();
            dictionaryModel["TemplatePath"] = model.TemplatePath;
            dictionaryModel["TemplateName"] = model.TemplateName;
            dictionaryModel["MethodID"] = model.MethodID;
            dictionaryModel["PurchaseItem"] = model.PurchaseItem;

            base.Update(tableName, dictionaryconditon, dictionaryModel);
        }

    }

    /// <summary>
    /// Plain data holder for one mapping row. Each property corresponds to the dictionary key of
    /// the same name in Xml_Mapping, and no property validates or converts its value.
    /// </summary>
    public class MappingEntity
    {
        private string templateID;
        /// <summary>
        /// 模版ID
        /// </summary>
        public string TemplateID
        {
            get { return templateID; }
            set { templateID = value; }
        }
        private string templatePath;
        /// <summary>
        /// 模版文件路径
        /// </summary>
        public string TemplatePath
        {
            get { return templatePath; }
            set { templatePath = value; }
        }
        private string templateName;
        /// <summary>
        /// 模版名称
        /// </summary>
        public string TemplateName
        {
            get { return templateName; }
            set { templateName = value; }
        }
        private string methodID;

        /// <summary>
        /// PA分册ID
        /// </summary>
        public string MethodID
        {
            get { return methodID; }
            set { methodID = value; }
        }
        private string purchaseItem;
        /// <summary>
        /// 采购分项
        /// </summary>
        public string PurchaseItem
        {
            get { return purchaseItem; }
            set { purchaseItem = value; }
        }
        private string templateDate;
        /// <summary>
        /// 模板生成时间
        /// </summary>
        public string TemplateDate
        {
            get { return templateDate; }
            set { templateDate = value; }
        }
        private string templateType;
        /// <summary>
        /// 模板类型
        /// </summary>
        public string TemplateType
        {
            get { return templateType; }
            set { templateType = value; }
        }
        private string issueOrgId;
        /// <summary>
        /// /案例所属机构ID
        /// </summary>
        public string IssueOrgId
        {
            get { return issueOrgId; }
            set { issueOrgId = value; }
        }
        private string templateAttrCode;
        /// <summary>
        /// 模版属性 1 采购模版 3 招标模版
        /// </summary>
        public string TemplateAttrCode
        {
             get { return templateAttrCode; }
            set { templateAttrCode = value; }  
        }
    }

}
