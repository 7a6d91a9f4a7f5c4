/*
 * Keeps rating quota rows for scoring methods in T_4_Rating_Quota.xml under the application's base
 * directory. Each T_4_Rating_Quota is flattened into a dictionary keyed by upper-case column names
 * and handed to the inherited DefaultXmlDocument methods on the one table named by tableName. Rows
 * can be added singly or as a batch, and are read or removed as a group by METHOD_ID. The key
 * names used when writing must stay identical to those read back in SelectRatingQuota, or the
 * indexer reads will not find them.
 */
using ZENROVIA.Model;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.XML;
using System;
using System.Collections.Generic;
using TELDARA.COLLECTIONS.KeyValue;

namespace Off_Line_Tools.BELBELOR.Cls
{
   internal class Xml_RatingQuota : DefaultXmlDocument
    {
       /// <summary>
       /// Table name used by every call. It is the same string as the RatingQuotaName table in
       /// Xml_Upload, whose rows use the same sixteen keys.
       /// </summary>
       private string tableName = "T_4_Rating_Quota";
       /// <summary>
       /// The file path is built from the AppDomain base directory plus XmlData, so the file
       /// location follows the executable rather than the working directory.
       /// </summary>
       public Xml_RatingQuota()
           : base(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "XmlData", "T_4_Rating_Quota.xml"), "TABLELIST") 
       {
       }
        /// <summary>
       /// 批量添加数据
        /// </summary>
        /// <param name="list"></param>
       public void AddRatingQuota(IList<T_4_Rating_Quota> list)
        {
            // All dictionaries are built first and then passed to the base in a single Add call.
            // An empty input list passes an empty collection.
            IList<IDictionaryManager<string, string>> ilist = new List<IDictionaryManager<string, string>>();
            foreach (T_4_Rating_Quota item in list)
            {
                IDictionaryManager<string, string> dictionaryModel = new SortedListManager<string, string>();

                dictionaryModel["UUID"] = item.UUID;
                dictionaryModel["QUOTA_ID"] = item.Quota_Id;
                dictionaryModel["METHOD_ID"] = item.Method_Id;
                dictionaryModel["TEMPLATE_ID"] = item.Template_Id;
                dictionaryModel["PROJ_ID"] = item.Proj_Id;
                dictionaryModel["PACKGROUP_ID"] = item.PackGroup_Id;
                dictionaryModel["QUOTA_NM"] = item.Quota_Nm;
                dictionaryModel["QUOTA_KIND"] = item.Quota_Kind;
                dictionaryModel["QUOTA_COMPARE"] = item.Quota_Compare;
                dictionaryModel["QUOTA_ASSESS"] = item.Quota_Assess;
                dictionaryModel["QUOTA_HIGHEST"] = item.Quota_Highest;
                dictionaryModel["QUOTA_LOWEST"] = item.Quota_Lowest;
                dictionaryModel["QUOTA_SCORE"] = item.Quota_Score;
                dictionaryModel["QUOTA_WEIGHTING"] = item.Quota_Weighting;
                dictionaryModel["QUOTA_LEVEL"] = item.Quota_level;
                dictionaryModel["PARENT_QUOTA_ID"] = item.Parent_Quota_Id;
                ilist.Add(dictionaryModel);
            }

            base.Add(tableName, ilist);
        }

       /// <summary>
       /// Single-row overload that writes the same sixteen keys as the batch version. Any key added
       /// to or renamed in one overload must be changed in the other, and in SelectRatingQuota.
       /// </summary>
       public void AddRatingQuota(T_4_Rating_Quota item)
       {
           IDictionaryManager<string, string> dictionaryModel = new SortedListManager<string, string>();

           dictionaryModel["UUID"] = item.UUID;
           dictionaryModel["QUOTA_ID"] = item.Quota_Id;
           dictionaryModel["METHOD_ID"] = item.Method_Id;
           dictionaryModel["TEMPLATE_ID"] = item.Template_Id;
           dictionaryModel["PROJ_ID"] = item.Proj_Id;
           dictionaryModel["PACKGROUP_ID"] = item.PackGroup_Id;
           dictionaryModel["QUOTA_NM"] = item.Quota_Nm;
           dictionaryModel["QUOTA_KIND"] = item.Quota_Kind;
           dictionaryModel["QUOTA_COMPARE"] = item.Quota_Compare;
           dictionaryModel["QUOTA_ASSESS"] = item.Quota_Assess;
           dictionaryModel["QUOTA_HIGHEST"] = item.Quota_Highest;
           dictionaryModel["QUOTA_LOWEST"] = item.Quota_Lowest;
           dictionaryModel["QUOTA_SCORE"] = item.Quota_Score;
           dictionaryModel["QUOTA_WEIGHTING"] = item.Quota_Weighting;
           dictionaryModel["QUOTA_LEVEL"] = item.Quota_level;
           dictionaryModel["PARENT_QUOTA_ID"] = item.Parent_Quota_Id;

           base.Add(tableName, dictionaryModel);
           
       }

       public IList<T_4_Rating_Quota> SelectRatingQuota(string methodID)
       {
           IDictionaryManager<string, string> dictionaryconditon = new SortedListManager<string, string>();
           dictionaryconditon["METHOD_ID"] = methodID;
           // Every row whose METHOD_ID equals methodID is mapped into a new entity, in the order
           // SelectByCondition yields the rows.
           IList<IDictionaryManager<string, string>> ilist = SelectByCondition(tableName, dictionaryconditon);
           // When the query yields no rows, the loop does not run and an empty list is returned.
           IList<T_4_Rating_Quota> list = new List<T_4_Rating_Quota>();
           foreach (IDictionaryManager<string ,string> item  in ilist )
           {
               T_4_Rating_Quota model = new T_4_Rating_Quota();
               model.UUID = item["UUID"];
               model.Quota_Id = item["QUOTA_ID"];
               model.Method_Id = item["METHOD_ID"];
               model.Template_Id = item["TEMPLATE_ID"];
               model.Proj_Id = item["PROJ_ID"];
               model.PackGroup_Id = item["PACKGROUP_ID"];
               model.Quota_Nm = item["QUOTA_NM"];
               model.Quota_Kind = item["QUOTA_KIND"];
               model.Quota_Compare = item["QUOTA_COMPARE"];
               model.Quota_Assess = item["QUOTA_ASSESS"];
               model.Quota_Highest = item["QUOTA_HIGHEST"];
               model.Quota_Lowest = item["QUOTA_LOWEST"];
               model.Quota_Score = item["QUOTA_SCORE"];
               model.Quota_Weighting = item["QUOTA_WEIGHTING"];
               model.Quota_level = item["QUOTA_LEVEL"];
               model.Parent_Quota_Id = item["PARENT_QUOTA_ID"];
               list.Add(model);
           }
           return list;
       }

       /// <summary>
       /// Builds the same single METHOD_ID condition as SelectRatingQuota and passes it to
       /// base.Remove.
       /// </summary>
       public void DeleteRatingQuota(string methodID) 
       {
           IDictionaryManager<string, string> dictionaryconditon = new SortedListManager<string, string>();
           dictionaryconditon["METHOD_ID"] = methodID;
           base.Remove(tableName, dictionaryconditon);
       }
    }
}
