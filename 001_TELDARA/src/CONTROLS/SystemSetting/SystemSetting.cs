/*
 * Base for settings panels backed by SystemSettingXml: construction creates the store and, when
 * Query returns nothing, seeds it with the derived class's Items.
 */
using System.Collections.Generic;


using System.Windows.Forms;

using TELDARA.XML.Interface;
using TELDARA.XML;
using TELDARA.ENTITY.Interface;

namespace TELDARA.CONTROLS.SystemSetting
{
    public abstract class SystemSetting
    {
        public SystemSetting()
        {
            if (systemSettingXml == null) systemSettingXml = new SystemSettingXml();
            // Items is read from the base constructor, so the override runs before the derived
            // constructor body and cannot rely on fields set there.
            if (systemSettingXml.Query().Count == 0) systemSettingXml.Add(Items);
        }
        private SystemSettingXml systemSettingXml = null;
        public SystemSettingXml SystemSettingXml
        {
            get
            {
                return systemSettingXml;
            }
            set
            {
                systemSettingXml = value;
            }
        }

        public abstract void BindItem();
        public abstract IList<IBasicProperty> Items { get; }
        public abstract IBasicProperty SelectedItem { get; }
        public abstract void Save();
        public abstract void Close();
    }
}
