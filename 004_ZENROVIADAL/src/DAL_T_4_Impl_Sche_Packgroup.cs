/*
 * Reads, inserts and updates bid-opening schedule rows in T_4_Impl_Sche_Packgroup, keyed by
 * project and package group. Values are quoted into the SQL text through SqlText. Inserts go
 * through ImportData's OleDb transaction, while updates and reads use DataAccess directly.
 */
using System;
using System.Data;
using System.Data.OleDb;
using ZENROVIA.Financial.DBUtility;
using ZENROVIA.CommClass;

namespace ZENROVIA.DAL
{
	/// <summary>
	/// 数据访问类:T_4_Impl_Sche_Packgroup
	/// </summary>
	public class DAL_T_4_Impl_Sche_Packgroup : DalBase
	{
		public bool InsertTable(ZENROVIA.Model.T_4_Impl_Sche_Packgroup model)
		{
			// BIDOPEN_BEGIN_DATE is written as the date's ToString text, so its format follows the
			// current culture. Returns true once the one-statement transaction commits; failures
			// surface as exceptions.
			string sql = string.Format("insert into T_4_Impl_Sche_Packgroup(\r\n                                 UUID,IMPLSCHE_ID,PROJ_ID,Packgroup_ID,BIDOPEN_BEGIN_DATE,BIDOPEN_ADDR)\r\n                                 values('{0}','{1}','{2}','{3}','{4}','{5}')",
				SqlText(model.Uuid), SqlText(model.Implsche_id), SqlText(model.Proj_id), SqlText(model.Packgroup_id), SqlText(model.Bidopen_begin_date), SqlText(model.Bidopen_addr));

			ImportData importData = new ImportData();
			return importData.SetTabelSQLOleDbTransaction(new System.Collections.Generic.List<string>{sql});
		}

		public void UpdateT_4_Impl_Sche_Packgroup(ZENROVIA.Model.T_4_Impl_Sche_Packgroup model)
		{
			string sql = string.Format("Update T_4_Impl_Sche_Packgroup set BIDOPEN_BEGIN_DATE='{0}', BIDOPEN_ADDR='{1}' where PROJ_ID='{2}' and Packgroup_ID='{3}'",
				SqlText(model.Bidopen_begin_date), SqlText(model.Bidopen_addr), SqlText(model.Proj_id), SqlText(model.Packgroup_id));

			// The affected-row count is not returned. If no row matches, nothing changes and no
			// error is raised.
			DataAccess.ExecuteNonQuery(sql);
		}

		public ZENROVIA.Model.T_4_Impl_Sche_Packgroup GetImplSchePackageByID(string projectID, string packGroupID)
		{
			string sql = string.Format(" select * from T_4_Impl_Sche_Packgroup where PROJ_ID='{0}' and Packgroup_ID='{1}' ", SqlText(projectID), SqlText(packGroupID));
			DataSet ds = DataAccess.ExecuteDataset(sql);
			ZENROVIA.Model.T_4_Impl_Sche_Packgroup model = null;
			// Returns null when no row matches; with several matches only the first row is used.
			if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				model = new ZENROVIA.Model.T_4_Impl_Sche_Packgroup();
				model.Uuid = ds.Tables[0].Rows[0]["UUID"].ToString();
				model.Implsche_id = ds.Tables[0].Rows[0]["IMPLSCHE_ID"].ToString();
				model.Proj_id = ds.Tables[0].Rows[0]["PROJ_ID"].ToString();
				model.Packgroup_id = ds.Tables[0].Rows[0]["Packgroup_ID"].ToString();
				// This cast throws InvalidCastException if the column holds DBNull.
				model.Bidopen_begin_date = (DateTime)ds.Tables[0].Rows[0]["BIDOPEN_BEGIN_DATE"];
				model.Bidopen_addr = ds.Tables[0].Rows[0]["BIDOPEN_ADDR"].ToString();
			}
			return model;
		}

		/// <summary>
		/// Doubles single quotes; null becomes an empty string.
		/// </summary>
		private static string SqlText(object value)
		{
			return value == null ? string.Empty : value.ToString().Replace("'", "''");
		}
	}
}
