/*
 * Reads and appends rows of the T_3_Vie_Alter_File table. Rows can be fetched either by project
 * and package id together or by UUID, and new rows are inserted from a T_3_Vie_Alter_File model.
 * Each method builds its own QueryParameterCollection and passes it with the SQL text to
 * DataAccess, so no state is shared between calls.
 */
using System.Data;
using ZENROVIA.CommClass;
using ZENROVIA.Model;
using ZENROVIA.Financial.DBUtility;

namespace ZENROVIA.DAL
{
    /// <summary>
    ///  T_3_Vie_Alter_File 数据访问层
    /// </summary>
    public class DAL_T_3_Vie_Alter_File : DalBase
    {
        /// <summary>
        /// 获取图纸修改记录数据
        /// </summary>
        /// <param name="project_id"></param>
        /// <param name="package_id"></param>
        /// <returns></returns>
        public DataSet GetAlterFileData(string project_id, string package_id)
        {
            // Both Proj_Id and PackGroup_Id must match, and the values are bound as parameters
            // rather than joined into the SQL text.
            string strSql = "select * from T_3_Vie_Alter_File where Proj_Id=@projectId and PackGroup_Id=@packageId";
            QueryParameterCollection paramjc = new QueryParameterCollection();
            paramjc.Add("@projectId", project_id);
            paramjc.Add("@packageId", package_id);
            return DataAccess.ExecuteDataset(strSql, paramjc);
        }

        /// <summary>
        /// 获取图纸修改记录数据 通过id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetAlterFileDataById(string id)
        {
            // The whole DataSet is returned, so the caller picks the row out of the first table.
            string strSql = "select * from T_3_Vie_Alter_File where UUID=@UUID";
            QueryParameterCollection paramjc = new QueryParameterCollection();
            paramjc.Add("@UUID", id);
            return DataAccess.ExecuteDataset(strSql, paramjc);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Insert(T_3_Vie_Alter_File model)
        {
            // The UUID comes from the model and is not generated here, so the caller must set it
            // before inserting.
            string strSql = @"insert into T_3_Vie_Alter_File (UUID,Proj_Id,PackGroup_Id,Old_Content,New_Content,Alter_Reason,Alter_Time,Alter_User) 
                        values (@UUID, @Proj_Id,@PackGroup_Id,@Old_Content,@New_Content,@Alter_Reason,@Alter_Time,@Alter_User)";
            QueryParameterCollection paramjc = new QueryParameterCollection();
            paramjc.Add("@UUID", model.UUID);
            paramjc.Add("@Proj_Id", model.Proj_Id);
            paramjc.Add("@PackGroup_Id", model.PackGroup_Id);
            paramjc.Add("@Old_Content", model.Old_Content);
            paramjc.Add("@New_Content", model.New_Content);
            paramjc.Add("@Alter_Reason", model.Alter_Reason);
            paramjc.Add("@Alter_Time", model.Alter_Time);
            paramjc.Add("@Alter_User", model.Alter_User);
            // Success means at least one affected row, and a statement that changes nothing
            // returns false.
            return DataAccess.ExecuteNonQuery(strSql.ToString(), paramjc) > 0;
        }
    }
}
