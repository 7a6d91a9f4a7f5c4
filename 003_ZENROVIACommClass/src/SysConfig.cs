/*
 * Reads system parameters, connection strings and paths from configuration sections fetched with
 * ConfigurationManager.GetSection as IDictionary, and writes single parameters back by editing the
 * application config file. Path helpers join the base directory or GetFileDocument with a
 * configured relative value by plain string concatenation. Most properties keep a private static
 * cache that the first read fills and the setter replaces, storing the new value through
 * ConfigManage.SetSystemParam; a cache still holding its empty or default value counts as
 * unloaded, so those getters read the configuration again on each call.
 */
using System;
using System.Collections;
using System.Configuration;

namespace ZENROVIA.CommClass
{
    /// <summary>
    /// XML配置文件帮助类
    /// </summary>
    public class SysConfig
    {
        /// <summary>
        /// Slash-separated section paths for ConfigurationManager.GetSection, naming sections
        /// nested inside section groups.
        /// </summary>
        private const string DefaultDataBase = "Procure/DataBases/ConnectionSetting";
        private const string DataBaseConnString = "Procure/DataBases/ConnectionStrings";
        private const string SystemParam = "Procure/SystemParams";
        private const string SqlServer = "SqlServer";
        private const string Access = "Access";

        /// <summary>
        /// 默认数据库名称
        /// </summary>
        /// <returns></returns>
        public static string GetDafaultDataBase()
        {
            // If the section is absent the cast gives null and the indexer call throws.
            IDictionary nIDictionary = ConfigurationManager.GetSection(DefaultDataBase) as IDictionary;
            return nIDictionary["Default"].ToString();
        }

        /// <summary>
        /// 指定数据库名称返回该数据库连接字符串
        /// </summary>
        /// <param name="pDataBaseName"></param>
        /// <returns></returns>
        public static string GetDataBaseConnString(string pDataBaseName)
        {
            IDictionary nIDictionary = ConfigurationManager.GetSection(DataBaseConnString) as IDictionary;
            // The stored connection string is a format pattern whose {0} is filled with
            // SharedPath, or with the startup folder when SharedPath is empty; a pattern Data
            // Source={0}\db.mdb with an empty SharedPath becomes the startup path followed by
            // \db.mdb.
            if (string.IsNullOrEmpty(GetSystemParamByName("SharedPath")))
                return string.Format(nIDictionary[pDataBaseName].ToString(), System.Windows.Forms.Application.StartupPath);
            else
                return string.Format(nIDictionary[pDataBaseName].ToString(), GetSystemParamByName("SharedPath"));
        }

        /// <summary>
        /// 指定配置类型名称，参数名称返回系统参数配置信息
        /// </summary>
        /// <param name="pSystemParamName"></param>
        /// <returns></returns>
        public static string GetSystemParamByName(string pSystemParamName)
        {
            IDictionary nIDictionary = ConfigurationManager.GetSection(SystemParam) as IDictionary;
            return nIDictionary[pSystemParamName].ToString();
        }

        /// <summary>
        /// 设置系统配置参数
        /// </summary>
        /// <param name="pSystemParamName">参数名称</param>
        /// <param name="pValue">参数值</param>
        public static void SetSystemParam(string pSystemParamName, string pValue)
        {
            // Edits the running application's config file directly: the first add element anywhere
            // in the file whose key attribute equals pSystemParamName gets its value replaced, and
            // the file is saved even when nothing matched.
            System.Xml.XmlDocument nXmlDocument = new System.Xml.XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched
            // while loading.
            nXmlDocument.XmlResolver = null;
            string NConfigFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            nXmlDocument.Load(NConfigFile);
            System.Xml.XmlNodeList nXmlNodeList = nXmlDocument.GetElementsByTagName("add");
            System.Xml.XmlAttribute nXmlAttribute;
            for (int i = 0; i < nXmlNodeList.Count; i++)
            {
                nXmlAttribute = nXmlNodeList[i].Attributes["key"];
                if (nXmlAttribute != null && nXmlAttribute.Value == pSystemParamName)
                {
                    // The matched element must carry a value attribute, otherwise the assignment
                    // below throws before the file is saved.
                    nXmlAttribute = nXmlNodeList[i].Attributes["value"];
                    nXmlAttribute.Value = pValue;
                    break;
                }
            }
            // ConfigurationManager keeps sections it has already read, so GetSection-based reads
            // in this process can keep returning the old value until restart.
            nXmlDocument.Save(NConfigFile);
        }

        /// <summary>
        /// 物料图片目录路径，如果要修改该图片路径，则必须重启程序才能有效
        /// </summary>
        /// <returns></returns>
        public static string GetPurItemDir()
        {
            // The configured value is appended with no separator inserted, so it must be relative
            // and shaped to follow the base directory text directly.
            return AppDomain.CurrentDomain.BaseDirectory + GetSystemParamByName("PurItemDirPath");
        }

