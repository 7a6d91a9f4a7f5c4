/*
 * Bundles one web request with its response, read and write streams, a captured exception and a
 * ManualResetEvent created unsignaled; Dispose closes and clears only the two streams, leaving the
 * request, response and event as they are.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace TELDARA.NET.WebRequest.FTP {
    public class WebRequestState : IDisposable {
        private ManualResetEvent wait;

        public WebRequestState() { wait = new ManualResetEvent(false); }

        public ManualResetEvent Wait { get { return wait; } set { wait = value; } }
        public System.Net.WebRequest Request { get; set; }
        public System.Net.WebResponse Response { get; set; }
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
