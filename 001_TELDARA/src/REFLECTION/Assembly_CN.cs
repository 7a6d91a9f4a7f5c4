/*
 * Loads an assembly from a file path and creates objects from it by class name. CreateInstance
 * resolves the type as the assembly's simple name plus the given name. It builds the object with
 * or without constructor arguments and keeps the type and a MethodInfo_CN for that instance, which
 * the MethodInfo property returns. Each successful CreateInstance replaces that kept data.
 */
using System;
using System.Reflection;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.REFLECTION.Interface;

namespace TELDARA.REFLECTION {
    /// <summary>
    /// 程序集加载及实例创建
    /// </summary>
    public class Assembly_CN : IAssembly_CN, IDisposable {
        private IMethodInfo_CN methodInfo_CN = null;
        private Type type = null;
        private Assembly assembly = null;
        private string assemblyFile = string.Empty;
        private string assemblyName = string.Empty;
        private IDic<string, object> cache = new Dic<string, object>();

        public Assembly_CN(string m_AssemblyFile) {
            if (string.IsNullOrEmpty(m_AssemblyFile)) throw new Exception("AssemblyFile路径为空");
            assemblyFile = m_AssemblyFile;
            // Loading happens in the constructor, so a bad path fails here rather than on first
            // use.
            assembly = Assembly.LoadFrom(assemblyFile);
            if (assembly == null) throw new Exception("程序集加载异常");
        }

        /// <summary>
        /// 按类名获取类型
        /// </summary>
        /// <param name="className">类名</param>
        /// <returns>类型</returns>
        Type IAssembly_CN.GetObjectType(string className) {
            // Example: assembly Foo and className "Data.Item" look up "Foo.Data.Item"; a type
            // whose full name does not start with the assembly name is not found and null is
            // returned.
            assemblyName = assembly.GetName().Name;
            assemblyName = string.Format("{0}.{1}", assemblyName, className);
            Type objectType = assembly.GetType(assemblyName);
            return objectType;
        }

        /// <summary>
        /// 创建实例
        /// </summary>
        /// <param name="className">类名</param>
        /// <param name="args">构造参数</param>
        /// <returns>实例</returns>
        public object CreateInstance(string className, params object[] args) {
            object instance = null;
            type = ((IAssembly_CN)this).GetObjectType(className);
            if (type != null) {
                // An empty args array picks the parameterless constructor; otherwise Activator
                // matches a constructor to the argument types.
                if (args.Length > 0) instance = Activator.CreateInstance(type, args);
                else instance = Activator.CreateInstance(type);
                methodInfo_CN = new MethodInfo_CN(instance, type);
            }
            return instance;
        }

        public T CreateInstance<T>(string className, params object[] args) {
            object instance = CreateInstance(className, args);
            // A non-null instance of another type makes this cast throw; an unknown class gives
            // default(T).
            if (instance != null) return (T)instance;
            return default(T);
        }

        public IMethodInfo_CN MethodInfo {
            get {
                // Available only after a CreateInstance call that found its type.
                if (methodInfo_CN == null) throw new Exception("获取方法失败");
                return methodInfo_CN;
            }
        }

        public void Dispose() {
            if (methodInfo_CN != null) methodInfo_CN = null;
            assemblyFile = string.Empty;
            if (assembly != null) assembly = null;
            if (type != null) type = null;
        }
    }
}
