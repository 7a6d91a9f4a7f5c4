/*
 * Business layer for discount review and supplier quote data, reading through
 * DAL_T_4_DisCount_Review and reshaping the results for display. The query methods add computed
 * columns to the DAL's tables in place: a "lower-upper" price range string, a 1-based row number,
 * pass/fail text or a button caption. ExecuteSqlTranReview sends a batch of review models to the
 * DAL and returns its integer result. Each method creates its own DAL object.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using ZENROVIA.IBLL;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// 对表数据进行查找等操作
    /// </summary>
    public class BLL_T_4_DisCount_Review : IBLL.IBLL_T_4_DisCount_Review
    {
        /// <summary>
        /// 获取供应商报价
        /// </summary>
        /// <param name="scheId">方案id</param>
        /// <param name="projId">项目方案</param>
        /// <param name="projItemsId">子项目ID</param>
        /// <param name="createdId">创建人ID</param>
        /// <returns></returns>
        public DataSet GetSelectPreFerEntialInfo(string scheId, string projId, string projItemsId, string createdId)
        {
            DataSet ds = new DAL_T_4_DisCount_Review().GetSelectPreFerEntialInfo(scheId, projId, projItemsId, createdId);

            // The reshaping runs only when the DataSet holds a table named "ds0" with rows;
            // otherwise the DAL result comes back unchanged.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables.Contains("ds0") && ds.Tables["ds0"].Rows.Count > 0)
            {
                //添加计算后的价格区间列，用于直接显示
                ds.Tables["ds0"].Columns.Add("PriceRange", typeof(string));

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // The range text joins the two bounds with a hyphen, so Price_Lower 100 and
                    // Price_Upper 200 give "100-200". A DBNull bound becomes an empty string.
                    dr["PriceRange"] = dr["Price_Lower"].ToString() + "-" + dr["Price_Upper"].ToString();
                }

                // The bound columns are dropped once the range is built, so callers of this method
                // can no longer read Price_Lower or Price_Upper.
                ds.Tables["ds0"].Columns.Remove("Price_Lower");
                ds.Tables["ds0"].Columns.Remove("Price_Upper");
            }

            return ds;
        }

        /// <summary>
        /// 执行事务 更新表 T_4_DisCount_Review
        /// </summary>
        /// <param name="disCountReviews"></param>
        /// <returns></returns>
        public int ExecuteSqlTranReview(List<T_4_DisCount_Review> disCountReviews)
        {
            return new DAL_T_4_DisCount_Review().ExecuteSqlTranReview(disCountReviews);
        }
        #region   获取报价列表
        public DataSet GetList(string strWhere)
        {
            try
            {
                DataSet ds = new DAL_T_4_DisCount_Review().GetList(strWhere);
                // Tables[0] is indexed before the table count is checked; a DataSet with no tables
                // throws here, and the catch turns that into an empty DataSet.
                if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    dt.Columns.Add("id");

                    int i = 0;

                    foreach (DataRow dr in dt.Rows)
                    {
                        dr.BeginEdit();
                        // Row numbers count from 1 in table order, so the third row gets "3".
                        dr["id"] = (i + 1).ToString();

                        // IsPass text "0" maps to "通过"; every other value, DBNull included, maps
                        // to "未通过".
                        if (dr["IsPass"].ToString() == "0") dr["IsPass"] = "通过";
                        else dr["IsPass"] = "未通过";
                        // Price is overwritten with the two bounds joined by a hyphen, so 10 and
                        // 20 give "10-20".
                        dr["Price"] = dr["Price_Lower"] + "-" + dr["Price_Upper"];
                        i++;
                        dr.EndEdit();
                    }
                }
                return ds;
            }
            catch (Exception)
            {
                // Any exception, from the DAL or from the reshaping, is swallowed, and an empty
                // DataSet with no tables is returned.
                return new DataSet();
            }
        }


        /// <summary>
        /// Does the same reshaping as GetList(string), with the query built by the DAL from the
        /// project, item and scheme ids.
        /// </summary>
        public DataSet GetList(string _proj_id, string _proj_items_id, string _sche_id)
        {
            try
            {
                DataSet ds = new DAL_T_4_DisCount_Review().GetList(_proj_id, _proj_items_id, _sche_id);
                if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    dt.Columns.Add("id");

                    int i = 0;

                    foreach (DataRow dr in dt.Rows)
                    {
                        dr.BeginEdit();
                        dr["id"] = (i + 1).ToString();

                        if (dr["IsPass"].ToString() == "0") dr["IsPass"] = "通过";
                        else dr["IsPass"] = "未通过";
                        dr["Price"] = dr["Price_Lower"] + "-" + dr["Price_Upper"];
                        i++;
                        dr.EndEdit();
                    }
                }
                return ds;
            }
            catch (Exception)
            {
                return new DataSet();
            }
        }
        #endregion

        #region 导出供应商报价文件
        public DataTable GetExportData(string _proj_id, string _proj_items_id, string _export_id, string _if_jnqc, string _sche_id, string _export_name)
        {
            DataTable dt = new DAL_T_4_DisCount_Review().GetExportData(_proj_id, _proj_items_id, _export_id, _if_jnqc, _sche_id, _export_name);

            //对价格区间进行处理
            if (dt != null && dt.Rows.Count > 0)
            {
                //添加计算后的价格区间列，用于直接显示
                dt.Columns.Add("价格区间", typeof(string));

                foreach (DataRow dr in dt.Rows)
                {
                    // Builds the same hyphen-joined range as above, stored in the "价格区间" column;
                    // the two bound columns are removed afterwards.
                    dr["价格区间"] = dr["Price_Lower"].ToString() + "-" + dr["Price_Upper"].ToString();
                }

                dt.Columns.Remove("Price_Lower");
                dt.Columns.Remove("Price_Upper");
            }

            return dt;
        }
        #endregion

        #region 小微企业设置
        public DataTable GetSmallBusinessData(string _proj_id, string _proj_item_id)
        {
            DataSet ds = new DAL_T_4_DisCount_Review().GetSmallBusinessData(_proj_id, _proj_item_id);
            // Starts as an empty table with no columns, which is what callers get when the DAL
            // returns no rows.
            DataTable newDt = new DataTable();
            //加工数据，生成序号，前台列表用
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Works on the DAL's own table, adding the rowNo and DisplayText columns.
                newDt = ds.Tables[0];
                newDt.Columns.Add("rowNo", typeof(string));
                newDt.Columns.Add("DisplayText", typeof(string));

                for (int i = 0; i <= newDt.Rows.Count - 1; i++)
                {
                    newDt.Rows[i]["rowNo"] = (i + 1).ToString();
                    // Equals compares the boxed cell with the string "1", so only a string value
                    // matches. A matching row gets "取消设置", and every other row gets "设置".
                    if (newDt.Rows[i]["If_Smb"].Equals("1"))
                        newDt.Rows[i]["DisplayText"] = "取消设置";
                    else
                        newDt.Rows[i]["DisplayText"] = "设置";
                }
            }
            return newDt;
        }
        #endregion
    }
}
