/*
 * Keeps one report template choice per project and package group for bid evaluation, in the
 * T_3_BidEva_Rpt table. UpdateRpt first looks up an existing row and then either inserts or
 * updates it. The two HaveRpt overloads check whether a row exists, one for a whole project and
 * one for a project plus package group. Every value placed into SQL text first passes through Q.
 */
using System;
using System.Text;

using ZENROVIA.CommClass;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    public class DAL_T_3_BidEva_Rpt : DalBase
    {
        /// <summary>
        /// 保存报价评审中的报告明细
        /// </summary>
        public int UpdateRpt(T_3_BidEva_Rpt model)
        {
            string sqlCmd = string.Format("select Proj_Id from T_3_BidEva_Rpt where Proj_Id='{0}' and Packgroup_Id = '{1}'", Q(model.Proj_Id), Q(model.PackGroup_Id));
            object result = DataAccess.ExecuteScalar(sqlCmd.ToString());
            // A null result from the lookup means no row exists for this project and package
            // group, so the insert branch runs; any returned Proj_Id selects the update branch.
            if (result == null)
            {
                StringBuilder sb2 = new StringBuilder();
                sb2.Append("insert into T_3_BidEva_Rpt(UUID,BidEva_Rpt_Id,Template_Id,Proj_Id,PackGroup_Id,Template_Nm,Create_Id,Create_Time,Template_Type)");
                // On insert, Create_Time is set to the current local time as yyyy-MM-dd HH:mm:ss,
                // not taken from the model.
                sb2.AppendFormat(" values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}')",
                    Q(model.UUID), Q(model.BidEva_Rpt_Id), Q(model.Template_Id), Q(model.Proj_Id), Q(model.PackGroup_Id), Q(model.Template_Nm), Q(model.Create_Id), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Q(model.Template_Type));
                return DataAccess.ExecuteNonQuery(sb2.ToString());
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("update T_3_BidEva_Rpt ");
                // The update rewrites only Template_Nm, Template_Type and Create_Time, with
                // Create_Time taken from the model this time; UUID, BidEva_Rpt_Id, Template_Id and
                // Create_Id keep their inserted values.
                sb.AppendFormat("set Template_Nm='{0}',Template_Type = '{1}',Create_Time='{2}' where Proj_Id='{3}' and Packgroup_Id = '{4}'",
                    Q(model.Template_Nm), Q(model.Template_Type), Q(model.Create_Time), Q(model.Proj_Id), Q(model.PackGroup_Id));
                return DataAccess.ExecuteNonQuery(sb.ToString());
            }
        }

        /// <summary>
        /// 判断是否已选择报表模版
        /// </summary>
        public bool HaveRpt(string proj_id)
        {
            //获取
            string sqlCmd = string.Format("select Proj_Id from T_3_BidEva_Rpt where Proj_Id='{0}'", Q(proj_id));
            object result = DataAccess.ExecuteScalar(sqlCmd.ToString());
            // A null scalar means no row exists for the project under any package group.
            if (result == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 检查报价评审报告选择的模版
        /// </summary>
        /// <param name="proj_Id">项目ID</param>
        /// <param name="packgroup_Id">标段ID</param>
        public bool HaveRpt(string proj_Id, string packgroup_Id)
        {
            //获取
            string sqlCmd = string.Format("SELECT COUNT(*) FROM T_3_BidEva_Rpt WHERE Proj_Id='{0}' AND Packgroup_Id = '{1}'", Q(proj_Id), Q(packgroup_Id));
            try
            {
                if (DataAccess.IsClosed) DataAccess.Open();
                // The scalar is unboxed straight to int, so the count must come back as a boxed
                // Int32. Any failure, including that cast, is logged with the SQL text and
                // rethrown as a generic exception with a fixed message.
                return (int)DataAccess.ExecuteScalar(sqlCmd) > 0 ? true : false;
            }
            catch (Exception ex)
            {
                DalBase.Log.Error("执行语句 " + sqlCmd + " 时，出错！\n原因为：" + ex.Message);
                throw new Exception("存储汇总数据时出错，请联系系统人员！");
            }
        }

        private static string Q(object value)
        {
            // Doubling single quotes keeps a value inside its quoted SQL literal, e.g. it's
            // becomes it''s. A null value stays null, and string.Format then renders it as empty,
            // giving ''.
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
