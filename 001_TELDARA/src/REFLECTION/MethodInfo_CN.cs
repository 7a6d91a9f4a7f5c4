using System;
using System.Reflection;
using TELDARA.REFLECTION.Interface;

namespace TELDARA.REFLECTION
{
    /// <summary>
    /// 提供方法互相调用、获取方法名
    /// </summary>
    public class MethodInfo_CN : IMethodInfo_CN
    {
        private object currentObject = null;
        private Type type = null;

        /// <summary>
        /// Both the object and its type are required; methods are looked up on the type and invoked
        /// on the object.
        /// </summary>
        public MethodInfo_CN(object m_CurrentObject, Type m_CurrentType)
        {
            if (m_CurrentObject == null || m_CurrentType == null) throw new Exception("传入的对象和类型不能为空");
            this.currentObject = m_CurrentObject;
            this.type = m_CurrentType;
        }
        /// <summary>
        /// 获取当前类型中所有方法名
        /// </summary>
        /// <returns>返回当前类型的所有方法名</returns>
        public string[] GetMethodInfoNames()
        {

            // GetMethods with no flags lists only public methods, inherited ones included, so
            // overload names appear more than once.
            MethodInfo[] methodInfos = this.type.GetMethods();
            string[] methodNames = new string[methodInfos.Length];
            for (int i = 0; i < methodInfos.Length; i++)
            {
                methodNames.SetValue(methodInfos[i].Name, i);
            }
            return methodNames;
        }
        /// <summary>
        /// 反射当前类型，检测某方法是否存在
        /// </summary>
        /// <param name="methodName"></param>
        /// <returns></returns>
        public bool FindMethodInfo(string methodName)
        {
            // GetMethod would throw AmbiguousMatchException for an overloaded name, so the public
            // methods are scanned by name instead.
            MethodInfo methodInfo = Array.Find(this.type.GetMethods(), m => m.Name == methodName);
            if (methodInfo == null) return false;
            else return true;
        }
        /// <summary>
        /// 检查当前对象指定方法名称是否存在，若存在执行该方法
        /// </summary>
        /// <param name="methodName">方法名称</param>
        public void ExistsInvokeMethod(string methodName)
        {
            MethodInfo methodInfo = this.type.GetMethod(methodName, Type.EmptyTypes);
            // The method is invoked with no arguments, so only a public overload without
            // parameters is found and run.
            if (methodInfo != null) methodInfo.Invoke(currentObject, null);
        }
    }
}
