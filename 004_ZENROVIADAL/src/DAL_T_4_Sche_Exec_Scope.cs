/*
 * Stores which administrative areas a scheme is carried out in, one row per scheme and area pair.
 * Writes are keyed by UUID or by Sche_Id. Reads take a raw where fragment, on the scope table
 * alone or joined to T_1_Admin_Area for the area name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIA.CommClass;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 实施方案执行范围数据类：T_4_Sche_Exec_Scope
    /// </summary>
    public class DAL_T_4_Sche_Exec_Scope : DalBase
    {
        private const string Columns = "UUID,Sche_Id,Area_Id";

        public bool Exists(string Sche_Id, string Area_Id)
        {
            // True when a row for this scheme and area pair already exists.
            return Convert.ToInt32(DataAccess.ExecuteScalar("select count(*) from T_4_Sche_Exec_Scope where Sche_Id = @Sche_Id and Area_Id = @Area_Id", DalModel.Parms("@Sche_Id", Sche_Id, "@Area_Id", Area_Id))) > 0;
        }

        public bool Add(T_4_Sche_Exec_Scope model)
        {
            return DataAccess.ExecuteNonQuery(DalModel.InsertSql("T_4_Sche_Exec_Scope", Columns), DalModel.Params(model, Columns)) > 0;
        }

        /// <summary>
        /// 在一个事务中写入
        /// </summary>
        public bool Add(List<T_4_Sche_Exec_Scope> list)
        {
            // True only when ExecuteTran reports as many rows as the list holds.
            return DalModel.ExecuteTran(this, DalModel.InsertSql("T_4_Sche_Exec_Scope", Columns), list, Columns) == list.Count;
        }

        public bool Update(T_4_Sche_Exec_Scope model)
        {
            // Rewrites the scheme and area of the row whose UUID matches the model's.
            return DataAccess.ExecuteNonQuery(DalModel.UpdateSql("T_4_Sche_Exec_Scope", "Sche_Id,Area_Id", "UUID=@UUID"), DalModel.Params(model, "Sche_Id,Area_Id,UUID")) > 0;
        }

        /// <summary>
        /// 删除实施方案的全部执行范围
        /// </summary>
        public bool Delete(string Sche_Id)
        {
            // Returns false when the scheme had no scope rows.
            return DataAccess.ExecuteNonQuery("delete from T_4_Sche_Exec_Scope where Sche_Id = @Sche_Id", DalModel.Parms("@Sche_Id", Sche_Id)) > 0;
        }

        public DataSet GetList(string strWhere)
        {
            // strWhere is raw SQL. A blank value returns every row, and a null one throws on Trim.
            return DataAccess.ExecuteDataset("select * from T_4_Sche_Exec_Scope" + (strWhere.Trim() != "" ? " where " + strWhere : ""));
        }

        /// <summary>
        /// 执行范围及其行政区划名称（strWhere以s.、a.区分两表的列）
        /// </summary>
        public DataSet GetAreaList(string strWhere)
        {
            // The left join keeps scopes whose Area_Id has no admin area, with a null Area_Name.
            return DataAccess.ExecuteDataset("select s.*, a.Area_Name from T_4_Sche_Exec_Scope s left join T_1_Admin_Area a on s.Area_Id = a.Area_Id" + (strWhere.Trim() != "" ? " where " + strWhere : ""));
        }
    }
}
