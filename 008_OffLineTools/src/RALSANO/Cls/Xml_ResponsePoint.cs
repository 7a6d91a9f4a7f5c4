/*
 * Stores ResponsePoint entities in ResponsePoint.xml inside a caller-supplied output folder, using
 * the entity itself both as the record to write and as the query condition. Adding first looks up
 * records matching the new entity and deletes each one, then writes the entity. The path and count
 * queries are thin wrappers over the same SelectByCondition call.
 */
using System.Collections.Generic;
using System.IO;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.XML;

namespace Off_Line_Tools.RALSANO.Cls
{
    /// <summary>
    /// 管理新增响应点文件对xml文件的写入追加删除查询操作
    /// </summary>
    public class Xml_ResponsePoint : DefaultXmlDocumentForEntity
    {
        private string tableName = "ResponsePoint";

        public Xml_ResponsePoint(string outputPath)
            : base(Path.Combine(outputPath, "ResponsePoint.xml"), "TABLELIST")
        {

        }

        /// <summary>
        /// 添加响应点文件的信息到临时文件中
        /// </summary>
        public void AddResponsePoint(ResponsePoint entity)
        {
            // Matching records are removed before the add, so re-adding a response point replaces
            // its earlier entries rather than piling up beside them.
            CheckResponsePointExists(entity);

            Add(tableName, entity);
        }

        /// <summary>
        /// 查询文件信息
        /// </summary>
        /// <param name="entity"></param>
        public IList<ResponsePoint> SelectResponsePoint(ResponsePoint entity)
        {
            return SelectByCondition(tableName, entity);
        }

        /// <summary>
        /// 查询响应点数
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public IList<ResponsePoint> SelectResponsePointCount(ResponsePoint entity)
        {
            // Returns the same list as SelectResponsePoint; callers take its Count as the number
            // of response points.
            IList<ResponsePoint> ret = SelectByCondition(tableName, entity);
            return ret;
        }

        /// <summary>
        /// Returns the FilePath of the first match, or string.Empty rather than null when nothing
        /// matches.
        /// </summary>
        public string SelectResponsePointPath(ResponsePoint entity)
        {
            IList<ResponsePoint> lstEntity = SelectResponsePoint(entity);
            if (lstEntity.Count > 0)
                return lstEntity[0].FilePath;
            else
                return string.Empty;
        }

        /// <summary>
        /// 删除文件信息
        /// </summary>
        /// <param name="entity"></param>
        public void DeleteResponsePoint(ResponsePoint entity)
        {
            Remove(tableName, entity);
        }

        /// <summary>
        /// 检查 响应点文件  是否已经存在 
        /// </summary>
        /// <returns></returns>
        private void CheckResponsePointExists(ResponsePoint entity)
        {
            // Each matched record is passed back to DeleteResponsePoint as its own condition,
            // giving one Remove call per match.
            IList<ResponsePoint> existsEntity = SelectResponsePoint(entity);
            foreach (ResponsePoint data in existsEntity)
            {
                DeleteResponsePoint(data);
            }
        }
    }

    /// <summary>
    /// Mutable holder with five string properties, all null until set. The same type serves as the
    /// stored record and as the query condition for selects and deletes.
    /// </summary>
    public class ResponsePoint
    {
        private string userID;
        /// <summary>
        /// 用户id
        /// </summary>
        public string UserID
        {
            get { return userID; }
            set { userID = value; }
        }
        /// <summary>
        /// 工程id
        /// </summary>
        private string m_ProjectID;

        public string ProjectID
        {
            get { return m_ProjectID; }
            set { m_ProjectID = value; }
        }
        /// <summary>
        /// 包组id
        /// </summary>
        private string m_GroupPack;

        public string GroupPack
        {
            get { return m_GroupPack; }
            set { m_GroupPack = value; }
        }
        /// <summary>
        /// 响应点名称
        /// </summary>
        private string m_ResponsePointName;

        public string ResponsePointName
        {
            get { return m_ResponsePointName; }
            set { m_ResponsePointName = value; }
        }

        /// <summary>
        /// 文件名
        /// </summary>
        private string m_FilePath;

        public string FilePath
        {
            get { return m_FilePath; }
            set { m_FilePath = value; }
        }
    }
}
