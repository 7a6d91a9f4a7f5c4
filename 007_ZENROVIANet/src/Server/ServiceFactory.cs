/*
 * Builds and caches client-side proxies for service interfaces. CreateService returns a Castle
 * DynamicProxy interface proxy with no target, so every call reaches a ServiceProxyGenerator that
 * forwards it to the server at RemoteIp and RemotePort. The static UserID and Operate are read by
 * that interceptor on each call, so changing them affects every proxy at once.
 */
using Castle.DynamicProxy;
using System;
using System.Collections;


namespace ZENROVIA.Net.Server
{
    /// <summary>
    /// 业务类创建工厂
    /// </summary>
    public class ServiceFactory
    {
        /// <summary>
        /// 创建对象容器
        /// </summary>
        private static Hashtable HServices = new Hashtable();

        /// <summary>
        /// 错误消息
        /// </summary>
        public static Action<string> ShowError;

        public static string RemoteIp { get; set; }
        public static string RemotePort { get; set; }
        public static string UserID { get; set; }
        public static OperateType Operate { get; set; }



        /// <summary>
        /// 创建业务类
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T CreateService<T>() where T : class
        {
            return CreateService<T>(false);
        }

        /// <summary>
        /// 创建业务类
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pDispose">是否释放</param>
        /// <returns></returns>
        public static T CreateService<T>(bool pDispose) where T : class
        {
            Type t = typeof(T);
            // Cached per interface full name, so each type gets a single proxy until ClearService
            // empties the table.
            if (HServices.ContainsKey(t.FullName)) { return (T)HServices[t.FullName]; }

            ProxyGenerator p = new ProxyGenerator();
            IInterceptor interceptor = new ServiceProxyGenerator(t.FullName);
            // T must be an interface, or Castle throws; no implementation is needed because the
            // interceptor supplies every result.
            T result = p.CreateInterfaceProxyWithoutTarget<T>(interceptor);
            if (result != null)
            {
                HServices.Add(t.FullName, result);
            }
            return result;
        }

        /// <summary>
        /// 清除
        /// </summary>
        public static void ClearService()
        {
            HServices.Clear();
        }
    }
}
