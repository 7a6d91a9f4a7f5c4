/*
 * Keeps a set of file-path marks in NewFileShow.xml inside a caller-supplied output folder.
 * AddNewFileShow writes a path, SelectNewFileShow reports whether any record with that path
 * exists, and DeleteNewFileShow removes it. Each of the three calls builds the same one-key
 * condition on FilePath.
 */
using System.Collections.Generic;
using System.IO;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.XML;

namespace Off_Line_Tools.RALSANO.Cls
{
    /// <summary>
    /// 管理新增文件文件对xml文件的写入追加删除查询操作
    /// </summary>
    public class Xml_NewFileShow : DefaultXmlDocument
    {
        private string tableName = "NewFileShow";

        /// <summary>
        /// Each output folder gets its own NewFileShow.xml, so instances created with different
        /// outputPath values keep separate marks.
        /// </summary>
        public Xml_NewFileShow(string outputPath)
            : base(Path.Combine(outputPath, "NewFileShow.xml"), "TABLELIST")
        {

        }

        /// <summary>
        /// 添加新增文件的信息到临时文件中
        /// </summary>
        /// <param name="filePath">文件的路径及文件名</param>
        public void AddNewFileShow(string filePath)
        {
            IDictionaryManager<string, string> tmpDic = new SortedListManager<string, string>();
            tmpDic["FilePath"] = filePath;
            // Nothing here checks for an existing entry before adding, so marking the same path
            // again is not prevented.
            Add(tableName, tmpDic);
        }

        /// <summary>
        /// 查询文件是否曾经点击过
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns>是否曾经点击过</returns>
        public bool SelectNewFileShow(string filePath)
        {
            IDictionaryManager<string, string> tmpDic = new SortedListManager<string, string>();
            tmpDic["FilePath"] = filePath;
            IList<IDictionaryManager<string, string>> ret = SelectByCondition(tableName, tmpDic);
            // Any count above zero means true; the matched records themselves are discarded.
            return ret.Count > 0;
        }

        /// <summary>
        /// 删除文件点击的标志
        /// </summary>
        /// <param name="filePath"></param>
        public void DeleteNewFileShow(string filePath)
        {
            IDictionaryManager<string, string> tmpDic = new SortedListManager<string, string>();
            tmpDic["FilePath"] = filePath;
            Remove(tableName, tmpDic);
        }
    }
}
