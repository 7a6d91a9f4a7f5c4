namespace TELDARA.COMMONSTRING
{
    /// <summary>
    /// Extensions keep the leading dot, so they compare directly with Path.GetExtension results or
    /// can be appended to a bare file name. CommonMark and TableMark are tags, not extensions.
    /// </summary>
    public class FileExtensions
    {
        /// <summary>
        /// Word 格式
        /// </summary>
        public const string WORD = ".doc";
        /// <summary>
        /// Excel 格式
        /// </summary>
        public const string EXCEL = ".xls";
        /// <summary>
        /// PowerPont 格式
        /// </summary>
        public const string POWERPOINT = ".ppt";
        /// <summary>
        /// Access 数据库 格式
        /// </summary>
        public const string ACCESS = ".mdb";
        /// <summary>
        /// PDF 格式
        /// </summary>
        public const string PDF = ".pdf";
        /// <summary>
        /// 文本格式
        /// </summary>
        public const string TEXT = ".txt";
        /// <summary>
        /// XML 格式
        /// </summary>
        public const string XML = ".xml";
        /// <summary>
        /// zip 格式
        /// </summary>
        public const string ZIP = ".zip";
        /// <summary>
        /// rar 格式
        /// </summary>
        public const string RAR = ".rar";
        /// <summary>
        /// 可执行文件 格式
        /// </summary>
        public const string EXE = ".exe";
        /// <summary>
        /// 程序组件 格式
        /// </summary>
        public const string DLL = ".dll";
        /// <summary>
        /// 一般标签
        /// </summary>
        public const string CommonMark = "BQ";
        /// <summary>
        /// 表格标记
        /// </summary>
        public const string TableMark = "Table";
    }
}
