/*
 * Reads and writes rows of the T_4_Proj_Info table through DataAccess, with each method building
 * its own statement and sharing no state. Projects link to execution plans in T_4_Impl_Sche
 * through Sche_Id, which GetList_Return uses to pick projects by their plan's audit state. They
 * link to T_4_ExpertCompare_Result through Proj_Id, which GetProjInfo uses to filter by expert.
 * Writes pass values as named parameters. Lookups either escape a value into a quoted literal or
 * append a caller-written condition verbatim. Errors are handled per method: Add rethrows,
 * GetProjInfoByProjId shows a message box and returns null, UpdateProjSateByProjId logs and
 * returns false, and UpdateProjState lets exceptions propagate.
 */
using System;
using System.Data;
using System.Text;
using ZENROVIA.Financial.DBUtility;
using ZENROVIA.Model;
using System.Windows.Forms;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 供应商项目数据类：T_4_Proj_Info
    /// </summary>
    public class DAL_T_4_Proj_Info : ZENROVIA.CommClass.DalBase
    {
        public DAL_T_4_Proj_Info()
        { }
        /// <summary>
        /// Doubles backslashes and single quotes so a value can be placed inside a single-quoted
        /// SQL literal. A null value stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string Proj_Id)
        {
            // Unlike the other methods here, the id is passed without turning null into an empty
            // string. The result is true when one or more rows match.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from T_4_Proj_Info");
            strSql.Append(" where Proj_Id=@Proj_Id ");
            QueryParameterCollection parmCollect = new QueryParameterCollection();
            parmCollect.Add("@Proj_Id", Proj_Id);
            return Convert.ToInt32(DataAccess.ExecuteScalar(strSql.ToString(), parmCollect)) > 0;
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(ZENROVIA.Model.T_4_Proj_Info model)
        {
            try
            {
                // Inserts every listed column, each paired with a same-named parameter. The result
                // is true only when the database reports at least one inserted row.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into T_4_Proj_Info(");
                strSql.Append("UUID,Proj_Id,Sche_Id,Proj_Code,Intra_Proj_Code,Proj_Nm,BidCall_Org,Purchase_Kind_Code,BidTender_Begin_Date,BidTender_End_Date,BidTender_Addr,BidOpen_Begin_Date,BidEva_Date,BidCall_Leader_Nm,Proj_Leader_Nm,Proj_Leader_Tel,Get_Bid_Kind,BidOpen_Addr,Create_Id,Create_Org_Id,Est_Date,Proj_State,Attach_Id,Audit_User_Id,Proj_Get_State,Sign_begin_date,Sign_end_date)");
                strSql.Append(" values (");
                strSql.Append("@UUID,@Proj_Id,@Sche_Id,@Proj_Code,@Intra_Proj_Code,@Proj_Nm,@BidCall_Org,@Purchase_Kind_Code,@BidTender_Begin_Date,@BidTender_End_Date,@BidTender_Addr,@BidOpen_Begin_Date,@BidEva_Date,@BidCall_Leader_Nm,@Proj_Leader_Nm,@Proj_Leader_Tel,@Get_Bid_Kind,@BidOpen_Addr,@Create_Id,@Create_Org_Id,@Est_Date,@Proj_State,@Attach_Id,@Audit_User_Id,@Proj_Get_State,@Sign_begin_date,@Sign_end_date)");
                QueryParameterCollection parmCollect = new QueryParameterCollection();
                parmCollect.Add("@UUID", model.UUID);
                parmCollect.Add("@Proj_Id", model.Proj_Id);
                parmCollect.Add("@Sche_Id", model.Sche_Id);
                parmCollect.Add("@Proj_Code", model.Proj_Code);
                parmCollect.Add("@Intra_Proj_Code", model.Intra_Proj_Code);
                parmCollect.Add("@Proj_Nm", model.Proj_Nm);
                parmCollect.Add("@BidCall_Org", model.BidCall_Org);
                parmCollect.Add("@Purchase_Kind_Code", model.Purchase_Kind_Code);
                parmCollect.Add("@BidTender_Begin_Date", model.BidTender_Begin_Date);
                parmCollect.Add("@BidTender_End_Date", model.BidTender_End_Date);
                parmCollect.Add("@BidTender_Addr", model.BidTender_Addr);
                parmCollect.Add("@BidOpen_Begin_Date", model.BidOpen_Begin_Date);
                parmCollect.Add("@BidEva_Date", model.BidEva_Date);
                parmCollect.Add("@BidCall_Leader_Nm", model.BidCall_Leader_Nm);
                parmCollect.Add("@Proj_Leader_Nm", model.Proj_Leader_Nm);
                parmCollect.Add("@Proj_Leader_Tel", model.Proj_Leader_Tel);
                parmCollect.Add("@Get_Bid_Kind", model.Get_Bid_Kind);
                parmCollect.Add("@BidOpen_Addr", model.BidOpen_Addr);
                parmCollect.Add("@Create_Id", model.Create_Id);
                parmCollect.Add("@Create_Org_Id", model.Create_Org_Id);
                parmCollect.Add("@Est_Date", model.Est_Date);
                parmCollect.Add("@Proj_State", model.Proj_State);
                parmCollect.Add("@Attach_Id", model.Attach_Id);
                parmCollect.Add("@Audit_User_Id", model.Audit_User_Id);
                parmCollect.Add("@Proj_Get_State", model.Proj_Get_State);
                parmCollect.Add("@Sign_begin_date", model.Sign_begin_date);
                parmCollect.Add("@Sign_end_date", model.Sign_end_date);
                int rows = DataAccess.ExecuteNonQuery(strSql.ToString(), parmCollect);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Each row also gets a Purchaser_Nm column holding the same fixed text, which is not
            // read from the table.
            strSql.Append("select UUID,Proj_Id,Sche_Id,Proj_Code,Intra_Proj_Code,Proj_Nm,BidCall_Org,Purchase_Kind_Code,BidTender_Begin_Date,BidTender_End_Date,BidTender_Addr,BidOpen_Begin_Date,BidEva_Date,BidCall_Leader_Nm,Proj_Leader_Nm,Proj_Leader_Tel,Get_Bid_Kind,BidOpen_Addr,Create_Id,Create_Org_Id,Est_Date,Proj_State,Attach_Id,Audit_User_Id,Proj_Get_State,Sign_begin_date,Sign_end_date,'集采机构' as Purchaser_Nm ");
            strSql.Append(" FROM T_4_Proj_Info ");
            // A blank condition returns every project, and a null condition throws at Trim().
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DataAccess.ExecuteDataset(strSql.ToString());
        }
        /// <summary>
        /// 获得打回的项目数据列表
        /// </summary>
        public DataSet GetList_Return(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select UUID,Proj_Id,Sche_Id,Proj_Code,Intra_Proj_Code,Proj_Nm,BidCall_Org,Purchase_Kind_Code,BidTender_Begin_Date,BidTender_End_Date,BidTender_Addr,BidOpen_Begin_Date,BidEva_Date,BidCall_Leader_Nm,Proj_Leader_Nm,Proj_Leader_Tel,Get_Bid_Kind,BidOpen_Addr,Create_Id,Create_Org_Id,Est_Date,Proj_State,Attach_Id,Audit_User_Id,Proj_Get_State,Sign_begin_date,Sign_end_date,'集采机构' as Purchaser_Nm ");
            strSql.Append(" FROM T_4_Proj_Info t1");
            // Keeps only projects whose execution plan has Audit_State '02', compared as text.
            strSql.Append(" Where t1.Sche_Id in (select distinct Sche_Id from T_4_Impl_Sche where Audit_State = '02')");
            if (strWhere.Trim() != "")
            {
                // The caller's condition is joined with a plain AND and no parentheses. A
                // condition such as "x or y" therefore becomes "(plan filter and x) or y" and can
                // return projects outside the plan filter, so callers should wrap OR conditions
                // themselves.
                strSql.Append(" And " + strWhere);
            }
            return DataAccess.ExecuteDataset(strSql.ToString());
        }
        /// <summary>
        /// 根据项目ID查找唯一项目信息
        /// </summary>
        /// <param name="projId">项目ID</param>
        /// <returns>项目信息</returns>
        public DataSet GetProjInfoByProjId(string projId)
        {
            try
            {
                // Returns all columns of the matching project as a DataSet, which is empty when
                // nothing matches.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                strSql.Append(" * from T_4_Proj_Info ");
                strSql.AppendFormat(" where Proj_Id = '{0}'", EscapeSql(projId));
                return DataAccess.ExecuteDataset(strSql.ToString());
            }
            catch (Exception ex)
            {
                // On failure a Windows Forms message box is shown and null is returned, so callers
                // must check for null before reading Tables.
                MessageBox.Show(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// 根据条件更新信息
        /// </summary>
        /// <param name="projId">项目ID</param>
        /// <param name="scheId">执行计划ID</param>
        /// <param name="projState">项目状态</param>
        /// <returns></returns>
        public bool UpdateProjSateByProjId(string projId,string scheId,string projState)
        {
            StringBuilder strSql = new StringBuilder();
            QueryParameterCollection parameterCollection = new QueryParameterCollection();
            strSql.Append("update T_4_Proj_Info set ");
            strSql.Append("Proj_State=@Proj_State ");
            parameterCollection.Add("@Proj_State", projState ?? string.Empty);
            // "where 1=1" lets each optional filter start with "and". If projId and scheId are
            // both empty, no filter is added and every row gets the new state. With only scheId
            // given, all projects of that plan change together.
            strSql.Append("where 1=1 ");
            if (!string.IsNullOrEmpty(projId))
            {
                strSql.Append("and Proj_Id=@Proj_Id ");
                parameterCollection.Add("@Proj_Id", projId);
            }
            if (!string.IsNullOrEmpty(scheId))
            {
                strSql.Append("and Sche_Id=@Sche_Id ");
                parameterCollection.Add("@Sche_Id", scheId);
            }
            try
            {
                // Errors are logged and returned as false, the same result as "no row matched".
                return DataAccess.ExecuteNonQuery(strSql.ToString(), parameterCollection) > 0;
            }
            catch (Exception ex)
            {
                Log.Error("执行语句：" + strSql.ToString() + "时出错，\n错误原因为：" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ZENROVIA.Model.T_4_Proj_Info model)
        {
            // Matches the row by UUID, not by Proj_Id, and changes only the ten columns listed
            // here.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_4_Proj_Info set ");
            strSql.Append("Proj_Nm=@Proj_Nm,");
            strSql.Append("Intra_Proj_Code=@Intra_Proj_Code,");
            strSql.Append("Proj_Leader_Tel=@Proj_Leader_Tel,");
            strSql.Append("Sign_begin_date=@Sign_begin_date,");
            strSql.Append("Sign_end_date=@Sign_end_date,");
            strSql.Append("BidTender_Begin_Date=@BidTender_Begin_Date,");
            strSql.Append("BidTender_End_Date=@BidTender_End_Date,");
            strSql.Append("BidTender_Addr=@BidTender_Addr,");
            strSql.Append("BidOpen_Begin_Date=@BidOpen_Begin_Date,");
            strSql.Append("BidOpen_Addr=@BidOpen_Addr");
            strSql.Append(" where UUID=@UUID ");
            QueryParameterCollection parameterCollection = new QueryParameterCollection();
            parameterCollection.Add("@Proj_Nm", model.Proj_Nm);
            parameterCollection.Add("@Intra_Proj_Code", model.Intra_Proj_Code);
            parameterCollection.Add("@Proj_Leader_Tel", model.Proj_Leader_Tel);
            parameterCollection.Add("@Sign_begin_date", model.Sign_begin_date);
            parameterCollection.Add("@Sign_end_date", model.Sign_end_date);
            parameterCollection.Add("@BidTender_Begin_Date", model.BidTender_Begin_Date);
            parameterCollection.Add("@BidTender_End_Date", model.BidTender_End_Date);
            parameterCollection.Add("@BidTender_Addr", model.BidTender_Addr);
            parameterCollection.Add("@BidOpen_Begin_Date", model.BidOpen_Begin_Date);
            parameterCollection.Add("@BidOpen_Addr", model.BidOpen_Addr);
            parameterCollection.Add("@UUID", model.UUID);
            int rows = DataAccess.ExecuteNonQuery(strSql.ToString(), parameterCollection);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 根据条件更新状态
        /// </summary>
        /// <param name="proj_id"></param>
        /// <param name="_state"></param>
        public void UpdateProjState(string proj_id, string _state)
        {
            // Returns nothing and does not report whether any row matched. Null arguments are sent
            // as empty strings, and exceptions go to the caller.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_4_Proj_Info set proj_state = @proj_state");
            strSql.Append(" where proj_id = @proj_id");
            QueryParameterCollection parameterCollection = new QueryParameterCollection();
            parameterCollection.Add("@proj_state", _state ?? string.Empty);
            parameterCollection.Add("@proj_id", proj_id ?? string.Empty);
            DataAccess.ExecuteNonQuery(strSql.ToString(), parameterCollection);
        }
        #endregion  BasicMethod
        public DataSet GetProgromTable(string strWhere)
        {
            // Like GetList but returns every table column and no Purchaser_Nm column. Blank and
            // null conditions behave the same way as in GetList.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM T_4_Proj_Info ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DataAccess.ExecuteDataset(strSql.ToString());

        }

        /// <summary>
        /// 返回项目信息
        /// </summary>
        /// <param name="pProjectName"></param>
        /// <returns></returns>
        public DataSet GetProjInfo(string pProjectID, string pProjectName, string pExpertApplyId)
        {
            try
            {
                DataSet ds = null;
                StringBuilder sb = new StringBuilder();
                // Each filter is prefixed with "and" only when a filter came before it. For
                // example, an id of P1 plus an expert id of E9 gives "a.Proj_Id LIKE '%P1%'  and
                // b.Expert_Id = 'E9'".
                if (!string.IsNullOrEmpty(pProjectID))
                {
                    // The id and name match as substrings. Escaping covers only quotes and
                    // backslashes, so a % or _ typed by the user still acts as a wildcard.
                    sb.Append(sb.Length > 0 ? string.Format(" and a.Proj_Id LIKE '%{0}%' ", EscapeSql(pProjectID)) : string.Format("  a.Proj_Id LIKE '%{0}%' ", EscapeSql(pProjectID)));
                }
                if (!string.IsNullOrEmpty(pProjectName))
                {
                    sb.Append(sb.Length > 0 ? string.Format(" and a.Project_Nm LIKE '%{0}%' ", EscapeSql(pProjectName)) : string.Format("  a.Project_Nm LIKE '%{0}%' ", EscapeSql(pProjectName)));
                }

                if (!string.IsNullOrEmpty(pExpertApplyId))
                {
                    sb.Append(sb.Length > 0 ? string.Format(" and b.Expert_Id = '{0}' ", EscapeSql(pExpertApplyId)) : string.Format("  b.Expert_Id = '{0}' ", EscapeSql(pExpertApplyId)));
                }
                // The join with T_4_ExpertCompare_Result can return one project several times,
                // once per comparison row. Selecting by UUID IN (...) returns each project once.
                string strSql = "SELECT * FROM T_4_Proj_Info WHERE UUID IN( SELECT  a.UUID FROM T_4_Proj_Info a , T_4_ExpertCompare_Result b";

                if (sb.Length > 0)
                {
                    // Proj_State is compared as text. It keeps states from '00' up to but not
                    // including '40', and leaves out '32'.
                    strSql += " WHERE a.Proj_Id=b.Proj_Id and " + sb.ToString() + " and a.Proj_State >='00' and a.Proj_State<'40' and a.Proj_State<>'32') ";
                }

                ds = DataAccess.ExecuteDataset(strSql);

                return ds;
            }
            catch
            {
                throw;
            }
        }
    }
}
