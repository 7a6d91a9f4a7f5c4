namespace ZENROVIA.Net.Server
{
    /// <summary>
    /// Description:服务端的状态枚举类
    /// </summary>
    public enum EnumServerManageState
    {
        /// <summary>
        /// 什么也不干
        /// </summary>
        DoNothing = 0,

        /// <summary>
        /// 启动服务器
        /// </summary>
        Start = 1,

        /// <summary>
        /// 挂起服务器(暂时挂起)
        /// </summary>
        Suspend = 2,

        /// <summary>
        /// 关闭服务器(完全终止)
        /// </summary>
        Stop = 3
    }
}
