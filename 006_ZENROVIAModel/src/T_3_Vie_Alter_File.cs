/*
 * Plain holder of nine string auto-properties with no logic; Alter_Time is text too, and the class
 * has no [Serializable] attribute.
 */
namespace ZENROVIA.Model
{
    /// <summary>
    /// 查看变更文件
    /// </summary>
   public  class T_3_Vie_Alter_File
    {
        public string UUID { get; set; }
        public string Proj_Id { get; set; }
        public string PackGroup_Id { get; set; }
        public string Old_Content { get; set; }
        public string New_Content { get; set; }
        public string Alter_Reason { get; set; }
        public string Alter_Time { get; set; }
        public string Alter_User { get; set; }
        public string Alter_File { get; set; }
    }
}
