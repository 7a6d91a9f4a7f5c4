/*
 * Stores system settings in config/setting.xml under the application base directory, using the
 * entity XML store with its default root name TableList. Every call works on the SETTINGLIST
 * element, whose SETTING children are one saved record each.
 */
using System;
using System.Collections.Generic;
using TELDARA.XML;
using TELDARA.XML.Interface;
using System.IO;
using TELDARA.ENTITY;
using TELDARA.ENTITY.Interface;

namespace TELDARA.CONTROLS.SystemSetting
{
    public class SystemSettingXml : XmlEntityBase
    {
        /// <summary>
        /// The base class upper-cases this name, so it yields the container SETTINGLIST and the
        /// record element SETTING.
        /// </summary>
        private string tableName = "Setting";

        public SystemSettingXml()
            : base(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "setting.xml"))
        { }
        public void Add(IList<IBasicProperty> entitys)
        {
            this.Add<IBasicProperty>(tableName, entitys);
        }
        /// <summary>
        /// 条件查询
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public IList<SystemSettingEntity> Query(SystemSettingEntity entity)
        {
            return this.SelectByCondition<SystemSettingEntity>(tableName, entity);
        }
        /// <summary>
        /// 查询所有
        /// </summary>
        /// <returns></returns>
        public IList<SystemSettingEntity> Query()
        {
           
            return this.SelectAll<SystemSettingEntity>(tableName);
        }
    }
}
