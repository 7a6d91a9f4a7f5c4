/*
 * Stores and looks up bid evaluation scheme rows in table T_3_BidEva_Sche. InsertTable builds one
 * insert statement from a model and hands it to ImportData as a single-item batch. The two lookup
 * methods build select statements, open the shared DataAccess connection when it is closed, and
 * map the first returned row onto a new model. Every value placed inside a quoted SQL literal goes
 * through SqlValue first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZENROVIA.Model;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;

namespace ZENROVIA.DAL
{
    public class DAL_T_3_BidEva_Sche : CommClass.DalBase
    {
        /// <summary>
        /// A single shared instance, created when the class is first used, lets callers reach these
        /// methods without constructing the class themselves.
        /// </summary>
        public static DAL_T_3_BidEva_Sche instance = new DAL_T_3_BidEva_Sche();

        public bool InsertTable(T_3_BidEva_Sche model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_3_BidEva_Sche(");
            strSql.Append("UUID,Method_Id,Method_Nm,Template_Id,Proj_Id,PackGroup_Id,Method_Attr,Method_Quota,BidEva_Conditions,Calculation_Formula,Create_Id,Create_Time)");
            // Each placeholder sits inside single quotes, so every column, including Create_Time,
            // is sent as a text literal.
            strSql.Append(" values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}')");

            string sql = string.Format(strSql.ToString(), SqlValue(model.UUID), SqlValue(model.Method_Id), SqlValue(model.Method_Nm), SqlValue(model.Template_Id), SqlValue(model.Proj_Id), 
                SqlValue(model.PackGroup_Id), SqlValue(model.Method_Attr), SqlValue(model.Method_Quota), SqlValue(model.BidEva_Conditions), SqlValue(model.Calculation_Formula), SqlValue(model.Create_Id), SqlValue(model.Create_Time));

            // The statement is wrapped in a one-item list, and the method returns whatever result
            // the ImportData call reports.
            return new ImportData().SetTabelSQLOleDbTransaction(new List<string>(new string[] { sql }));
        }

        public T_3_BidEva_Sche SelectBidEvaByID(string projId, string templateId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from T_3_BidEva_Sche");
            // Only the template id is embedded here as an escaped literal; the project id is bound
            // through the @Proj_Id parameter added below.
            strSql.Append(string.Format(" where Template_Id='{0}'", SqlValue(templateId)));
            strSql.Append(" and Proj_Id=@Proj_Id");
            QueryParameterCollection parms = new QueryParameterCollection();
            parms.Add("@Proj_Id", projId);

            T_3_BidEva_Sche model = null;
            // The connection is opened here when needed and is not closed by this method.
            if (DataAccess.IsClosed) DataAccess.Open();
            // Only the first row is read; when the query returns nothing, model stays null and
            // null is returned. Columns holding DBNull become empty strings through ToString.
            using (System.Data.IDataReader myReader = DataAccess.ExecuteReader(strSql.ToString(), parms))
            if (myReader.Read())
            {
                model = new T_3_BidEva_Sche();
                model.UUID = myReader["UUID"].ToString();
                model.Method_Id = myReader["Method_Id"].ToString();
                model.Method_Nm = myReader["Method_Nm"].ToString();
                model.Template_Id = myReader["Template_Id"].ToString();
                model.Proj_Id = myReader["Proj_Id"].ToString();
                model.PackGroup_Id = myReader["PackGroup_Id"].ToString();
                model.Method_Attr = myReader["Method_Attr"].ToString();
                model.Method_Quota = myReader["Method_Quota"].ToString();
                model.BidEva_Conditions = myReader["BidEva_Conditions"].ToString();
                model.Calculation_Formula = myReader["Calculation_Formula"].ToString();
                model.Create_Id = myReader["Create_Id"].ToString();
                model.Create_Time = myReader["Create_Time"].ToString();
            }
            return model;
        }

        public T_3_BidEva_Sche SelectBidEvaByProjIdAndpacgroupId(string projId, string pacgroupId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from T_3_BidEva_Sche");
            // Both ids are embedded as escaped literals, and no parameters are passed to
            // ExecuteReader.
            strSql.Append(string.Format(" where Proj_Id='{0}' and PackGroup_Id='{1}'", SqlValue(projId), SqlValue(pacgroupId)));

            T_3_BidEva_Sche model = null;
            if (DataAccess.IsClosed) DataAccess.Open();
            using (System.Data.IDataReader myReader = DataAccess.ExecuteReader(strSql.ToString()))
            if (myReader.Read())
            {
                model = new T_3_BidEva_Sche();
                model.UUID = myReader["UUID"].ToString();
                model.Method_Id = myReader["Method_Id"].ToString();
                model.Method_Nm = myReader["Method_Nm"].ToString();
                model.Template_Id = myReader["Template_Id"].ToString();
                model.Proj_Id = myReader["Proj_Id"].ToString();
                model.PackGroup_Id = myReader["PackGroup_Id"].ToString();
                model.Method_Attr = myReader["Method_Attr"].ToString();
                model.Method_Quota = myReader["Method_Quota"].ToString();
                model.BidEva_Conditions = myReader["BidEva_Conditions"].ToString();
                model.Calculation_Formula = myReader["Calculation_Formula"].ToString();
                model.Create_Id = myReader["Create_Id"].ToString();
                model.Create_Time = myReader["Create_Time"].ToString();
            }
            return model;
        }

        /// <summary>
        /// Converts the value to a string and doubles each single quote so the text can sit inside
        /// a quoted SQL literal; for example, O'Brien becomes O''Brien. A null value becomes an
        /// empty string.
        /// </summary>
        private static string SqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
