/*
 * Repeats its base's defaults, xml/config.xml under the base directory and root TableList, and
 * only forwards constructors, so derived stores such as the settings store inherit every XML
 * operation.
 */
using System;

namespace TELDARA.XML
{
    /// <summary>
    /// 实体xml持久化基类
    /// </summary>
    public class XmlEntityBase : DefaultXmlDocumentForEntity
    {
        private static string DefaultXmlPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xml", "config.xml");
        private static string DefaultRootName = "TableList";

        public XmlEntityBase()
            : this(DefaultXmlPath, DefaultRootName)
        { }
        public XmlEntityBase(string m_XmlPath)
            : this(m_XmlPath, DefaultRootName)
        { }
        public XmlEntityBase(string m_XmlPath, string m_RootName)
            : base(m_XmlPath, m_RootName)
        { }
    }
}
