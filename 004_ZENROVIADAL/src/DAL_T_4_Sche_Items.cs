/*
 * Stores the purchase items of an implementation scheme. Single and batch inserts share Columns.
 * Updates go by UUID, and Delete removes all of a scheme's items at once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIA.CommClass;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 实施方案采购品目数据类：T_4_Sche_Items
    /// </summary>
    public class DAL_T_4_Sche_Items : DalBase
    {
        private const string Columns = "UUID,Sche_Items_Id,Sche_Id,Items_Id,Task_Items_Id,Service_Req";

        public bool Exists(string Sche_Items_Id)
        {
            // Checks Sche_Items_Id, not UUID.
            return Convert.ToInt32(DataAccess.ExecuteScalar("select count(*) from T_4_Sche_Items where Sche_Items_Id = @Sche_Items_Id", DalModel.Parms("@Sche_Items_Id", Sche_Items_Id))) > 0;
        }

        public bool Add(T_4_Sche_Items model)
        {
            return DataAccess.ExecuteNonQuery(DalModel.InsertSql("T_4_Sche_Items", Columns), DalModel.Params(model, Columns)) > 0;
        }

        /// <summary>
        /// 在一个事务中写入
        /// </summary>
        public bool Add(List<T_4_Sche_Items> list)
        {
            // True only when ExecuteTran reports as many rows as the list holds.
            return DalModel.ExecuteTran(this, DalModel.InsertSql("T_4_Sche_Items", Columns), list, Columns) == list.Count;
        }

        public bool Update(T_4_Sche_Items model)
        {
            // Every column except UUID is rewritten; UUID only selects the row.
            string cols = "Sche_Items_Id,Sche_Id,Items_Id,Task_Items_Id,Service_Req";
            return DataAccess.ExecuteNonQuery(DalModel.UpdateSql("T_4_Sche_Items", cols, "UUID=@UUID"), DalModel.Params(model, cols + ",UUID")) > 0;
        }

        /// <summary>
        /// 删除实施方案的全部品目
        /// </summary>
        public bool Delete(string sche_Id)
        {
            // Returns false when the scheme had no items.
            return DataAccess.ExecuteNonQuery("delete from T_4_Sche_Items where Sche_Id = @Sche_Id", DalModel.Parms("@Sche_Id", sche_Id)) > 0;
        }

        public DataSet GetList(string strWhere)
        {
            // A blank strWhere returns every item. A null strWhere throws on Trim.
            return DataAccess.ExecuteDataset("select * from T_4_Sche_Items" + (strWhere.Trim() != "" ? " where " + strWhere : ""));
        }
    }
}
