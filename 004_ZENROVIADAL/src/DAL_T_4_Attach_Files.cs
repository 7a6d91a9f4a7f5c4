/*
 * Reads and writes rows of the T_4_Attach_Files table, which hold a file's name, path, type and
 * size, keyed by Attach_Id and grouped by Business_Id. The single-row insert, update, delete and
 * lookup send parameterised SQL through the inherited DataAccess. The batch insert and the lookup
 * by several Business_Id values build literal SQL text instead, escaping each value with SqlText
 * first. GetModel by Attach_Id converts its row with DataRowToModel, while the batch lookup reads
 * a data reader field by field. GetList returns a raw DataSet for callers that supply their own
 * filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using ZENROVIA.Financial.DBUtility;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    public class DAL_T_4_Attach_Files : ZENROVIA.CommClass.DalBase
	{
        #region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
        public bool Exists(string Attach_Id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from T_4_Attach_Files");
            strSql.Append(" where  Attach_Id=@Attach_Id");

            QueryParameterCollection parameters = new QueryParameterCollection();
            parameters.Add("@Attach_Id", Attach_Id);
			// Counts the rows with this Attach_Id and reports true for any count above zero, so
			// duplicate keys still give true.
			return Convert.ToInt32(DataAccess.ExecuteDataset(strSql.ToString(),parameters).Tables[0].Rows[0][0]) >0;
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(ZENROVIA.Model.T_4_Attach_Files model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_4_Attach_Files(");
			strSql.Append("UUID,Attach_Id,Business_Id,File_Name,File_Path,File_Type,File_Size,Est_Date,Est_Person_Id)");
			strSql.Append(" values (");
			strSql.Append("@UUID,@Attach_Id,@Business_Id,@File_Name,@File_Path,@File_Type,@File_Size,@Est_Date,@Est_Person_Id)");

            QueryParameterCollection parameters = new QueryParameterCollection();
            parameters.Add("@UUID",model.UUID);
            parameters.Add("@Attach_Id", model.Attach_Id);
            parameters.Add("@Business_Id", model.Business_Id);
            parameters.Add("@File_Name", model.File_Name);
            parameters.Add("@File_Path", model.File_Path);
            parameters.Add("@File_Type", model.File_Type);
            parameters.Add("@File_Size", model.File_Size);
            parameters.Add("@Est_Date", model.Est_Date);
            parameters.Add("@Est_Person_Id", model.Est_Person_Id);
			// The result is true only when the insert reported at least one affected row.
			int rows=DataAccess.ExecuteNonQuery(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        /// <summary>
        /// Inserts a batch by turning each model into a self-contained insert statement with quoted
        /// literal values, then passes the whole list to ImportData.SetTabelSQLOleDbTransaction in
        /// one call and returns its result; an empty list returns true without touching the
        /// database.
        /// </summary>
        public bool Add(List<ZENROVIA.Model.T_4_Attach_Files> list)
        {
            try
            {
                List<string> sql = new List<string>();
                StringBuilder strSql = new StringBuilder();
                foreach (T_4_Attach_Files model in list)
                {
                    strSql.Append("insert into T_4_Attach_Files(");
                    strSql.Append("UUID,Attach_Id,Business_Id,File_Name,File_Path,File_Type,File_Size,Est_Date,Est_Person_Id)");
                    strSql.Append(" values (");
                    // Every value, numbers and dates included, goes through SqlText and is wrapped
                    // in single quotes, so a null field becomes '' and a DateTime is written in
                    // the current culture's text form.
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}')",
                        SqlText(model.UUID), SqlText(model.Attach_Id), SqlText(model.Business_Id), SqlText(model.File_Name), SqlText(model.File_Path), SqlText(model.File_Type),
                        SqlText(model.File_Size), SqlText(model.Est_Date), SqlText(model.Est_Person_Id));
                    sql.Add(strSql.ToString());
                    // Clears the shared builder so the next model starts a fresh statement instead
                    // of being appended to the previous one.
                    strSql.Remove(0, strSql.Length);
                }
                if (sql.Count > 0)
                    return (new ImportData().SetTabelSQLOleDbTransaction(sql));
                else
                    return true;
            }
            catch (Exception ex)
            {
                
                throw ex;
            }
            
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ZENROVIA.Model.T_4_Attach_Files model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_4_Attach_Files set ");
			strSql.Append("File_Name=@File_Name,");
			strSql.Append("File_Path=@File_Path,");
			strSql.Append("File_Type=@File_Type,");
			strSql.Append("File_Size=@File_Size,");
			strSql.Append("Est_Date=@Est_Date");
			// Only the file fields and Est_Date change; UUID, Business_Id and Est_Person_Id keep
			// their stored values, and every row with this Attach_Id is updated.
			strSql.Append(" where  Attach_Id=@Attach_Id");

            QueryParameterCollection parameters = new QueryParameterCollection();
            parameters.Add("@File_Name", model.File_Name);
            parameters.Add("@File_Path", model.File_Path);
            parameters.Add("@File_Type", model.File_Type);
            parameters.Add("@File_Size", model.File_Size);
            parameters.Add("@Est_Date", model.Est_Date);
            parameters.Add("@Attach_Id", model.Attach_Id);
			int rows=DataAccess.ExecuteNonQuery(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string Attach_Id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_4_Attach_Files ");
			strSql.Append(" where   Attach_Id=@Attach_Id ");

            QueryParameterCollection parameters = new QueryParameterCollection();
            parameters.Add("@Attach_Id", Attach_Id);
            int rows = DataAccess.ExecuteNonQuery(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_4_Attach_Files ");
			// With no where clause this removes every attachment row; it returns false when the
			// table was already empty.
			int rows=DataAccess.ExecuteNonQuery(strSql.ToString());
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ZENROVIA.Model.T_4_Attach_Files GetModel(string Attach_Id)
		{
			
			StringBuilder strSql=new StringBuilder();
			// top 1 keeps a single row when several share the Attach_Id; no order is given, so
			// which one comes back is not fixed, and null is returned when none match.
			strSql.Append("select  top 1 UUID,Attach_Id,Business_Id,File_Name,File_Path,File_Type,File_Size,Est_Date,Est_Person_Id from T_4_Attach_Files ");
			strSql.Append(" where Attach_Id=@Attach_Id");

            QueryParameterCollection parameters = new QueryParameterCollection();
            parameters.Add("@Attach_Id", Attach_Id);
			ZENROVIA.Model.T_4_Attach_Files model=new ZENROVIA.Model.T_4_Attach_Files();
			DataSet ds=DataAccess.ExecuteDataset(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				return DataRowToModel(ds.Tables[0].Rows[0]);
			}
			else
			{
				return null;
			}
		}
        /// <summary>
        /// Returns every attachment whose Business_Id is in the given list. Each id is escaped and
        /// quoted, and all but the last get a trailing comma, so ["A","B"] gives in('A','B'); an
        /// empty list leaves the in() list empty.
        /// </summary>
        public IList<ZENROVIA.Model.T_4_Attach_Files> GetModel(IList<string> packgroupID)
        {
            string ids = string.Empty;
            for (int i = 0; i < packgroupID.Count; i++)
            {
                if (i + 1 == packgroupID.Count)
                    ids += string.Format("'{0}'", SqlText(packgroupID[i]));
                else
                    ids += string.Format("'{0}',", SqlText(packgroupID[i]));
            }
            string sql = string.Format(@"select UUID,ATTACH_ID,BUSINESS_ID,FILE_NAME,FILE_PATH,FILE_TYPE,FILE_SIZE,EST_DATE,EST_PERSON_ID
from T_4_Attach_Files where Business_Id in({0})", ids);
            // Opens the connection first when it is closed, since a data reader pulls its rows
            // from an open connection.
            if (DataAccess.IsClosed)
                DataAccess.Open();
            IDataReader reader = DataAccess.ExecuteReader(sql);
            IList<ZENROVIA.Model.T_4_Attach_Files> listFiles = new List<ZENROVIA.Model.T_4_Attach_Files>();
            while (reader.Read())
            {
                ZENROVIA.Model.T_4_Attach_Files file = new T_4_Attach_Files();
                file.UUID = reader["UUID"].ToString();
                file.Attach_Id = reader["Attach_Id"].ToString();
                file.Business_Id = reader["Business_Id"].ToString();
                file.File_Name = reader["File_Name"].ToString();
                file.File_Path = reader["File_Path"].ToString();
                file.File_Type = reader["File_Type"].ToString();
                // Unlike DataRowToModel, File_Size and Est_Date are parsed with no empty check, so
                // these columns must hold values here.
                file.File_Size = int.Parse(reader["File_Size"].ToString());
                file.Est_Date = Convert.ToDateTime(reader["Est_Date"].ToString());
                file.Est_Person_Id = reader["Est_Person_Id"].ToString();
                listFiles.Add(file);

            }
            // The reader is closed only after the loop has consumed all of its rows.
            if (reader != null)
                reader.Close();
            return listFiles;
        }
		/// <summary>
		/// Copies one row into a new model; a null row gives a model with default values. A
		/// database NULL arrives as DBNull, whose text is empty, so string columns become "" while
		/// the empty-text checks below leave File_Size and Est_Date at their defaults instead of
		/// failing to parse.
		/// </summary>
		public ZENROVIA.Model.T_4_Attach_Files DataRowToModel(DataRow row)
		{
			ZENROVIA.Model.T_4_Attach_Files model=new ZENROVIA.Model.T_4_Attach_Files();
			if (row != null)
			{
				if(row["UUID"]!=null)
				{
					model.UUID=row["UUID"].ToString();
				}
				if(row["Attach_Id"]!=null)
				{
					model.Attach_Id=row["Attach_Id"].ToString();
				}
				if(row["Business_Id"]!=null)
				{
					model.Business_Id=row["Business_Id"].ToString();
				}
				if(row["File_Name"]!=null)
				{
					model.File_Name=row["File_Name"].ToString();
				}
				if(row["File_Path"]!=null)
				{
					model.File_Path=row["File_Path"].ToString();
				}
				if(row["File_Type"]!=null)
				{
					model.File_Type=row["File_Type"].ToString();
				}
				if(row["File_Size"]!=null && row["File_Size"].ToString()!="")
				{
					model.File_Size=int.Parse(row["File_Size"].ToString());
				}
				if(row["Est_Date"]!=null && row["Est_Date"].ToString()!="")
				{
					model.Est_Date=DateTime.Parse(row["Est_Date"].ToString());
				}
				if(row["Est_Person_Id"]!=null)
				{
					model.Est_Person_Id=row["Est_Person_Id"].ToString();
				}
			}
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select UUID,Attach_Id,Business_Id,File_Name,File_Path,File_Type,File_Size,Est_Date,Est_Person_Id ");
			strSql.Append(" FROM T_4_Attach_Files ");
			// strWhere is appended verbatim after " where ", so it must be a complete SQL
			// condition; blank text returns all rows, and a null strWhere throws when Trim is
			// called.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DataAccess.ExecuteDataset(strSql.ToString());
		}

        private static string SqlText(object value)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal, e.g. it's
            // becomes it''s; Convert.ToString turns a null object into an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }

		#endregion  BasicMethod
    }
}
