/*
 * Declares a method lookup contract that lists method names and checks whether a named method
 * exists.
 */
namespace TELDARA.REFLECTION.Interface
{
    /// <summary>
    /// 方法接口
    /// </summary>
    public interface IMethodInfo_CN
    {
        string[] GetMethodInfoNames();
        bool FindMethodInfo(string methodName);
        void ExistsInvokeMethod(string methodName);        
    }
}
