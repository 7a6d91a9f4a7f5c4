/*
 * Tracks handout distribution in T_4_Distribution for a project's package group: one method reads
 * the rows for a project and package group pair, the other adds a row marked as handed out. Both
 * send their values as named parameters.
 */
using System;
using System.Data;
using System.Data.OleDb;
using ZENROVIA.Model;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;

namespace ZENROVIA.DAL
{
    public class DAL_T_4_Distribution : DalBase
    {
        /// <summary>
        /// 获取包组信息
        /// </summary>
        /// <param name="projectId">项目id</param>
        /// <param name="packageID">包组id</param>
        /// <returns></returns>
        public DataSet IsFileHasHandout(string projectId,string packageID)
        {
            // An empty result table means no distribution row exists yet for this pair.
            string sql = "select * from T_4_Distribution where Proj_Id=@projectId and PackGroup_Id=@packageId";

            QueryParameterCollection paras = new QueryParameterCollection();
            paras.Add("@projectId", projectId);
            paras.Add("@packageId", packageID);
            return DataAccess.ExecuteDataset(sql,paras);
        }

        /// <summary>
        /// Each call adds a new row with a fresh GUID, whether or not one already exists for the
        /// pair, and returns true when at least one row was affected.
        /// </summary>
        public bool Insert(string projectId, string packageID)
        {

            string sql = @"insert into T_4_Distribution (UUID,Proj_Id,PackGroup_Id,Handout,CreateDate) 
                        values (@UUID, @Proj_Id,@PackGroup_Id,@Handout,@CreateDate)";
            QueryParameterCollection paras = new QueryParameterCollection();
            paras.Add("@UUID", Guid.NewGuid().ToString());
            paras.Add("@Proj_Id", projectId);
            paras.Add("@PackGroup_Id", packageID);
            paras.Add("@Handout", 1);
            // CreateDate goes in as text formatted by the current culture, not as a date value.
            paras.Add("@CreateDate", DateTime.Now.ToString());
            return (DataAccess.ExecuteNonQuery(sql.ToString(),paras) > 0);
        }
        
    }
}
