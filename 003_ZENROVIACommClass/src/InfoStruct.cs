/*
 * Serializable carrier for a byte buffer, its read count and a file size.
 */
using System;

namespace ZENROVIA.CommClass
{
    [Serializable]
    public class InfoStruct
    {
        public int ReadCount { get; set; }

        public byte[] TempBuffer { get; set; }

        public long FileSzie { get; set; }
    }
}
