/*
 * Builds SQL text for the purchase-item catalogue, for template-file records and for flattened
 * "bookmark" tables of project data, and runs it through the DataAccess member inherited from
 * DalBase. Each string argument is passed through the private SqlText helper before it is placed
 * inside a quoted SQL literal. Query methods return the first table of the result, and
 * GetCodeByName returns a scalar. BatchInsertData writes T_1_Template rows, which GetFilesByID and
 * both GetAllFiles overloads later read by Issue_Org_Id or Template_Attr_Code. The bookmark
 * queries rename each column to a two-part label, and those labels become the column names of the
 * returned table.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ZENROVIA.CommClass;

namespace ZENROVIA.DAL
{
	/// <summary>
	/// 数据访问类:DAL_T_1_Purchase_Item
	/// </summary>
    public class DAL_T_1_Purchase_Item : DalBase
	{

        /// <summary>
        /// 获取所有数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetPurchaseItem()
        {
            // Returns every column of every catalogue row. There is no filter and no ORDER BY, so
            // the row order is whatever the database returns.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM T_1_Purchase_Item ");
            // Only the first table of the returned set is used. Every query below follows the same
            // pattern.
            return DataAccess.ExecuteDataset(strSql.ToString()).Tables[0];
        }
        
        /// <summary>
        /// 获取前三个父品目ABC
        /// </summary>
        /// <returns>前三个父品目ABC</returns>
        public DataTable GetTopPurchaseItems()
        {
            // The three codes are fixed literals, so only rows whose Purchase_Item_No is exactly
            // A, B or C come back, sorted in that order. If a code has no row, the table simply
            // has fewer rows.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * ");
            strSql.Append(" FROM T_1_Purchase_Item a WHERE ");
            strSql.Append("a.Purchase_Item_No IN ('A','B','C') ORDER BY a.Purchase_Item_No ");
            return DataAccess.ExecuteDataset(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 根据上级节点获取子节点
        /// </summary>
        /// <param name="parent_Purchase_Item_No">父品目编号</param>
        /// <returns>子品目表</returns>
        public DataTable GetChildPurchaseItems(String parent_Purchase_Item_No)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * ");
            strSql.Append(" FROM T_1_Purchase_Item ");
            // With a null or empty parent code nothing follows the FROM clause, so the whole table
            // comes back unsorted, the same as GetPurchaseItem. Otherwise only the direct children
            // of that parent are returned, sorted by code. The FROM text ends in a space, which
            // keeps "WHERE" separated from the table name.
            if (!string.IsNullOrEmpty(parent_Purchase_Item_No))
                strSql.AppendFormat("WHERE Parent_Purchase_Item_No = '{0}' ORDER BY Purchase_Item_No ASC", SqlText(parent_Purchase_Item_No));
            return DataAccess.ExecuteDataset(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 根据商品的名称获取商品的编码
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetCodeByName(string name)
        {
            // Looks up an item's code by an exact match on its name. The name is quoted through
            // SqlText like every other argument.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Purchase_Item_No ");
            strSql.Append(" FROM T_1_Purchase_Item ");
            strSql.AppendFormat(" where Purchase_Item_Nm = '{0}'", SqlText(name));
            // This is a reference cast. A null result stays null, but a result that is not a
            // string, such as DBNull, makes the cast throw InvalidCastException.
            return  (string)(DataAccess.ExecuteScalar(strSql.ToString()));
        }

        /// <summary>
        /// 将数据插入模板表
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="userId">上传机构Id</param>
        /// <param name="date">日期</param>
        /// <returns>是否插入成功</returns>
        public Boolean BatchInsertData(string fileName, string userId, string NodeName, string date)
        {
            try
            {
                // Starts as false, so an insert that affects zero rows reports failure instead of
                // throwing.
                Boolean isSussceed = false;
                // The five columns are listed in the same order as the values appended below.
                // Changing one list without the other would put values into the wrong columns.
                string sql = "insert into T_1_Template(Template_Kind_Code,Template_Nm,Issue_Org_Id,ItemCode,Issue_Date) values(";
                // The template kind is always the fixed text '采购文件模板'. The node name is stored in
                // ItemCode, and the date is stored as the text passed in, so its format is
                // whatever the caller sends. Template_Scope is not set here; GetFilesByID
                // filters on Issue_Org_Id.
                sql += "'采购文件模板','" + SqlText(fileName) + "','" + SqlText(userId) + "','" + SqlText(NodeName) + "','" + SqlText(date) + "')";
                // Any affected-row count of one or more counts as success.
                if (this.DataAccess.ExecuteNonQuery(sql) >= 1)
                {
                    isSussceed = true;
                }
                return isSussceed;
           }
            catch
            {

                // The bare throw rethrows the original exception with its stack trace. Callers
                // therefore see database errors unchanged, because this block adds no handling of
                // its own.
                throw;
            }
        }
               
        /// <summary>
        /// 根据机构ID显示上传的文件记录
        /// </summary>
        /// <param name="id">传入的机构ID</param>
        public DataTable GetFilesByID(string id)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns only the name, date and id of each matching template. An id that matches
            // nothing gives an empty table.
            strSql.Append("select Template_Nm,Issue_Date,Template_Id ");
            // This filters on Issue_Org_Id, as GetAllFiles does, so it finds the rows uploaded by
            // this organisation.
            strSql.AppendFormat(" FROM T_1_Template where Issue_Org_Id = '{0}'",  SqlText(id) );
            return DataAccess.ExecuteDataset(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 根据供应商ID获取所有文件
        /// </summary>
        /// <param name="supplyID">供应商ID</param>
        /// <returns></returns>
        public DataTable GetAllFiles(string supplyID)
        {
            StringBuilder strSql = new StringBuilder();
            // The left join keeps templates whose Issue_Org_Id has no row in T_1_Agent, and
            // AGENT_NM is null for those. If one ORG_ID had several agent rows, each template
            // would appear once per agent row.
            strSql.Append("select t.Template_Id,t.Template_Nm,t.Issue_Date,t.Issue_Org_Id,t.Template_Attr_Code,a.AGENT_NM from T_1_Template t left join T_1_Agent a on t.Issue_Org_Id=a.ORG_ID ");
            strSql.AppendFormat("where t.Issue_Org_Id = '{0}'", SqlText(supplyID));
            return DataAccess.ExecuteDataset(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 根据供应商ID和是否私有获取文件
        /// </summary>
        /// <param name="supplyID"></param>
        /// <param name="isPrivate"></param>
        /// <returns></returns>
        public DataTable GetAllFiles(string supplyID, Boolean isPrivate)
        {
            // A private request maps to attribute code "0" and a shared one to "1". The value is a
            // fixed literal, so it is not passed through SqlText. Unlike the one-argument
            // overload, this query has no agent join and no AGENT_NM column.
            string attr = isPrivate ? "0" : "1";
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select t.Template_Id,t.Template_Nm,t.Issue_Date,t.Issue_Org_Id,t.Template_Attr_Code from T_1_Template t ");
            // Only the private branch filters by organisation. For example, GetAllFiles("X", true)
            // returns X's templates with code '0'. GetAllFiles("X", false) returns every template
            // with code '1' from any organisation, and supplyID is not used at all.
            if (isPrivate)
                strSql.AppendFormat("where t.Issue_Org_Id = '{0}' and t.Template_Attr_Code='{1}'", SqlText(supplyID), attr);
            else
                strSql.AppendFormat("where t.Template_Attr_Code='{0}'", attr);
            return DataAccess.ExecuteDataset(strSql.ToString()).Tables[0];
        }
        /// <summary>
        /// 获得书签项目信息T_3_Proj_Info
        /// </summary>
        /// <param name="strProjID"></param>
        /// <returns></returns>
        public DataTable GetBookMark_T_3_Proj_Info(string strProjID)
        {
            // Selects project rows by Proj_Id from T_3_Proj_Info and renames each column to its
            // bookmark label. An unknown id gives an empty table, and no other table is joined.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  a.Proj_Id as 项目信息_项目ID,a.Proj_code as 项目信息_项目编号, ");
            strSql.Append("a.Parent_Proj_Id as 项目信息_父项目ID,a.Project_Nm as 项目信息_项目名称,");
            strSql.Append("a.Est_Date as 项目信息_立项日期,a.Leader_Id as 项目信息_负责人ID,");
            strSql.Append("a.Leader_Nm as 项目信息_负责人姓名,a.Leader_Tel as 项目信息_电话号码,");
            strSql.Append("a.PurchaseEst as 项目信息_采购组织形式,a.Purchase_Kind_Code as 项目信息_采购方式代码,");
            strSql.Append("a.If_Over as 项目信息_是否终止,a.Over_Info as 项目信息_终止原因,");
            strSql.Append("a.Over_Date as 项目信息_终止日期,a.Purchaser_Nm as 项目信息_采购单位名称,");
            strSql.Append("a.Purchaser_Id as 项目信息_采购单位ID,a.Create_Id as 项目信息_创建人ID,");
            strSql.Append("a.Create_Org_Id as 项目信息_创建人机构ID,a.Create_Time as 项目信息_创建时间,a.Proj_State as 项目信息_项目状态 ");
            strSql.Append(" from T_3_Proj_Info as a");
            strSql.AppendFormat(" where a.Proj_Id ='{0}'", SqlText(strProjID));
            return DataAccess.ExecuteDataset(strSql.ToString()).Tables[0];
        }
        /// <summary>
        /// 获得书签项目信息T_4_Proj_Info
        /// </summary>
        /// <param name="projID"></param>
        /// <returns></returns>
        public DataTable GetBookMark_T_4_Proj_Info(string projID)
        {
            // Reads the tender, bid-opening and sign-up date and place fields of one T_4 project.
            // Here Proj_Id gets the label that the T_3 queries give to Proj_code, so the same
            // column name holds different fields depending on which method filled the table.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select a.Proj_Id as 项目信息_项目编号,a.Intra_Proj_Code as 项目信息_集采机构内部项目编号,a.Proj_Nm as 项目信息_项目名称, ");
            strSql.Append("a.BidTender_Begin_Date as 项目信息_投标开始时间,a.BidTender_End_Date as 项目信息_投标结束时间,");
            strSql.Append("a.BidTender_Addr as 项目信息_投标地点,a.BidOpen_Begin_Date as 项目信息_开标时间,");
            strSql.Append("a.BidOpen_Addr as 项目信息_开标地点,a.Sign_begin_date as 项目信息_报名开始时间,");
            strSql.Append("a.Sign_end_date as 项目信息_报名结束时间 ");
            strSql.Append(" from T_4_Proj_Info as a");
            strSql.AppendFormat(" where a.Proj_Id ='{0}'", SqlText(projID));
            return DataAccess.ExecuteDataset(strSql.ToString()).Tables[0];
        }
        /// <summary>
        /// 获得书签实施方案信息T_4_Impl_Sche
        /// </summary>
        /// <param name="scheId"></param>
        /// <returns></returns>
        public DataTable GetBookMark_T_4_Impl_Sche(string scheId)
        {
            // Returns the scheme's fields plus the creating organisation's name from the left
            // join. A scheme whose Est_Org_Id has no agent row still comes back, with that column
            // null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select a.Sche_Nm as 实施方案_实施方案名称,a.File_Id as 实施方案_采购文件名称, ");
            strSql.Append("a.Qua_Audit_Rule as 实施方案_供应商资格,a.Inspect_Check_Rule as 实施方案_监督检查办法,");
            strSql.Append("a.Agent_Qua_Req as 实施方案_代理商资格要求,a.Pact_Date_Begin as 实施方案_协议供货开始日期,");
            strSql.Append("a.Pact_Date_End as 实施方案_协议供货结束日期,a.Sche_Url as 实施方案_实施方案地址,");
            strSql.Append("a.BidConfirm_Rule as 实施方案_中标规则,a.Other_Req as 实施方案_其他事项,");
            strSql.Append("b.AGENT_NM as 实施方案_创建机构,a.Est_Date as 实施方案_创建日期,");
            // The creator column is not read from any table. The value of UserInfo.myUser.UName at
            // call time is quoted and placed in the select list as a constant, so every row
            // carries it. If UName is null, String.Format writes nothing and the column holds an
            // empty string.
            strSql.AppendFormat("'{0}' as 实施方案_创建人,a.Sche_Contact as 实施方案_方案联系人,",SqlText(UserInfo.myUser.UName));
            strSql.Append("a.Sche_Contact_Mobile as 实施方案_方案联系人手机号码 ");
            strSql.Append(" from T_4_Impl_Sche as a left join T_1_Agent b on a.Est_Org_Id = b.ORG_ID ");
            strSql.AppendFormat(" where a.Sche_Id ='{0}'", SqlText(scheId));            
            return DataAccess.ExecuteDataset(strSql.ToString()).Tables[0];
        }
        /// <summary>
        /// 根据项目ID获得项目信息T_4_Proj_Info和实施方案信息T_4_Impl_Sche
        /// </summary>
        /// <param name="projId"></param>
        /// <returns></returns>
        public DataTable GetookMark_T_4_Proj_Info_And_T_4_Impl_Sche(string projId)
        {
            // Puts the T_4 project fields and the fields of its implementation scheme into one row
            // per project. It adds Proj_Leader_Tel but has no contact-mobile column. It also
            // labels Qua_Audit_Rule differently from GetBookMark_T_4_Impl_Sche, so callers must
            // not use the two tables interchangeably.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select a.Proj_Id as 项目信息_项目编号,a.Intra_Proj_Code as 项目信息_集采机构内部项目编号,a.Proj_Nm as 项目信息_项目名称, ");
            strSql.Append("a.BidTender_Begin_Date as 项目信息_投标开始时间,a.BidTender_End_Date as 项目信息_投标结束时间,");
            strSql.Append("a.BidTender_Addr as 项目信息_投标地点,a.BidOpen_Begin_Date as 项目信息_开标时间,");
            strSql.Append("a.BidOpen_Addr as 项目信息_开标地点,a.Sign_begin_date as 项目信息_报名开始时间,");
            strSql.Append("a.Sign_end_date as 项目信息_报名结束时间 ,a.Proj_Leader_Tel as 项目信息_联系电话,");
            strSql.Append(" d.Sche_Nm as 实施方案_实施方案名称,d.File_Id as 实施方案_采购文件名称, ");
            strSql.Append("d.Qua_Audit_Rule as 实施方案_供应商资格要求,d.Inspect_Check_Rule as 实施方案_监督检查办法,");
            strSql.Append("d.Agent_Qua_Req as 实施方案_代理商资格要求,d.Pact_Date_Begin as 实施方案_协议供货开始日期,");
            strSql.Append("d.Pact_Date_End as 实施方案_协议供货结束日期,d.Sche_Url as 实施方案_实施方案地址,");
            strSql.Append("d.BidConfirm_Rule as 实施方案_中标规则,d.Other_Req as 实施方案_其他事项,");
            strSql.Append("d.AGENT_NM as 实施方案_创建机构,d.Est_Date as 实施方案_创建日期,");
            // The creator column is the same constant as in GetBookMark_T_4_Impl_Sche, taken from
            // UserInfo.myUser.UName when the query is built.
            strSql.AppendFormat("'{0}' as 实施方案_创建人,d.Sche_Contact as 实施方案_方案联系人 ", SqlText(UserInfo.myUser.UName));
            // The derived table d first left-joins each scheme to T_1_Agent to get AGENT_NM. The
            // outer left join then attaches d by Sche_Id. A project with no matching scheme still
            // yields one row, with all scheme columns null.
            strSql.Append(" from T_4_Proj_Info as a left join (select b.*,c.AGENT_NM as AGENT_NM");
            strSql.Append(" from T_4_Impl_Sche as b left join T_1_Agent c on b.Est_Org_Id = c.ORG_ID ) d on");
            strSql.AppendFormat(" a.Sche_Id = d.Sche_Id  where a.Proj_Id ='{0}'",SqlText(projId));                 
            return DataAccess.ExecuteDataset(strSql.ToString()).Tables[0];
        }
        
        /// <summary>
        /// Has the same columns and filter as GetBookMark_T_3_Proj_Info, but TOP 1 caps the result
        /// at one row even if Proj_Id occurs more than once. There is no ORDER BY, so which row is
        /// kept is not defined.
        /// </summary>
        public DataTable GetBookMark(string strProjID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 a.Proj_Id as 项目信息_项目ID,a.Proj_code as 项目信息_项目编号, ");
            strSql.Append("a.Parent_Proj_Id as 项目信息_父项目ID,a.Project_Nm as 项目信息_项目名称,");
            strSql.Append("a.Est_Date as 项目信息_立项日期,a.Leader_Id as 项目信息_负责人ID,");
            strSql.Append("a.Leader_Nm as 项目信息_负责人姓名,a.Leader_Tel as 项目信息_电话号码,");
            strSql.Append("a.PurchaseEst as 项目信息_采购组织形式,a.Purchase_Kind_Code as 项目信息_采购方式代码,");
            strSql.Append("a.If_Over as 项目信息_是否终止,a.Over_Info as 项目信息_终止原因,");
            strSql.Append("a.Over_Date as 项目信息_终止日期,a.Purchaser_Nm as 项目信息_采购单位名称,");
            strSql.Append("a.Purchaser_Id as 项目信息_采购单位ID,a.Create_Id as 项目信息_创建人ID,");
            strSql.Append("a.Create_Org_Id as 项目信息_创建人机构ID,a.Create_Time as 项目信息_创建时间,a.Proj_State as 项目信息_项目状态 ");
            strSql.Append(" from T_3_Proj_Info as a ");
            strSql.AppendFormat(" where a.Proj_Id ='{0}'", SqlText(strProjID));
            return DataAccess.ExecuteDataset(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 获得书签 包组信息T_3_PackGroup_Info
        /// </summary>
        /// <param name="strProjID"></param>
        /// <returns></returns>
        public DataTable Proj_PackGroup(string strProjID)
        {
            // The comma-separated FROM with the WHERE equality acts as an inner join. The result
            // has one row per pack group of the project, with the project columns repeated on each
            // row. For example, a project with two pack groups gives two rows with identical
            // project fields. A project with no pack groups gives an empty table, not a
            // project-only row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  a.Proj_Id as 项目信息_项目ID,a.Proj_code as 项目信息_项目编号, ");
            strSql.Append("a.Parent_Proj_Id as 项目信息_父项目ID,a.Project_Nm as 项目信息_项目名称,");
            strSql.Append("a.Est_Date as 项目信息_立项日期,a.Leader_Id as 项目信息_负责人ID,");
            strSql.Append("a.Leader_Nm as 项目信息_负责人姓名,a.Leader_Tel as 项目信息_电话号码,");
            strSql.Append("a.PurchaseEst as 项目信息_采购组织形式,a.Purchase_Kind_Code as 项目信息_采购方式代码,");
            strSql.Append("a.If_Over as 项目信息_是否终止,a.Over_Info as 项目信息_终止原因,");
            strSql.Append("a.Over_Date as 项目信息_终止日期,a.Purchaser_Nm as 项目信息_采购单位名称,");
            strSql.Append("a.Purchaser_Id as 项目信息_采购单位ID,a.Create_Id as 项目信息_创建人ID,");
            strSql.Append("a.Create_Org_Id as 项目信息_创建人机构ID,a.Create_Time as 项目信息_创建时间,a.Proj_State as 项目信息_项目状态,");
            strSql.Append("b.PackGroup_Id as 包组信息_包组ID,b.PackGroup_Code as 包组信息_包组编号,");
            strSql.Append("b.Proj_Id as 包组信息_项目编号,b.SubProj_Id as  包组信息_子项目编号,");
            strSql.Append("b.PackGroup_Nm as 包组信息_包组名称,b.Apply_Id as 包组信息_采购申请编号,");
            strSql.Append("b.Task_Id as 包组信息_采购任务编号,b.Purchase_Money as 包组信息_采购金额,");
            strSql.Append("b.Supply_Qua as 包组信息_供应商资格要求,b.PackGroup_Bail as 包组信息_保证金金额,");
            strSql.Append("b.Purchase_Item as 包组信息_采购品目,b.Model_Attr as 包组信息_规格说明,");
            strSql.Append("b.Linear_Measure as 包组信息_计量单位,b.Purchase_Number as 包组信息_采购数量,");
            strSql.Append("b.PurchaseSource as 包组信息_采购来源,b.Supply_Area as 包组信息_供货地点,");
            strSql.Append("b.Supply_Date as 包组信息_供货时间,b.If_Over as 包组信息_是否终止,");
            strSql.Append("b.Over_Info as 包组信息_终止原因,b.Over_Date as 包组信息_终止日期,");
            strSql.Append("b.Pack_State as 包组信息_包组状态,b.BidTender_Cert as 包组信息_投标信封 ");
            strSql.Append(" from T_3_Proj_Info as a ,T_3_PackGroup_Info as b ");
            strSql.Append(" where a.Proj_Id = b.Proj_Id    ");
            strSql.AppendFormat(" and a.Proj_Id ='{0}'", SqlText(strProjID));
            return DataAccess.ExecuteDataset(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 获得书签 项目信息T_3_Proj_Info 包组信息T_3_PackGroup_Info  采购需求T_3_Req 
        /// </summary>
        /// <param name="strProjID"></param>
        /// <returns></returns>
        public DataTable Proj_PackGroup_Req(string strProjID)
        { 
            // Only T_3_Proj_Info and T_3_Req are joined, as an inner join on Proj_Id. The result
            // has one row per requirement of the project and no pack-group columns. A project with
            // no requirements gives no rows.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  a.Proj_Id as 项目信息_项目ID,a.Proj_code as 项目信息_项目编号, ");
            strSql.Append("a.Parent_Proj_Id as 项目信息_父项目ID,a.Project_Nm as 项目信息_项目名称,");
            strSql.Append("a.Est_Date as 项目信息_立项日期,a.Leader_Id as 项目信息_负责人ID,");
            strSql.Append("a.Leader_Nm as 项目信息_负责人姓名,a.Leader_Tel as 项目信息_电话号码,");
            strSql.Append("a.PurchaseEst as 项目信息_采购组织形式,a.Purchase_Kind_Code as 项目信息_采购方式代码,");
            strSql.Append("a.If_Over as 项目信息_是否终止,a.Over_Info as 项目信息_终止原因,");
            strSql.Append("a.Over_Date as 项目信息_终止日期,a.Purchaser_Nm as 项目信息_采购单位名称,");
            strSql.Append("a.Purchaser_Id as 项目信息_采购单位ID,a.Create_Id as 项目信息_创建人ID,");
            strSql.Append("a.Create_Org_Id as 项目信息_创建人机构ID,a.Create_Time as 项目信息_创建时间,a.Proj_State as 项目信息_项目状态,");
            strSql.Append("c.Purchase_Req_Id as  采购需求_采购需求ID,c.Proj_Id as 采购需求_项目编号,");
            strSql.Append("c.Apply_Id as 采购需求_采购申请ID,c.PackGroup_Id as 采购需求_包组ID,");
            strSql.Append("c.Purchase_Item as 采购需求_采购品目,c.Goods_Nm as 采购需求_商品名称,");
            strSql.Append("c.Item_Nm as 采购需求_所属品目,c.Goods_Model as 采购需求_规格型号,");
            strSql.Append("c.Purchase_Number as 采购需求_数量,c.Purchase_Unit as 采购需求_品目单位,");
            strSql.Append("c.Purchase_Price as 采购需求_单价,c.Purchase_Budge as  采购需求_预算,");
            strSql.Append("c.Create_Time as 采购需求_接收时间,c.Handle_Time as  采购需求_处理时间,");
            // This query also returns expert_reply_list. It labels Purchase_Unit differently from
            // GetTableBookMark, so code that looks columns up by label must match the method that
            // produced the table.
            strSql.Append("c.Req_Opinion as 采购需求_处理意见,c.Attach_Id as 采购需求_需求附件,c.Req_State as 采购需求_状态,c.expert_reply_list as 采购需求_专家回避 ");
            strSql.Append(" from T_3_Proj_Info as a,T_3_Req as c ");
            strSql.Append(" where a.Proj_Id = c.Proj_Id  ");
            strSql.AppendFormat(" and a.Proj_Id ='{0}'", SqlText(strProjID));
            return DataAccess.ExecuteDataset(strSql.ToString()).Tables[0];
        }

        /// <summary>
        ///  获得书签 项目信息T_3_Proj_Info 包组信息T_3_PackGroup_Info 评审方法T_3_BidEva_Sche
        /// </summary>
        /// <param name="strProjID"></param>
        /// <returns></returns>
        public DataTable Proj__PackGroup_BidEva_Sche(string strProjID)
        {
            // Joins the project to its pack groups, then joins each pack to its evaluation method
            // through b.Method_Id. A pack whose Method_Id is null, or has no T_3_BidEva_Sche row,
            // drops out of the result. The result has one row per pack that has a method.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  a.Proj_Id as 项目信息_项目ID,a.Proj_code as 项目信息_项目编号, ");
            strSql.Append("a.Parent_Proj_Id as 项目信息_父项目ID,a.Project_Nm as 项目信息_项目名称,");
            strSql.Append("a.Est_Date as 项目信息_立项日期,a.Leader_Id as 项目信息_负责人ID,");
            strSql.Append("a.Leader_Nm as 项目信息_负责人姓名,a.Leader_Tel as 项目信息_电话号码,");
            strSql.Append("a.PurchaseEst as 项目信息_采购组织形式,a.Purchase_Kind_Code as 项目信息_采购方式代码,");
            strSql.Append("a.If_Over as 项目信息_是否终止,a.Over_Info as 项目信息_终止原因,");
            strSql.Append("a.Over_Date as 项目信息_终止日期,a.Purchaser_Nm as 项目信息_采购单位名称,");
            strSql.Append("a.Purchaser_Id as 项目信息_采购单位ID,a.Create_Id as 项目信息_创建人ID,");
            strSql.Append("a.Create_Org_Id as 项目信息_创建人机构ID,a.Create_Time as 项目信息_创建时间,a.Proj_State as 项目信息_项目状态,");
            strSql.Append("b.PackGroup_Id as 包组信息_包组ID,b.PackGroup_Code as 包组信息_包组编号,");
            strSql.Append("b.Proj_Id as 包组信息_项目编号,b.SubProj_Id as  包组信息_子项目编号,");
            strSql.Append("b.PackGroup_Nm as 包组信息_包组名称,b.Apply_Id as 包组信息_采购申请编号,");
            strSql.Append("b.Task_Id as 包组信息_采购任务编号,b.Purchase_Money as 包组信息_采购金额,");
            strSql.Append("b.Supply_Qua as 包组信息_供应商资格要求,b.PackGroup_Bail as 包组信息_保证金金额,");
            strSql.Append("b.Purchase_Item as 包组信息_采购品目,b.Model_Attr as 包组信息_规格说明,");
            strSql.Append("b.Linear_Measure as 包组信息_计量单位,b.Purchase_Number as 包组信息_采购数量,");
            strSql.Append("b.PurchaseSource as 包组信息_采购来源,b.Supply_Area as 包组信息_供货地点,");
            strSql.Append("b.Supply_Date as 包组信息_供货时间,b.If_Over as 包组信息_是否终止,");
            strSql.Append("b.Over_Info as 包组信息_终止原因,b.Over_Date as 包组信息_终止日期,");
            strSql.Append("b.Pack_State as 包组信息_包组状态,b.BidTender_Cert as 包组信息_投标信封,");
            strSql.Append("e.Method_Id as 评审方法_评审方法编号,e.Method_Nm as 评审方法_方法名称,");
            strSql.Append("e.Proj_Id as 评审方法_项目编号,e.PackGroup_Id as 评审方法_包组编号,");
            strSql.Append("e.Method_Attr as 评审方法_方法描述,e.Method_Quota as 评审方法_方法指标,");
            strSql.Append("e.BidEva_Conditions as 评审方法_条件,e.Calculation_Formula as 评审方法_计算公式");
            strSql.Append(" from T_3_Proj_Info as a ,T_3_PackGroup_Info as b ,T_3_BidEva_Sche as e ");
            strSql.Append(" where a.Proj_Id = b.Proj_Id  ");
            strSql.Append(" and b.Method_Id = e.Method_Id");
            strSql.AppendFormat(" and a.Proj_Id ='{0}'", SqlText(strProjID));
            return DataAccess.ExecuteDataset(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 获得书签 项目信息T_3_Proj_Info 包组信息T_3_PackGroup_Info 评审方法T_3_BidEva_Sche 评分指标信息T_3_Rating_Quota
        /// </summary>
        /// <param name="strProjID"></param>
        /// <returns></returns>
        public DataTable Proj__PackGroup_BidEva_Sche_Rating_Quota(string strProjID)
        {
            // Inner-joins all four tables, so each pack is repeated once for every quota of its
            // method. For example, two packs whose method has three quotas give six rows. A pack
            // whose method has no quotas gives no rows.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  a.Proj_Id as 项目信息_项目ID,a.Proj_code as 项目信息_项目编号, ");
            strSql.Append("a.Parent_Proj_Id as 项目信息_父项目ID,a.Project_Nm as 项目信息_项目名称,");
            strSql.Append("a.Est_Date as 项目信息_立项日期,a.Leader_Id as 项目信息_负责人ID,");
            strSql.Append("a.Leader_Nm as 项目信息_负责人姓名,a.Leader_Tel as 项目信息_电话号码,");
            strSql.Append("a.PurchaseEst as 项目信息_采购组织形式,a.Purchase_Kind_Code as 项目信息_采购方式代码,");
            strSql.Append("a.If_Over as 项目信息_是否终止,a.Over_Info as 项目信息_终止原因,");
            strSql.Append("a.Over_Date as 项目信息_终止日期,a.Purchaser_Nm as 项目信息_采购单位名称,");
            strSql.Append("a.Purchaser_Id as 项目信息_采购单位ID,a.Create_Id as 项目信息_创建人ID,");
            strSql.Append("a.Create_Org_Id as 项目信息_创建人机构ID,a.Create_Time as 项目信息_创建时间,a.Proj_State as 项目信息_项目状态,");
            strSql.Append("b.PackGroup_Id as 包组信息_包组ID,b.PackGroup_Code as 包组信息_包组编号,");
            strSql.Append("b.Proj_Id as 包组信息_项目编号,b.SubProj_Id as  包组信息_子项目编号,");
            strSql.Append("b.PackGroup_Nm as 包组信息_包组名称,b.Apply_Id as 包组信息_采购申请编号,");
            strSql.Append("b.Task_Id as 包组信息_采购任务编号,b.Purchase_Money as 包组信息_采购金额,");
            strSql.Append("b.Supply_Qua as 包组信息_供应商资格要求,b.PackGroup_Bail as 包组信息_保证金金额,");
            strSql.Append("b.Purchase_Item as 包组信息_采购品目,b.Model_Attr as 包组信息_规格说明,");
            strSql.Append("b.Linear_Measure as 包组信息_计量单位,b.Purchase_Number as 包组信息_采购数量,");
            strSql.Append("b.PurchaseSource as 包组信息_采购来源,b.Supply_Area as 包组信息_供货地点,");
            strSql.Append("b.Supply_Date as 包组信息_供货时间,b.If_Over as 包组信息_是否终止,");
            strSql.Append("b.Over_Info as 包组信息_终止原因,b.Over_Date as 包组信息_终止日期,");
            strSql.Append("b.Pack_State as 包组信息_包组状态,b.BidTender_Cert as 包组信息_投标信封,");
            strSql.Append("d.Quota_Id as 评审指标_指标编号,d.Method_Id as 评审指标_评审方法编号,");
            strSql.Append("d.Proj_Id as 评审指标_项目编号,d.PackGroup_Id as 评审指标_包组编号,");
            strSql.Append("d.Quota_Nm as 评审指标_指标名称,d.Quota_Kind as 评审指标_指标类型,");
            strSql.Append("d.Quota_Compare as 评审指标_指标参考值,d.Quota_Assess as 评审指标_指标评审依据,");
            strSql.Append("d.Quota_Highest as 评审指标_指标最高分,d.Quota_Lowest as 评审指标_指标最低分,");
            strSql.Append("d.Quota_Score as 评审指标_指标分值,d.Quota_Weighting as 评审指标_指标权重,");
            strSql.Append("d.Quota_level as 评审指标_指标层级,d.Parent_Quota_Id  as 评审指标_父指标编号,");
            strSql.Append("e.Method_Id as 评审方法_评审方法编号,e.Method_Nm as 评审方法_方法名称,");
            strSql.Append("e.Proj_Id as 评审方法_项目编号,e.PackGroup_Id as 评审方法_包组编号,");
            strSql.Append("e.Method_Attr as 评审方法_方法描述,e.Method_Quota as 评审方法_方法指标,");
            strSql.Append("e.BidEva_Conditions as 评审方法_条件,e.Calculation_Formula as 评审方法_计算公式");
            strSql.Append(" from T_3_Proj_Info as a ,T_3_PackGroup_Info as b  ,T_3_BidEva_Sche as e ,T_3_Rating_Quota as d");
            strSql.Append(" where a.Proj_Id = b.Proj_Id ");
            // Both the quota table and the method table are tied to the pack through Method_Id,
            // not through the PackGroup_Id columns they also carry. Quotas are therefore matched
            // by method alone.
            strSql.Append(" and b.Method_Id = d.Method_Id and b.Method_Id = e.Method_Id");
            strSql.Append(" and d.Method_Id = e.Method_Id");
            strSql.AppendFormat(" and a.Proj_Id ='{0}'", SqlText(strProjID));
            return DataAccess.ExecuteDataset(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 获得表格书签 项目信息T_3_Proj_Info 包组信息T_3_PackGroup_Info  采购需求T_3_Req 
        /// </summary>
        /// <param name="strProjID"></param>
        /// <returns></returns>
        public DataTable GetTableBookMark(string strProjID)
        {
            StringBuilder strSql = new StringBuilder();
            // DISTINCT drops rows that are equal in every selected column. Purchase_Req_Id is
            // among the selected columns, so two different requirements are never merged.
            strSql.Append("select distinct  a.Proj_Id as 项目信息_项目ID,a.Proj_code as 项目信息_项目编号, ");
            strSql.Append("a.Parent_Proj_Id as 项目信息_父项目ID,a.Project_Nm as 项目信息_项目名称,");
            strSql.Append("a.Est_Date as 项目信息_立项日期,a.Leader_Id as 项目信息_负责人ID,");
            strSql.Append("a.Leader_Nm as 项目信息_负责人姓名,a.Leader_Tel as 项目信息_电话号码,");
            strSql.Append("a.PurchaseEst as 项目信息_采购组织形式,a.Purchase_Kind_Code as 项目信息_采购方式代码,");
            strSql.Append("a.If_Over as 项目信息_是否终止,a.Over_Info as 项目信息_终止原因,");
            strSql.Append("a.Over_Date as 项目信息_终止日期,a.Purchaser_Nm as 项目信息_采购单位名称,");
            strSql.Append("a.Purchaser_Id as 项目信息_采购单位ID,a.Create_Id as 项目信息_创建人ID,");
            strSql.Append("a.Create_Org_Id as 项目信息_创建人机构ID,a.Create_Time as 项目信息_创建时间,a.Proj_State as 项目信息_项目状态,");
            strSql.Append("b.PackGroup_Id as 包组信息_包组ID,b.PackGroup_Code as 包组信息_包组编号,");
            strSql.Append("b.Proj_Id as 包组信息_项目编号,b.SubProj_Id as  包组信息_子项目编号,");
            strSql.Append("b.PackGroup_Nm as 包组信息_包组名称,b.Apply_Id as 包组信息_采购申请编号,");
            strSql.Append("b.Task_Id as 包组信息_采购任务编号,b.Purchase_Money as 包组信息_采购金额,");
            strSql.Append("b.Supply_Qua as 包组信息_供应商资格要求,b.PackGroup_Bail as 包组信息_保证金金额,");
            strSql.Append("b.Purchase_Item as 包组信息_采购品目,b.Model_Attr as 包组信息_规格说明,");
            strSql.Append("b.Linear_Measure as 包组信息_计量单位,b.Purchase_Number as 包组信息_采购数量,");
            strSql.Append("b.PurchaseSource as 包组信息_采购来源,b.Supply_Area as 包组信息_供货地点,");
            strSql.Append("b.Supply_Date as 包组信息_供货时间,b.If_Over as 包组信息_是否终止,");
            strSql.Append("b.Over_Info as 包组信息_终止原因,b.Over_Date as 包组信息_终止日期,");
            strSql.Append("b.Pack_State as 包组信息_包组状态,b.BidTender_Cert as 包组信息_投标信封, ");
            strSql.Append("c.Purchase_Req_Id as  采购需求_采购需求ID,c.Proj_Id as 采购需求_项目编号,");
            strSql.Append("c.Apply_Id as 采购需求_采购申请ID,c.PackGroup_Id as 采购需求_包组ID,");
            strSql.Append("c.Purchase_Item as 采购需求_采购品目,c.Goods_Nm as 采购需求_商品名称,");
            strSql.Append("c.Item_Nm as 采购需求_所属品目,c.Goods_Model as 采购需求_规格型号,");
            strSql.Append("c.Purchase_Number as 采购需求_数量,c.Purchase_Unit as 采购需求_单位,");
            strSql.Append("c.Purchase_Price as 采购需求_单价,c.Purchase_Budge as  采购需求_预算,");
            strSql.Append("c.Create_Time as 采购需求_接收时间,c.Handle_Time as  采购需求_处理时间,");
            strSql.Append("c.Req_Opinion as 采购需求_处理意见,c.Attach_Id as 采购需求_需求附件,c.Req_State as 采购需求_状态 ");
            strSql.Append(" from T_3_Proj_Info as a ,T_3_PackGroup_Info as b ,T_3_Req as c  ");
            // Each requirement is matched on both project and pack group, so it appears only
            // beside its own pack. A requirement whose PackGroup_Id is null, or matches no pack of
            // the project, is left out. So is a pack with no requirements.
            strSql.Append(" where a.Proj_Id = b.Proj_Id and a.Proj_Id = c.Proj_Id and b.PackGroup_Id = c.PackGroup_Id ");
            strSql.AppendFormat(" and a.Proj_Id ='{0}'", SqlText(strProjID));
            return DataAccess.ExecuteDataset(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>可放入单引号内的值</returns>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value stays one string inside a '...' literal. For
            // example, a'b becomes a''b, which the server reads back as a'b. No other character is
            // changed. Null stays null, and both AppendFormat and string + turn null into an empty
            // string, so the literal becomes ''.
            return value == null ? null : value.Replace("'", "''");
        }
        
    }
}
