/*
 * Business-layer wrapper over one DAL_T_1_Purchase_Item instance for the purchase item catalogue,
 * bookmark tables and template files. Most methods hand their arguments straight to the matching
 * DAL method and return its result unchanged. Three kinds of method reshape the data on the way
 * out. GetBookMark_T_3_Proj_Info swaps code values for display text, both GetAllFiles overloads
 * produce display-ready rows, and GetTableForBookMark picks a DAL query by a table flag name.
 * Nothing is kept between calls apart from the DAL object.
 */
using System;
using System.Data;

namespace ZENROVIA.BLL
{
    public class BLL_T_1_Purchase_Item
    {
        /// <summary>
        /// Created with each BLL_T_1_Purchase_Item object and shared by all its methods, so every
        /// DAL call below goes through this one instance.
        /// </summary>
        ZENROVIA.DAL.DAL_T_1_Purchase_Item dal = new ZENROVIA.DAL.DAL_T_1_Purchase_Item();

        /// <summary>
        /// 获取标的物数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetPurchaseItems()
        {
            return dal.GetPurchaseItem();
        }

        /// <summary>
        /// 获取标的物数据中父目录的信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetTopPurchaseItems()
        {
            return dal.GetTopPurchaseItems();
        }

        /// <summary>
        /// 获取当前标的物目录子目录的信息
        /// </summary>
        /// <param name="parent_Purchase_Item_No"></param>
        /// <returns></returns>
        public DataTable GetChildPurchaseItems(string parent_Purchase_Item_No)
        {
            return dal.GetChildPurchaseItems(parent_Purchase_Item_No);
        }

        /// <summary>
        /// 根据采购品目名称获取采购品目码
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetCodeByName(string name)
        {
            return dal.GetCodeByName(name);
        }

        /// <summary>
        /// 批量插入采购品目信息
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="userId"></param>
        /// <param name="NodeName"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public bool BatchInsertData(string fileName, string userId, string NodeName, string date)
        {
            // Returns the DAL's success flag as is; this layer does no checking of the file name,
            // user, node or date strings.
            return dal.BatchInsertData(fileName, userId, NodeName, date);
        }

        /// <summary>
        /// 获取小书签标签和数据的对应表
        /// </summary>
        /// <param name="id"></param>
        /// <returns>书签名字  SQL语句</returns>
        public DataTable GetBookMark(string id)
        {
            return dal.GetBookMark(id);
        }

        /// <summary>
        /// 获取小书签标签和数据的对应表。对应的表由 PKG_PROJ_ID 决定
        /// </summary>
        /// <param name="projID"></param>
        /// <returns></returns>
        public DataTable GetBookMark_T_4_Proj_Info(string projID)
        {
            return dal.GetBookMark_T_4_Proj_Info(projID);
        }

        /// <summary>
        /// 获取小书签标签表--包组进度表
        /// </summary>
        /// <param name="scheId"></param>
        /// <returns></returns>
        public DataTable GetBookMark_T_4_Impl_Sche(string scheId)
        {
            return dal.GetBookMark_T_4_Impl_Sche(scheId);
        }

        /// <summary>
        /// 获取小书签标签--项目表和包组信息表的交集 只读取pkg_proj_id = proj_id
        /// </summary>
        /// <param name="projId"></param>
        /// <returns></returns>
        public DataTable GetookMark_T_4_Proj_Info_And_T_4_Impl_Sche(string projId)
        {
            return dal.GetookMark_T_4_Proj_Info_And_T_4_Impl_Sche(projId);
        }

        /// <summary>
        /// 获取小书签标签和数据的对应表。数据来自 T_3_Proj_Info
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetBookMark_T_3_Proj_Info(string id)
        {
            // Rows are rewritten in place on the table the DAL returned, so the caller gets that
            // same DataTable with two columns turned from codes into display text.
            DataTable dt = dal.GetBookMark_T_3_Proj_Info(id);

            foreach (DataRow dr in dt.Rows)
            {
                // A column is converted only when its text is non-empty; null or DBNull gives an
                // empty string through ToString and is left untouched. A non-empty code is used as
                // the key into CommonParas.PurchaseKind, and the looked-up value replaces the
                // code.
                string pKind = dr["项目信息_采购方式代码"].ToString();

                if (!string.IsNullOrEmpty(pKind))
                {
                    pKind = CommonParas.PurchaseKind[pKind];
                    dr["项目信息_采购方式代码"] = pKind;
                }

                // The organisation form column follows the same rule, looked up in
                // CommonParas.PurchaseEst.
                string pEst = dr["项目信息_采购组织形式"].ToString();

                if (!string.IsNullOrEmpty(pEst))
                {
                    pEst = CommonParas.PurchaseEst[pEst];
                    dr["项目信息_采购组织形式"] = pEst;
                }
            }

            return dt;
        }

