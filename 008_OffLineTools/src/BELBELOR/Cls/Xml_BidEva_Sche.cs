/*
 * Persists evaluation-method records of type T_3_BidEva_Sche as rows of the table T_3_BIDEVA_SCHE
 * in XmlData/T_3_BidEva_Sche.xml under the application base directory. Each record is written as a
 * sorted key/value row with twelve upper-case columns and read back from the same keys. METHOD_ID
 * is the key used for both lookup and deletion.
 */
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.XML;
using System;
using System.Collections.Generic;
using System.IO;
using ZENROVIA.Model;

namespace Off_Line_Tools.BELBELOR.Cls
{
    /// <summary>
    /// 评标方法
    /// </summary>
    public class Xml_BidEva_Sche : DefaultXmlDocument
    {
        private string tableName = "T_3_BIDEVA_SCHE";


        public Xml_BidEva_Sche()
            : base(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XmlData", "T_3_BidEva_Sche.xml"), "TABLELIST")
        {
        }

        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="list"></param>
        public void AddBidEva(IList<T_3_BidEva_Sche> list)
        {
            // Builds all rows first and passes them to base.Add in one call; the columns match the
            // single-record overload below.
            IList<IDictionaryManager<string, string>> valueList = new List<IDictionaryManager<string, string>>();
            foreach (T_3_BidEva_Sche tmp in list)
            {
                IDictionaryManager<string, string> value = new SortedListManager<string, string>();
                value["UUID"] = tmp.UUID;//UUID
                value["METHOD_ID"] = tmp.Method_Id;//方法ID
                value["METHOD_NM"] = tmp.Method_Nm;//方法名称
                value["TEMPLATE_ID"] = tmp.Template_Id;//模板ID
                value["PROJ_ID"] = tmp.Proj_Id;//项目ID
                value["PACKGROUP_ID"] = tmp.PackGroup_Id;//包组ID
                value["METHOD_ATTR"] = tmp.Method_Attr;//方法属性
                value["METHOD_QUOTA"] = tmp.Method_Quota;//方法指标
                value["BIDEVA_CONDITIONS"] = tmp.BidEva_Conditions;//评审条件
                value["CALCULATION_FORMULA"] = tmp.Calculation_Formula;//计算公式
                value["CREATE_ID"] = tmp.Create_Id;//创建人ID
                value["CREATE_TIME"] = tmp.Create_Time;//创建时间
                valueList.Add(value);
            }
            base.Add(tableName, valueList);
        }

        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="item"></param>
        public void AddBidEva(T_3_BidEva_Sche item)
        {
            // Writes the same twelve columns as the list overload; a change to either overload
            // must also be made to the other and to SelectBidEva.
            IDictionaryManager<string, string> value = new SortedListManager<string, string>();
            value["UUID"] = item.UUID;//UUID
            value["METHOD_ID"] = item.Method_Id;//方法ID
            value["METHOD_NM"] = item.Method_Nm;//方法名称
            value["TEMPLATE_ID"] = item.Template_Id;//模板ID
            value["PROJ_ID"] = item.Proj_Id;//项目ID
            value["PACKGROUP_ID"] = item.PackGroup_Id;//包组ID
            value["METHOD_ATTR"] = item.Method_Attr;//方法属性
            value["METHOD_QUOTA"] = item.Method_Quota;//方法指标
            value["BIDEVA_CONDITIONS"] = item.BidEva_Conditions;//评审条件
            value["CALCULATION_FORMULA"] = item.Calculation_Formula;//计算公式
            value["CREATE_ID"] = item.Create_Id;//创建人ID
            value["CREATE_TIME"] = item.Create_Time;//创建时间
            base.Add(tableName, value);
        }

        /// <summary>
        /// 根据方法ID取记录
        /// </summary>
        /// <param name="methodID"></param>
        /// <returns></returns>
        public T_3_BidEva_Sche SelectBidEva(string methodID)
        {
            IDictionaryManager<string, string> value = new SortedListManager<string, string>();
            value["METHOD_ID"] =methodID;
            // Only the first matching row is read, because the loop breaks after it; null is
            // returned when no row has this METHOD_ID.
            IList<IDictionaryManager<string, string>> list = base.SelectByCondition(this.tableName, value);
            T_3_BidEva_Sche model = null;
            foreach (IDictionaryManager<string, string> tmp in list)
            {
                model = new T_3_BidEva_Sche();
                model.UUID = tmp["UUID"];
                model.Method_Id = tmp["METHOD_ID"];
                model.Method_Nm = tmp["METHOD_NM"];
                model.Template_Id = tmp["TEMPLATE_ID"];
                model.Proj_Id = tmp["PROJ_ID"];
                model.PackGroup_Id = tmp["PACKGROUP_ID"];
                model.Method_Attr = tmp["METHOD_ATTR"];
                model.Method_Quota = tmp["METHOD_QUOTA"];
                model.BidEva_Conditions = tmp["BIDEVA_CONDITIONS"];
                model.Calculation_Formula = tmp["CALCULATION_FORMULA"];
                model.Create_Id = tmp["CREATE_ID"];
                model.Create_Time = tmp["CREATE_TIME"];
                break;
            }

            return model;
        }

        /// <summary>
        /// 根据方法ID删除记录
        /// </summary>
        /// <param name="methodID"></param>
        public void DeleteBidEva(string methodID)
        {
            // The condition row holds only METHOD_ID, the same key SelectBidEva matches on.
            IDictionaryManager<string, string> value = new SortedListManager<string, string>();
            value["METHOD_ID"] = methodID;
            base.Remove(this.tableName, value);
        }
    }
}
