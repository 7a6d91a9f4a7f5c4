using System;
using System.IO;

namespace Off_Line_Tools.Tests
{
    static class LocalDb
    {
        // A local database of its own in a temp folder, as the program's Jet connection string; the Access
        // stand-in creates the file from the shipped schema on first use.
        internal static string New(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), name + "_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Procure.mdb.sql"), Path.Combine(folder, "Procure.mdb.sql"));
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(folder, "Procure.mdb");
        }
    }
}
