/*
 * Contract business layer that forwards adds, lookups, listings and project-wide deletes to a
 * single DAL_T_4_Pact held for the object's lifetime. Results come back from the DAL unchanged.
 */
using System.Data;
using System.Collections.Generic;
using ZENROVIA.DAL;
using ZENROVIA.Model;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// 合同管理
    /// </summary>
    public class BLL_T_4_Pact
    {
        /// <summary>
        /// Created once per BLL_T_4_Pact object and reused by every method.
        /// </summary>
        private readonly DAL_T_4_Pact dal = new DAL_T_4_Pact();
        public BLL_T_4_Pact()
        { }
        #region --方法--

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model">用以添加的实体类</param>
        /// <returns></returns>
        public bool Add(ZENROVIA.Model.T_4_Pact model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ZENROVIA.Model.T_4_Pact GetModel(string Pact_Id, string Proj_Id)
        {
            return dal.GetModel(Pact_Id, Proj_Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ZENROVIA.Model.T_4_Pact GetModelByCache(string Pact_Id, string Proj_Id)
        {
            // Calls the same dal.GetModel as GetModel above, and no cache is kept in this class,
            // so both return the same result for the same ids.
            return dal.GetModel(Pact_Id, Proj_Id);
        }
        /// <summary>
        /// 获取合同实体集合
        /// </summary>
        /// <param name="Proj_Id"></param>
        /// <returns></returns>
        public IList<ZENROVIA.Model.T_4_Pact> GetModel(string Proj_Id)
        {
            // This single-key overload returns all contracts of the project as a list.
            return dal.GetModel(Proj_Id);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            return GetList("");
        }
        /// <summary>
        /// 删除该项目下所有的合同
        /// </summary>
        /// <param name="Proj_Id"></param>
        /// <returns></returns>
        public bool DeleteByProjId(string Proj_Id)
        {
            return dal.DeleteByProjId(Proj_Id);
        }
        #endregion
    }
}
