/*
 * Reads and updates T_4_Online_Items rows, filtered by project, pack, supplier and discount info,
 * or by a list of pack ids. Each method builds SQL with ? placeholders and values in matching
 * order. It then runs the SQL through QueryDataset, RunNonQuery or, in GetModel, a data reader on
 * a command from CreateCommand. All three share the DataAccess connection and open it when it is
 * closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using ZENROVIA.CommClass;
using ZENROVIA.Model;
using System.Data.OleDb;
namespace ZENROVIA.DAL
{

    /// <summary>
    /// 功能说明：T_4_Online_Items 的数据访问层。
    /// </summary>
    public class DAL_T_4_Online_Items : DalBase
    {
        #region 构造函数
        /// <summary>
        /// 构造
        /// </summary>
        public DAL_T_4_Online_Items()
        {
        }

        #endregion

        #region  方法

        /// <summary>
        /// 查询上线明细DATASET
        /// </summary>
        /// <param name="projId">项目编号（可为空）</param>
        /// <param name="supId">供应商编号（可为空）</param>
        /// <param name="packId">子包编号（可为空）</param>
        /// <param name="discountId">折扣信息编号（可为空）</param>
        /// <returns></returns>
        public DataSet GetOnlineItemsData(string projId, string supId, string packId,string discountId)
        {
            DataSet ds = new DataSet();
            StringBuilder builder = new StringBuilder();
            builder.Append("SELECT * FROM T_4_Online_Items WHERE 1=1 ");
            List<object> values = new List<object>();
            // Filters are appended in the order project, pack, supplier, discount, which differs
            // from the method's parameter order; values follow the SQL order. With every argument
            // empty, all rows are returned.
            if (!string.IsNullOrEmpty(projId)) { builder.Append("AND Proj_Id = ? "); values.Add(projId); }
            if (!string.IsNullOrEmpty(packId)) { builder.Append("AND Proj_Items_Id = ? "); values.Add(packId); }
            if (!string.IsNullOrEmpty(supId)) { builder.Append("AND Supply_Id = ? "); values.Add(supId); }
            if (!string.IsNullOrEmpty(discountId)) { builder.Append("AND Discount_Info_Id = ? "); values.Add(discountId); }
            try
            {
                ds = QueryDataset(builder.ToString(), values.ToArray());
            }
            catch (Exception ex)
            {
                // The statement and message go to the log, and the caller gets a new Exception
                // with a fixed message in place of the original one.
                DalBase.Log.Error("执行语句：\n" + builder.ToString() + "时出错！\n错误原因为：" + ex.Message);
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
            return ds;
        }

        /// <summary>
        /// Sets the discount and discount info id on every row matching the project, pack and item
        /// name, with values passed in the statement's ? order.
        /// </summary>
        public void UpdateOnlineItems(T_4_Online_Items model)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(" UPDATE T_4_ONLINE_ITEMS SET ");
            builder.Append(" BIDTENDER_DISCOUNT = ?,");
            builder.Append(" DISCOUNT_INFO_ID = ? ");
            builder.Append(" WHERE 1 = 1 ");
            builder.Append(" and Proj_Id = ?");
            builder.Append(" and Proj_Items_Id = ?");
            builder.Append(" and Items_Nm = ?");
            try
            {
                RunNonQuery(builder.ToString(), model.Bidtender_discount, model.Discount_info_id,
                    model.Proj_id, model.Proj_items_id, model.Items_nm);
            }
            catch (Exception ex)
            {
                DalBase.Log.Error("执行语句：\n" + builder.ToString() + "时出错！\n错误原因为：" + ex.Message);
                throw new Exception("操作失败，请联系系统人员进行检查！");
            }
        }

        /// <summary>
        /// 根据子包编号取得上线明细数据
        /// </summary>
        /// <param name="proj_Id">项目编号</param>
        /// <param name="packgroupID">子包编号</param>
        /// <returns></returns>
        public IList<T_4_Online_Items> GetModel(string proj_Id, IList<string> packgroupID)
        {
            string param = string.Empty;
            // values[0] holds the project id and values[1..n] hold the pack ids, one ? each in the
            // IN list. For three ids, param becomes ?,?,? and values has four entries. An empty
            // list leaves param empty, giving in ().
            object[] values = new object[packgroupID.Count + 1];
            values[0] = proj_Id;
            for (int i = 0; i < packgroupID.Count; i++)
            {
                if (i + 1 == packgroupID.Count)
                    param += "?";
                else
                    param += "?,";
                values[i + 1] = packgroupID[i];
            }
            string strSql = string.Format("select UUID,Proj_Id,Proj_Items_Id,Items_Nm,Bidtender_Discount,Weight,Remark,Discount_Info_Id,Supply_Id" +
                        " from T_4_Online_Items " +
                        " where Proj_Id =? and Proj_Items_Id in ({0})", param);
            // The connection is opened here if closed and is left open; only the reader is closed
            // after the loop.
            if(DataAccess.IsClosed) DataAccess.Open();
            IDataReader reader = CreateCommand(strSql, values).ExecuteReader();
            IList<T_4_Online_Items> items = new List<T_4_Online_Items>();
            while (reader.Read())
            {
                T_4_Online_Items ite = new T_4_Online_Items();
                // Each column is read with ToString, so a database null becomes an empty string.
                ite.Uuid = reader["UUID"].ToString();
                ite.Discount_info_id = reader["Discount_Info_Id"].ToString();
                ite.Supply_id = reader["Supply_Id"].ToString();
                ite.Proj_id = reader["Proj_Id"].ToString();
                ite.Proj_items_id = reader["Proj_Items_Id"].ToString();
                ite.Items_nm = reader["Items_Nm"].ToString();
                ite.Bidtender_discount = reader["Bidtender_Discount"].ToString();
                ite.Remark = reader["Remark"].ToString();
                ite.Weight = reader["Weight"].ToString();
                items.Add(ite);
            }
            if (reader != null) reader.Close();
            return items;
        }

        /// <summary>
        /// Opens the shared connection only if it was closed and closes it only in that case.
        /// </summary>
        private DataSet QueryDataset(string sql, params object[] values)
        {
            bool closed = DataAccess.IsClosed;
            if (closed) DataAccess.Open();
            try
            {
                using (OleDbCommand cmd = CreateCommand(sql, values))
                using (OleDbDataAdapter adp = new OleDbDataAdapter(cmd))
                {
                    DataSet ds = new DataSet();
                    adp.Fill(ds);
                    return ds;
                }
            }
            finally
            {
                if (closed) DataAccess.Close();
            }
        }

        private int RunNonQuery(string sql, params object[] values)
        {
            bool closed = DataAccess.IsClosed;
            if (closed) DataAccess.Open();
            try
            {
                using (OleDbCommand cmd = CreateCommand(sql, values))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                if (closed) DataAccess.Close();
            }
        }

        private OleDbCommand CreateCommand(string sql, object[] values)
        {
            // Each value is bound as an unnamed ? parameter in array order after Convert.ToString,
            // so null becomes an empty string.
            OleDbCommand cmd = new OleDbCommand(sql, DataAccess.DbConnection as OleDbConnection);
            if (values != null)
            {
                foreach (object value in values)
                {
                    cmd.Parameters.AddWithValue("?", Convert.ToString(value));
                }
            }
            return cmd;
        }

        #endregion
    }
}
