/*
 * Business-layer pass-through for supplier data held in DAL_T_1_Supply; the class implements
 * IBLL_T_1_Supply. The instance GetSupplyByID(string) forwards to the static one, so both read the
 * same data. Each try/catch only rethrows, so DAL exceptions reach the caller unchanged.
 */
using System.Data;
using ZENROVIA.IBLL;
using ZENROVIA.Model;

namespace ZENROVIA.BLL
{
    public class BLL_T_1_Supply : IBLL_T_1_Supply
    {
        /// <summary>
        /// Static entry point that needs no instance; the instance overload below calls it.
        /// </summary>
        static public DataSet GetSupplyByIDStatic(string pOrgId)
        {
            try
            {
                return DAL.DAL_T_1_Supply.GetSupplyByID(pOrgId);
            }
            catch
            {
                throw;
            }
        }
        public DataSet GetSupplyByID(string pOrgId)
        {
            try
            {
                return GetSupplyByIDStatic(pOrgId);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 通过评标ID，标包ID，供应商ID，标书ID，获取   供应商数据
        /// </summary>
        /// <param name="pProjId">评标ID</param>
        /// <param name="pPackGroupId">标包ID</param>
        /// <param name="pSupplyId">供应商ID</param>
        /// <param name="pFileId">标书ID</param>
        /// <returns></returns>
        public DataSet GetSupplyByID(string pProjId, string pPackGroupId, string pSupplyId, string pFileId)
        {
            try
            {
                // The four ids go to the DAL in this order: project, package group, supplier,
                // file.
                return DAL.DAL_T_1_Supply.GetSupplyByID(pProjId, pPackGroupId, pSupplyId, pFileId);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 判断是否有此连接
        /// </summary>
        /// <returns></returns>
        public bool Exit()
        {
            // Always returns true without any DAL call.
            return true;
        }

        /// <summary>
        /// 通过评标ID，标包ID，获取已通过包组评审的供应商数据
        /// </summary>
        /// <param name="pProjId">评标ID</param>
        /// <param name="pPackGroupId">标包ID</param>
        /// <returns></returns>
        public DataSet GetApprovedSupply(string pProjId, string pPackGroupId)
        {
            try
            {
                return DAL.DAL_T_1_Supply.GetApprovedSupply(pProjId, pPackGroupId);
            }
            catch
            {
                throw;
            }
        }
    }
}
