/*
 * Holds a row and column position with a status number and a message.
 */
namespace Off_Line_Tools.JALLAVEL.Ctrl
{
    public class Loaction
    {
        public int Rows { get; set; }
        public int Columns { get; set; }
        public int Status { get; set; }
        public string Message { get; set; }
    }
}
