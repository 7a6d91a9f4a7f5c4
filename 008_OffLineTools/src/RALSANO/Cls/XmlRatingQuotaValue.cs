/*
 * Keeps rating-indicator values as string records keyed by project, group and rating key, in the
 * RatingQuotaValue table of XmlData\RatingQuotaValue.xml under the application base directory.
 * Add, select and delete each build a dictionary with the same key names, which is what lets a
 * lookup or removal refer to a stored record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.XML;
using ZENROVIA.CommClass;

namespace Off_Line_Tools.RALSANO.Cls
{
    /// <summary>
    /// 管理评分指标左右值记录
    /// </summary>
    public class XmlRatingQuotaValue : DefaultXmlDocument
    {
        private string tableName = "RatingQuotaValue";

        /// <summary>
        /// The path is resolved from AppDomain.CurrentDomain.BaseDirectory rather than the working
        /// directory, and TABLELIST is handed to the base document along with it.
        /// </summary>
        public XmlRatingQuotaValue()
            : base(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"XmlData\RatingQuotaValue.xml"), "TABLELIST")
        {
        }

        /// <summary>
        /// 增加" 指标 "的左右值
        /// </summary>
        public void AddRatingQuotaValue(string proj_ID, string group_ID, string ratingKey, string ratingValue)
        {
            IDictionaryManager<string, string> tmpDic = new SortedListManager<string, string>();
            tmpDic["proj_ID"] = proj_ID;
            tmpDic["group_ID"] = group_ID;
            tmpDic["ratingKey"] = ratingKey;
            tmpDic["ratingValue"] = ratingValue;

            // This method makes no existence check before adding, so calling it again with the
            // same three keys is not prevented here.
            Add(tableName, tmpDic);
        }

        /// <summary>
        /// 查询指标的值
        /// </summary>
        public string SelectRatingValue(string proj_ID, string group_ID, string ratingKey)
        {
            IDictionaryManager<string, string> tmpDic = new SortedListManager<string, string>();
            tmpDic["proj_ID"] = proj_ID;
            tmpDic["group_ID"] = group_ID;
            tmpDic["ratingKey"] = ratingKey;
            IList<IDictionaryManager<string, string>> tmpList = SelectByCondition(tableName, tmpDic);

            // When several records match, only the first one's ratingValue is returned. With no
            // match the result is null rather than an empty string, so callers must check for
            // null.
            if (tmpList.Count > 0)
            {
                IDictionaryManager<string, string> idsm = tmpList[0];
                return idsm["ratingValue"];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 删除一行的数据
        /// </summary>
        public void DeleteRatingValue(string proj_ID, string group_ID, string ratingKey)
        {
            IDictionaryManager<string, string> tmpDic = new SortedListManager<string, string>();
            tmpDic["proj_ID"] = proj_ID;
            tmpDic["group_ID"] = group_ID;
            tmpDic["ratingKey"] = ratingKey;

            // The condition leaves out ratingValue, so the record is identified by the three keys
            // alone, whatever value it holds.
            Remove(tableName, tmpDic);
        }
    }
}
