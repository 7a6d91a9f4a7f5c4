/*
 * Maps the SocketState and OperateType enumerations to Chinese display text. ServerService and the
 * socket listeners use the socket text in their error strings and log entries. Both methods are
 * plain lookups with a fallback for values they do not list.
 */
namespace ZENROVIA.Net
{
    public class EnumsFun
    {
        /// <summary>
        /// Turns a socket failure state into a Chinese message, which callers prefix to the
        /// exception text. Any state without its own case gets the generic connection-exception
        /// text rather than an error.
        /// </summary>
        public static string GetSoketState(SocketState pState)
        {
            string state = string.Empty;
            switch (pState)
            {
                case SocketState.ArgsNull:
                    state = "输入处理参数为空！";
                    break;
                case SocketState.ConnectFail:
                    state = "连接服务器时失败！";
                    break;
                case SocketState.ConnectError:
                    state = "连接服务器时出现错误！";
                    break;
                case SocketState.ListenError:
                    state = "服务器侦听时出现错误！";
                    break;
                case SocketState.ListenFail:
                    state = "服务器侦听失败！";
                    break;
                default:
                    state = "连接服务器时出现异常！";
                    break;
            }
            return state;
        }

        /// <summary>
        /// Returns the Chinese name of a workflow step. Business and BusinessSummary share the same
        /// text, and unlisted values give an empty string instead of throwing.
        /// </summary>
        public static string GetOperateTypeChineseName(OperateType pOperateType)
        {
            switch (pOperateType)
            {
                case OperateType.ChooseProject:
                    return "选择项目";
                case OperateType.ChoosePackGroup:
                    return "选择包组";
                case OperateType.ExpertSign:
                    return "专家签到";
                case OperateType.ReciveFile:
                    return "接受标书";
                case OperateType.OneRatingFile:
                    return "符合性审查";
                case OperateType.OneRatingSummary:
                    return "符合性审查汇总";
                case OperateType.Business:
                    return "商务技术评审";
                case OperateType.BusinessSummary:
                    return "商务技术评审";
                case OperateType.TwoRatingFile:
                     return "专家评分";
                case OperateType.End:
                    return "结束";
                case OperateType.LogIn:
                    return "登录";
                case OperateType.Exit:
                    return "退出";
                default:
                    return string.Empty;
            }
        }
    }
}
