/*
 * Keeps records of opened project files in XmlData/SelectProject.xml under the application's base
 * directory. Each method hands its entity to the base XML store under the SelectProject table.
 * SelectProject is the plain record that gets stored, holding project ID, user name, file path and
 * template ID.
 */
using TELDARA.XML;
using System;
using System.Collections.Generic;
using System.IO;

namespace Off_Line_Tools.BELBELOR.Cls
{
    /// <summary>
    /// 要打开的项目文件
    /// </summary>
    public class Xml_SelectProject : DefaultXmlDocumentForEntity
    {
        static string outputPath = System.AppDomain.CurrentDomain.BaseDirectory;
        string tableName = "SelectProject";
        /// <summary>
        /// The file path is fixed at construction, with TABLELIST as the root element.
        /// </summary>
        public Xml_SelectProject()
            : base(Path.Combine(outputPath, "XmlData", "SelectProject.xml"), "TABLELIST")
        {
        }
        #region Method
        /// <summary>
        /// 新增一条数据
        /// </summary>
        /// <param name="entity"></param>
        public void AddSelectProject(SelectProject entity)
        {
            base.Add(tableName, entity);
        }
        
        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="oldEntity"></param>
        /// <param name="newEntity"></param>
        public void UpdateSelectProject(SelectProject oldEntity, SelectProject newEntity)
        {
            base.Update(tableName, oldEntity, newEntity);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entity"></param>
        public void DelSelectProject(SelectProject entity)
        {
            base.Remove(tableName, entity);
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <returns></returns>
        public IList<SelectProject> QuerySelectProject(SelectProject entity)
        {
            // The entity's values serve as the search condition for the base query.
            IList<SelectProject> list = base.SelectByCondition<SelectProject>(tableName, entity);
            return list;
        }
        #endregion
    }

    /// <summary>
    /// A plain record with no checks; every field starts null.
    /// </summary>
    public class SelectProject
    {
        string m_ProjectID;
        string m_UserName;
        string m_FilePath;
        string m_TemplateID;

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

        public string TemplateID
        {
            get { return m_TemplateID; }
            set { m_TemplateID = value; }
        }
    }

}
