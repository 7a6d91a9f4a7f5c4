using System.IO;

namespace TELDARA.FILE
{
    /// <summary>
    /// State of a chunked stream copy handed from one asynchronous read to the next.
    /// </summary>
    public struct DataStatus
    {
        public int bufferLength;
        public byte[] buffer;
        public Stream stream;
        public BinaryWriter bw;
    }
}
