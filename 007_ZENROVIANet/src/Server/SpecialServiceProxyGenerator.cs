/*
 * Turns each call on a Castle dynamic proxy into a request to the remote server. Intercept packs
 * the service name, MethodInfo, arguments and caller details from SpecialServiceFactory into a
 * SocketMessage, sends it through a new ServerProxy, and hands the reply back as the call's return
 * value.
 */
using Castle.DynamicProxy;
using System;
using ZENROVIA.Net.Common;


namespace ZENROVIA.Net.Server
{
    /// <summary>
    /// Description:AOP动态代理类
    /// </summary>
    public class SpecialServiceProxyGenerator : IInterceptor
    {

        /// <summary>
        /// 服务名
        /// </summary>
        private string ServiceName;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pServiceName">服务名</param>
        public SpecialServiceProxyGenerator(string pServiceName)
        {
            ServiceName = pServiceName;
        }

        public void Intercept(IInvocation pInvocation)
        {
            /**********************调用的参数处理***********************/
            //根据传进来的参数构造SocketMessage类
            SocketMessage _socket = new SocketMessage();
            _socket.ServiceName = ServiceName;
            _socket.methodInfo = pInvocation.Method;
            _socket.Data = pInvocation.Arguments;
            // User ID, operation and port are read from static state at call time, so they must be
            // set before the proxy is used.
            _socket.UsetID = SpecialServiceFactory.UserID;
            _socket.Operate = SpecialServiceFactory.Operate;
            _socket.ClickRandomPort = ClientRandomPort.RandomPort;
            /**********************调用的参数处理***********************/
            try
            {
                //连接服务器
                ServerProxy _proxy = new ServerProxy(SpecialServiceFactory.RemoteIp, SpecialServiceFactory.RemotePort);
                SocketMessage _responseData = _proxy.Request(_socket);

                /**************服务器返回处理************************/
                if (_responseData == null)
                {
                    // With no reply, ReturnValue stays unset and the call returns normally.
                    return;
                }
                if (_responseData.Data is Exception)
                {
                    // A server-side exception arrives as Data and is rethrown here, so it reaches
                    // the ShowError hook below and then the caller.
                    throw (Exception)_responseData.Data;
                }
                if (pInvocation.Method.ReflectedType != typeof(void))
                {
                    pInvocation.ReturnValue = _responseData.Data;
                }
                /**************服务器返回处理************************/
            }
            catch (Exception _ex)
            {
                if (SpecialServiceFactory.ShowError != null)
                {
                    SpecialServiceFactory.ShowError(_ex.Message);
                }
                // A bare throw keeps the original stack trace after the error display hook runs.
                throw;
            }
        }
    }
}
