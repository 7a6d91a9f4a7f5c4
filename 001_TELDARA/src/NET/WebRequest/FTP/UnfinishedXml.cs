/*
 * Stores UnfinishedInfo records in an XML store under the application's config folder, using the
 * generic table operations of DefaultXmlDocumentForEntity with the table name UnfinishedInfo.
 */
using System;
using System.Collections.Generic;
using TELDARA.XML;

namespace TELDARA.NET.WebRequest.FTP {
    public class UnfinishedXml : DefaultXmlDocumentForEntity {
        private string tableName = "UnfinishedInfo";

        /// <summary>
        /// The path is built from the application base directory, so it does not depend on the
        /// current working directory.
        /// </summary>
        public UnfinishedXml()
            : base(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "UnfinishedXml")) { 
        }

        #region Add/Update/Del/Query
        public void AddUnfinished(UnfinishedInfo entity) {
            Add<UnfinishedInfo>(tableName, entity);
        }

        public void UpdateUnfinished(UnfinishedInfo oldEntity, UnfinishedInfo newEntity) {
            Update<UnfinishedInfo>(tableName, oldEntity, newEntity);
        }

        public void DelUnfinished(UnfinishedInfo entity) {
            Remove<UnfinishedInfo>(tableName, entity);
        }

        /// <summary>
        /// Removes the entities one at a time through the single-entity overload.
        /// </summary>
        public void DelUnfinished(IList<UnfinishedInfo> entitys) {
            foreach (UnfinishedInfo item in entitys) { 
                DelUnfinished(item);
            }
        }

        /// <summary>
        /// Returns the first record SelectByCondition gives for the entity, or null when it returns
        /// null or an empty list.
        /// </summary>
        public UnfinishedInfo QueryModel(UnfinishedInfo entity) {
            IList<UnfinishedInfo> list = SelectByCondition<UnfinishedInfo>(tableName, entity);
            if (list != null && list.Count > 0) return list[0];
            return null;
        }
        #endregion
    }

    /// <summary>
    /// Every field is a string, so sizes and flags are kept as text.
    /// </summary>
    public class UnfinishedInfo {
        private string localFileName = null;
        private string remoteFileName = null;
        private string sentSize = null;
        private string remark;
        private string isSuccess;

        public string LocalFileName { get { return localFileName; } set { localFileName = value; } }
        public string RemoteFileName { get { return remoteFileName; } set { remoteFileName = value; } }
        public string SentSize { get { return sentSize; } set { sentSize = value; } }
        public string Remark { get { return remark; } set { remark = value; } }
        public string IsSuccess { get { return isSuccess; } set { isSuccess = value; } }
    }
}