        /// <summary>
        /// 保存采购附件根目录，如果要修改该路径，则必须重启程序才能有效
        /// </summary>
        /// <returns></returns>
        public static string GetPurPlanAttachFilePath()
        {
            return AppDomain.CurrentDomain.BaseDirectory + GetSystemParamByName("PurPlanAttachFilePath");
        }
        /// <summary>
        /// 采购计划审批附件
        /// </summary>
        public static string GetPurPlanConfigAttach()
        {
            return GetSystemParamByName("PurPlanConfigAttach");
        }

        /// <summary>
        /// 采购计划申请附件
        /// </summary>
        public static string PurPlanApplyAttach()
        {
            return GetSystemParamByName("PurPlanApplyAttach");
        }

        /// <summary>
        /// 加密采购附件根目录，如果要修改该路径，则必须重启程序才能有效
        /// </summary>
        /// <returns></returns>
        public static string GetPurPlanSALT()
        {
            // Reads the same PurPlanAttachFilePath key as GetPurPlanAttachFilePath, so both return
            // the same path.
            return AppDomain.CurrentDomain.BaseDirectory + GetSystemParamByName("PurPlanAttachFilePath");
        }

        /// <summary>
        /// 临时目录根目录，如果要修改该路径，则必须重启程序才能有效
        /// </summary>
        /// <returns></returns>

        public static string GetTempDirPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory + GetSystemParamByName("TempDirPath");
        }

        /// <summary>
        /// 保存简易报表默认格式，如果要修改该路径，则必须重启程序才能有效
        /// </summary>
        /// <returns></returns>
        public static string GetExpFileSuffixName()
        {
            return GetSystemParamByName("ExpFileSuffixName");
        }

        /// <summary>
        /// 制作类型
        /// </summary>
        /// <returns></returns>
        public static string GetMainType()
        {
            return GetSystemParamByName("MainType");
        }
        /// <summary>
        /// 服务器监听端口
        /// </summary>
        private static int? port = null;
        /// <summary>
        /// Once the setter has stored a value, reads return it; before that, each read parses
        /// HostPort from the configuration again without caching, and non-numeric text makes
        /// int.Parse throw FormatException.
        /// </summary>
        public static int? HostPort
        {
            get
            {
                if (port != null)
                {
                    return port;
                }
                else
                    return int.Parse(GetSystemParamByName("HostPort"));
            }
            set
            {
                // Setting null clears the cache and passes an empty string, since a null int?
                // formats as empty.
                port = value;
                ConfigManage.SetSystemParam("HostPort", value.ToString());
            }
        }
        /// <summary>
        /// 是否自动下载数据
        /// </summary>
        private static bool? isAutoDownloadData = null;
        public static bool IsAutoDownloadData
        {
            get
            {
                if (isAutoDownloadData != null)
                {
                    return isAutoDownloadData.Value;
                }
                // Only the exact text 1 counts as true; 0, empty or anything else reads as false.
                return GetSystemParamByName("IsAutoDownloadData") == "1";
            }
            set
            {
                isAutoDownloadData = value;
                ConfigManage.SetSystemParam("IsAutoDownloadData", value ? "1" : "0");
            }
        }
        /// <summary>
        /// 保存项目文件的临时目录
        /// </summary>
        /// <returns></returns>
        public static string GetTempFilePath()
        {
            // GetFileDocument always ends with a separator, so TempFilePath should be relative.
            string NPath = GetFileDocument + GetSystemParamByName("TempFilePath");
            return NPath;
        }

        /// <summary>
        /// The ProjPath value is appended to the file-home folder, which carries a trailing
        /// separator.
        /// </summary>
        public static string GetProjFilePath()
        {
            string NPath = GetFileDocument + GetSystemParamByName("ProjPath");
            return NPath;
        }

        /// <summary>
        /// Process-wide values held only in memory; they start null and are not read from or
        /// written to the configuration here.
        /// </summary>
        public static string WordName { get; set; }
        public static string EditFileName { get; set; }
        public static string PMName { get; set; }

        /// <summary>
        /// 记录公共基础数据数据库连接字符串
        /// </summary>
        private static string _AccessSQL = "";
        /// <summary>
        /// The first read formats the Access connection pattern with SharedPath or the startup
        /// folder and caches it for the process, so a later SharedPath change is not seen; a result
        /// that formats to empty is built again next time.
        /// </summary>
        public static string GetAccessSQL
        {
            get
            {
                if (_AccessSQL == "")
                {
                    if (string.IsNullOrEmpty(GetSystemParamByName("SharedPath")))
                        _AccessSQL = string.Format(ConfigManage.GetSystemParamByName(DataBaseConnString, Access), System.Windows.Forms.Application.StartupPath);
                    else
                        _AccessSQL = string.Format(ConfigManage.GetSystemParamByName(DataBaseConnString, Access), GetSystemParamByName("SharedPath"));
                }
                return _AccessSQL;
            }
            set
            {
                // The new value is stored under the key Access and cached as given, without the
                // {0} formatting the getter applies.
                ConfigManage.SetSystemParam(Access, value);
                _AccessSQL = value;
            }
        }

