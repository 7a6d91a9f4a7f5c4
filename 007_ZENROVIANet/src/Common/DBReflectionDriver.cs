/*
 * Runs server-side method calls by reflection. Reflection looks up one shared instance per
 * interface name and invokes the given MethodInfo on it with the supplied argument array.
 * Instances are found by scanning the assembly named by the AssemblyName setting and are kept in a
 * static cache until ClearCache empties it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ZENROVIA.CommClass;

namespace ZENROVIA.Net.Common
{
    /// <summary>
    /// Description:服务端反射引擎类
    /// </summary>
    public sealed class DBReflectionDriver
    {
        /// <summary>
        /// 服务缓存
        /// </summary>
        private static Dictionary<string, object> ServiceCache = new Dictionary<string, object>();

        /// <summary>
        /// 服务对应的接口缓存
        /// </summary>
        private static Dictionary<string, Type> ServiceTypeCache = new Dictionary<string, Type>();

        /// <summary>
        /// 程序集名称
        /// </summary>
        private static readonly string AssemblyName = SysConfig.GetSystemParamByName("AssemblyName");



        /// <summary>
        /// 单例模式
        /// </summary>
        /// <param name="pInterfaceName">接口名</param>
        /// <returns> 创建后的对象 </returns>
        private static object GetSingleService(string pInterfaceName)
        {
            // Each interface name maps to one instance, which every later call reuses.
            if (ServiceCache.ContainsKey(pInterfaceName))
            {
                return ServiceCache[pInterfaceName];
            }

            //获取程序集和类型的限定名称
            Assembly _assembly = Assembly.Load(AssemblyName);
            // The first type in GetTypes order that implements an interface of this name is chosen
            // and built through its parameterless constructor; if none matches, ArgumentException
            // is raised.
            foreach (Type t in _assembly.GetTypes())
            {
                if (t.GetInterface(pInterfaceName) != null)
                {
                    ServiceCache[pInterfaceName] = Activator.CreateInstance(t);
                    return ServiceCache[pInterfaceName];
                }
            }
            throw new ArgumentException("不能创建此服务" + pInterfaceName);
        }


        /// <summary>
        /// 根据服务名以及方法名和方法参数进行反射
        /// </summary>
        /// <param name="pTypeName">服务名（接口名）</param>
        /// <param name="pMethod">方法信息</param>
        /// <param name="pParamsObject">方法的参数信息</param>
        /// <returns>方法的返回值</returns>
        public static object Reflection(string pTypeName, MethodInfo pMethod, object pParamsObject)
        {
            //根据传进来的接口名先获取对应的服务实例
            object o = GetSingleService(pTypeName);

            //反射相关参数设置
            BindingFlags invokeAttr = BindingFlags.Instance | BindingFlags.Public;
            // Arguments must arrive as an object array in the method's parameter order; a null
            // value suits only parameterless methods.
            object[] pValues = (object[])pParamsObject;

            //方法反射调用
            return pMethod.Invoke(o, invokeAttr, Type.DefaultBinder, pValues, null);
        }

        /// <summary>
        /// 响应服务器关闭清理服务缓存
        /// </summary>
        public static void ClearCache()
        {
            ServiceCache.Clear();
            ServiceTypeCache.Clear();
        }


    }
}
