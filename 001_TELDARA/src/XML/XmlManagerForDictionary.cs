/*
 * Stores tables of string records in one XML file. Under the root, a table named T sits in a TLIST
 * element holding T elements; child elements map field names to text, and attributes can tag the
 * record. The constructor creates the file and folder if missing, then loads it. Each write edits
 * the in-memory XmlDocument and saves the whole document to the same path. Remove, RemoveAttr,
 * Update and the Select methods build an XPath such as USERLIST/USER[NAME='Tom' and 1=1] from a
 * dictionary, quoting values with ToXPathLiteral. Reads return one SortedListManager per record,
 * keyed by child element name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml;
using System.IO;

using TELDARA.XML.Interface;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.COLLECTIONS.KeyValue;

namespace TELDARA.XML
{
    public class XmlManagerForDictionary : IXmlManagerForDictionary, IXml, IDisposable
    {
        /// <summary>
        /// Used as the record element name when Add gets an empty table name; those records go
        /// straight under the root with no LIST wrapper, so the Select, Update and Remove methods
        /// never reach them.
        /// </summary>
        private const string DefaultElementName = "item";

        /// <summary>
        /// Static, so one lock is shared by every instance; only the constructor takes it, which
        /// serializes file creation and loading, while later reads and saves are not locked.
        /// </summary>
        private static object obj = new object();

        /// <summary>
        /// Set to null by Dispose and MyDispose; after that, methods that use it or Root without a
        /// null check throw NullReferenceException.
        /// </summary>
        private XmlDocument m_Xml = null;

        private string m_XmlPath = string.Empty;

        private string m_RootName = string.Empty;

        public XmlManagerForDictionary(string m_XmlPath, string m_RootName)
        {
            lock (obj)
            {
                // Only the path is checked here; the root name is not.
                if (string.IsNullOrEmpty(m_XmlPath)) throw new Exception("path or RootName is null");
                this.m_XmlPath = m_XmlPath;
                this.m_RootName = m_RootName;

                if (m_Xml == null) m_Xml = new XmlDocument();

                ((IXml)this).Create(m_XmlPath, m_RootName);

                // Create must run first because Load needs an existing file; Load then replaces
                // whatever Create appended with the file's contents, so an existing file keeps its
                // own root even if its name differs from m_RootName.
                m_Xml.Load(m_XmlPath);
            }
        }


        /// <summary>
        /// 返回xml文件的路径
        /// </summary>
        public string FilePath
        {
            get
            {
                return m_XmlPath;
            }
        }


        /// <summary>
        /// 自动创建文档
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="rootName"></param>
        void IXml.Create(string filePath, string rootName)
        {
            // Tests the field m_XmlPath but saves to the filePath argument; from the constructor
            // both are the same path. Directory.Create builds every missing folder on the way.
            FileInfo fi = new FileInfo(m_XmlPath);
            if (!fi.Directory.Exists) fi.Directory.Create();
            // Only a missing file is written, as a declaration plus an empty root element; an
            // existing file is left untouched.
            if (!fi.Exists)
            {
                XmlDeclaration xmldecl;
                xmldecl = m_Xml.CreateXmlDeclaration("1.0", "utf-8", null);
                m_Xml.AppendChild(xmldecl);

                XmlElement root = m_Xml.CreateElement(rootName);
                m_Xml.AppendChild(root);

                m_Xml.Save(filePath);
            }
        }

        /// <summary>
        /// 载入xml字符串
        /// </summary>
        /// <param name="xmlData">xml字符串</param>
        public void LoadXml(string xmlData)
        {
            // Replaces the document with the given string and overwrites the file; if the string
            // is not well-formed XML, LoadXml throws before Save, so the file keeps its old
            // contents.
            m_Xml.LoadXml(xmlData);
            m_Xml.Save(m_XmlPath);
        }

        /// <summary>
        /// 获取文档根节点
        /// </summary>
        XmlNode IXml.Root
        {
            get
            {
                // Returns null only when m_Xml has been cleared; most callers dereference it
                // directly.
                if (m_Xml != null)
                    return m_Xml.DocumentElement;
                return null;
            }
        }

        /// <summary>
        /// 获取xml的原始Xml字符
        /// </summary>
        public string InnerXmlString
        {
            get
            {
                if (m_Xml != null)
                    return m_Xml.InnerXml;
                return string.Empty;
            }
        }


        /// <summary>
        /// 清空整个xml文档
        /// </summary>
        public void Clear()
        {
            // RemoveAll drops the root's children and its attributes but keeps the root element
            // and the declaration, so the file stays loadable.
            m_Xml.DocumentElement.RemoveAll();
            m_Xml.Save(m_XmlPath);
        }

        /// <summary>
        /// 刷新整个Xml对象<para></para>
        /// 此操作将采用Xml的新数据放弃内存中Xml的原有数据。如果有未保存的增、删、改操作将被忽略。
        /// </summary>
        public void Refresh()
        {
            // Needs an existing file at m_XmlPath, since Load rereads it from disk.
            if (m_Xml != null && !string.IsNullOrEmpty(m_XmlPath))
            {
                m_Xml.DocumentElement.RemoveAll();
                m_Xml.Load(m_XmlPath);
            }
        }

        public string[] GetChildNodesName()
        {
            String[] rets = null;
            if (m_Xml != null)
            {
                // Only direct children of the root are listed, for example USERLIST or item; a
                // repeated name appears once per element.
                XmlNodeList xnList = ((IXml)this).Root.ChildNodes;
                if (xnList != null)
                {
                    rets = new String[xnList.Count];
                    for (int i = 0; i < xnList.Count; i++)
                    {
                        rets.SetValue(xnList[i].Name, i);
                    }
                }
            }
            // Null, not an empty array, when m_Xml has been cleared.
            return rets;
        }


        /// <summary>
        /// 批量增加
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="values"></param>
        public void Add(string tableName, IList<IDictionaryManager<string, string>> values)
        {
            XmlNode root;
            // For tableName USER the wrapper is USERLIST.
            string TLIST = string.Format("{0}LIST", tableName);
            // An empty name sends records straight under the root as item elements.
            if (string.IsNullOrEmpty(tableName))
            {
                root = ((IXml)this).Root;
                tableName = DefaultElementName;
            }
            else
            {
                // SelectSingleNode is relative to the root, so only a direct child wrapper is
                // found, and the first one is reused; it is created when absent.
                root = ((IXml)this).Root.SelectSingleNode(TLIST);
                if (root == null)
                {
                    root = m_Xml.CreateElement(TLIST);
                    ((IXml)this).Root.AppendChild(root);
                }
            }

            // Each dictionary becomes one record element with a child per key, in the dictionary's
            // enumeration order; the file is saved once after all records are appended.
            foreach (IDictionaryManager<string, string> idm in values)
            {
                XmlElement element = m_Xml.CreateElement(tableName);
                foreach (KeyValuePair<string, string> item in idm.Dictionary)
                {
                    // A key that is not a valid XML name makes CreateElement throw; records
                    // already appended stay in memory but are not saved until a later write.
                    XmlElement childElement = m_Xml.CreateElement(item.Key);
                    childElement.InnerText = item.Value;
                    element.AppendChild(childElement);
                }
                root.AppendChild(element);
            }
            m_Xml.Save(m_XmlPath);
        }


        /// <summary>
        /// 向xml文档中添加节点
        /// </summary>
        /// <param name="tableName">节点名称</param>
        /// <param name="value">字典key为节点名称,value为节点文本内容</param>
        public void Add(string tableName, IDictionaryManager<string, string> value)
        {
            XmlNode root;
            string TLIST = string.Format("{0}LIST", tableName);
            if (string.IsNullOrEmpty(tableName))
            {
                root = ((IXml)this).Root;
                tableName = DefaultElementName;
            }
            else
            {
                root = ((IXml)this).Root.SelectSingleNode(TLIST);
                if (root == null)
                {
                    root = m_Xml.CreateElement(TLIST);
                    ((IXml)this).Root.AppendChild(root);
                }
            }

            // Builds a single record the same way as the batch overload and saves right after
            // appending it.
            XmlElement element = m_Xml.CreateElement(tableName);
            foreach (KeyValuePair<string, string> item in value.Dictionary)
            {
                XmlElement childElement = m_Xml.CreateElement(item.Key);
                childElement.InnerText = item.Value;
                element.AppendChild(childElement);
            }

            root.AppendChild(element);
            m_Xml.Save(m_XmlPath);
        }


        /// <summary>
        /// 向xml文档中添加节点
        /// </summary>
        /// <param name="tableName">节点名称</param>
        /// <param name="value">字典key为tableName值的子节点名称,value为tableName值的子节点文本内容</param>
        /// <param name="attrValue">字典key为tableName值的属性名称,value为tableName值的属性内容</param>
        public void Add(string tableName, IDictionaryManager<string, string> value, IDictionaryManager<string, string> attrValue)
        {
            XmlNode root;
            string TLIST = string.Format("{0}LIST", tableName);
            if (string.IsNullOrEmpty(tableName))
            {
                root = ((IXml)this).Root;
                tableName = DefaultElementName;
            }
            else
            {
                root = ((IXml)this).Root.SelectSingleNode(TLIST);
                if (root == null)
                {
                    root = m_Xml.CreateElement(TLIST);
                    ((IXml)this).Root.AppendChild(root);
                }
            }

            XmlElement element = m_Xml.CreateElement(tableName);
            // Attributes are set on the record element itself, not on its children, so
            // SelectByAttr and RemoveAttr can match them.
            foreach (KeyValuePair<string, string> item in attrValue.Dictionary)
            {
                element.SetAttribute(item.Key, item.Value);
            }
            foreach (KeyValuePair<string, string> item in value.Dictionary)
            {
                XmlElement childElement = m_Xml.CreateElement(item.Key);
                childElement.InnerText = item.Value;
                element.AppendChild(childElement);
            }

            root.AppendChild(element);
            m_Xml.Save(m_XmlPath);
        }

        /// <summary>
        /// 删除指定节点
        /// </summary>
        /// <param name="tableName">待删除的节点名称</param>
        /// <param name="value">待删除节点的指定属性键值对</param>
        public void Remove(string tableName, IDictionaryManager<string, string> value)
        {
            if (string.IsNullOrEmpty(tableName)) throw new Exception("待删除的节点对象不明确");
            string TLIST = string.Format("{0}LIST", tableName);
            // For tableName USER and {NAME: Tom} the loop below yields USERLIST/USER[NAME='Tom'
            // and 1=1]; the trailing 1=1 closes the and-chain, so an empty dictionary matches, and
            // removes, every USER record.
            string condition = string.Format("{0}/{1}[", TLIST, tableName);
            string innerStr = string.Empty;
            foreach (var item in value.Dictionary)
            {
                // Each condition is true when a child element with that name has that text.
                innerStr += string.Format("{0}={1} and ", item.Key, ToXPathLiteral(item.Value));
            }
            condition += string.Format("{0}1=1]", innerStr);
            XmlNodeList xnList = ((IXml)this).Root.SelectNodes(condition);
            // The matches are copied to a list first, so removing nodes while looping over it
            // does not skip any.
            foreach (XmlNode xn in xnList.Cast<XmlNode>().ToList())
            {
                xn.ParentNode.RemoveChild(xn);
            }
            // The file is written only when something matched.
            if (xnList.Count > 0)
                m_Xml.Save(m_XmlPath);
        }


        /// <summary>
        /// 删除指定节点的属性
        /// </summary>
        /// <param name="tableName">删除的节点名称</param>
        /// <param name="attrValue">字典key为tableName值的属性名称,value为tableName值的属性内容</param>
        public void RemoveAttr(string tableName, IDictionaryManager<string, string> attrValue)
        {
            if (string.IsNullOrEmpty(tableName)) throw new Exception("待删除的节点对象不明确");
            string TLIST = string.Format("{0}LIST", tableName);
            // For {ID: 3} the query is USERLIST/USER[@ID='3' and 1=1].
            string condition = string.Format("{0}/{1}[", TLIST, tableName);
            string innerStr = string.Empty;
            foreach (var item in attrValue.Dictionary)
            {
                // Matches on attributes; each matching record element is removed whole.
                innerStr += string.Format("@{0}={1} and ", item.Key, ToXPathLiteral(item.Value));
            }
            condition += string.Format("{0}1=1]", innerStr);
            XmlNodeList xnList = ((IXml)this).Root.SelectNodes(condition);
            foreach (XmlNode xn in xnList.Cast<XmlNode>().ToList())
            {
                xn.ParentNode.RemoveChild(xn);
            }
            if (xnList.Count > 0)
                m_Xml.Save(m_XmlPath);
        }

        /// <summary>
        /// 更新xml文档中的节点
        /// </summary>
        /// <param name="tableName">节点名称</param>
        /// <param name="oldValue">字典key为节点名称,value为旧节点文本内容</param>
        /// <param name="newValue">字典key为节点名称,value为新节点文本内容</param>
        public void Update(string tableName, IDictionaryManager<string, string> oldValue, IDictionaryManager<string, string> newValue)
        {
            if (string.IsNullOrEmpty(tableName)) throw new Exception("待更新的节点对象不明确");
            string TLIST = string.Format("{0}LIST", tableName);
            string condition = string.Format("{0}/{1}[", TLIST, tableName);
            //多条件拼接查询stirng
            string innerStr = string.Empty;
            foreach (var item in oldValue.Dictionary)
            {
                innerStr += string.Format("{0}={1} and ", item.Key, ToXPathLiteral(item.Value));
            }
            // Same query shape as Remove, built from the old values.
            condition += string.Format("{0}1=1]", innerStr);
            XmlNodeList xnList = ((IXml)this).Root.SelectNodes(condition);
            foreach (XmlNode xn in xnList)
            {
                foreach (var item in newValue.Dictionary)
                {
                    // The indexer returns the first child element with that name, or null; every
                    // key in newValue must already exist as a child of each matched record,
                    // otherwise this line throws NullReferenceException. Fields not named in
                    // newValue keep their text.
                    xn[item.Key].InnerText=item.Value;
                }
            }
            if (xnList.Count > 0)
                m_Xml.Save(m_XmlPath);
        }


        /// <summary>
        /// 查询所有数据
        /// </summary>
        /// <param name="tableName">节点名称</param>
        /// <returns></returns>
        public IList<IDictionaryManager<string, string>> SelectAll(string tableName)
        {
            if (string.IsNullOrEmpty(tableName)) throw new Exception("查询的节点对象不明确");
            string TLIST = string.Format("{0}LIST", tableName);
            XmlNode node = ((IXml)this).Root.SelectSingleNode(TLIST);
            // Returns null when the table's wrapper is missing, but an empty list when the wrapper
            // exists with no records.
            if (node == null) return null;

            IList<IDictionaryManager<string, string>> rets = new List<IDictionaryManager<string, string>>();
            IDictionaryManager<string, string> oidm;
            // Every child node of the wrapper becomes one result, whatever its name; only child
            // element text is read, so attributes are not returned.
            foreach (XmlNode xn in node.ChildNodes)
            {
                oidm = new SortedListManager<string, string>();
                foreach (XmlNode innerXn in xn.ChildNodes)
                {
                    oidm[innerXn.Name] = innerXn.InnerText;
                }
                rets.Add(oidm);
            }
            return rets;
        }

        /// <summary>
        /// 查询符合条件的数据
        /// </summary>
        /// <param name="tableName">节点名称</param>
        /// <param name="value">字典,多条件查询,key为查询关键字,value为查询值</param>
        /// <returns></returns>
        public IList<IDictionaryManager<string, string>> SelectByCondition(string tableName, IDictionaryManager<string, string> value)
        {
            if (string.IsNullOrEmpty(tableName)) throw new Exception("查询的节点对象不明确");
            string TLIST = string.Format("{0}LIST", tableName);
            string condition = string.Format("{0}/{1}[", TLIST, tableName);
            string innerStr = string.Empty;

            foreach (var item in value.Dictionary)
            {
                innerStr += string.Format("{0}={1} and ", item.Key, ToXPathLiteral(item.Value));
            }

            condition += string.Format("{0}1=1]", innerStr);
            // Unlike SelectAll, a missing wrapper or no match gives an empty list, never null, and
            // only elements named tableName are returned.
            XmlNodeList xnList = ((IXml)this).Root.SelectNodes(condition);

            IList<IDictionaryManager<string, string>> rets = new List<IDictionaryManager<string, string>>();
            IDictionaryManager<string, string> oidm;
            foreach (XmlNode xn in xnList)
            {
                oidm = new SortedListManager<string, string>();
                foreach (XmlNode innerXn in xn.ChildNodes)
                {
                    oidm[innerXn.Name] = innerXn.InnerText;
                }
                rets.Add(oidm);
            }
            return rets;
        }


        /// <summary>
        /// 依据属性查询节点数据
        /// </summary>
        /// <param name="tableName">节点名称</param>
        /// <param name="attrValue">字典key为tableName值的属性名称,value为tableName值的属性内容</param>
        /// <returns></returns>
        public IList<IDictionaryManager<string, string>> SelectByAttr(string tableName, IDictionaryManager<string, string> attrValue)
        {
            if (string.IsNullOrEmpty(tableName)) throw new Exception("查询的节点对象不明确");
            string TLIST = string.Format("{0}LIST", tableName);
            string condition = string.Format("{0}/{1}[", TLIST, tableName);
            string innerStr = string.Empty;
            foreach (var item in attrValue.Dictionary)
            {
                innerStr += string.Format("@{0}={1} and ", item.Key, ToXPathLiteral(item.Value));
            }
            condition += string.Format("{0}1=1]", innerStr);
            // Matches on attributes, but each result still holds only the record's child element
            // text.
            XmlNodeList xnList = ((IXml)this).Root.SelectNodes(condition);

            IList<IDictionaryManager<string, string>> rets = new List<IDictionaryManager<string, string>>();
            IDictionaryManager<string, string> oidm;
            foreach (XmlNode xn in xnList)
            {
                oidm = new SortedListManager<string, string>();
                foreach (XmlNode innerXn in xn.ChildNodes)
                {
                    oidm[innerXn.Name] = innerXn.InnerText;
                }
                rets.Add(oidm);
            }
            return rets;
        }

        /// <summary>
        /// 将值转换为XPath字符串字面量
        /// </summary>
        internal static string ToXPathLiteral(string value)
        {
            // XPath 1.0 literals have no escape character, so a value is wrapped in whichever
            // quote it lacks, and null becomes the empty literal.
            if (value == null) return "''";
            if (value.IndexOf('\'') < 0) return "'" + value + "'";
            if (value.IndexOf('"') < 0) return "\"" + value + "\"";
            // With both quote kinds present, each apostrophe is split out as a separate
            // double-quoted argument: a'b"c becomes concat('a',"'",'b"c').
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }


        /// <summary>
        /// Drops the document and resets path and root name without saving; virtual, unlike
        /// MyDispose, which performs the same resets.
        /// </summary>
        public virtual void Dispose()
        {
            m_Xml = null;
            m_XmlPath = string.Empty;
            m_RootName = string.Empty;
        }
        public void MyDispose()
        {
            m_Xml = null;
            m_XmlPath = string.Empty;
            m_RootName = string.Empty;
        }
    }


    /// <summary>
    /// 依据配置文件查询所有表
    /// </summary>
    public class DefaultXmlDocument : XmlManagerForDictionary
    {
        /// <summary>
        /// The default file is xml\config.xml under the application's base directory, created with
        /// its folder on first use.
        /// </summary>
        private static string DefaultXmlPath = AppDomain.CurrentDomain.BaseDirectory + @"xml\config.xml";
        private static string DefaultRootName = "TableList";


        /// <summary>
        /// All three constructors end in the base constructor, so the file is created and loaded at
        /// construction.
        /// </summary>
        public DefaultXmlDocument() : this(DefaultXmlPath, DefaultRootName) { }
        public DefaultXmlDocument(string m_XmlPath) : this(m_XmlPath, DefaultRootName) { }
        public DefaultXmlDocument(string m_XmlPath, string m_RootName) : base(m_XmlPath, m_RootName) { }
    }
}
