/*
 * Reads administrative area rows from T_1_Admin_Area through the DataAccess object inherited from
 * DalBase and returns the first table of each result.
 */
using ZENROVIA.Financial.DBUtility;
using System.Data;
using ZENROVIA.Model;
using System.Text;
using ZENROVIA.CommClass;

namespace ZENROVIA.DAL
{
    public class DAL_T_1_Amin_Area : DalBase
    {
        /// <summary>
        /// 获取行政区域信息
        /// </summary>
        /// <param name="parent_Area_Id">父行政区域ID号</param>
        /// <returns></returns>
        public DataTable GetAminAreaItems(string parent_Area_Id)
        {
            // With a parent id, this returns that parent's children sorted by Area_Id, leaving out
            // level 03 and three fixed area names; with a null or empty id it returns the whole
            // table, unfiltered and in no set order.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * ");
            strSql.Append(" FROM T_1_Admin_Area t ");
            if (!string.IsNullOrEmpty(parent_Area_Id))
            {
                strSql.Append("WHERE t.Area_Level<>'03' AND t.Area_Name <> '县' AND t.Area_Name <> '市辖区' AND t.Area_Name <> '市' AND t.Parent_Area_Id = @Parent_Area_Id"
                    + " ORDER BY Area_Id ASC");
                QueryParameterCollection matches = new QueryParameterCollection();
                matches.Add("@Parent_Area_Id", parent_Area_Id);
                return DataAccess.ExecuteDataset(strSql.ToString(), matches).Tables[0];
            }
            return DataAccess.ExecuteDataset(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 获取全部行政区域信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllAminAreaItems()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * ");
            strSql.Append(" FROM T_1_Admin_Area t ");
            // Applies the same filter and order as the parent lookup, but across every parent.
            strSql.Append("WHERE t.Area_Level<>'03' AND t.Area_Name <> '县' AND t.Area_Name <> '市辖区' AND t.Area_Name <> '市'" + "  ORDER BY Area_Id ASC");
            return DataAccess.ExecuteDataset(strSql.ToString()).Tables[0];
        }
    }
}
