using System;
using ZENROVIA.Comm;

namespace ZENROVIA.CommClass
{
    /// <summary>
    /// Error log of one part (the name given leads each line), written through ZENROVIALog.
    /// </summary>
    public class LogHelper
    {
        private readonly string name;

        private LogHelper(string name) { this.name = name; }

        public static LogHelper Createinstance(string name) { return new LogHelper(name); }

        public void Error(string msg) { ZENROVIALog.Error(name + ": " + msg); }

        public void Error(Exception ex) { Error(ex.ToString()); }
    }
}