        /// <summary>
        /// 公共路径 、数据库公共路径
        /// </summary>
        private static string _FileDocument = "";
        /// <summary>
        /// Filled once per process on first read; later FileHomePath edits are seen only when made
        /// through this setter.
        /// </summary>
        public static string GetFileDocument
        {
            get
            {
                if (_FileDocument == "")
                {

                    _FileDocument = ConfigManage.GetSystemParamByName(DataBaseConnString, "FileHomePath");
                    // With FileHomePath empty, the application folder is used instead, and a
                    // trailing separator is added so relative names can be appended directly.
                    if (_FileDocument == "")
                    {
                        _FileDocument = AppDomain.CurrentDomain.BaseDirectory;
                    }
                    if (!_FileDocument.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    {
                        _FileDocument += System.IO.Path.DirectorySeparatorChar;
                    }
                }
                return _FileDocument;
            }
            set
            {
                ConfigManage.SetSystemParam("FileHomePath", value);
                // The config keeps the value as given; the cached path gets the same trailing
                // separator the getter would have added.
                _FileDocument = string.IsNullOrEmpty(value) || value.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) ? value : value + System.IO.Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Web服务器IP
        /// </summary>
        private static string _GetWebServise = "";
        /// <summary>
        /// Cached after the first non-empty read; while WebServiseUrl is empty it is fetched again
        /// on every call. RatingConsoleLoginAuthentication below follows the same pattern.
        /// </summary>
        public static string GetWebServise1
        {
           
            get
            {
                if (_GetWebServise == "")
                {

                    _GetWebServise = ConfigManage.GetSystemParamByName(DataBaseConnString, "WebServiseUrl");
                }
                return _GetWebServise;
            }
            set
            {
                ConfigManage.SetSystemParam("WebServiseUrl", value);
                _GetWebServise = value;
            }
        }

        /// <summary>
        /// 中心库标记
        /// </summary>
        private static string _RatingConsoleLoginAuthentication = "";
        public static string RatingConsoleLoginAuthentication
        {
            get
            {
                if (_RatingConsoleLoginAuthentication == "")
                {
                    _RatingConsoleLoginAuthentication = ConfigManage.GetSystemParamByName(DataBaseConnString, "RatingConsoleLoginAuthentication");              }
                return _RatingConsoleLoginAuthentication;
            }
            set
            {
                ConfigManage.SetSystemParam("RatingConsoleLoginAuthentication", value);
                _RatingConsoleLoginAuthentication = value;
            }
        }

        /// <summary>
        /// 数据库类型 (0:SqlServer,1:Access)
        /// </summary>
        private static int _SofeTypeIndex = 0;
        /// <summary>
        /// Zero marks the cache as unloaded. A parse failure is swallowed and any zero result
        /// becomes 1: SoftType 2 gives 2, SoftType abc or 0 gives 1, so this getter never returns
        /// 0.
        /// </summary>
        public static int SofeTypeIndex
        {
            get
            {
                if (_SofeTypeIndex == 0)
                {
                    try
                    {
                        _SofeTypeIndex = int.Parse(ConfigManage.GetSystemParamByName(DataBaseConnString, "SoftType"));
                    }
                    catch { }
                    if (_SofeTypeIndex == 0)
                        _SofeTypeIndex = 1;
                }
                return _SofeTypeIndex;
            }
            set
            {
                ConfigManage.SetSystemParam("SoftType", value.ToString());
                // Setting 0 leaves the cache at its unloaded mark, so the next read goes back to
                // the configuration.
                _SofeTypeIndex = value;
            }
        }

        /// <summary>
        /// 软件类型（1为算量 2标底）
        /// </summary>
        private static bool _isSoftVerSion = false;
        /// <summary>
        /// Only true is kept: while the cache is false every read queries IsSoftVerSion again,
        /// swallowing any exception and staying false. The setter writes 1 for true and 2 for
        /// false, and any text but 1 reads back as false.
        /// </summary>
        public static bool IsSoftVerSion1
        {
            get
            {
                if (!_isSoftVerSion)
                {
                    try
                    {
                        _isSoftVerSion = ConfigManage.GetSystemParamByName(DataBaseConnString, "IsSoftVerSion") == "1";
                    }
                    catch { }
                }
                return _isSoftVerSion;
            }
            set
            {
                ConfigManage.SetSystemParam("IsSoftVerSion", value ? "1" : "2");
                _isSoftVerSion = value;
            }
        }

        // 询价价格类型
        private static int _PriceType = 0;
        /// <summary>
        /// Reads PriceType on every call, so the field only holds the last parsed result; text that
        /// does not parse gives 0.
        /// </summary>
        public static int PriceType
        {
            get
            {
                string valueStr = SysConfig.GetSystemParamByName("PriceType");
                if (!int.TryParse(valueStr, out _PriceType))
                    _PriceType = 0;
                return _PriceType;
            }
            set
            {
                _PriceType = value;
                // Any non-zero value is stored as 1, so setting 5 makes the next read return 1.
                ConfigManage.SetSystemParam("PriceType", value == 0 ? "0" : "1");
            }
        }
    }

}
