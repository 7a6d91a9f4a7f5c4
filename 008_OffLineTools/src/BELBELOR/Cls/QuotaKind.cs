/*
 * Describes an evaluation kind as an ID with a display Name, and provides the built-in list, which
 * holds one entry with ID "01"; each call builds a new list.
 */
using System;
using System.Collections.Generic;

namespace Off_Line_Tools.BELBELOR.Cls
{
    /// <summary>
    /// 评审分类
    /// </summary>
    public class QuotaKind
    {
        public QuotaKind(string id, string name)
        {
            this.ID = id;
            this.Name = name;
        }

        public string ID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 取默认配置
        /// </summary>
        /// <returns></returns>
        public static IList<QuotaKind> GetDefaultQuotaKind()
        {
            return new List<QuotaKind>(new QuotaKind[] { 
                new QuotaKind("01", "评审类")});
        }

        /// <summary>
        /// Looks the ID up in a fresh default list; an unknown or null ID gives an empty string.
        /// </summary>
        public static string GetNameByID(string id)
        {
            foreach (QuotaKind tmp in GetDefaultQuotaKind())
            {
                if (tmp.ID.Equals(id))
                {
                    return tmp.Name;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Lets a ComboBox holding these objects display the Name.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
