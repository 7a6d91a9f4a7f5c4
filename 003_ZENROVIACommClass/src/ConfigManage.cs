/*
 * Reads and writes application configuration values. The reader goes through
 * ConfigurationManager's cached sections, while SetSystemParam edits the file on disk, so a
 * written value is not seen by the reader until that section is refreshed or the application
 * restarts.
 */
using System;
using System.Xml;
using System.Configuration;
using System.Collections.Generic;

namespace ZENROVIA.CommClass
{
    class ConfigManage
    {
        /// <summary>
        /// 通过内存缓存获取应用程序配置文件中的属性值
        /// </summary>
        /// <param name="PName">节点名称</param>
        /// <param name="SName">属性名称</param>
        /// <returns>为空则返回“”；否则返回属性对应的值。</returns>
        public static string GetSystemParamByName(string PName, string SName)
        {
            // Only a section whose handler yields an IDictionary gives values; a missing section,
            // any other section type or a missing key all return an empty string.
            System.Collections.IDictionary mydic = ConfigurationManager.GetSection(PName) as System.Collections.IDictionary;
            if (mydic == null || mydic[SName] == null)
                return "";
            return mydic[SName].ToString();
        }
        /// <summary>
        /// 更改应用程序的配置参数
        /// </summary>
        /// <param name="pSystemParamName">参数名称</param>
        /// <param name="pValue">更改后的值</param>
        public static void SetSystemParam(string pSystemParamName, string pValue)
        {
            XmlDocument _myxml = new XmlDocument();
            _myxml.XmlResolver = null;
            string _myPath = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            _myxml.Load(_myPath);//加载Config文件    
            // Every add element in the file is searched, whatever its section, and only the first
            // whose key matches ignoring case is changed; with no match the file is still saved
            // unchanged.
            XmlNodeList _myNodeList = _myxml.GetElementsByTagName("add");
            for (int i = 0; i < _myNodeList.Count; i++)
            {
                XmlAttribute _myXA = _myNodeList[i].Attributes["key"];
                if (_myXA != null && _myXA.Value.ToUpper() == pSystemParamName.ToUpper())
                {
                    _myXA = _myNodeList[i].Attributes["value"];
                    _myXA.Value = pValue;
                    break;
                }
            }
            _myxml.Save(_myPath);
        }
    }
}
