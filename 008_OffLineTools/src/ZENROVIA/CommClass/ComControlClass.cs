namespace ZENROVIA.CommClass
{
    /// <summary>
    /// The project and package group the screens work on; the main window sets them.
    /// </summary>
    public static class ComControlClass
    {
        public static string pProjectID, ProjectCode, ProjectName, pPackGroup_Id, pPackGroup_Nm;
    }
}
