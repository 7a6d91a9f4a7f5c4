/*
 * Holds the database table names used by the download classes, along with helpers that build table
 * lists and a name-to-label map. The constants fall into three groups: shared base tables,
 * e-commerce tables and traditional procurement tables. SetAll and SetTable both clear and refill
 * one static list and return that same instance, so any caller holding an earlier result sees it
 * replaced by the latest call. GetEntityTableNameList, by contrast, builds a new map on each call.
 */
using System.Collections.Generic;

namespace Off_Line_Tools.PubControl.Download
{
    public class DownloadTable
    {
        #region 公共表
        /// <summary>
        /// 采购品目
        /// </summary>
        public const string PurchaseItemTable = "T_1_Purchase_Item";
        /// <summary>
        /// 地域划分
        /// </summary>
        public const string AdminAreaTable = "T_1_Admin_Area";
        /// <summary>
        /// 采购文件模板
        /// </summary>
        public const string TemplateTable = "T_1_Template";
        #endregion
        #region 电商表
        /// <summary>
        /// 项目信息
        /// </summary>
        public const string ProjInfoTable = "T_4_Proj_Info";
        /// <summary>
        /// 实施方案
        /// </summary>
        public const string ImplScheTable = "T_4_Impl_Sche";
        /// <summary>
        /// 实施方案执行范围
        /// </summary>
        public const string ScheExecScopeTable = "T_4_Sche_Exec_Scope";
        /// <summary>
        /// 实施方案品目配置
        /// </summary>
        public const string ScheItemsTable = "T_4_Sche_Items";
        /// <summary>
        /// 招投标项目品目信息
        /// </summary>
        public const string ProjItemsTable = "T_4_Proj_Items";
        /// <summary>
        /// 附件表
        /// </summary>
        public const string AttachFilesTable = "T_4_Attach_Files";
        /// <summary>
        /// 评审指标
        /// </summary>
        public const string RatingQuotaTable = "T_4_Rating_Quota";
        /// <summary>
        /// 投标文件
        /// </summary>
        public const string BidTenderFileTable = "T_4_BidTender_File";
        /// <summary>
        /// 供应商签到信息
        /// </summary>
        public const string BidTenderSignTable = "T_4_BidTender_Sign";

        /// <summary>
        /// 价格区间
        /// </summary>
        public const string SchePriceLevelTable = "T_4_Sche_Price_Level";

        /// <summary>
        /// 投标优惠率
        /// </summary>
        public const string BidTenderDiscount = "T_4_BidTender_Discount";
        /// <summary>
        /// 专家抽取结果
        /// </summary>
        public const string ExpertCompareResultTable = "T_4_ExpertCompare_Result";
        /// <summary>
        /// 电商包品目明细表
        /// </summary>
        public const string OnlineItems = "T_4_ONLINE_ITEMS";
        /// <summary>
        /// 审批记录子表
        /// </summary>
        public const string AuditRecDetialTable = "T_4_AUDIT_REC_DETIAL";
        #endregion

        #region 传统表
        /// <summary>
        /// 供应商报名
        /// </summary>
        public const string BidSignupTable = "T_3_BID_SIGNUP";
       /// <summary>
       /// 包组一览信息
       /// </summary>
        public const string PackgroupTable = "T_3_PackGroup_Info";
        /// <summary>
        /// 采购需求
        /// </summary>
        public const string ReqTable = "T_3_Req";
        /// <summary>
        /// 供应商 
        /// </summary>
        public const string SupplyTable = "T_1_Supply";
        /// <summary>
        /// 采购文件基本信息
        /// </summary>
        public const string PurchaseFileInfoTable = "T_3_Purchase_File_Info";
        /// <summary>
        /// 采购文件分册信息
        /// </summary>
        public const string PurchaseFileVolumeTable = "T_3_Purchase_File_Volume";
        /// <summary>
        /// 采购任务
        /// </summary>
        public const string PurchaseTaskTable = "T_3_Purchase_Task";
        /// <summary>
        /// 采购申请
        /// </summary>
        public const string PurchaseApplyTable = "T_3_Purchase_Apply";
        /// <summary>
        /// 采购申请条目
        /// </summary>
        public const string PurchasePlanItemTable = "T_3_PURCHASE_PLAN_ITEM";
        /// <summary>
        /// 谈判文件变更
        /// </summary>
        public const string VieAlterFileTable = "T_3_Vie_Alter_File";
        /// <summary>
        /// 开标一览表
        /// </summary>
        public const string BidOpenListTable = "T_3_BidOpen_List";
        /// <summary>
        /// 供应商签到
        /// </summary>
        public const string SupplySignTable = "T_3_Supply_Sign";
        /// <summary>
        /// 投标回执
        /// </summary>
        public const string BidTenderReceTable = "T_3_BidTender_Rece";
        /// <summary>
        /// 代理机构
        /// </summary>
        public const string AgentTable = "T_1_Agent";
        /// <summary>
        /// 评审方法
        /// </summary>
        public const string BidEvaScheTable = "T_3_BidEva_Sche";
        /// <summary>
        /// 采购文件关联表
        /// </summary>
        public const string PurchaseFileAttach = "T_3_Purchase_File_Attach";
        /// <summary>
        /// 保证金缴纳记录表
        /// </summary>
        public const string BailRec = "T_3_Bail_Rec";
        /// <summary>
        /// 招标信封表
        /// </summary>
        public const string BidCallLetter = "T_3_BIDCALL_LETTER";
        #endregion

