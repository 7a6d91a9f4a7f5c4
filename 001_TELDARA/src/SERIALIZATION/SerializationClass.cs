/*
 * Turns objects of a reference type T into bytes with BinaryFormatter and back again. Deserialize
 * attaches a binder that accepts only T's full type name, so the bytes must come from serializing
 * a T.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using TELDARA.SERIALIZATION.Interface;

namespace TELDARA.SERIALIZATION
{
    public class SerializationClass<T> : ISerialization<T>
        where T:class
    {
        public virtual Byte[] Serialize(T obj)
        {
            if (obj == null) throw new Exception("Serialize object can not be null");
            IFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, obj);
            // ToArray copies the written bytes, so closing the stream afterwards does not affect
            // the returned buffer.
            Byte[] buffer = stream.ToArray();
            if (stream != null) stream.Close();
            return buffer;
        }

        public virtual T Deserialize(Byte[] bytes)
        {
            // An empty array yields null, since T is a class, rather than an exception.
            if (bytes.Length < 1) return default(T);
            IFormatter formatter = new BinaryFormatter();
            formatter.Binder = new OnlyTBinder();
            MemoryStream stream = new MemoryStream();
            stream.Write(bytes, 0, bytes.Length);
            // Rewinds after writing so the formatter reads from the first byte.
            stream.Position = 0;
            Object serObj = formatter.Deserialize(stream);
            if (stream != null) stream.Close();
            return (T)serObj;
        }

        /// <summary>
        /// Lets the formatter make T alone, so bytes naming any other type are refused before it is made.
        /// </summary>
        private class OnlyTBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the type name is compared, not the assembly name. The formatter consults
                // this method for the types it meets in the stream, not just the root.
                if (typeName == typeof(T).FullName) return typeof(T);
                throw new SerializationException("Unexpected type " + typeName);
            }
        }
    }
}
