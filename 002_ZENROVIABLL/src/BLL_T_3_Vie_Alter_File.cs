/*
 * Forwards reads and inserts of alter-file records to one DAL object that is created with each
 * instance.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIA.Model;

namespace ZENROVIA.BLL
{
	/// <summary>
	/// 异地采购组修改文件记录
	/// </summary>
	public class BLL_T_3_Vie_Alter_File
	{
        /// <summary>
        /// Shared by all three methods of this instance.
        /// </summary>
        private DAL.DAL_T_3_Vie_Alter_File dal = new DAL.DAL_T_3_Vie_Alter_File();
		public BLL_T_3_Vie_Alter_File()
		{}
        public DataSet GetAlterFileData(string project_id, string package_id)
        {
            return dal.GetAlterFileData(project_id, package_id);
        }

        public DataSet GetAlterFileDataById(string id)
        {
            return dal.GetAlterFileDataById(id);
        }

        public bool Insert(T_3_Vie_Alter_File model)
        {
            return dal.Insert(model);
        }
	}
}