        /// <summary>
        /// Every SetAll and SetTable call shares this list. For example, creating DownloadData01
        /// fills it with five names, and creating DownloadData02 afterwards replaces them with
        /// nine. The list the first object got back then holds nine names, while that object's
        /// LoadTableCount still reads 5.
        /// </summary>
        static IList<string> tables = new List<string>();

        /// <summary>
        /// 设置获取全部数据
        /// </summary>
        /// <returns></returns>
        public static IList<string> SetAll()
        {
            // Clearing first makes the result exactly the 27 names added below, with nothing left
            // over from an earlier SetTable call.
            tables.Clear();
            // The full set leaves out AdminAreaTable, ScheExecScopeTable, ScheItemsTable,
            // ProjItemsTable, SchePriceLevelTable, BidTenderDiscount, BidTenderSignTable and
            // AuditRecDetialTable.
            tables.Add(ProjInfoTable);
            tables.Add(PackgroupTable);
            tables.Add(PurchaseItemTable);
            tables.Add(BidEvaScheTable);
            tables.Add(RatingQuotaTable);
            tables.Add(TemplateTable);
            tables.Add(AttachFilesTable);
            tables.Add(BidTenderFileTable);
            tables.Add(ReqTable);
            tables.Add(BidSignupTable);
            tables.Add(SupplyTable);
            tables.Add(PurchaseFileInfoTable);
            tables.Add(PurchaseFileVolumeTable);
            tables.Add(PurchaseTaskTable);
            tables.Add(PurchaseApplyTable);
            tables.Add(PurchasePlanItemTable);
            tables.Add(VieAlterFileTable);
            tables.Add(BidOpenListTable);
            tables.Add(ExpertCompareResultTable);
            tables.Add(SupplySignTable);
            tables.Add(BidTenderReceTable);
            tables.Add(AgentTable);
            tables.Add(ImplScheTable);
            tables.Add(PurchaseFileAttach);
            tables.Add(BailRec);
            tables.Add(BidCallLetter);
            tables.Add(OnlineItems);
            return tables;
        }

        /// <summary>
        /// 设置获取部分数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static IList<string> SetTable(params string[] tableName)
        {
            // The arguments keep their order and any duplicates. No arguments gives an empty list.
            // An explicit null array makes the foreach throw NullReferenceException, but only
            // after the list has already been cleared.
            tables.Clear();
            foreach (var t in tableName)
            {
                tables.Add(t);
            }
            // The returned reference is the static list itself, not a copy, so the next SetTable
            // or SetAll call changes its contents.
            return tables;
        }

        /// <summary>
        /// 获取实体类型
        /// </summary>
        /// <returns>实体表类型集合</returns>
        public static TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string>
                                                                        GetEntityTableNameList()
        {
            // Each call makes a new SortedListManager with 35 entries, keyed by table name, with a
            // Chinese display label as each value.
            TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string>
                    list = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();
            #region 本地存储表
            list.Add(PurchaseItemTable, "采购品目");
            list.Add(AdminAreaTable, "地域划分");
            list.Add(TemplateTable, "采购文件模板");
            #endregion

            #region 电商存储表
            list.Add(ProjInfoTable, "项目信息");
            list.Add(ImplScheTable, "实施方案");
            list.Add(ScheExecScopeTable, "实施方案执行范围");
            list.Add(ScheItemsTable, "实施方案品目配置");
            list.Add(ProjItemsTable,"招投标项目品目信息");
            list.Add(AttachFilesTable, "附件表");
            list.Add(RatingQuotaTable, "评审指标");
            list.Add(BidTenderDiscount, "投标优惠率");
            list.Add(ExpertCompareResultTable, "专家抽取结果");
            // This key has no constant. It also differs from SupplySignTable, which is
            // T_3_Supply_Sign.
            list.Add("T_4_Supply_Sign", "供应商签到信息");
            list.Add(BidTenderSignTable, "供应商报名信息表");
            list.Add(SchePriceLevelTable, "价格区间");
            // This key and the one after it are spelled in mixed case, while the
            // AuditRecDetialTable and OnlineItems constants are upper case. Whether a lookup by
            // constant matches them depends on how the manager compares keys.
            list.Add("T_4_Audit_Rec_Detial", "审批记录子表");
            list.Add("T_4_Online_Items", "电商包品目明细表");
            #endregion

            #region 传统存储表
            list.Add(PackgroupTable, "包组信息");
            list.Add(BidEvaScheTable, "评审方法");
            // This key is the T_3 name, while the BidTenderFileTable constant used by SetAll is
            // T_4_BidTender_File.
            list.Add("T_3_BidTender_File", "投标文件");
            list.Add(ReqTable, "采购需求");
            list.Add(BidSignupTable, "供应商报名");
            list.Add(SupplyTable, "供应商");
            list.Add(PurchaseFileInfoTable, "采购文件基本信息");
            list.Add(PurchaseFileVolumeTable, "采购文件分册信息");
            list.Add(PurchaseTaskTable, "采购任务信息");
            list.Add(PurchaseApplyTable, "采购申请");
            list.Add(PurchasePlanItemTable, "采购申请条目");
            list.Add(VieAlterFileTable, "谈判文件变更");
            list.Add(BidOpenListTable, "开标一览表");
            list.Add(BidTenderReceTable, "投标回执");
            list.Add(AgentTable, "代理机构");
            list.Add(PurchaseFileAttach, "采购文件关联表");
            list.Add(BailRec, "保证金缴纳记录表");
            list.Add(BidCallLetter, "招标信封");
            #endregion
            // The map is returned as the IDictionaryManager interface, so callers see only that
            // type.
            return list;
        }
    } 
}
