/*
 * Records and checks whether the tender file for a project package has been handed out, using rows
 * in T_3_Distribution keyed by project id and package id. IsFileHasHandout returns every matching
 * row in a DataSet, and the caller reads the row count to decide. Insert adds a row marked as
 * handed out.
 */
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;
using System;
using System.Data;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 数据访问类:T_3_Distribution
    /// </summary>
    public class DAL_T_3_Distribution : DalBase
    {
        /// <summary>
        /// 判断指定包号对应的标书是否已经分发
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="packageID"></param>
        /// <returns></returns>
        public DataSet IsFileHasHandout(string projectId, string packageID)
        {
            // The query selects all columns of all matching rows instead of a count. A package
            // that was inserted twice comes back as two rows.
            string strSql = "select * from T_3_Distribution where Proj_Id=@projectId and PackGroup_Id=@packageId";

            QueryParameterCollection param = new QueryParameterCollection();
            param.Add("@projectId", projectId);
            param.Add("@packageId", packageID);
            return this.DataAccess.ExecuteDataset(strSql, param);
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="packageID"></param>
        /// <returns></returns>
        public bool Insert(string projectId, string packageID)
        {
            string strSql = @"insert into T_3_Distribution (UUID,Proj_Id,PackGroup_Id,Handout,CreateDate) 
                        values (@UUID, @Proj_Id,@PackGroup_Id,@Handout,@CreateDate)";

            QueryParameterCollection param = new QueryParameterCollection();
            // Each call makes a new Guid, and nothing here looks for an existing row first.
            // Calling Insert twice for the same package therefore adds two rows unless the caller
            // checks IsFileHasHandout beforehand.
            param.Add("@UUID", Guid.NewGuid().ToString());
            param.Add("@Proj_Id", projectId);
            param.Add("@PackGroup_Id", packageID);
            // Handout is always written as 1. Nothing in this class writes any other value.
            param.Add("@Handout", 1);
            // CreateDate is stored as text made from local time by DateTime.ToString, so its
            // format follows the current culture.
            param.Add("@CreateDate", DateTime.Now.ToString());

            // Returns true when at least one row was written.
            return this.DataAccess.ExecuteNonQuery(strSql.ToString(), param) > 0;
        }
    }
}