        /// <summary>
        /// 获取小书签标签和数据的对应表。数据来自"表格_"
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetTableBookMark(string id)
        {
            return dal.GetTableBookMark(id);
        }

        /// <summary>
        /// 获取文件路径
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetFilesByID(string id)
        {
            return dal.GetFilesByID(id);
        }

        /// <summary>
        /// 获取所有文件（暂时只获取招标文件）
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllFiles(string supplyID)
        {
            // The output table is built fresh with a fixed column order: a bool checkbox column
            // starting false, name, issue date as text, a type label, template id, issuing
            // organisation and an attribute label. The values in Rows.Add below must stay in this
            // column order.
            DataTable dtTemplate = new DataTable();
            dtTemplate.Columns.AddRange(new DataColumn[] 
            { 
                new DataColumn("chk",typeof(bool)),
                new DataColumn("Template_Nm",typeof(string)),
                new DataColumn("Issue_Date",typeof(string)),
                new DataColumn("TemplateType",typeof(string)),
                new DataColumn("Template_Id",typeof(string)),
                new DataColumn("Issue_Org_Id",typeof(string)),             
                new DataColumn("Template_Attr_Code",typeof(string))

            });

            DataTable dt = dal.GetAllFiles(supplyID);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Issue_Date is parsed again and written out through ToShortDateString, so the
                // shown format follows the current culture.
                DateTime date = DateTime.Now;
                DateTime.TryParse(dt.Rows[i]["Issue_Date"].ToString(), out date);

                // The agent name is preferred as the issuing organisation; the row falls back to
                // the Issue_Org_Id value only when AGENT_NM is empty.
                string issueOrgId = dt.Rows[i]["AGENT_NM"].ToString();
                if (string.IsNullOrEmpty(issueOrgId)) issueOrgId = dt.Rows[i]["Issue_Org_Id"].ToString();
                
                // Template_Attr_Code is read as an integer: 0 gives "私有", and any other value
                // gives "公有".
                string attrCode = Convert.ToInt32(dt.Rows[i]["Template_Attr_Code"]) == 0 ? "私有" : "公有";
                // Every row gets the type label "招标文件", whatever its source data holds.
                dtTemplate.Rows.Add(false, dt.Rows[i]["Template_Nm"], date.ToShortDateString(),
                    "招标文件", dt.Rows[i]["Template_Id"], issueOrgId, attrCode);
            }

            return dtTemplate;

        }

        /// <summary>
        /// 获取所有文件（暂时只获取招标文件）
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllFiles(string supplyID, bool isPrivate)
        {
            // Unlike the single-argument overload, this one keeps the DAL's own table and columns
            // and only reformats Issue_Date in place.
            DataTable dt = dal.GetAllFiles(supplyID, isPrivate);

            foreach (DataRow dr in dt.Rows)
            {
                object issue_Date = dr["Issue_Date"];
                // Null, DBNull and empty-string dates are skipped. Any other value goes through
                // Convert.ToDateTime and is written back as yyyy-MM-dd, so a value with a time
                // part is cut to its date.
                if (issue_Date != null && issue_Date != DBNull.Value && !issue_Date.Equals(string.Empty))
                {
                    dr["Issue_Date"] = Convert.ToDateTime(issue_Date).ToString("yyyy-MM-dd");
                }
            }

            return dt;
        }

        /// <summary>
        /// 获取表格的数据
        /// </summary>
        /// <param name="tableFlagName">表格的名字</param>
        /// <param name="projID"></param>
        /// <returns></returns>
        public DataTable GetTableForBookMark(string tableFlagName, string projID)
        {
            // The DAL query is chosen by the exact bookmark table name, and each case passes
            // projID on unchanged. Any name not listed, null included, returns null rather than an
            // empty table, so callers must check for null.
            switch (tableFlagName)
            {
                case "表格_采购需求":
                    return dal.Proj_PackGroup_Req(projID);
                case "表格_评审指标":
                    return dal.Proj__PackGroup_BidEva_Sche_Rating_Quota(projID);
                case "表格_评审方法":
                    return dal.Proj__PackGroup_BidEva_Sche(projID);
                case "表格_包组信息":
                    return dal.Proj_PackGroup(projID);
                default:
                    return null;
            }
        }

    }
}
