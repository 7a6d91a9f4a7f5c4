/*
 * Static helpers for the business layer. They map XmlTableName values to XML file paths under the
 * application base folder, wipe a fixed list of tables through DALCommon.BatchDeleteData, and
 * check Internet connectivity through the wininet InternetGetConnectedState call. CreateDataTable
 * turns a field-to-OleDbType map into an empty typed DataTable, and FillDataForDataTable then uses
 * reflection to add one row per object. Use these two with the same field map, because the fill
 * writes into columns named by the map's keys. The only state the methods share is the read-only
 * TableNames array.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using ZENROVIA.DAL;
using ZENROVIA.CommClass;
using ZENROVIA.Model;
using System.Data;
using System.Data.OleDb;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// 业务类公共方法
    /// </summary>
    public class BLL_Common
    {
        #region 网络检测
        //根据 DllImport的用法，可以调用系统级别的方法，已进行非托管的调用（即调用WInDows API）  
        //wininet.dll 这个系统级别的库  
        //InternetGetConnectedState--API方法:表示如果本地系统有一个有效地Internet连接，则方法返回true，否则返回布尔型假。  
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private static extern bool InternetGetConnectedState(out int connectionDescription, int reservedValue);
        //out--并不是限制我们改变参数中的值，主要是告诉编译器，传进来的参数（ref int ires）中的包含的数据，请忽略掉，因为马上会被改变。  
        //ResValue--函数定义的是一个整数，但是参数值必须时零；所以此参数没有用，可以忽略掉。  

        #endregion

        /// <summary>
        /// 返回xml数据地址
        /// </summary>
        public static IDictionary<XmlTableName, string> XmlTablePath
        {
            get
            {
                // A new dictionary is built on every read, so a caller can change the returned map
                // without affecting later reads; all eight entries point into the G05\XML folder
                // under the base directory.
                IDictionary<XmlTableName, string> dicretXmlPath = new Dictionary<XmlTableName, string>();
                dicretXmlPath.Add(XmlTableName.T_3_Proj_Info, AppDomain.CurrentDomain.BaseDirectory + @"\G05\XML\T_3_Proj_Info.xml");
                dicretXmlPath.Add(XmlTableName.T_3_PackGroup_Info, AppDomain.CurrentDomain.BaseDirectory + @"\G05\XML\T_3_PackGroup_Info.xml");
                dicretXmlPath.Add(XmlTableName.T_3_BidTender_File, AppDomain.CurrentDomain.BaseDirectory + @"\G05\XML\T_3_BidTender_File.xml");
                dicretXmlPath.Add(XmlTableName.T_3_Rating_Quota, AppDomain.CurrentDomain.BaseDirectory + @"\G05\XML\T_3_Rating_Quota.xml");
                dicretXmlPath.Add(XmlTableName.T_3_BidEva_Sche, AppDomain.CurrentDomain.BaseDirectory + @"\G05\XML\T_3_BidEva_Sche.xml");
                dicretXmlPath.Add(XmlTableName.T_3_BidTender_Rece, AppDomain.CurrentDomain.BaseDirectory + @"\G05\XML\T_3_BidTender_Rece.xml");
                dicretXmlPath.Add(XmlTableName.T_3_BidEva_Candidate, AppDomain.CurrentDomain.BaseDirectory + @"\G05\XML\T_3_BidEva_Candidate.xml");
                dicretXmlPath.Add(XmlTableName.T_1_Supply, AppDomain.CurrentDomain.BaseDirectory + @"\G05\XML\T_1_Supply.xml");
                return dicretXmlPath;
            }
        }


        /// <summary>
        /// 删除数据.(非回算数据时调用)
        /// </summary>
        /// <exception cref="ZENROVIA.DAL.DalException"></exception>
        /// <exception cref="System.Data.OleDb.OleDbException"></exception>
        public static void EmptyTableData()
        {
            // Deletes every table named in TableNames through one data-layer call; exceptions from
            // the data layer are not caught here and reach the caller.
            DALCommon.BatchDeleteData(TableNames);
        }


        /// <summary>
        /// 批量插入数据(用于开标数据封装.)
        /// </summary>
        /// <returns>布尔值，true：成功，false：失败</returns>
        /// <exception cref="ZENROVIA.DAL.DalException"></exception>
        /// <exception cref="System.Data.OleDb.OleDbException"></exception>
        public static bool BatchInsertData()
        {
            try
            {
                bool res = false;

                return res;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 创建DataTable.
        /// </summary>
        /// <param name="pFields">表字段及类型集合</param>
        /// <param name="pTableName">表名称</param>
        /// <returns>DataTable</returns>
        public static DataTable CreateDataTable(IDictionary<string, OleDbType> pFields, string pTableName)
        {
            // A null or empty field map returns null rather than an empty table, so callers must
            // check the result before adding rows or columns.
            if (pFields == null || pFields.Count <= 0)
            {
                return null;
            }
            DataTable dt = new DataTable();
            DataColumn dc = null;
            // Columns are added in the map's enumeration order. Date, DBDate and DBTime become
            // DateTime, Currency becomes decimal, Integer and BigInt become int, and every other
            // OleDbType becomes string.
            foreach (KeyValuePair<string, OleDbType> kvp in pFields)
            {
                if (kvp.Value == OleDbType.Date || kvp.Value == OleDbType.DBDate || kvp.Value == OleDbType.DBTime)
                {
                    dc = new DataColumn(kvp.Key, typeof(DateTime));
                }
                else if (kvp.Value == OleDbType.Currency)
                {
                    dc = new DataColumn(kvp.Key, typeof(decimal));
                }
                else if (kvp.Value == OleDbType.Integer || kvp.Value == OleDbType.BigInt)
                {
                    dc = new DataColumn(kvp.Key, typeof(int));
                }
                else
                {
                    dc = new DataColumn(kvp.Key, typeof(string));
                }
                dt.Columns.Add(dc);
            }
            // With an empty or null name the table keeps DataTable's default name.
            if (!string.IsNullOrEmpty(pTableName))
            {
                dt.TableName = pTableName;
            }
            return dt;
        }

        /// <summary>
        /// 填充datetable数据.
        /// </summary>
        /// <param name="pDt">dt对象</param>
        /// <param name="pFields">字段和类型</param>
        /// <param name="pType">当前对象类型</param>
        /// <param name="pObject">当前对象</param>
        public static void FillDataForDataTable(DataTable pDt, IDictionary<string, OleDbType> pFields,
                             Type pType, object pObject)
        {
            // If any argument is missing the call does nothing and adds no row.
            if (pDt == null || pFields == null || pFields.Count <= 0 || pType == null || pObject == null)
            {
                return;
            }
            // The row joins the table before any value is set, so it stays there with default
            // values even if a later property read throws.
            DataRow dr = pDt.Rows.Add();
            foreach (KeyValuePair<string, OleDbType> kvp in pFields)
            {
                // Keys without a matching public property on pType are skipped and leave that
                // column at its default; the lookup uses the key exactly as written, so case must
                // match.
                PropertyInfo pri = pType.GetProperty(kvp.Key);
                if (pri == null)
                {
                    continue;
                }
                //设置列的值，求对象属性值.
                dr[kvp.Key] = pri.GetValue(pObject, null);
            }
        }

        #region Public Methods
        /// <summary>
        /// 检查是否连接外网
        /// </summary>
        /// <returns>布尔型</returns>
        public static bool IsInternetConnected()
        {
            // The connection flags written to i are discarded; only the API's boolean result is
            // returned.
            int i = 0;
            return InternetGetConnectedState(out i, 0);
        }

        #endregion

        //********************************************************************************

        #region Private Const Strings

        // 待开标表名称.
        private static readonly string[] TableNames = new string[]
		{
			"TableLog",
			"T_3_BidEva_Candidate",
			"T_3_Expert_Score",
			"T_1_Supply",
			"T_3_BidTender_Rece",
			"T_3_BidEva_Sche",
			"T_3_Rating_Quota",
			"T_3_BidTender_File",
			"T_3_Expert_Sign",
			"T_3_PackGroup_Info",
			"T_3_Proj_Info"
		};

        #endregion

    }
}
