/*
 * Keeps process-wide buffer state in static members: a buffer length with a 64 KB default, one
 * lazily created byte buffer, and counters of bytes read.
 */
using System;

namespace TELDARA.IO
{
    /// <summary>
    /// 缓冲区状态类
    /// </summary>
    public class BufferStatus
    {
        #region 属性定义
        #region BufferLength
        private static int bufferLength;
        public static int BufferLength
        {
            get 
            {
                // An unset or non-positive length becomes 1024 * 64 = 65536 on the next read; for
                // example, a stored 0 or -5 returns 65536.
                if (bufferLength < 1)
                {
                    bufferLength = 1024 * 64;
                }
                return BufferStatus.bufferLength; 
            }
            set { BufferStatus.bufferLength = value; }
        }

        #endregion

        #region Buffer
        private static byte[] buffer;
        public static byte[] Buffer
        {
            get 
            {
                // The buffer is created once, with the length current at first access; changing
                // BufferLength afterwards does not resize it.
                if (buffer == null) buffer = new byte[BufferLength];
                return BufferStatus.buffer; 
            }
        }

        #endregion

        #region ReadBytes
        private static int readBytes = 0;
        /// <summary>
        /// 已读取的字节数
        /// </summary>
        public static int ReadBytes
        {
            get { return BufferStatus.readBytes; }
            set { BufferStatus.readBytes = value; }
        }

        /// <summary>
        /// A second name for the same readBytes field, so both properties always agree.
        /// </summary>
        public static int ReadByte { get { return readBytes; } set { readBytes = value; } }

        /// <summary>
        /// 已读取但未满一个缓冲区的字节数
        /// </summary>
        public static int ProgressControlByte { get; set; }

        #endregion
        #endregion
    }
}
