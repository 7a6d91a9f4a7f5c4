/*
 * Exposes the folder names used for procurement documents as string properties backed by the base
 * class's string indexer, keyed by each property's own name. Each getter falls back to a fixed
 * Chinese default folder name when the stored value is null or empty. Reads and writes go straight
 * through the indexer, so the class holds no state of its own.
 */
using TELDARA.IO.Ini;
using TELDARA;


namespace Off_Line_Tools.BELBELOR.Cls
{
    /// <summary>
    /// 目录设置信息类
    /// </summary>
    public class BidDirSetting : APIIniSetting
    {
       /// <summary>
       /// 初始化目录设置对象
       /// </summary>
        public BidDirSetting()
            : base()
        { }
        /// <summary>
        /// 模板名称
        /// </summary>
        public string TemplateName
        {
            // Stores the value unchanged under the key "TemplateName", with no check on its
            // content.
            set
            {
                base["TemplateName"] = value;
            }
            get
            {              
                string resStr = base["TemplateName"];
                // A missing key and an empty string both give the default, so assigning ""
                // effectively resets the name; for example, after TemplateName = "" the getter
                // returns "采购文件总览".
                return string.IsNullOrEmpty(resStr) ? "采购文件总览" : resStr;
            }
        }
        /// <summary>
        /// 采购需求目录名称
        /// </summary>
        public string PurchaseReqName
        {
            set
            {
                // Uses the key "PurchaseReqName", which must match the key read by the getter
                // below.
                base["PurchaseReqName"] = value;
            }
            get
            {
                string resStr = base["PurchaseReqName"];
                // Like every other getter here, a missing or empty value falls back to the default
                // and is never reported as absent.
                return string.IsNullOrEmpty(resStr) ? "采购需求" : resStr;
            }
        }

        /// <summary>
        /// 招标文件目录名称
        /// </summary>
        public string PurchaseFileName
        {
            set
            {
                base["PurchaseFileName"] = value;
            }
            get
            {
                string resStr = base["PurchaseFileName"];
                return string.IsNullOrEmpty(resStr) ? "招标文件" : resStr;
            }
        }
        /// <summary>
        /// 投标文件目录名称
        /// </summary>
        public string TenderFileName
        {
            set
            {
                base["TenderFileName"] = value;
            }
            get
            {
                string resStr = base["TenderFileName"];
                // The default is returned without being written back, so the stored value stays
                // empty until a setter is called.
                return string.IsNullOrEmpty(resStr) ? "投标文件" : resStr;
            }
        }
        /// <summary>
        /// 框架协议文件目录名称
        /// </summary>
        public string FrameworkFileName
        {
            set
            {
                base["FrameworkFileName"] = value;
            }
            get
            {
                string resStr = base["FrameworkFileName"];
                return string.IsNullOrEmpty(resStr) ? "框架协议文件" : resStr;
            }
        }
        /// <summary>
        /// 资质评审文件目录名称
        /// </summary>
        public string QualificationFileName
        {
            set
            {
                base["QualificationFileName"] = value;
            }
            get
            {
                string resStr = base["QualificationFileName"];
                // Whitespace-only values are not caught by IsNullOrEmpty and are returned as
                // stored.
                return string.IsNullOrEmpty(resStr) ? "资质评审文件" : resStr;
            }
        }
        /// <summary>
        /// 本地模板目录名称
        /// </summary>
        public string LocalhostTemplateName
        {
            set
            {
                base["LocalhostTemplateName"] = value;
            }
            get
            {
                string resStr = base["LocalhostTemplateName"];
                return string.IsNullOrEmpty(resStr) ? "本地模板" : resStr;
            }
        }
        /// <summary>
        /// 服务器模板目录名称
        /// </summary>
        public string ServerTemplateName
        {
            set
            {
                base["ServerTemplateName"] = value;
            }
            get
            {
                string resStr = base["ServerTemplateName"];
                // "服务器模板" is the fallback when no server template folder name has been stored.
                return string.IsNullOrEmpty(resStr) ? "服务器模板" : resStr;
            }
        }
    }
}
