/*
 * Binds an INI manager to one section name and exposes key-level reads, writes and removals for
 * that section only. IIniManager is implemented explicitly, and each of those members forwards its
 * call unchanged to the wrapped manager. The section-level members (Clear, Contains, Remove and
 * the one-key indexer) cast this to IIniManager and call those forwarders with the stored name.
 * Dispose clears both fields, after which every forwarding call throws a NullReferenceException.
 */
using System;
using System.Linq;
using TELDARA.IO.Ini.Interface;

namespace TELDARA.IO.Ini
{
    /// <summary>
    /// 针对INI的段操作
    /// </summary>
    [Serializable()]
    public class IniSection :  IIniSection
    {
        #region --成员变量--
        private IIniManager m_IniManager = null;
   

        private string m_Name = null;
        #endregion

        #region --构造函数--
        public IniSection(IIniManager iniManager, string name)
        {
            // Both arguments are required, and an empty section name is rejected the same way as
            // null.
            if (iniManager == null)
                throw new Exception("IniManager is Null");

            if (string.IsNullOrEmpty(name))
                throw new Exception("Name is Null");

            m_IniManager = iniManager;
            m_Name = name;
        }
        #endregion

        #region --方法--

        #region IIniManager 成员

        /// <summary>
        /// Because these members are explicit, they are reachable only through an IIniManager
        /// reference, and they take any section name rather than being limited to m_Name.
        /// </summary>
        bool IIniManager.Contains(string section, string key)
        {
            return m_IniManager.Contains(section, key);
        }

        T IIniManager.ReadValue<T>(string section, string key) 
        {
            return m_IniManager.ReadValue<T>(section, key);
        }

        void IIniManager.WriteValue<T>(string section, string key, T value)
        {
            m_IniManager.WriteValue(section, key, value);
        }

        void IIniManager.RemoveSection(string section)
        {
            m_IniManager.RemoveSection(section);
        }

        void IIniManager.RemoveValue(string section, string key)
        {
            m_IniManager.RemoveValue(section, key);
        }

        string IIniManager.FileName
        {
            get { return m_IniManager.FileName; }
        }

        string IIniManager.this[string section, string key]
        {
            get
            {
                return m_IniManager[section, key]; 
            }
            set
            {
                m_IniManager[section, key] = value;
            }
        }

        #endregion


        #region IDisposable 成员
        public void Dispose()
        {
            m_IniManager = null;

            m_Name = null;
        }
        #endregion
        #endregion
        #region --IIniSection 成员--

        /// <summary>
        /// Removes the whole section from the manager by passing this section's name to
        /// RemoveSection.
        /// </summary>
        public void Clear()
        {
            ((IIniManager)this).RemoveSection(m_Name);
        }

        /// <summary>
        /// True only when the given key exists under this section; other sections are not searched.
        /// </summary>
        public bool Contains(string key)
        {
            return ((IIniManager)this).Contains(m_Name, key);
        }


        public void Remove(string key)
        {
            ((IIniManager)this).RemoveValue(m_Name, key);
        }

        /// <summary>
        /// Reads and writes go through the manager's two-key indexer with m_Name as the section, so
        /// values are plain strings and any conversion is left to the manager.
        /// </summary>
        public string this[string key]
        {
            get
            {
                return ((IIniManager)this)[m_Name, key];
            }
            set
            {
                ((IIniManager)this)[m_Name, key] = value;
            }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
        }
        #endregion
    }

}
