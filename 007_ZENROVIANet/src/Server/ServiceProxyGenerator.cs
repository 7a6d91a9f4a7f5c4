/*
 * Castle DynamicProxy interceptor that turns each interface call into a SocketMessage. The message
 * carries the service name, method, arguments, user, operation and this process's random status
 * port. It is sent through a new ServerProxy, and the reply's Data becomes the call's return
 * value. A reply whose Data is an Exception is rethrown here. Any failure is passed to
 * ServiceFactory.ShowError, when set, and rethrown.
 */
using System;
using Castle.DynamicProxy;
using ZENROVIA.Net;
using ZENROVIA.Net.Client;

namespace ZENROVIA.Net.Server
{
    public class ServiceProxyGenerator : IInterceptor
    {
        /// <summary>
        /// 业务类名称
        /// </summary>
        private string ServiceName;

        public ServiceProxyGenerator(string pServiceName)
        {
            ServiceName = pServiceName;
        }

        /// <summary>
        /// 拦截器
        /// </summary>
        /// <param name="pInvocation"></param>
        public void Intercept(IInvocation pInvocation)
        {
            SocketMessage mes = new SocketMessage();
            mes.ServiceName = ServiceName;
            mes.methodInfo = pInvocation.Method;
            mes.Data = (object[])pInvocation.Arguments;
            mes.UsetID = ServiceFactory.UserID;
            mes.Operate = ServiceFactory.Operate;
            // Sent with every call, so the server registers this client's status port.
            mes.ClickRandomPort = ClientRandomPort.RandomPort;

            try
            {
                ServerProxy proxy = new ServerProxy(ServiceFactory.RemoteIp, ServiceFactory.RemotePort);

                SocketMessage recdata = proxy.Request(mes);
                if (recdata == null) { return; }
                if (recdata.Data is Exception)
                {
                    throw (Exception)recdata.Data;
                }

                //void 时不能返回
                if (pInvocation.Method.ReflectedType != typeof(void))
                {
                    pInvocation.ReturnValue = recdata.Data;
                }

            }
            catch (Exception ex)
            {
                if (ServiceFactory.ShowError != null) ServiceFactory.ShowError(ex.Message);
                throw;
            }
        }
    }
}
