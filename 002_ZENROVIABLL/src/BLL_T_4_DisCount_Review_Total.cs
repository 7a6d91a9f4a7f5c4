/*
 * Builds recommended supplier quote data for a project's package group through
 * DAL_T_4_DisCount_Review_Total, and forwards batch add and delete calls. Both recommendation
 * methods add a display column PriceRange to the first returned table, so bounds 100 and 200 give
 * "100-200". The two methods differ only in the DAL query they call. Unlike the discount review
 * methods, they keep the source Price_Lower and Price_Upper columns.
 */
using System.Data;
using System.Collections.Generic;
using ZENROVIA.Model;
using ZENROVIA.DAL;
using ZENROVIA.IBLL;

namespace ZENROVIA.BLL
{
    public class BLL_T_4_DisCount_Review_Total : IBLL.IBLL_T_4_DisCount_Review_Total
    {
        /// <summary>
        /// 生成推荐供应商报价
        /// </summary>
        /// <param name="proj_Id">项目方案</param>
        /// <param name="packgroup_Id">包组ID</param>
        /// <returns></returns>
        public DataSet GetRecommendInfo(string proj_Id, string packgroup_Id)
        {
            DataSet ds = new DAL_T_4_DisCount_Review_Total().GetRecommendInfo(proj_Id, packgroup_Id);

            // Only the first table is touched, and only when it has rows; otherwise the DataSet
            // comes back as the DAL returned it.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                //添加计算后的价格区间列，用于直接显示
                dt.Columns.Add("PriceRange", typeof(string));

                foreach (DataRow dr in dt.Rows)
                {
                    dr["PriceRange"] = dr["Price_Lower"].ToString() + "-" + dr["Price_Upper"].ToString();
                }
            }

            return ds;
        }
        /// <summary>
        /// 生成推荐供应商报价(商务分：价格高加分方式）
        /// </summary>
        /// <param name="proj_Id">项目方案</param>
        /// <param name="packgroup_Id">包组ID</param>
        /// <returns></returns>
        public DataSet GetRecommendInfo_2019(string proj_Id, string packgroup_Id)
        {
            DataSet ds = new DAL_T_4_DisCount_Review_Total().GetRecommendInfo_2019(proj_Id, packgroup_Id);
            // Applies the same rule and the same PriceRange column as GetRecommendInfo, on the
            // result of the other DAL query.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                //添加计算后的价格区间列，用于直接显示
                dt.Columns.Add("PriceRange", typeof(string));

                foreach (DataRow dr in dt.Rows)
                {
                    dr["PriceRange"] = dr["Price_Lower"].ToString() + "-" + dr["Price_Upper"].ToString();
                }
            }

            return ds;
        }
        public bool Add(List<T_4_DisCount_Review_Total> list)
        {
            return new DAL_T_4_DisCount_Review_Total().Add(list);
        }
        public bool Delete()
        {
            return new DAL_T_4_DisCount_Review_Total().Delete();
        }
    }
}
