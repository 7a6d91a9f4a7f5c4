/*
 * Holder with a ManualResetEvent created unsignaled, read and write streams and an exception slot;
 * Dispose closes and nulls whichever streams are set.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace TELDARA.NET.WebRequest.FTP {
    public class WebRequestState2 : IDisposable {
        private ManualResetEvent wait;

        public WebRequestState2() { wait = new ManualResetEvent(false); }

        public ManualResetEvent Wait { get { return wait; } set { wait = value; } }
        public Stream ReadStream { get; set; }
        public Stream WriteStream { get; set; }
        public Exception Ex { get; set; }

        public void Dispose() {
            if (ReadStream != null) {
                ReadStream.Close();
                ReadStream = null;
            }
            if (WriteStream != null) {
                WriteStream.Close();
                WriteStream = null;
            }
        }
    }
}
