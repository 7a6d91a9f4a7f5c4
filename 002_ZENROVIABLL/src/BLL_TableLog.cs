/*
 * Business layer for per-table change logs that track a transfer state per row UUID. Static
 * methods call the static DAL_TableLog members. The instance UpdateTableLogStateObject overloads
 * only forward to those static methods, giving instance callers the same behaviour. The list
 * overload of UpdateTableLogState updates states one UUID at a time.
 */
using System;
using System.Collections.Generic;
using ZENROVIA.IBLL;
using ZENROVIA.Model;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// TableLog
    /// </summary>
    public class BLL_TableLog : IBLL_TableLog
    {
        /// <summary>
        /// 获取单个TableLog
        /// </summary>
        /// <param name="pTableName"></param>
        /// <param name="pUUID"></param>
        /// <returns></returns>
        public static ZENROVIA.Model.TableLog GetTableLog(string pTableName, string pUUID)
        {
            try
            {
                // Whatever the DAL returns, null included, is passed on; the try/catch only
                // rethrows.
                ZENROVIA.Model.TableLog result = null;
                result = ZENROVIA.DAL.DAL_TableLog.GetTableLog(pTableName, pUUID);
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 修改表的传输状态
        /// </summary>
        /// <param name="pTableName">表名</param>
        /// <param name="pUUID">UUID</param>
        /// <param name="pState">状态</param>
        /// <returns></returns>
        public static bool UpdateTableLogState(string pTableName, string pUUID, int pState)
        {
            try
            {
                bool result = false;
                result = ZENROVIA.DAL.DAL_TableLog.UpdateTableLogState(pTableName, pUUID, pState);
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 修改表的传输状态
        /// </summary>
        /// <param name="pTableName">表名</param>
        /// <param name="pUUID">UUID</param>
        /// <param name="pState">状态</param>
        /// <returns></returns>
        public bool UpdateTableLogStateObject(string pTableName, string pUUID, int pState)
        {
            return UpdateTableLogState(pTableName, pUUID, pState);
        }
        /// <summary>
        /// 修改表的传输状态
        /// </summary>
        /// <param name="pTableName">表名</param>
        /// <param name="pUUID">UUID</param>
        /// <param name="pState">状态</param>
        /// <returns></returns>
        public static void UpdateTableLogState(string pTableName, IList<string> pUUID, int pState)
        {
            try
            {
                // A null or empty list returns at once, with no DAL call.
                if (pUUID == null || pUUID.Count <= 0)
                {
                    return;
                }
                // Makes one DAL update per UUID in list order and ignores each call's bool result,
                // so the method cannot report which rows changed. If a call throws, the exception
                // is rethrown and the remaining UUIDs are skipped; earlier calls in the loop are
                // not undone here.
                foreach (string item in pUUID)
                {
                    ZENROVIA.DAL.DAL_TableLog.UpdateTableLogState(pTableName, item, pState);
                }
                return;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 修改表的传输状态
        /// </summary>
        /// <param name="pTableName">表名</param>
        /// <param name="pUUID">UUID</param>
        /// <param name="pState">状态</param>
        /// <returns></returns>
        public void UpdateTableLogStateObject(string pTableName, IList<string> pUUID, int pState)
        {
            UpdateTableLogState(pTableName, pUUID, pState);
        }

        /// <summary>
        /// 查询表修改状态
        /// </summary>
        /// <param name="pTableName">表名</param>
        /// <param name="pState">状态</param>
        /// <returns></returns>
        public static System.Data.DataSet GetTableInfo(string pTableName ,int pState)
        {
            try
            {
                System.Data.DataSet result = null;
                // Returns the DAL's DataSet for the given table and state value unchanged.
                result = ZENROVIA.DAL.DAL_TableLog.GetTableInfo(pTableName, pState);
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void InsetTableLog(string tableName, string tableID)
        {
            // Unlike the other members, this goes through a new DAL_TableLog instance rather than
            // a static call.
            new DAL.DAL_TableLog().InsetTableLog(tableName, tableID);
        }

    }
}
