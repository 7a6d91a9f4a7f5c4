/*
 * Shared enumerations: proxy call outcomes, the operation steps a client reports, and socket
 * failure kinds that EnumsFun.GetSoketState turns into message text.
 */
using System;

namespace ZENROVIA.Net
{
    /// <summary>
    /// 代理状态枚举
    /// </summary>
    public enum ProxyState
    {
        Normal = 0,
        SystemException = 1,
        ArgumentError = 2,
        LogicalError = 3,
        NetworkError = 4
    }

    /// <summary>
    /// 操作类型枚举
    /// </summary>
    public enum OperateType
    {
        Default = 0,
        ChooseProject = 1,
        ChoosePackGroup = 2,
        ExpertSign = 3,
        ReciveFile = 4,
        OneRatingFile =5,
        OneRatingSummary = 6,
        Business = 7,
        BusinessSummary = 8,
        TwoRatingFile = 9,
        End = 10,
        LogIn = 11,
        Exit = 12
    }

    /// <summary>
    /// 网络连接状态枚举
    /// </summary>
    public enum SocketState
    { 
        /// <summary>
        /// ClientSocket reports ArgsNull, ConnectFail and ConnectError for argument, socket and
        /// other connection failures.
        /// </summary>
        ArgsNull = 0,
        ConnectFail = 1,
        ConnectError = 2,
        ListenError = 3,
        ListenFail = 4
    }
    

}
