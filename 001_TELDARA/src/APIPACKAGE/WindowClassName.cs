namespace TELDARA.APIPACKAGE {
	/// <summary>
	/// 办公软件窗口类名
	/// </summary>
    public sealed class WindowClassName {
        /// <summary>
        /// Window class names for use with window lookup calls.
        /// </summary>
        public const string Word = "OpusApp";//Word
        public const string Excel = "XLMAIN";//Excel
        public const string Powerpoint = "PP11FrameClass";//PPT
        public const string Access = "OMain";//Access
        public const string Outlook = "rctrl_renwnd32";//Outlook
        public const string Calculator = "SciCalc";//计算器
    }
}
