/*
 * Reads and updates supplier sign-in data through DAL_T_3_Supply_Sign, creating a new DAL object
 * for each call. One overload reads by project alone and the other by project and package group;
 * any DAL exception is rethrown unchanged.
 */
using System;
using System.Data;
using ZENROVIA.DAL;

namespace ZENROVIA.BLL
{
    public class BLL_T_3_Supply_Sign
    {
        /// <summary>
        /// 获取供应商这表的数据
        /// </summary>
        /// <param name="ProjectID"></param>
        /// <returns></returns>
        public DataSet GetSupplySign(string ProjectID)
        {
            DataSet ds = null;
            try
            {
                // The dataset stays null only if the DAL returns null, because a thrown exception
                // leaves the method before return.
                ds = new DAL_T_3_Supply_Sign().GetProgromTable(ProjectID);
            }
            catch (Exception)
            {
                throw;
            }

            return ds;
        }

        /// <summary>
        /// 根据采购包组
        /// </summary>
        /// <param name="ProjectID"></param>
        /// <param name="packgroupID"></param>
        /// <returns></returns>
        public DataSet GetSupplySign(string ProjectID, string packgroupID)
        {
            DataSet ds = null;
            try
            {
                // Narrows the sign-in data to one package group within the project.
                ds = new DAL_T_3_Supply_Sign().GetALlSuppliesByPackageGroup(ProjectID, packgroupID);
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// 修改供应商签到表数据
        /// </summary>
        /// <param name="projId">项目Id</param>
        /// <param name="packgroupId">采购包组Id</param>
        /// <param name="supplyId">供应商Id</param>
        /// <param name="time">时间</param>
        /// <param name="txtRemark">投标保证金</param>
        public bool UpdateT3_Supply(string projId, string packgroupId, string supplyId, DateTime time, string txtRemark)
        {
            // The DAL's result is returned as the success flag, with no checks here.
            return new DAL_T_3_Supply_Sign().UpdateT3_Supply(projId, packgroupId, supplyId, time, txtRemark);
        }
    }
}
