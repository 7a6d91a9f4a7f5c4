/*
 * Builds an in-memory catalogue of table schemas, in which each table name maps to a set of column
 * names and the .NET Type of each column. The constructor calls one private builder per table.
 * Each builder returns a fresh outer map holding exactly one entry: the table name paired with its
 * column map. The constructor appends these 35 single-entry maps to a list in a fixed order, so
 * every instance of the class carries its own complete catalogue. GetField is the only public read
 * path: it walks the list in that order and returns the column map whose table name equals the
 * argument, ignoring letter case, or null when no name matches.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.COLLECTIONS.KeyValue.Interface;

namespace Off_Line_Tools.PubControl.Download
{
    public class DownloadTableField
    {
        /// <summary>
        /// Holds one element per table schema, and every element is itself a map with a single key,
        /// the table name, whose value maps column names to column types. The list is filled only
        /// in the constructor and only read afterwards, and its order is the order GetField
        /// searches in.
        /// </summary>
        IList<IDictionaryManager<string, IDictionaryManager<string, Type>>> tables = new List<IDictionaryManager<string, IDictionaryManager<string, Type>>>();

        public DownloadTableField()
        {
            // The field initializer has already produced an empty list before this body runs, so
            // after this call the list holds exactly the 35 entries appended below, in the order
            // written.
            tables.Clear();

            // Append order matters only to GetField, which returns the first case-insensitive name
            // match. All 35 names below differ even when lowercased, so every table can be found.
            // A new builder added here needs a name that does not equal an existing one ignoring
            // case, or the earlier entry would shadow it.
            tables.Add(IniProjInfoTableFields());
            tables.Add(IniPackgroupTableFields());
            tables.Add(IniPurchaseItemTableFields());
            tables.Add(IniAdminAreaTableFields());
            tables.Add(IniBidEvaScheTableFields());
            tables.Add(IniRatingQuotaTableFields());
            tables.Add(IniTemplateTableFields());
            // The constructor, not the order in which the builder methods are declared, decides
            // list position: this builder is declared near the end of the class but is the eighth
            // entry searched.
            tables.Add(IniAttachFilesTableFields());
            tables.Add(IniBidTenderFileTableFields());
            tables.Add(IniReqTableFields());
            tables.Add(IniBidSignupTableFields());
            tables.Add(IniSupplyTableFields());
            tables.Add(IniPurchaseFileInfoTableFields());
            tables.Add(IniPurchaseFileVolumeTableFields());
            tables.Add(IniPurchaseTaskTableFields());
            tables.Add(IniPurchaseApplyTableFields());
            tables.Add(IniPurchasePlanItemTableFields());
            tables.Add(IniVieAlterFileTableFields());
            tables.Add(IniBidOpenListTableFields());
            tables.Add(IniExpertCompareResultTableFields());
            tables.Add(IniSupplySignTableFields());
            tables.Add(IniBidTenderReceTableFields());
            tables.Add(IniAgentTableFields());
            tables.Add(IniImplScheTableFields());
            tables.Add(IniPurchaseFileAttachTableFields());
            tables.Add(IniBailRecTableFields());
            tables.Add(IniBidCallLetterTableFields());
            tables.Add(IniScheExecScopeTableFields());
            tables.Add(IniScheItemsTableFields());
            tables.Add(IniProjItemsTableFields());
            tables.Add(IniBidTenderSignTableFields());
            tables.Add(IniSchePriceLevelTableFields());
            tables.Add(IniBidTenderDiscountTableFields());
            tables.Add(IniAuditRecDetialTableFields());
            // This is the last entry, so a GetField call with a name that matches nothing compares
            // against all 35 entries, this one included, before returning null.
            tables.Add(OnlineItemsTableFields());
        }

        /// <summary>
        /// 初始化项目信息表
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniProjInfoTableFields()
        {
            // Every builder follows this shape: an outer map that will receive one table-name key,
            // and an inner map of column name to Type filled in schema order. Storing the outer
            // map in the list lets GetField read the table name from its key, with no separate
            // name field.
            IDictionaryManager<string, IDictionaryManager<string, Type>> projInfoTable = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Columns here are strings except the seven DateTime entries: the two bid-tender
            // dates, the bid-open begin date, the evaluation date, the establishment date and the
            // two sign dates. A reader of this map learns which values to treat as dates from
            // these Types, not from the column names.
            IDictionaryManager<string, Type> projFielss = new SortedListManager<string, Type>();
            projFielss.Add("UUID", typeof(string));
            projFielss.Add("PROJ_ID", typeof(string));
            projFielss.Add("SCHE_ID", typeof(string));
            projFielss.Add("PROJ_CODE", typeof(string));
            projFielss.Add("INTRA_PROJ_CODE", typeof(string));
            projFielss.Add("PROJ_NM", typeof(string));
            projFielss.Add("BIDCALL_ORG", typeof(string));
            projFielss.Add("PURCHASE_KIND_CODE", typeof(string));
            projFielss.Add("BIDTENDER_BEGIN_DATE", typeof(DateTime));
            projFielss.Add("BIDTENDER_END_DATE", typeof(DateTime));
            projFielss.Add("BIDTENDER_ADDR", typeof(string));
            projFielss.Add("BIDOPEN_BEGIN_DATE", typeof(DateTime));
            projFielss.Add("BIDEVA_DATE", typeof(DateTime));
            projFielss.Add("BIDCALL_LEADER_NM", typeof(string));
            projFielss.Add("PROJ_LEADER_NM", typeof(string));
            projFielss.Add("PROJ_LEADER_TEL", typeof(string));
            projFielss.Add("GET_BID_KIND", typeof(string));
            projFielss.Add("BIDOPEN_ADDR", typeof(string));
            projFielss.Add("CREATE_ID", typeof(string));
            projFielss.Add("CREATE_ORG_ID", typeof(string));
            projFielss.Add("EST_DATE", typeof(DateTime));
            projFielss.Add("PROJ_STATE", typeof(string));
            projFielss.Add("ATTACH_ID", typeof(string));
            projFielss.Add("AUDIT_USER_ID", typeof(string));
            projFielss.Add("PROJ_GET_STATE", typeof(string));
            projFielss.Add("SIGN_BEGIN_DATE", typeof(DateTime));
            projFielss.Add("SIGN_END_DATE", typeof(DateTime));
            

            // GetField matches this key after lowercasing both sides, so a caller passing
            // "t_4_proj_info" or "T_4_PROJ_INFO" still gets this 27-column map.
            projInfoTable.Add("T_4_Proj_Info", projFielss);

            return projInfoTable;
        }

        /// <summary>
        /// 初始化子项目表
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniPackgroupTableFields()
        {
            // The outer map is named for the table and the inner one for its fields, the same
            // pairing every builder uses; only the inner map carries column types.
            IDictionaryManager<string, IDictionaryManager<string, Type>> packGrouptable = new SortedListManager<string, IDictionaryManager<string, Type>>();

            IDictionaryManager<string, Type> packGroupFields = new SortedListManager<string, Type>();
            packGroupFields.Add("UUID", typeof(string));
            packGroupFields.Add("PACKGROUP_ID", typeof(string));
            packGroupFields.Add("PROJ_ID", typeof(string));
            packGroupFields.Add("SUBPROJ_ID", typeof(string));
            packGroupFields.Add("PACKGROUP_NM", typeof(string));
            packGroupFields.Add("APPLY_ID", typeof(string));
            packGroupFields.Add("TASK_ID", typeof(string));
            // PURCHASE_MONEY and PACKGROUP_BAIL are typed double here, while the same-named
            // PURCHASE_MONEY in T_3_Purchase_Apply is int. Column types belong to each table, not
            // to a column name shared across tables.
            packGroupFields.Add("PURCHASE_MONEY", typeof(double));
            packGroupFields.Add("SUPPLY_QUA", typeof(string));
            packGroupFields.Add("PACKGROUP_BAIL", typeof(double));
            packGroupFields.Add("PURCHASE_ITEM", typeof(string));
            packGroupFields.Add("MODEL_ATTR", typeof(string));
            packGroupFields.Add("LINEAR_MEASURE", typeof(string));
            // PURCHASE_NUMBER is the only int column in this table; SUPPLY_DATE and OVER_DATE
            // below are strings, not DateTime, so date-looking names do not imply a DateTime type.
            packGroupFields.Add("PURCHASE_NUMBER", typeof(int));
            packGroupFields.Add("PURCHASESOURCE", typeof(string));
            packGroupFields.Add("SUPPLY_AREA", typeof(string));
            packGroupFields.Add("SUPPLY_DATE", typeof(string));
            packGroupFields.Add("IF_OVER", typeof(string));
            packGroupFields.Add("OVER_INFO", typeof(string));
            packGroupFields.Add("OVER_DATE", typeof(string));
            packGroupFields.Add("PACK_STATE", typeof(string));
            packGroupFields.Add("BIDTENDER_CERT", typeof(string));
            packGroupFields.Add("METHOD_TYPE", typeof(string));
            packGroupFields.Add("METHOD_ID", typeof(string));
            packGroupFields.Add("PACKGROUP_CODE", typeof(string));
            packGroupFields.Add("PURCHASE_FILE_ID", typeof(string));
            
            // Registered under "T_3_PackGroup_Info". Like every other schema here except the
            // admin-area and audit-detail tables, it begins with a UUID string column.
            packGrouptable.Add("T_3_PackGroup_Info",packGroupFields);
            return packGrouptable;
        }

        /// <summary>
        /// 初始化采购指标
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniPurchaseItemTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> purchaseItemtable = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Eleven columns, with two DateTime columns for the item's date range. Everything
            // else, including IS_LEAF and COUNT_UNIT, is string.
            IDictionaryManager<string, Type> purchaseItemFields = new SortedListManager<string, Type>();
            purchaseItemFields.Add("UUID", typeof(string));
            purchaseItemFields.Add("PURCHASE_ITEM_NO", typeof(string));
            purchaseItemFields.Add("PURCHASE_ITEM_FORM_NO", typeof(string));
            purchaseItemFields.Add("PURCHASE_ITEM_NM", typeof(string));
            purchaseItemFields.Add("PURCHASE_ITEM_DESC", typeof(string));
            purchaseItemFields.Add("PARENT_PURCHASE_ITEM_NO", typeof(string));
            purchaseItemFields.Add("BEGIN_CODE", typeof(string));
            purchaseItemFields.Add("BEHIN_DATE", typeof(DateTime));
            purchaseItemFields.Add("END_DATE", typeof(DateTime));
            purchaseItemFields.Add("COUNT_UNIT", typeof(string));
            purchaseItemFields.Add("IS_LEAF", typeof(string));

            // Third entry in the list, so a GetField lookup for "t_1_purchase_item" compares
            // against two other table names before it matches.
            purchaseItemtable.Add("T_1_Purchase_Item", purchaseItemFields);
            return purchaseItemtable;
        }

        /// <summary>
        /// 初始化行政区划表
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniAdminAreaTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> adminAreaTable = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Unlike most schemas, these column keys are mixed case and there is no UUID column.
            // GetField lowercases only the table name, so reading columns out of the returned map
            // still depends on the exact spelling given here.
            IDictionaryManager<string, Type> adminAreaFields = new SortedListManager<string, Type>();
            adminAreaFields.Add("Area_Id", typeof(string));
            adminAreaFields.Add("Parent_Area_Id", typeof(string));
            adminAreaFields.Add("Area_Code", typeof(string));
            adminAreaFields.Add("Area_Name", typeof(string));
            adminAreaFields.Add("Area_Simp_Name", typeof(string));
            // Area_Level is a string rather than a number, so any ordering by level done on values
            // typed by this schema would compare text.
            adminAreaFields.Add("Area_Level", typeof(string));
            adminAreaFields.Add("Area_All_Name", typeof(string));
            adminAreaFields.Add("Descripition", typeof(string));
           
            adminAreaTable.Add("T_1_Admin_Area", adminAreaFields);
            return adminAreaTable;
        }

        /// <summary>
        /// 初始化评审方法安排信息表
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniBidEvaScheTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> bidEvaTable = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // All twelve columns are strings, including CREATE_TIME, which other schemas such as
            // T_3_Req and T_3_Bail_Rec type as DateTime.
            IDictionaryManager<string, Type> bidEvaFields = new SortedListManager<string, Type>();

            bidEvaFields.Add("UUID", typeof(string));
            bidEvaFields.Add("METHOD_ID", typeof(string));
            bidEvaFields.Add("METHOD_NM", typeof(string));
            bidEvaFields.Add("TEMPLATE_ID", typeof(string));
            bidEvaFields.Add("PROJ_ID", typeof(string));
            bidEvaFields.Add("PACKGROUP_ID", typeof(string));
            bidEvaFields.Add("METHOD_ATTR", typeof(string));
            bidEvaFields.Add("METHOD_QUOTA", typeof(string));
            bidEvaFields.Add("BIDEVA_CONDITIONS", typeof(string));
            // CALCULATION_FORMULA and BIDEVA_CONDITIONS are plain strings in the schema; nothing
            // in this class interprets their content.
            bidEvaFields.Add("CALCULATION_FORMULA", typeof(string));
            bidEvaFields.Add("CREATE_ID", typeof(string));
            bidEvaFields.Add("CREATE_TIME", typeof(string));

            bidEvaTable.Add("T_3_BidEva_Sche", bidEvaFields);
           
            return bidEvaTable;
        }

        /// <summary>
        /// 初始化评审指标
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniRatingQuotaTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> ratingQuotaTable = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // QUOTA_HIGHEST through QUOTA_LEVEL, the five entries after QUOTA_ASSESS, are the only
            // non-string columns and are all int. PARENT_QUOTA_ID is a string key to another row
            // of the same table.
            IDictionaryManager<string, Type> ratingQuotaFields = new SortedListManager<string, Type>();

            ratingQuotaFields.Add("UUID", typeof(string));
            ratingQuotaFields.Add("QUOTA_ID", typeof(string));
            ratingQuotaFields.Add("METHOD_ID", typeof(string));
            ratingQuotaFields.Add("TEMPLATE_ID", typeof(string));
            ratingQuotaFields.Add("PROJ_ID", typeof(string));
            ratingQuotaFields.Add("PACKGROUP_ID", typeof(string));
            ratingQuotaFields.Add("QUOTA_NM", typeof(string));
            ratingQuotaFields.Add("QUOTA_KIND", typeof(string));
            ratingQuotaFields.Add("QUOTA_COMPARE", typeof(string));
            ratingQuotaFields.Add("QUOTA_ASSESS", typeof(string));
            // Because these are typed int, a value such as 7.5 would not match the declared Type
            // of QUOTA_SCORE or QUOTA_WEIGHTING; whole numbers like 7 or 8 do.
            ratingQuotaFields.Add("QUOTA_HIGHEST", typeof(int));
            ratingQuotaFields.Add("QUOTA_LOWEST", typeof(int));
            ratingQuotaFields.Add("QUOTA_SCORE", typeof(int));
            ratingQuotaFields.Add("QUOTA_WEIGHTING", typeof(int));
            ratingQuotaFields.Add("QUOTA_LEVEL", typeof(int));
            ratingQuotaFields.Add("PARENT_QUOTA_ID", typeof(string));

            ratingQuotaTable.Add("T_4_Rating_Quota", ratingQuotaFields);

            return ratingQuotaTable;
        }

        /// <summary>
        /// 初始化模板
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniTemplateTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> templateTable = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Fourteen columns: ISSUE_DATE, BEGIN_DATE and END_DATE are DateTime, and the rest are
            // strings, including TEMPLATE_VER, so versions are held as text.
            IDictionaryManager<string, Type> templateFields = new SortedListManager<string, Type>();

            templateFields.Add("UUID", typeof(string));
            templateFields.Add("TEMPLATE_ID", typeof(string));
            templateFields.Add("TEMPLATE_KIND_CODE", typeof(string));
            templateFields.Add("TEMPLATE_NM", typeof(string));
            templateFields.Add("ISSUE_ORG_ID", typeof(string));
            templateFields.Add("TEMPLATE_SCOPE", typeof(string));
            templateFields.Add("AREA_CODE", typeof(string));
            templateFields.Add("ISSUE_DATE", typeof(DateTime));
            templateFields.Add("TEMPLATE_VER", typeof(string));
            templateFields.Add("TEMPLATE_DESC", typeof(string));
            templateFields.Add("BEGIN_CODE", typeof(string));
            templateFields.Add("BEGIN_DATE", typeof(DateTime));
            templateFields.Add("END_DATE", typeof(DateTime));
            templateFields.Add("TEMPLATE_ATTR_CODE", typeof(string));

            // The seventh entry appended by the constructor; its name, "T_1_Template", lowercases
            // to "t_1_template" for comparison.
            templateTable.Add("T_1_Template", templateFields);

            return templateTable;
        }

        /// <summary>
        /// 初始化投标(响应文件)
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniBidTenderFileTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> bidTenderTable = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // The pack-group key in this table is spelled PACKAGEGROUP_ID, as it is in
            // T_3_BidTender_Rece, while most other schemas use PACKGROUP_ID. Code that reads a
            // column by name has to use the spelling of the table at hand.
            IDictionaryManager<string, Type> bidTenderFields = new SortedListManager<string, Type>();

            bidTenderFields.Add("UUID", typeof(string));
            bidTenderFields.Add("FILE_ID", typeof(string));
            bidTenderFields.Add("PROJ_ID", typeof(string));
            bidTenderFields.Add("PACKAGEGROUP_ID", typeof(string));
            bidTenderFields.Add("FILE_URL", typeof(string));
            // START_DATE is the only DateTime column; CREATE_TIME in this table is a string.
            bidTenderFields.Add("START_DATE", typeof(DateTime));
            bidTenderFields.Add("FILE_STATE", typeof(string));
            bidTenderFields.Add("SUPPLY_ID", typeof(string));
            bidTenderFields.Add("CREATE_ID", typeof(string));
            bidTenderFields.Add("CREATE_TIME", typeof(string));     

            bidTenderTable.Add("T_4_BidTender_File", bidTenderFields);

            return bidTenderTable;
        }

        /// <summary>
        /// 初始化采购需求
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniReqTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> reqTable = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Twenty columns. PURCHASE_NUMBER, PURCHASE_PRICE and PURCHASE_BUDGE are int,
            // CREATE_TIME and HANDLE_TIME are DateTime, and the rest are strings.
            IDictionaryManager<string, Type> reqFields = new SortedListManager<string, Type>();
            reqFields.Add("UUID", typeof(string));
            reqFields.Add("PURCHASE_REQ_ID", typeof(string));
            reqFields.Add("PROJ_ID", typeof(string));
            reqFields.Add("APPLY_ID", typeof(string));
            reqFields.Add("PACKGROUP_ID", typeof(string));
            reqFields.Add("PURCHASE_ITEM", typeof(string));
            reqFields.Add("GOODS_NM", typeof(string));
            reqFields.Add("ITEM_NM", typeof(string));
            reqFields.Add("GOODS_MODEL", typeof(string));
            reqFields.Add("PURCHASE_NUMBER", typeof(int));
            reqFields.Add("PURCHASE_UNIT", typeof(string));
            reqFields.Add("PURCHASE_PRICE", typeof(int));
            reqFields.Add("PURCHASE_BUDGE", typeof(int));
            reqFields.Add("CREATE_TIME", typeof(DateTime));
            reqFields.Add("HANDLE_TIME", typeof(DateTime));
            reqFields.Add("REQ_OPINION", typeof(string));
            reqFields.Add("ATTACH_ID", typeof(string));
            reqFields.Add("REQ_STATE", typeof(string));
            reqFields.Add("CREATE_ID", typeof(string));
            reqFields.Add("EXPERT_REPLY_LIST", typeof(string));

            // This is the tenth entry, so GetField("t_3_req") compares against nine other names
            // before it returns this map.
            reqTable.Add("T_3_Req", reqFields);

            return reqTable;
        }

        /// <summary>
        /// 初始化报名表
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniBidSignupTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> bidSignupTable = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Nine string columns, with no dates or numbers. SIGN_PACKS is a single string column
            // rather than a separate table.
            IDictionaryManager<string, Type> bidSignupFields = new SortedListManager<string, Type>();

            bidSignupFields.Add("UUID", typeof(string));
            bidSignupFields.Add("SIGN_ID", typeof(string));
            bidSignupFields.Add("PROJ_ID", typeof(string));
            bidSignupFields.Add("SIGN_PACKS", typeof(string));
            bidSignupFields.Add("SUPPLY_ID", typeof(string));
            bidSignupFields.Add("SUPPLY_NM", typeof(string));
            bidSignupFields.Add("AUTH_PERSON", typeof(string));
            bidSignupFields.Add("AUTH_PERSON_TEL", typeof(string));
            bidSignupFields.Add("SIGN_STATE", typeof(string));

            // This table name is entirely upper case while most are mixed. The lowercase
            // comparison in GetField is what lets callers ignore that difference: "t_3_bid_signup"
            // and "T_3_BID_SIGNUP" both match.
            bidSignupTable.Add("T_3_BID_SIGNUP", bidSignupFields);

            return bidSignupTable;
        }

        /// <summary>
        /// 供应商表
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniSupplyTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> supplyTable = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Four string columns, one of the smallest schemas alongside T_1_Agent and
            // T_4_Sche_Exec_Scope. ORG_ID is also a column of T_1_Agent.
            IDictionaryManager<string, Type> supplyFields = new SortedListManager<string, Type>();

            supplyFields.Add("UUID", typeof(string));
            supplyFields.Add("ORG_ID", typeof(string));
            supplyFields.Add("SUPPLY_CN", typeof(string));
            supplyFields.Add("SUPPLY_EN", typeof(string));
           
            supplyTable.Add("T_1_Supply", supplyFields);

            return supplyTable;
        }

        /// <summary>
        /// 初始化采购文件
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniPurchaseFileInfoTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> purFileInfo = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Nine columns, all strings, including CREATE_TIME. The same column is DateTime in
            // T_3_PURCHASE_FILE_ATTACH, which also repeats PURCHASEFILE_NM, PURCHASEFILE_ATTACH
            // and PURCHASEFILE_ATTACH_ALL.
            IDictionaryManager<string, Type> purFileInfoFields = new SortedListManager<string, Type>();
            purFileInfoFields.Add("UUID", typeof(string));
            purFileInfoFields.Add("PURCHASEFILE_ID ", typeof(string));
            purFileInfoFields.Add("PROJ_ID", typeof(string));
            purFileInfoFields.Add("PURCHASEFILE_NM", typeof(string));
            purFileInfoFields.Add("PURCHASEFILE_ATTACH", typeof(string));
            purFileInfoFields.Add("PURCHASEFILE_STATE", typeof(string));
            purFileInfoFields.Add("CREATE_ID", typeof(string));
            purFileInfoFields.Add("CREATE_TIME", typeof(string));
            purFileInfoFields.Add("PURCHASEFILE_ATTACH_ALL", typeof(string));

            purFileInfo.Add("T_3_Purchase_File_Info", purFileInfoFields);

            return purFileInfo;
        }

        /// <summary>
        /// 初始化采购文件分卷表
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniPurchaseFileVolumeTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> purfileVol = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Five string columns that tie a volume name to a purchase file, a project and a pack
            // group by their ID columns.
            IDictionaryManager<string, Type> purfileVolFields = new SortedListManager<string, Type>();
            purfileVolFields.Add("UUID", typeof(string));
            purfileVolFields.Add("PURCHASEFILE_ID", typeof(string));
            purfileVolFields.Add("PROJ_ID", typeof(string));
            purfileVolFields.Add("PACKGROUP_ID", typeof(string));
            purfileVolFields.Add("VOL_NAME", typeof(string));

            purfileVol.Add("T_3_Purchase_File_Volume", purfileVolFields);

            return purfileVol;
        }

        /// <summary>
        /// 初始化采购计划/采购来源表
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniPurchaseTaskTableFields()
        {
            // Here the variable names are the reverse of the other builders: the outer
            // single-entry map is the one named with "Fields", and the column map is the other
            // variable. The column map is the value stored under the table name at the end.
            IDictionaryManager<string, IDictionaryManager<string, Type>> purchaseTaskFields = new SortedListManager<string, IDictionaryManager<string, Type>>();

            IDictionaryManager<string, Type> purchaseTask = new SortedListManager<string, Type>();

            purchaseTask.Add("UUID", typeof(string));
            purchaseTask.Add("TASK_ID", typeof(string));
            purchaseTask.Add("TASK_NM", typeof(string));
            purchaseTask.Add("TASK_TYPE", typeof(string));
            purchaseTask.Add("PROJ_ID", typeof(string));
            purchaseTask.Add("PARENT_TASK_ID", typeof(string));
            purchaseTask.Add("EXEC_DEPT", typeof(string));
            purchaseTask.Add("APPLY_ID", typeof(string));
            purchaseTask.Add("ENTRUST_ID", typeof(string));
            // DO_DATE is the only DateTime column. TASK_NUMBER and TASK_MONEY are int, and
            // CREATE_TIME is a string.
            purchaseTask.Add("DO_DATE", typeof(DateTime));
            purchaseTask.Add("TASK_EXPLAIN", typeof(string));
            purchaseTask.Add("RETURN_REASON", typeof(string));
            purchaseTask.Add("TASK_ ATTACH", typeof(string));
            purchaseTask.Add("PURCHASE_KIND_NO", typeof(string));
            purchaseTask.Add("TASK_ITEM", typeof(string));
            purchaseTask.Add("TASK_ITEM_NM", typeof(string));
            purchaseTask.Add("TASK_NUMBER", typeof(int));
            purchaseTask.Add("TASK_MONEY", typeof(int));
            purchaseTask.Add("TASK_UNIT", typeof(string));
            purchaseTask.Add("PURCHASER_ORG_ID", typeof(string));
            purchaseTask.Add("PURCHASER_ORG_NM", typeof(string));
            purchaseTask.Add("PURCHASER_LINKER", typeof(string));
            purchaseTask.Add("PURCHASER_LINKTEL", typeof(string));
            purchaseTask.Add("MODIFY_STATE", typeof(string));
            purchaseTask.Add("CREATE_TIME", typeof(string));
            purchaseTask.Add("CREATE_ID", typeof(string));
            purchaseTask.Add("TASK_STATE", typeof(string));

            // The outer map receives the column map under "T_3_Purchase_Task" and is returned as
            // the list's fifteenth entry.
            purchaseTaskFields.Add("T_3_Purchase_Task", purchaseTask);

            return purchaseTaskFields;
        }

        /// <summary>
        /// 初始化采购申请表
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniPurchaseApplyTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> purchaseApply = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // With thirty columns, this is the widest schema in the catalogue. PURCHASE_NUMBER and
            // the four money columns are int, PLAN_PURCHASE_DATE is the only DateTime, and
            // everything else is string.
            IDictionaryManager<string, Type> purchaseApplyFields = new SortedListManager<string, Type>();
            purchaseApplyFields.Add("UUID", typeof(string));
            purchaseApplyFields.Add("APPLY_ID", typeof(string));
            purchaseApplyFields.Add("PURCHASE_PLAN_ID", typeof(string));
            purchaseApplyFields.Add("ENTRUST_ID", typeof(string));
            purchaseApplyFields.Add("BAS_APPLY_NO", typeof(string));
            purchaseApplyFields.Add("ITEM_NO", typeof(string));
            purchaseApplyFields.Add("ITEM_NM", typeof(string));
            purchaseApplyFields.Add("ITEM_DETAIL", typeof(string));
            purchaseApplyFields.Add("PURCHASE_NUMBER", typeof(int));
            purchaseApplyFields.Add("EST_NO", typeof(string));
            purchaseApplyFields.Add("BATCH_FLAG", typeof(string));
            purchaseApplyFields.Add("IMPL_NO", typeof(string));
            purchaseApplyFields.Add("SOURCE_NO", typeof(string));
            purchaseApplyFields.Add("AREA_NO", typeof(string));
            // PURCHASE_MONEY is int here but double in T_3_PackGroup_Info, so a value carried
            // between the two tables may change numeric type.
            purchaseApplyFields.Add("PURCHASE_MONEY", typeof(int));
            purchaseApplyFields.Add("BUDGE_MONEY", typeof(int));
            purchaseApplyFields.Add("PLAN_MONEY", typeof(int));
            purchaseApplyFields.Add("OTHER_MONEY", typeof(int));
            purchaseApplyFields.Add("PURCHASE_KIND_NO", typeof(string));
            purchaseApplyFields.Add("SUPPLY_ORG_ID", typeof(string));
            purchaseApplyFields.Add("GOODS_ATTR_NO", typeof(string));
            purchaseApplyFields.Add("UNIT_TYPE_CODE", typeof(string));
            purchaseApplyFields.Add("UNIT_SCOPE_CODE", typeof(string));
            purchaseApplyFields.Add("AGENT_ORG_ID", typeof(string));
            purchaseApplyFields.Add("PLAN_PURCHASE_DATE", typeof(DateTime));
            purchaseApplyFields.Add("PURCHASER_ORG_ID", typeof(string));
            purchaseApplyFields.Add("PURCHASER_ORG_NM", typeof(string));
            purchaseApplyFields.Add("APPLY_PROJNM", typeof(string));
            purchaseApplyFields.Add("APPLY_TYPE", typeof(string));
            purchaseApplyFields.Add("ITEM_UNIT", typeof(string));

            purchaseApply.Add("T_3_Purchase_Apply", purchaseApplyFields);

            return purchaseApply;
        }

        /// <summary>
        /// 初始化采购品目表
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniPurchasePlanItemTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> purchasePlanItem = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Nine columns. PUR_ITEM_TOTAL_PRICE and PUR_ITEM_NUM are int, CREATE_DATE is
            // DateTime, and APPLY_ID together with APPLY_ID_ITEM_ID are the string link columns.
            IDictionaryManager<string, Type> purchasePlanItemFields = new SortedListManager<string, Type>();
            purchasePlanItemFields.Add("UUID", typeof(string));
            purchasePlanItemFields.Add("PUR_ITEM_TOTAL_PRICE", typeof(int));
            purchasePlanItemFields.Add("PUR_ITEM_NUM", typeof(int));
            purchasePlanItemFields.Add("CREATE_DATE", typeof(DateTime));
            purchasePlanItemFields.Add("APPLY_ID", typeof(string));
            purchasePlanItemFields.Add("PUR_ITEM_NAME", typeof(string));
            purchasePlanItemFields.Add("PUR_ITEM_VERSION", typeof(string));
            purchasePlanItemFields.Add("PUR_ITEM_CODE", typeof(string));
            purchasePlanItemFields.Add("APPLY_ID_ITEM_ID", typeof(string));

            purchasePlanItem.Add("T_3_PURCHASE_PLAN_ITEM", purchasePlanItemFields);

            return purchasePlanItem;
        }

        /// <summary>
        /// 修改文件信息表
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniVieAlterFileTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> vieAlterFile = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Nine columns recording a change: old and new content, reason, user and file are
            // strings, and ALTER_TIME is the only DateTime.
            IDictionaryManager<string, Type> vieAlterFileFields = new SortedListManager<string, Type>();
            vieAlterFileFields.Add("UUID", typeof(string));
            vieAlterFileFields.Add("PROJ_ID", typeof(string));
            vieAlterFileFields.Add("PACKGROUP_ID", typeof(string));
            vieAlterFileFields.Add("OLD_CONTENT", typeof(string));
            vieAlterFileFields.Add("NEW_CONTENT", typeof(string));
            vieAlterFileFields.Add("ALTER_REASON", typeof(string));
            vieAlterFileFields.Add("ALTER_TIME", typeof(DateTime));
            vieAlterFileFields.Add("ALTER_USER", typeof(string));
            vieAlterFileFields.Add("ALTER_FILE", typeof(string));

            vieAlterFile.Add("T_3_Vie_Alter_File", vieAlterFileFields);

            return vieAlterFile;
        }

        /// <summary>
        /// 初始化初始化开标一览
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniBidOpenListTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> bidOpenList = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // PROVE_MONEY and BIDTENDER_TOTAL are int. The table also carries
            // BIDTENDER_TOTAL_ENCRYPT as a separate string column, so both a numeric and a string
            // form of the total appear in one schema.
            IDictionaryManager<string, Type> bidOpenListFields = new SortedListManager<string, Type>();
            bidOpenListFields.Add("UUID", typeof(string));
            bidOpenListFields.Add("BIDOPEN_LIST_ID", typeof(string));
            bidOpenListFields.Add("PROJ_ID", typeof(string));
            bidOpenListFields.Add("PACKGROUP_ID", typeof(string));
            bidOpenListFields.Add("SUPPLY_NM", typeof(string));
            bidOpenListFields.Add("SUPPLY_CONTACT", typeof(string));
            bidOpenListFields.Add("SUPPLY_TEL", typeof(string));
            bidOpenListFields.Add("PROVE_MONEY", typeof(int));
            bidOpenListFields.Add("BIDTENDER_STATE", typeof(string));
            bidOpenListFields.Add("BIDTENDER_TOTAL", typeof(int));
            bidOpenListFields.Add("SUPPLY_ID", typeof(string));
            bidOpenListFields.Add("BIDTENDER_TOTAL_ENCRYPT", typeof(string));

            // The nineteenth entry appended by the constructor, registered under
            // "T_3_BidOpen_List".
            bidOpenList.Add("T_3_BidOpen_List", bidOpenListFields);

            return bidOpenList;
        }

        /// <summary>
        /// 初始化专家预审表
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniExpertCompareResultTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string,Type>>  expertPres = new SortedListManager<string, IDictionaryManager< string,Type>>();

            // Thirteen columns, all strings, including the gender, ID-card, account and flag
            // columns such as IF_GROUP_LEADER.
            IDictionaryManager<string, Type> expertPresFields = new SortedListManager<string, Type>();
            expertPresFields.Add("UUID", typeof(string));
            expertPresFields.Add("EXPERT_ID", typeof(string));
            expertPresFields.Add("PROJ_ID", typeof(string));
            expertPresFields.Add("EXPERTAPPLY_ID", typeof(string));
            expertPresFields.Add("EXPERT_NM", typeof(string));
            expertPresFields.Add("EXPERT_GENDER", typeof(string));
            expertPresFields.Add("IDCARD_NO", typeof(string));
            expertPresFields.Add("EXPERT_TEL", typeof(string));
            expertPresFields.Add("EXPERT_ACCOUNT", typeof(string));
            expertPresFields.Add("EXPERT_PWD", typeof(string));
            expertPresFields.Add("RECE_STATE", typeof(string));
            expertPresFields.Add("PACKGROUP_ID", typeof(string));
            expertPresFields.Add("IF_GROUP_LEADER", typeof(string));

            expertPres.Add("T_4_ExpertCompare_Result", expertPresFields);

            return expertPres;
        }

        /// <summary>
        /// 初始化供应商签收表
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniSupplySignTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> supplySign = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Seven columns. SIGN_DATE is DateTime, and Remarks is the one mixed-case key among
            // upper-case keys, so lookups into this map must use that exact spelling.
            IDictionaryManager<string, Type> signFields = new SortedListManager<string, Type>();

            signFields.Add("UUID", typeof(string));
            signFields.Add("SUPPLY_ID", typeof(string));
            signFields.Add("PROJ_ID", typeof(string));
            signFields.Add("SIGN_DATE", typeof(DateTime));
            signFields.Add("SIGN_STATE", typeof(string));
            signFields.Add("PACKGROUP_ID", typeof(string));
            signFields.Add("Remarks", typeof(string));

            supplySign.Add("T_4_Supply_Sign", signFields);

            return supplySign;
        }

         /// <summary>
        /// 初始化标前答疑
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniBidTenderReceTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> bidTenderRece = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Eight columns. RES_DATE is the only DateTime, and the pack-group key uses the
            // PACKAGEGROUP_ID spelling shared with T_4_BidTender_File.
            IDictionaryManager<string, Type> bidTenderReceTableFields = new SortedListManager<string, Type>();

            bidTenderReceTableFields.Add("UUID", typeof(string));
            bidTenderReceTableFields.Add("RECE_ID", typeof(string));
            bidTenderReceTableFields.Add("PROJ_ID", typeof(string));
            bidTenderReceTableFields.Add("PACKAGEGROUP_ID", typeof(string));
            bidTenderReceTableFields.Add("FILE_ID", typeof(string));
            bidTenderReceTableFields.Add("SUPPLY_ID", typeof(string));
            bidTenderReceTableFields.Add("RECE_CONTENT", typeof(string));
            bidTenderReceTableFields.Add("RES_DATE", typeof(DateTime));

            bidTenderRece.Add("T_3_BidTender_Rece", bidTenderReceTableFields);

            return bidTenderRece;
        }

        /// <summary>
        /// 初始化代理机构
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniAgentTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> agentTable = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Three string columns, tied with T_4_Sche_Exec_Scope for the smallest schema in the
            // catalogue.
            IDictionaryManager<string, Type> agentTableFields = new SortedListManager<string, Type>();

            agentTableFields.Add("UUID", typeof(string));
            agentTableFields.Add("ORG_ID", typeof(string));
            agentTableFields.Add("AGENT_NM", typeof(string));
          
            agentTable.Add("T_1_Agent", agentTableFields);

            return agentTable;
        }

        /// <summary>
        /// 初始化实施安排
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniImplScheTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> implScheTable = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // The local for the column map reuses the name from the agent builder, but it is a new
            // local map. Its nineteen columns go only into "T_4_Impl_Sche".
            IDictionaryManager<string, Type> agentTableFields = new SortedListManager<string, Type>();

            agentTableFields.Add("UUID", typeof(string));
            agentTableFields.Add("SCHE_ID", typeof(string));
            agentTableFields.Add("SCHE_NM", typeof(string));
            agentTableFields.Add("FILE_ID", typeof(string));
            agentTableFields.Add("QUA_AUDIT_RULE", typeof(string));
            agentTableFields.Add("PACT_URL", typeof(string));
            agentTableFields.Add("INSPECT_CHECK_RULE", typeof(string));
            agentTableFields.Add("AGENT_QUA_REQ", typeof(string));
            // PACT_DATE_BEGIN, PACT_DATE_END and EST_DATE are the three DateTime columns; the
            // rule, URL and contact columns are strings.
            agentTableFields.Add("PACT_DATE_BEGIN", typeof(DateTime));
            agentTableFields.Add("PACT_DATE_END", typeof(DateTime));
            agentTableFields.Add("SCHE_URL", typeof(string));
            agentTableFields.Add("BIDCONFIRM_RULE", typeof(string));
            agentTableFields.Add("OTHER_REQ", typeof(string));
            agentTableFields.Add("EST_ORG_ID", typeof(string));
            agentTableFields.Add("EST_DATE", typeof(DateTime));
            agentTableFields.Add("AUDIT_STATE", typeof(string));
            agentTableFields.Add("EST_USER_ID", typeof(string));
            agentTableFields.Add("SCHE_CONTACT", typeof(string));
            agentTableFields.Add("SCHE_CONTACT_MOBILE", typeof(string));

            implScheTable.Add("T_4_Impl_Sche", agentTableFields);

            return implScheTable;
        }

        /// <summary>
        /// 初始化采购文件附件信息表
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniPurchaseFileAttachTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> purFileAttachTable = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Nine columns, where CREATE_TIME is DateTime. The creator column is spelled
            // CREATER_ID here and in T_3_Bail_Rec, while most other schemas use CREATE_ID.
            IDictionaryManager<string, Type> purFileAttachTableFields = new SortedListManager<string, Type>();

            purFileAttachTableFields.Add("UUID", typeof(string));
            purFileAttachTableFields.Add("PURCHASEFILE_ATTACH_ID", typeof(string));
            purFileAttachTableFields.Add("PROJ_ID", typeof(string));
            purFileAttachTableFields.Add("PURCHASEFILE_NM", typeof(string));
            purFileAttachTableFields.Add("PURCHASEFILE_ATTACH", typeof(string));
            purFileAttachTableFields.Add("CREATER_ID", typeof(string));
            purFileAttachTableFields.Add("CREATE_TIME", typeof(DateTime));
            purFileAttachTableFields.Add("PURCHASEFILE_ID", typeof(string));
            purFileAttachTableFields.Add("PURCHASEFILE_ATTACH_ALL", typeof(string));

            purFileAttachTable.Add("T_3_PURCHASE_FILE_ATTACH", purFileAttachTableFields);

            return purFileAttachTable;
        }

        /// <summary>
        /// 初始化交款记录表
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniBailRecTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> BailRecTable = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Eight columns. IF_PAY is a string flag rather than a bool, and CREATE_TIME is
            // DateTime.
            IDictionaryManager<string, Type> BailRecTableFields = new SortedListManager<string, Type>();
            BailRecTableFields.Add("UUID", typeof(string));
            BailRecTableFields.Add("PAY_ID", typeof(string));
            BailRecTableFields.Add("SUPPLY_ID", typeof(string));
            BailRecTableFields.Add("PROJ_ID", typeof(string));
            BailRecTableFields.Add("PACKGROUP_ID", typeof(string));
            BailRecTableFields.Add("IF_PAY", typeof(string));
            BailRecTableFields.Add("CREATER_ID", typeof(string));
            BailRecTableFields.Add("CREATE_TIME", typeof(DateTime));

            BailRecTable.Add("T_3_Bail_Rec", BailRecTableFields);

            return BailRecTable;
        }
              
        /// <summary>
        /// 初始化开标信封
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniBidCallLetterTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> bidcallLetter = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // BIDOPENING_NUMBER and LOWEST_NUMBER are strings, not numeric types. BIDOPENING_DATE
            // is the only DateTime among the seven columns.
            IDictionaryManager<string, Type> bidcallLetterTableTableFields = new SortedListManager<string, Type>();
            bidcallLetterTableTableFields.Add("UUID", typeof(string));
            bidcallLetterTableTableFields.Add("ENVELOPE_ID", typeof(string));
            bidcallLetterTableTableFields.Add("PROJ_ID", typeof(string));
            bidcallLetterTableTableFields.Add("BIDOPENING_NUMBER", typeof(string));
            bidcallLetterTableTableFields.Add("LOWEST_NUMBER", typeof(string));
            bidcallLetterTableTableFields.Add("BIDOPENING_DATE", typeof(DateTime));
            bidcallLetterTableTableFields.Add("BID_CERTSTRING", typeof(string));

            bidcallLetter.Add("T_3_BIDCALL_LETTER", bidcallLetterTableTableFields);

            return bidcallLetter;
        }

        /// <summary>
        /// 初始化执行范围表
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniScheExecScopeTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> scheExecScope = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Three string columns that pair a SCHE_ID with an AREA_ID. AREA_ID is upper case
            // here, whereas the admin-area schema spells its key Area_Id.
            IDictionaryManager<string, Type> scheExecScopeFields = new SortedListManager<string, Type>();
            scheExecScopeFields.Add("UUID", typeof(string));
            scheExecScopeFields.Add("SCHE_ID", typeof(string));
            scheExecScopeFields.Add("AREA_ID", typeof(string));
            
            scheExecScope.Add("T_4_Sche_Exec_Scope", scheExecScopeFields);

            return scheExecScope;
        }

        /// <summary>
        /// 初始化中标条件安排
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniScheItemsTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> scheItems = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Six string columns keyed by SCHE_ID and SCHE_ITEMS_ID. The same two columns also
            // appear in T_4_SCHE_PRICE_LEVEL.
            IDictionaryManager<string, Type> scheItemsFields = new SortedListManager<string, Type>();
            scheItemsFields.Add("UUID", typeof(string));
            scheItemsFields.Add("SCHE_ID", typeof(string));
            scheItemsFields.Add("SCHE_ITEMS_ID", typeof(string));
            scheItemsFields.Add("ITEMS_ID", typeof(string));
            scheItemsFields.Add("TASK_ITEMS_ID", typeof(string));
            scheItemsFields.Add("SERVICE_REQ", typeof(string));

            scheItems.Add("T_4_Sche_Items", scheItemsFields);

            return scheItems;
        }

        /// <summary>
        /// 采购计划项目表
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniProjItemsTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> projItemsTable = new SortedListManager<string, IDictionaryManager<string, Type>>();

            IDictionaryManager<string, Type> projItemsFields = new SortedListManager<string, Type>();
            projItemsFields.Add("UUID", typeof(string));
            projItemsFields.Add("PROJ_ITEMS_ID", typeof(string));
            projItemsFields.Add("ITEMS_NO", typeof(string));
            projItemsFields.Add("PROJ_ID", typeof(string));
            projItemsFields.Add("ITEMS_NM", typeof(string));
            projItemsFields.Add("ITEMS_REQ", typeof(string));
            projItemsFields.Add("PACKGROUP_NO", typeof(string));
            projItemsFields.Add("PACKGROUP_NM", typeof(string));
            projItemsFields.Add("IF_JNQC", typeof(string));
            projItemsFields.Add("IS_DS", typeof(string));
            // PACKNO is typed short, the only short column in the whole catalogue, so values typed
            // by this schema must fit in -32768 to 32767.
            projItemsFields.Add("PACKNO", typeof(short));

            projItemsTable.Add("T_4_Proj_Items", projItemsFields);

            return projItemsTable;
        }

        /// <summary>
        /// 附件表信息
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniAttachFilesTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> attachFiles = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Nine columns. FILE_SIZE is a string rather than a number, and EST_DATE is the only
            // DateTime.
            IDictionaryManager<string, Type> attachFilesFields = new SortedListManager<string, Type>();
            attachFilesFields.Add("UUID", typeof(string));
            attachFilesFields.Add("ATTACH_ID", typeof(string));
            attachFilesFields.Add("BUSINESS_ID", typeof(string));
            attachFilesFields.Add("FILE_NAME", typeof(string));
            attachFilesFields.Add("FILE_PATH", typeof(string));
            attachFilesFields.Add("FILE_TYPE", typeof(string));
            attachFilesFields.Add("FILE_SIZE", typeof(string));
            attachFilesFields.Add("EST_DATE", typeof(DateTime));
            attachFilesFields.Add("EST_PERSON_ID", typeof(string));
           
            // Although this builder is declared late in the class, the constructor appends it
            // eighth, before the bid-tender file schema.
            attachFiles.Add("T_4_Attach_Files", attachFilesFields);

            return attachFiles;
        }

        /// <summary>
        /// 初始化报价单
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniBidTenderSignTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> bidTender = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Twenty-one columns. SIGN_DATE is the only DateTime, and the flags IF_ORIGINAL,
            // IF_QUA_PASS, IF_BIDCONFIRM and IF_SMB are strings.
            IDictionaryManager<string, Type> bidTenderFields = new SortedListManager<string, Type>();
            bidTenderFields.Add("UUID", typeof(string));
            bidTenderFields.Add("SIGN_ID", typeof(string));
            bidTenderFields.Add("PROJ_ID", typeof(string));
            bidTenderFields.Add("SIGN_DATE", typeof(DateTime));
            bidTenderFields.Add("SUPPLY_ID", typeof(string));
            bidTenderFields.Add("SUPPLY_NM", typeof(string));
            bidTenderFields.Add("IF_ORIGINAL", typeof(string));
            bidTenderFields.Add("PROJ_ITEMS_ID", typeof(string));
            bidTenderFields.Add("ITEM_NO", typeof(string));
            bidTenderFields.Add("BIDTENDER_BRAND_NM", typeof(string));
            bidTenderFields.Add("BIDTENDER_BRAND_ID", typeof(string));
            bidTenderFields.Add("CONTACT_NM", typeof(string));
            bidTenderFields.Add("CONTACT_TEL", typeof(string));
            bidTenderFields.Add("BIDTENDER_STATE", typeof(string));
            bidTenderFields.Add("IF_QUA_PASS", typeof(string));
            bidTenderFields.Add("IF_BIDCONFIRM", typeof(string));
            // BIDTENDER_TOTAL_ENCRYPT is a string here, matching the same-named columns in
            // T_3_BidOpen_List and T_4_BIDTENDER_DISCOUNT.
            bidTenderFields.Add("BIDTENDER_TOTAL_ENCRYPT", typeof(string));
            bidTenderFields.Add("FILE_ID", typeof(string));
            bidTenderFields.Add("IF_SMB", typeof(string));
            bidTenderFields.Add("QUA_FILE_ID", typeof(string));
            bidTenderFields.Add("CERT_NO", typeof(string));

            bidTender.Add("T_4_BidTender_Sign", bidTenderFields);

            return bidTender;
        }

        /// <summary>
        /// 初始化格价表
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniSchePriceLevelTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> schePriceLevel = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Seven columns, all strings, including PRICE_UPPER and PRICE_LOWER, so any comparison
            // of these bounds on values typed by this schema is textual unless converted.
            IDictionaryManager<string, Type> priceLevelFields = new SortedListManager<string, Type>();
            priceLevelFields.Add("UUID", typeof(string));
            priceLevelFields.Add("PRICE_LEVEL_ID", typeof(string));
            priceLevelFields.Add("SCHE_ID", typeof(string));
            priceLevelFields.Add("SCHE_ITEMS_ID", typeof(string));
            priceLevelFields.Add("ITEMS_ID", typeof(string));
            priceLevelFields.Add("PRICE_UPPER", typeof(string));
            priceLevelFields.Add("PRICE_LOWER", typeof(string));

            schePriceLevel.Add("T_4_SCHE_PRICE_LEVEL", priceLevelFields);

            return schePriceLevel;
        }

        /// <summary>
        /// 优惠表
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniBidTenderDiscountTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> bidTenderDiscount = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Eleven columns. BIDTENDER_DISCOUNT is double, the same Type it has in
            // T_4_ONLINE_ITEMS, and the rest are strings.
            IDictionaryManager<string, Type> bidTenderDiscountFields = new SortedListManager<string, Type>();
            bidTenderDiscountFields.Add("UUID", typeof(string));
            bidTenderDiscountFields.Add("DISCOUNT_INFO_ID", typeof(string));
            bidTenderDiscountFields.Add("SIGN_ID", typeof(string));
            bidTenderDiscountFields.Add("PRICE_LEVEL_ID", typeof(string));
            bidTenderDiscountFields.Add("PROJ_ID", typeof(string));
            bidTenderDiscountFields.Add("PROJ_ITEMS_ID", typeof(string));
            bidTenderDiscountFields.Add("ITEM_NO", typeof(string));
            bidTenderDiscountFields.Add("BIDTENDER_DISCOUNT", typeof(double));
            bidTenderDiscountFields.Add("IF_BIDCONFIRM", typeof(string));
            bidTenderDiscountFields.Add("BIDTENDER_TOTAL_ENCRYPT", typeof(string));
            bidTenderDiscountFields.Add("BIDTENDER_TEMP_ENCRYPT", typeof(string));

            bidTenderDiscount.Add("T_4_BIDTENDER_DISCOUNT", bidTenderDiscountFields);

            return bidTenderDiscount;
        }

        /// <summary>
        /// 初始化审核表
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> IniAuditRecDetialTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> auditRecDetial = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Eight columns with no UUID. This is one of two schemas that lack it, with AUDIT_NO
            // as the first column instead. AUDIT_DATE is the only DateTime.
            IDictionaryManager<string, Type> auditRecDetialFields = new SortedListManager<string, Type>();
            auditRecDetialFields.Add("AUDIT_NO", typeof(string));
            auditRecDetialFields.Add("BUSINESS_ID", typeof(string));
            auditRecDetialFields.Add("PROJ_ID", typeof(string));
            auditRecDetialFields.Add("USER_ID", typeof(string));
            auditRecDetialFields.Add("USER_NM", typeof(string));
            auditRecDetialFields.Add("AUDIT_CONTENT", typeof(string));
            auditRecDetialFields.Add("BUSINESS_STATE", typeof(string));
            auditRecDetialFields.Add("AUDIT_DATE", typeof(DateTime));

            // Registered as "T_4_AUDIT_REC_DETIAL". GetField needs exactly this spelling, apart
            // from letter case, to find the table.
            auditRecDetial.Add("T_4_AUDIT_REC_DETIAL", auditRecDetialFields);

            return auditRecDetial;
        }

        /// <summary>
        /// 初始化在线点选项指标报价
        /// </summary>
        /// <returns></returns>
        private IDictionaryManager<string, IDictionaryManager<string, Type>> OnlineItemsTableFields()
        {
            IDictionaryManager<string, IDictionaryManager<string, Type>> onlineItems = new SortedListManager<string, IDictionaryManager<string, Type>>();

            // Nine columns. WEIGHT is int, BIDTENDER_DISCOUNT is double, and DISCOUNT_INFO_ID
            // shares its column name with the discount table.
            IDictionaryManager<string, Type> onlineItemsFields = new SortedListManager<string, Type>();
            onlineItemsFields.Add("UUID", typeof(string));
            onlineItemsFields.Add("PROJ_ID", typeof(string));
            onlineItemsFields.Add("PROJ_ITEMS_ID", typeof(string));
            onlineItemsFields.Add("ITEMS_NM", typeof(string));
            onlineItemsFields.Add("BIDTENDER_DISCOUNT", typeof(double));
            onlineItemsFields.Add("WEIGHT", typeof(int));
            onlineItemsFields.Add("REMARK", typeof(string));
            onlineItemsFields.Add("DISCOUNT_INFO_ID", typeof(string));
            onlineItemsFields.Add("SUPPLY_ID", typeof(string));
           
            // This is the 35th and final entry of the list.
            onlineItems.Add("T_4_ONLINE_ITEMS", onlineItemsFields);
            return onlineItems;
        }

        /// <summary>
        /// 根据表名获取该表结构
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public IDictionaryManager<string, Type> GetField(string tableName)
        {
            // Lookup is a linear scan in constructor order. For example, GetField("T_3_REQ")
            // lowercases to "t_3_req", compares against the nine names before it, and returns the
            // 20-column map on the tenth.
            foreach (IDictionaryManager<string, IDictionaryManager<string, Type>> table in tables)
            {
                // Each outer map holds one entry, so this inner loop runs once per table. The loop
                // structure would still work if a builder ever added more than one name.
                foreach (KeyValuePair<string, IDictionaryManager<string, Type>> table1 in table.Dictionary)
                {
                    // Both sides are lowercased on every comparison. A null tableName throws
                    // NullReferenceException at the first comparison, because the list is never
                    // empty.
                    if (table1.Key.ToLower().Equals(tableName.ToLower()))
                        return table1.Value;
                }
            }
            // Reached when no table name matches, including for an empty string, since every
            // registered name is non-empty. Callers have to test the result for null before
            // reading columns from it.
            return null;
        }

    }
}
