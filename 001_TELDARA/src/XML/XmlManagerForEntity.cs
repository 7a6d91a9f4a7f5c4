/*
 * Persists objects as XML in one file, reading and writing their public properties by reflection.
 * Each table name N lives in an element NLIST under the root, which holds one element N per
 * record; the record's child elements are named after the upper-cased property names and hold
 * their ToString text. The two-type Add overloads also write a second object's properties as
 * attributes of the record element. The whole document stays in memory: each change is made there
 * and then the full file is saved, while queries build an XPath from a sample object's non-null
 * properties and map the matched records back into new instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using TELDARA.XML.Interface;
using System.IO;
using System.Reflection;
using TELDARA.SYSTEM.Convert; 
namespace TELDARA.XML
{
    /// <summary>
    /// xml数据持久化类
    /// </summary>
    public class XmlManagerForEntity : IXmlManagerForEntity, IXml, IDisposable
    {
        /// <summary>
        /// Record element name used when an empty table name is given; such records are placed
        /// straight under the root instead of in a LIST container.
        /// </summary>
        private const string DefaultElementName = "item";

        /// <summary>
        /// The in-memory document is what every query reads, so changes written to the file by
        /// other code are not seen until Refresh.
        /// </summary>
        private XmlDocument m_Xml = null;
        private string m_XmlPath = string.Empty;
        private string m_RootName = string.Empty;

        /// <summary>
        /// 构造函数，传入文件路径及根节点名称
        /// </summary>
        /// <param name="m_XmlPath">xml文件路径</param>
        /// <param name="m_RootName">根节点</param>
        public XmlManagerForEntity(string m_XmlPath, string m_RootName)
        {
            // Only the path is checked. The path field must be set before Create, because Create
            // tests the field, not its filePath argument, for an existing file.
            if (string.IsNullOrEmpty(m_XmlPath)) throw new Exception("path or RootName is null");
            this.m_XmlPath = m_XmlPath;
            this.m_RootName = m_RootName;
            m_Xml = new XmlDocument();
            ((IXml)this).Create(m_XmlPath, m_RootName);
            // Load replaces whatever Create built in memory with the file's contents, so an
            // existing file keeps its own root name even if m_RootName differs.
            m_Xml.Load(m_XmlPath);
        }
        /// <summary>
        /// 获取文件路径
        /// </summary>
        public string FilePath
        {
            get
            {
                return m_XmlPath;
            }
        }
        /// <summary>
        /// 创建 xml 文件
        /// </summary>
        /// <param name="filePath">xml文件名 路径</param>
        /// <param name="rootName">根节点</param>
        void IXml.Create(string filePath, string rootName)
        {
            // For a missing file, any missing directories are made first, then a document holding
            // only a UTF-8 declaration and the empty root element is written. An existing file is
            // left untouched.
            FileInfo m_File = new FileInfo(m_XmlPath);
            if (!m_File.Directory.Exists) m_File.Directory.Create();
            if (!m_File.Exists)
            {
                XmlDeclaration xd = m_Xml.CreateXmlDeclaration("1.0", "utf-8", null);
                m_Xml.AppendChild(xd);
                XmlElement xe = m_Xml.CreateElement(rootName);
                m_Xml.AppendChild(xe);
                m_Xml.Save(filePath);
            }
        }
        /// <summary>
        /// 加载xml数据
        /// </summary>
        /// <param name="xmlData">xml数据</param>
        public void LoadXml(string xmlData)
        {
            // The given text replaces the whole document and at once overwrites the file;
            // malformed text throws before the Save is reached.
            m_Xml.LoadXml(xmlData);
            m_Xml.Save(m_XmlPath);
        }
        /// <summary>
        /// 获取文件根节点
        /// </summary>
        XmlNode IXml.Root
        {
            get
            {
                if (m_Xml != null)
                    return m_Xml.DocumentElement;
                else
                    return null;
            }
        }
        /// <summary>
        /// 获取文件全部数据
        /// </summary>
        public string InnerXmlString
        {
            get
            {
                if (m_Xml != null)
                    return m_Xml.InnerXml;
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// 清空 xml  
        /// </summary>
        public void Clear()
        {
            // RemoveAll also drops the root element's attributes. The empty root itself stays and
            // is saved at once.
            m_Xml.DocumentElement.RemoveAll();
            m_Xml.Save(m_XmlPath);
        }
       /// <summary>
       /// 刷新  
       /// </summary>
        public void Refresh()
        {
            // Reloads the file into memory. After Dispose the null checks make this do nothing.
            if (m_Xml != null && !String.IsNullOrEmpty(m_XmlPath))
            {
                m_Xml.DocumentElement.RemoveAll();
                m_Xml.Load(m_XmlPath);
            }
        }
        /// <summary>
        /// 获取当前根节点下子节点名称
        /// </summary>
        /// <returns>返回一个数组</returns>
        public string[] GetChildNodesName()
        {
            // Returns null only when the document has been released; otherwise it returns one name
            // per child of the root, e.g. SETTINGLIST for records saved under Setting.
            string[] str = null;
            if (m_Xml != null)
            {
                XmlNodeList xnl = ((IXml)this).Root.ChildNodes;
                if (xnl != null)
                {
                    str = new string[xnl.Count];
                    for (int i = 0; i < xnl.Count; i++)
                    {
                        str.SetValue(xnl[i].Name, i);
                    }
                }
            }
            return str;
        }
        /// <summary>
        /// 添加单个对象数据
        /// </summary>
        /// <typeparam name="T">通用类型对象</typeparam>
        /// <param name="tableName">标签名称</param>
        /// <param name="entity">对象实例</param>
        public void Add<T>(string tableName, T entity) where T : class
        {
            /*
                <item>
                    <UserInfo>///节点名
                            <UserName>admin</UserName>///属性名
                            <PassWord>123456</PassWord>
                            <TableName>LOGIN</TableName>///节点值
                    </UserInfo>
               </item> 
            */
            XmlNode xnParent = null;
            // SetXmlNode finds or creates the container and may replace tableName with the default
            // item name, so it must run before the record element is named.
            this.SetXmlNode(ref tableName, ref xnParent);
            XmlElement eleItem = m_Xml.CreateElement(tableName.ToUpper());
            this.SetXmlElement<T>(ref eleItem, entity);
            xnParent.AppendChild(eleItem);
            // The whole document is saved once, after the record has been appended.
            m_Xml.Save(m_XmlPath);
        }
        /// <summary>
        /// 添加 list数据
        /// </summary>
        /// <typeparam name="T">通用对象类型</typeparam>
        /// <param name="tableName">添加数据的表名</param>
        /// <param name="entitys">对象列表</param>
        public void Add<T>(string tableName, IList<T> entitys) where T : class
        {
            /*
                <item>
                    <UserInfo>///节点名
                            <UserName>admin</UserName>///属性名
                            <PassWord>123456</PassWord>
                            <TableName>LOGIN</TableName>///节点值
                    </UserInfo>
                    <UserInfo>///节点名
                            <UserName>admin1</UserName>///属性名
                            <PassWord>654321</PassWord>
                            <TableName>LOGIN</TableName>///节点值
                    </UserInfo>
               </item> 
            */
            XmlNode xnParent = null;
            this.SetXmlNode(ref tableName, ref xnParent);
            XmlElement eleItem;
            foreach (T temp in entitys)
            {
                eleItem = m_Xml.CreateElement(tableName.ToUpper());
                this.SetXmlElement<T>(ref eleItem, temp);
                xnParent.AppendChild(eleItem);
            }
            // The records are appended in list order and saved once at the end. An empty list
            // still saves the file and may leave a new, empty container behind.
            m_Xml.Save(m_XmlPath);
        }
        /// <summary>
        /// 添加单个对象数据
        /// </summary>
        /// <typeparam name="T">通用对象类型</typeparam>
        /// <typeparam name="K">表实体对象类型</typeparam>
        /// <param name="tableName">添加数据的表名</param>
        /// <param name="tableAttr">表实体</param>
        /// <param name="entity">对象实体</param>
        public void Add<T, K>(string tableName, T tableAttr, K entity) where T : class where K : class
        {
            XmlNode xnParent = null;
            this.SetXmlNode(ref tableName, ref xnParent);
            XmlElement eleItem = m_Xml.CreateElement(tableName.ToUpper());
            // Example: a tableAttr with Kind="A" produces <SETTING KIND="A"> wrapping one child
            // element per property of entity.
            this.SetXmlElement<T, K>(ref eleItem, tableAttr, entity);
            xnParent.AppendChild(eleItem);
            m_Xml.Save(m_XmlPath);
        }
        /// <summary>
        /// 添加对象数据
        /// </summary>
        /// <typeparam name="T">通用对象类型</typeparam>
        /// <typeparam name="K">表实体对象类型</typeparam>
        /// <param name="tableName">添加数据的表名</param>
        /// <param name="tableAttr">表实体</param>
        /// <param name="entitys">对象实体</param>
        public void Add<T, K>(string tableName, T tableAttr, IList<K> entitys) where T : class where K : class
        {
            XmlNode xnParent = null;
            this.SetXmlNode(ref tableName, ref xnParent);
            XmlElement eleItem;
            // The same tableAttr attributes are stamped on every record in the list.
            foreach (K temp in entitys)
            {
                eleItem = m_Xml.CreateElement(tableName.ToUpper());
                this.SetXmlElement<T, K>(ref eleItem, tableAttr, temp);
                xnParent.AppendChild(eleItem);
            }
            m_Xml.Save(m_XmlPath);
        }
        
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <typeparam name="T">通用对象类型</typeparam>
        /// <param name="tableName">删除数据的表名</param>
        /// <param name="entity">删除条件对象</param>
        public void Remove<T>(string tableName, T entity) where T : class
        {
            // Unlike Add, this rejects an empty table name instead of mapping it to the default
            // element.
            if (String.IsNullOrEmpty(tableName)) throw new Exception("待删除的节点对象不明确");
            string tableNode = string.Format("{0}LIST", tableName.ToUpper());
            string removeNodePath = string.Format("{0}/{1}[", tableNode, tableName.ToUpper());
            string matchCondition = string.Empty;
            PropertyInfo[] proInfo = entity.GetType().GetProperties();
            foreach (PropertyInfo item in proInfo)
            {
                object obj = item.GetValue(entity, null);
                // Values are compared as their ToString text. A non-nullable property such as an
                // int holding 0 is never null, so it always takes part in the match.
                if (obj != null)
                    matchCondition += string.Format("{0}={1} and ", item.Name.ToUpper(), XmlManagerForDictionary.ToXPathLiteral(obj.ToString()));
            }
            // Each non-null property adds "NAME=value and", and the trailing 1=1 closes the chain.
            // For Setting with only Name set, the path becomes SETTINGLIST/SETTING[NAME=… and
            // 1=1]. An object whose properties are all null gives [1=1], which matches, and so
            // removes, every record in the container.
            removeNodePath += string.Format("{0}1=1]", matchCondition);
            XmlNodeList xnl = ((IXml)this).Root.SelectNodes(removeNodePath);
            foreach (XmlNode item in xnl.Cast<XmlNode>().ToList())
            {
                // The matches are copied to a list first, so removing nodes while looping over it
                // is allowed.
                item.ParentNode.RemoveChild(item);
            }
            // The file is written only when at least one record matched.
            if (xnl.Count > 0)
                m_Xml.Save(m_XmlPath);
        }
        public void RemoveAttr<T>(string tableName, T tableAttr) where T : class
        {
            if (String.IsNullOrEmpty(tableName)) throw new Exception("待删除的节点对象不明确");
            string tableNode = string.Format("{0}LIST", tableName.ToUpper());
            string removeNodePath = string.Format("{0}/{1}[", tableNode, tableName.ToUpper());
            string matchCondition = string.Empty;
            PropertyInfo[] proInfo = tableAttr.GetType().GetProperties();
            foreach (PropertyInfo item in proInfo)
            {
                object obj = item.GetValue(tableAttr, null);
                if (obj != null)
                    matchCondition += string.Format("@{0}={1} and ", item.Name.ToUpper(), XmlManagerForDictionary.ToXPathLiteral(obj.ToString()));
            }
            removeNodePath += string.Format("{0}1=1]", matchCondition);
            XmlNodeList xnl = ((IXml)this).Root.SelectNodes(removeNodePath);
            foreach (XmlNode item in xnl.Cast<XmlNode>().ToList())
            {
                item.ParentNode.RemoveChild(item);
            }
            if (xnl.Count > 0)
                m_Xml.Save(m_XmlPath);
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <typeparam name="T">通用对象类型</typeparam>
        /// <param name="tableName">操作的表名</param>
        /// <param name="oldEntity">更新前的对象</param>
        /// <param name="newEntity">更新后的对象</param>
        public void Update<T>(string tableName, T oldEntity, T newEntity) where T : class
        {
            if (String.IsNullOrEmpty(tableName)) throw new Exception("待更新的节点对象不明确");
            string tableNode = string.Format("{0}LIST", tableName.ToUpper());
            string updateNodePath = string.Format("{0}/{1}[", tableNode, tableName.ToUpper());
            string matchCondition = string.Empty;
            PropertyInfo[] oldEntityInfo = oldEntity.GetType().GetProperties();
            foreach (PropertyInfo item in oldEntityInfo)
            {
                PropertyInfo pi = item;
                object piValue = pi.GetValue(oldEntity, null);
                if (piValue != null) matchCondition += string.Format("{0}={1} and ", pi.Name.ToUpper(), XmlManagerForDictionary.ToXPathLiteral(piValue.ToString()));
            }
            // Records are chosen by oldEntity exactly as Remove chooses them, so an oldEntity with
            // every property null updates every record in the container.
            updateNodePath += string.Format("{0}1=1]", matchCondition);
            XmlNodeList xnl = ((IXml)this).Root.SelectNodes(updateNodePath);
            foreach (XmlNode item in xnl)
            {
                // Every property of newEntity is written, null ones as empty text, so newEntity
                // replaces every field rather than merging. Each property needs a matching child
                // element in the record; otherwise item[...] returns null and the assignment
                // throws.
                PropertyInfo[] newEntityInfo = newEntity.GetType().GetProperties();
                foreach (PropertyInfo ni in newEntityInfo)
                {
                    PropertyInfo pi = ni;
                    object newValue = pi.GetValue(newEntity, null);
                    if (newValue == null) newValue = "";
                    item[pi.Name.ToUpper()].InnerText = newValue.ToString();
                }
            }
            if (xnl.Count > 0)
                m_Xml.Save(m_XmlPath);
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        /// <typeparam name="T">通用对象类型</typeparam>
        /// <param name="tableName">查询数据的表名</param>
        /// <returns>泛型集合</returns>
        public IList<T> SelectAll<T>(string tableName ) where T : class, new()
        {
            if (String.IsNullOrEmpty(tableName)) throw new Exception("查询的节点对象不明确");
            IList<T> des = new List<T>();
            string readNodeStr = string.Format("{0}LIST", tableName.ToUpper());

            XmlNode readXn = ((IXml)this).Root.SelectSingleNode(readNodeStr);
            // A table that was never written has no container, so an empty list is returned.
            if (readXn == null) return des;
            T src;
            PropertyInfo[] propertiesInfo;
            // Each child of the container becomes one new T. Child elements are matched to
            // properties by comparing the upper-cased property name with the element name exactly;
            // unmatched elements are skipped, and properties without an element keep the value new
            // T() gave them.
            foreach (XmlNode xnItem in readXn.ChildNodes)
            {
                src = new T();
                propertiesInfo = src.GetType().GetProperties();
                foreach (XmlNode xnChild in xnItem.ChildNodes)
                {
                    foreach (PropertyInfo pi in propertiesInfo)
                    {
                        if (pi.Name.ToUpper().Equals(xnChild.Name))
                        {
                            // ConvertInstance.ChangeType turns the stored text into the property's
                            // type. Attributes on the record are never read back into T.
                            object oi = ConvertInstance.ChangeType(xnChild.InnerText, pi.PropertyType);
                            pi.SetValue(src, oi, null);
                            break;
                        }
                    }
                }
                des.Add(src);
            }
            return des;

        }
        /// <summary>
        /// 根据条件查询数据
        /// </summary>
        /// <typeparam name="T">通用对象类型</typeparam>
        /// <param name="tableName">查询数据的表名</param>
        /// <param name="entity">传入的条件</param>
        /// <returns>泛型集合</returns>
        public IList<T> SelectByCondition<T>(string tableName, T entity) where T : class, new()
        {
            if (String.IsNullOrEmpty(tableName)) throw new Exception("查询的节点对象不明确");
            IList<T> des = new List<T>();
            string readNodeStr = string.Format("{0}LIST", tableName.ToUpper());
            string readNodePath = string.Format("{0}/{1}[", readNodeStr, tableName.ToUpper());
            string matchCondition = string.Empty;
            PropertyInfo[] srcProperties = entity.GetType().GetProperties();
            foreach (PropertyInfo item in srcProperties)
            {
                PropertyInfo pi = item;
                object oi = pi.GetValue(entity, null);
                if (oi != null) matchCondition += string.Format("{0}={1} and ", pi.Name.ToUpper(), XmlManagerForDictionary.ToXPathLiteral(oi.ToString()));
            }
            // The filter is built as in Remove, so an object with every property null returns all
            // records of the table.
            readNodePath += string.Format("{0}1=1]", matchCondition);
            XmlNodeList readXn = ((IXml)this).Root.SelectNodes(readNodePath);
            T src;
            PropertyInfo[] propertiesInfo;
            // Matched records are mapped to new T instances the same way as in SelectAll.
            foreach (XmlNode xnItem in readXn)
            {
                src = new T();
                propertiesInfo = src.GetType().GetProperties();
                foreach (XmlNode xnChild in xnItem.ChildNodes)
                {
                    foreach (PropertyInfo item in propertiesInfo)
                    {
                        PropertyInfo pi = item;
                        if (pi.Name.ToUpper().Equals(xnChild.Name))
                        {
                            object oi = ConvertInstance.ChangeType(xnChild.InnerText, pi.PropertyType);
                            pi.SetValue(src, oi, null);
                            break;
                        }
                    }
                }
                des.Add(src);
            }
            return des;
        }
        /// <summary>
        /// 根据条件查询数据
        /// </summary>
        /// <typeparam name="T">通用对象类型</typeparam>
        /// <typeparam name="K">通用表实体对象类型</typeparam>
        /// <param name="tableName">查询数据的表名</param>
        /// <param name="tableAttr">通用表实体对象</param>
        /// <returns>泛型集合</returns>
        public IList<T> SelectByAttr<T, K>(string tableName, K tableAttr) where T : class, new() where K : class
        {
            if (String.IsNullOrEmpty(tableName)) throw new Exception("查询的节点对象不明确");
            IList<T> des = new List<T>();
            string readNodeStr = string.Format("{0}LIST", tableName.ToUpper());
            string readNodePath = string.Format("{0}/{1}[", readNodeStr, tableName.ToUpper());
            string matchCondition = string.Empty;
            PropertyInfo[] srcProperties = tableAttr.GetType().GetProperties();
            foreach (PropertyInfo item in srcProperties)
            {
                PropertyInfo pi = item;
                object oi = pi.GetValue(tableAttr, null);
                // These conditions test the record's attributes (@NAME), so only records whose
                // attributes match are found. The returned T objects are still filled from child
                // elements only.
                if (oi != null) matchCondition += string.Format("@{0}={1} and ", pi.Name.ToUpper(), XmlManagerForDictionary.ToXPathLiteral(oi.ToString()));
            }
            readNodePath += string.Format("{0}1=1]", matchCondition);
            XmlNodeList readXn = ((IXml)this).Root.SelectNodes(readNodePath);
            T src;
            PropertyInfo[] proInfo ;
            foreach (XmlNode itemNode in readXn)
            {
                src = new T();
                proInfo= src.GetType().GetProperties();
                foreach (XmlNode xnChild in itemNode.ChildNodes)
                {
                    foreach (PropertyInfo item in proInfo)
                    {
                        PropertyInfo pi = item;
                        if (pi.Name.ToUpper().Equals(xnChild.Name))
                        {
                            object oi = ConvertInstance.ChangeType(xnChild.InnerText, pi.PropertyType);
                            pi.SetValue(src, oi, null);
                            break;
                        }
                    }
                }
                des.Add(src);
            }
            return des;
        }
        #region private methods
        /// <summary>
        /// Properties of tableAttr become attributes and properties of entity become child
        /// elements, both under upper-cased names; null values are written as empty strings.
        /// </summary>
        private void SetXmlElement<T, K>(ref XmlElement xe, T tableAttr, K entity)
        {
            PropertyInfo[] tableAttrPro = tableAttr.GetType().GetProperties();
            foreach (PropertyInfo item in tableAttrPro)
            {
                PropertyInfo pi = item;
                object oi = pi.GetValue(tableAttr, null);
                if (oi == null) oi = "";
                xe.SetAttribute(pi.Name.ToUpper(), oi.ToString());
            }
            PropertyInfo[] tablePro = entity.GetType().GetProperties();
            foreach (PropertyInfo item in tablePro)
            {
                PropertyInfo pi = item;
                XmlElement eleItemValue = m_Xml.CreateElement(pi.Name.ToUpper());
                object oi = pi.GetValue(entity, null);
                if (oi == null) oi = "";
                eleItemValue.InnerText = oi.ToString();
                xe.AppendChild(eleItemValue);
            }
        }
        /// <summary>
        /// Child elements follow the order GetProperties returns, and null values are written as
        /// empty text.
        /// </summary>
        private void SetXmlElement<T>(ref XmlElement xe, T entity)
        {
            PropertyInfo[] tablePro = entity.GetType().GetProperties();
            foreach (PropertyInfo item in tablePro)
            {
                PropertyInfo pi = item;
                XmlElement eleItemValue = m_Xml.CreateElement(pi.Name.ToUpper());
                object oi = pi.GetValue(entity, null);
                if (oi == null) oi = "";
                eleItemValue.InnerText = oi.ToString();
                xe.AppendChild(eleItemValue);
            }
        }
        /// <summary>
        /// Returns through ref both the parent to append to and, for an empty name, the replacement
        /// name ITEM. An empty name uses the root itself; otherwise, e.g., "Setting" finds or
        /// creates SETTINGLIST under the root, and a new container is saved only by the caller's
        /// Save. A null tableName throws on ToUpper.
        /// </summary>
        private void SetXmlNode(ref string tableName, ref XmlNode parentNode)
        {
            string readNodeStr = string.Format("{0}LIST", tableName.ToUpper());
            if (string.IsNullOrEmpty(tableName.ToUpper()))
            {
                parentNode = ((IXml)this).Root;
                tableName = DefaultElementName.ToUpper();
            }
            else
            {
                parentNode = ((IXml)this).Root.SelectSingleNode(readNodeStr.ToUpper());
                if (parentNode == null)
                {
                    parentNode = m_Xml.CreateElement(readNodeStr.ToUpper());
                    ((IXml)this).Root.AppendChild(parentNode);
                }
            }
        }
        #endregion
        #region Dispose
        /// <summary>
        /// 释放资源
        /// </summary>
        public virtual void Dispose()
        {
            // This only drops references and saves nothing. Afterwards InnerXmlString returns
            // empty and Refresh does nothing, while methods that edit or query the document fail.
            m_Xml = null;
            m_XmlPath = string.Empty;
            m_RootName = string.Empty;
        } 
        #endregion
    }
}
