/*
 * Appends timestamped messages to a per-day text file in a Log folder beside the executable,
 * swallowing any failure so that writing a log entry does not throw to its caller.
 */
namespace ZENROVIA.Net
{
    public class FileLog
    {
        public static void WriteLog(string pMessage)
        {
            try
            {
                if (!System.IO.Directory.Exists(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Log")))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Log"));
                }

                System.IO.FileStream fs = new System.IO.FileStream(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Log", System.DateTime.Now.ToString("yyyy.MM.dd") + ".log"), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs))
                {
                    // OpenOrCreate opens at offset zero without truncating, so seeking to the end
                    // is what makes each call append rather than overwrite the day's earlier
                    // entries.
                    sw.BaseStream.Seek(0, System.IO.SeekOrigin.End);
                    sw.WriteLine(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    sw.WriteLine(pMessage);
                    sw.WriteLine("================================================");
                    sw.Flush();
                }
                fs.Close();

            }
            catch
            {

            }
        }
    }
}
