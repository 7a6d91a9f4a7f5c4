/*
 * Keeps records of selected purchase files in XmlData/SelectPurchaseFile.xml under the
 * application's base directory, passing each entity to the base XML store under the
 * SelectPurchaseFile table. The store class has no access modifier, so it is internal to its
 * assembly. The SelectPurchaseFile record it stores is public and carries project ID, user name,
 * file path, and package group name and ID.
 */
using TELDARA.XML;
using System;
using System.Collections.Generic;
using System.IO;

namespace Off_Line_Tools.BELBELOR.Cls
{
    /// <summary>
    /// 要打开所选择的采购文件
    /// </summary>
    class Xml_SelectPurchaseFile : DefaultXmlDocumentForEntity
    {
        static string outputPath = System.AppDomain.CurrentDomain.BaseDirectory;
        string tableName = "SelectPurchaseFile";
        /// <summary>
        /// The path and the TABLELIST root are fixed when the object is constructed.
        /// </summary>
        public Xml_SelectPurchaseFile()
            : base(Path.Combine(outputPath, "XmlData", "SelectPurchaseFile.xml"), "TABLELIST")
        {
        }
        #region Method
        /// <summary>
        /// 新增一条数据
        /// </summary>
        /// <param name="entity"></param>
        public void AddSelectPurchaseFile(SelectPurchaseFile entity)
        {
            // The entity is stored as given; none of its fields is checked first.
            base.Add(tableName, entity);
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="oldEntity"></param>
        /// <param name="newEntity"></param>
        public void UpdateSelectPurchaseFile(SelectPurchaseFile oldEntity, SelectPurchaseFile newEntity)
        {
            base.Update(tableName, oldEntity, newEntity);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entity"></param>
        public void DelSelectPurchaseFile(SelectPurchaseFile entity)
        {
            base.Remove(tableName, entity);
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <returns></returns>
        public IList<SelectPurchaseFile> QuerySelectPurchaseFile(SelectPurchaseFile entity)
        {
            // The entity passed in acts as the search condition for the base query.
            IList<SelectPurchaseFile> list = base.SelectByCondition<SelectPurchaseFile>(tableName, entity);
            return list;
        }
        #endregion
    }

    /// <summary>
    /// A plain holder with no checks; all five fields start null.
    /// </summary>
    public class SelectPurchaseFile
    {
        string m_ProjectID;
        string m_UserName;
        string m_FilePath;
        string m_packagegroupNm;
        string m_packagegroupId;

        public string ProjectID
        {
            get { return m_ProjectID; }
            set { m_ProjectID = value; }
        }

        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        public string FilePath
        {
            get { return m_FilePath; }
            set { m_FilePath = value; }
        }

        public string PackageGroupNm
        {
            get
            {
                return m_packagegroupNm;
            }
            set
            {
                m_packagegroupNm = value;
            }
        }
        public string PackageGroupId
        {
            get
            {
                return m_packagegroupId;
            }
            set
            {
                m_packagegroupId = value;
            }
        }
    }
}
