/*
 * Writes and reads expert confirmation records for bid evaluation reports, keyed by project, pack
 * group and person, in T_3_Confirm_BidEva_Rpt through the DataAccess object inherited from
 * DalBase. InsertOrUpdate first reads the existing record with GetModel and then either updates
 * that record by its Uuid or inserts a new one. The writes embed values as quoted literals escaped
 * by SqlText, while GetModel binds its ids as parameters. Every method opens DataAccess when it
 * reports closed and then runs its statement.
 */
using System;
using System.Data;
using System.Text;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    public class DAL_T_3_Confirm_BidEva_Rpt : DalBase
    {

        /// <summary>
        /// 专家确认生成评标报告表中添加专家确认记录数据
        /// </summary>
        /// <param name="model">评标报告对象</param>
        public bool Insert(T_3_Confirm_BidEva_Rpt model)
        { 
            StringBuilder strSql=new StringBuilder();
            // Est_date goes in through Convert.ToString, so its text follows the current culture's
            // date format.
            strSql.Append(string.Format(@"Insert Into T_3_Confirm_BidEva_Rpt(Uuid, Proj_Id, Packgroup_id, Person_id, est_date, confirm_state) values('{0}','{1}','{2}','{3}','{4}','{5}') ", SqlText(model.Uuid), SqlText(model.Project_id), SqlText(model.Packgroup_id), SqlText(model.Person_id),  SqlText(model.Est_date), SqlText(model.Confirm_state)));
            if (this.DataAccess.IsClosed)
                this.DataAccess.Open();

            return (this.DataAccess.ExecuteNonQuery(strSql.ToString()) > 0);
        }

        /// <summary>
        /// 根据项目ID、包组ID、人员ID判断是否存在数据，存在则更新，不存在则插入
        /// </summary>
        /// <param name="model">评标报告对象</param>
        public bool InsertOrUpdate(T_3_Confirm_BidEva_Rpt model)
        {
            // A non-null result means a record exists, and the Uuid of that record, not the
            // model's Uuid, picks the row to update.
            T_3_Confirm_BidEva_Rpt existing = GetModel(model.Project_id, model.Packgroup_id, model.Person_id);
            if (existing != null)
            { 
                //更新数据
                StringBuilder strSql = new StringBuilder();
                strSql.Append(string.Format(@"Update T_3_Confirm_BidEva_Rpt set Proj_Id='{0}',Packgroup_id='{1}',Person_id='{2}',est_date= '{3}', confirm_state='{4}' where Uuid='{5}'",
                    SqlText(model.Project_id), SqlText(model.Packgroup_id), SqlText(model.Person_id), SqlText(model.Est_date), SqlText(model.Confirm_state), SqlText(existing.Uuid)));
                if (this.DataAccess.IsClosed)
                    this.DataAccess.Open();

                return (this.DataAccess.ExecuteNonQuery(strSql.ToString()) > 0);
            }
            else
            { 
                //插入数据
                StringBuilder strSql=new StringBuilder();
                // The same insert as in Insert, using the model's own Uuid.
                strSql.Append(string.Format(@"Insert Into T_3_Confirm_BidEva_Rpt(Uuid, Proj_Id, Packgroup_id, Person_id, est_date, confirm_state) values('{0}','{1}','{2}','{3}','{4}','{5}') ", SqlText(model.Uuid), SqlText(model.Project_id), SqlText(model.Packgroup_id), SqlText(model.Person_id), SqlText(model.Est_date), SqlText(model.Confirm_state)));
                if (this.DataAccess.IsClosed)
                    this.DataAccess.Open();

                return (this.DataAccess.ExecuteNonQuery(strSql.ToString()) > 0);
            }
        }

        /// <summary>
		/// 根据投标项目ID、包组ID、评标人员ID获取数据
		/// </summary>
        /// <param name="projectId">投标项目ID</param>
        /// <param name="packgroupId">包组ID</param>
        /// <param name="personId">评标人员ID</param>
		public T_3_Confirm_BidEva_Rpt GetModel(string projectId, string packgroupId, string personId)
		{
            // Starts with an empty model that is filled from the first matching row, or replaced
            // by null when no row matches.
            T_3_Confirm_BidEva_Rpt model = new T_3_Confirm_BidEva_Rpt();

			StringBuilder strSql=new StringBuilder();
            strSql.Append(@"Select * from T_3_Confirm_BidEva_Rpt where Proj_Id = @Proj_Id and Packgroup_id = @Packgroup_id and Person_id = @Person_id ");
            QueryParameterCollection matches = new QueryParameterCollection();
            matches.Add("@Proj_Id", projectId ?? string.Empty);
            matches.Add("@Packgroup_id", packgroupId ?? string.Empty);
            matches.Add("@Person_id", personId ?? string.Empty);
            if (this.DataAccess.IsClosed)
                this.DataAccess.Open();

			DataSet ds=this.DataAccess.ExecuteDataset(strSql.ToString(), matches);
            // Only the first row is read when several rows match.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                model.Uuid = ds.Tables[0].Rows[0]["Uuid"].ToString();
                model.Project_id = ds.Tables[0].Rows[0]["Proj_Id"].ToString();
                model.Packgroup_id = ds.Tables[0].Rows[0]["Packgroup_id"].ToString();
                model.Person_id = ds.Tables[0].Rows[0]["Person_id"].ToString();
                // The stored date is turned into text and parsed back, so an empty value makes
                // DateTime.Parse throw.
                model.Est_date = DateTime.Parse(ds.Tables[0].Rows[0]["est_date"].ToString());
                model.Confirm_state = ds.Tables[0].Rows[0]["confirm_state"].ToString();
            }
            else
                model = null;
            return model;

        }

        /// <summary>
        /// 根据查询条件获取数据集(all in sql)
        /// </summary>
        public DataSet GetData(string strWhere)
        {
            // strWhere follows the table name directly and must carry its own where keyword, as in
            // where Proj_Id='1'; an empty string returns the whole table.
            StringBuilder strSql = new StringBuilder("Select * from T_3_Confirm_BidEva_Rpt ");
            strSql.Append(strWhere);
            if (this.DataAccess.IsClosed)
                this.DataAccess.Open();

            return this.DataAccess.ExecuteDataset(strSql.ToString());
        }

        /// <summary>
        /// 将值转换为单引号字符串常量中的文本
        /// </summary>
        private static string SqlText(object value)
        {
            // Null becomes an empty string and each single quote is doubled, so a'b becomes a''b
            // and the value stays inside its quoted literal.
            return Convert.ToString(value).Replace("'", "''");
        }

	}

}
