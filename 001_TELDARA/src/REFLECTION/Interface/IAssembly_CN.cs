/*
 * Declares a disposable contract that finds types by class name, creates instances with
 * constructor arguments, and exposes method lookup.
 */
using System;

namespace TELDARA.REFLECTION.Interface
{
    public interface IAssembly_CN : IDisposable
    {
        Type GetObjectType(string className);
        object CreateInstance(string className, params object[] args);
        T CreateInstance<T>(string className, params object[] args);
        IMethodInfo_CN MethodInfo { get; }
    }
}
