namespace Off_Line_Tools.DORRIZA.Cls
{
    /// <summary>
    /// TableLog states; the value is the finished state (32) that the upload screens read as done.
    /// </summary>
    public enum FinishIndustry
    {
        中标通知书 = 32
    }
}
