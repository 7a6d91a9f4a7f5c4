/*
 * Supplies defaults for the entity XML store: with no path it uses xml/config.xml under the
 * application base directory, and with no root name it uses TableList. Every constructor chains
 * down to the two-argument one.
 */
using System;

namespace TELDARA.XML
{
    /// <summary>
    /// 使用默认路径及根节点的xml数据持久化类
    /// </summary>
    public class DefaultXmlDocumentForEntity : XmlManagerForEntity
    {
        private static string DefaultXmlPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xml", "config.xml");
        private static string DefaultRootName = "TableList";

        public DefaultXmlDocumentForEntity()
            : this(DefaultXmlPath, DefaultRootName)
        { }
        public DefaultXmlDocumentForEntity(string m_XmlPath)
            : this(m_XmlPath, DefaultRootName)
        { }
        public DefaultXmlDocumentForEntity(string m_XmlPath, string m_RootName)
            : base(m_XmlPath, m_RootName)
        { }
    }
}
