/*
 * Contract for a logger that writes messages and reports its current file name.
 */
namespace TELDARA.LOG.Interface
{
    public interface ILog
    {
        string CurrentFileName { get; }

        void WriteLog(string msg);
    }
}
