/*
 * Declares conversion of objects of a reference type T to a byte array and back.
 */
namespace TELDARA.SERIALIZATION.Interface
{
    /// <summary>
    ///   序列化接口
    /// </summary>
    /// <typeparam name="T">序列化类型参数，必须是class类型</typeparam>
    public interface ISerialization<T> where T : class
    {
        byte[] Serialize(T obj);
        T Deserialize(byte[] bytes);
    }
}
