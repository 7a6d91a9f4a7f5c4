/*
 * Records each person's confirmation of a pack group's bid evaluation report in
 * T_4_Confirm_BidEva_Rpt, with one row per project, pack group and person. InsertOrUpdate looks up
 * the row with GetModel, then inserts or updates it. In every statement, the model's Project_id
 * property stands for the Proj_Id column.
 */
using System;
using System.Data;
using ZENROVIA.CommClass;
using ZENROVIA.Model;

namespace ZENROVIA.DAL
{
    /// <summary>
    /// 专家确认评标报告数据类：T_4_Confirm_BidEva_Rpt
    /// </summary>
    public class DAL_T_4_Confirm_BidEva_Rpt : DalBase
    {
        /// <summary>
        /// 添加专家确认记录
        /// </summary>
        public bool Insert(T_4_Confirm_BidEva_Rpt model)
        {
            // Each parameter is filled from its model property explicitly, because Project_id in
            // the model corresponds to the Proj_Id column.
            return DataAccess.ExecuteNonQuery("insert into T_4_Confirm_BidEva_Rpt(Uuid,Proj_Id,Packgroup_id,Person_id,est_date,confirm_state) values (@Uuid,@Proj_Id,@Packgroup_id,@Person_id,@est_date,@confirm_state)",
                DalModel.Parms("@Uuid", model.Uuid, "@Proj_Id", model.Project_id, "@Packgroup_id", model.Packgroup_id, "@Person_id", model.Person_id, "@est_date", model.Est_date, "@confirm_state", model.Confirm_state)) > 0;
        }

        /// <summary>
        /// 项目、包组、人员已有记录则修改，否则插入
        /// </summary>
        public bool InsertOrUpdate(T_4_Confirm_BidEva_Rpt model)
        {
            // A null result from GetModel, meaning no row for this project, pack group and person,
            // leads to Insert.
            if (GetModel(model.Project_id, model.Packgroup_id, model.Person_id) == null) return Insert(model);
            // The update changes only est_date and confirm_state; the three key columns stay as
            // they are.
            return DataAccess.ExecuteNonQuery("update T_4_Confirm_BidEva_Rpt set est_date = @est_date, confirm_state = @confirm_state where Proj_Id = @Proj_Id and Packgroup_id = @Packgroup_id and Person_id = @Person_id",
                DalModel.Parms("@est_date", model.Est_date, "@confirm_state", model.Confirm_state, "@Proj_Id", model.Project_id, "@Packgroup_id", model.Packgroup_id, "@Person_id", model.Person_id)) > 0;
        }

        public T_4_Confirm_BidEva_Rpt GetModel(string projectId, string packgroupId, string personId)
        {
            DataTable dt = DataAccess.ExecuteDataset("select * from T_4_Confirm_BidEva_Rpt where Proj_Id = @Proj_Id and Packgroup_id = @Packgroup_id and Person_id = @Person_id",
                DalModel.Parms("@Proj_Id", projectId, "@Packgroup_id", packgroupId, "@Person_id", personId)).Tables[0];
            if (dt.Rows.Count == 0) return null;
            // When several rows match, only the first is mapped.
            T_4_Confirm_BidEva_Rpt model = DalModel.ToModel<T_4_Confirm_BidEva_Rpt>(dt.Rows[0]);
            // Project_id is copied from the Proj_Id column after ToModel, so it is always set here
            // whatever ToModel maps.
            model.Project_id = dt.Rows[0]["Proj_Id"].ToString();
            return model;
        }

        /// <summary>
        /// strWhere为完整的条件子句（含where）
        /// </summary>
        public DataSet GetData(string strWhere)
        {
            // strWhere must include the where keyword; an empty string returns all rows.
            return DataAccess.ExecuteDataset("select * from T_4_Confirm_BidEva_Rpt " + strWhere);
        }
    }
}
