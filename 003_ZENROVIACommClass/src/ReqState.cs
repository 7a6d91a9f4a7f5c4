using System.Collections.Generic;

namespace ZENROVIA.CommClass
{
  /// <summary>
    /// 请求状态值
  /// </summary>
    public struct ReqState
    {
        /// <summary>
        /// 待提交
        /// </summary>
        public static KeyValuePair<string, string> WaitSubmit = new KeyValuePair<string, string>("01", "待提交");
        /// <summary>
        /// 已提交
        /// </summary>
        public static KeyValuePair<string, string> HaveSubmit = new KeyValuePair<string, string>("02", "已提交");

        /// <summary>
        /// 已处理　
        /// </summary>
        public static KeyValuePair<string, string> HaveHandel = new KeyValuePair<string, string>("03", "已处理");

        /// <summary>
        /// 退回
        /// </summary>
        public static KeyValuePair<string, string> HaveBack = new KeyValuePair<string, string>("04", "已退回");
    }
}
