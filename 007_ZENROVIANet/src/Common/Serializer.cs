/*
 * Converts objects to and from bytes with BinaryFormatter for socket transfer, and to and from
 * JSON text with JavaScriptSerializer. The binary pair are extension methods, so message bodies
 * are written as obj.Serialize() and read back with bytes.DeSerialize().
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web.Script.Serialization;
using System.Text;

namespace ZENROVIA.Net.Common
{
    /// <summary>
    /// Description:序列化工具类
    /// </summary>
    public static class Serializer
    {
        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="pObj">需要序列化的对象</param>
        /// <returns>序列化后的字节流</returns>
        public static byte[] Serialize(this object pObj)
        {
            using (MemoryStream _memeryStream = new MemoryStream())
            {
                //采用二进制格式化器
                BinaryFormatter _formatter = new BinaryFormatter();
                // BinaryFormatter accepts only types marked Serializable, as ClientState is; other
                // types raise SerializationException.
                _formatter.Serialize(_memeryStream, pObj);
                return _memeryStream.ToArray();
            }
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="pData">需要反序列化的自己流</param>
        /// <returns>反序列化后的对象</returns>
        public static object DeSerialize(this byte[] pData)
        {
            using (MemoryStream _memeryStream = new MemoryStream(pData))
            {
                //采用二进制格式化器
                BinaryFormatter _formatter = new BinaryFormatter();
                // Returns a plain object; callers cast it to the expected type, e.g.
                // SocketMessage.
                return _formatter.Deserialize(_memeryStream);
            }
        }

        /// <summary>
        /// 序列化成Json
        /// </summary>
        public static string JsonSerialize(object pObj)
        {
            JavaScriptSerializer _jsonSerializer = new JavaScriptSerializer();
            StringBuilder _jsonBuilder = new StringBuilder();
            _jsonSerializer.Serialize(pObj, _jsonBuilder);
            return _jsonBuilder.ToString();
        }

        /// <summary>
        /// 反序列化成对象
        /// </summary>
        public static T JsonDeSerialize<T>(string pJson)
        {
            try
            {
                JavaScriptSerializer _jsonSerializer = new JavaScriptSerializer();
                StringBuilder _jsonBuilder = new StringBuilder();
                return _jsonSerializer.Deserialize<T>(pJson);
            }
            catch
            {
                // Any parse failure is swallowed: reference types give null, and value types give
                // their default such as zero.
                return default(T);
            }
        }
    }
}
