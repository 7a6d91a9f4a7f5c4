namespace Off_Line_Tools.BELBELOR.Cls
{
    /// <summary>
    /// The command the rating-criteria editor is in: adding, updating, or ready to submit.
    /// </summary>
    public enum CurrentCommand
    {
        Add,
        Update,
        Submit
    }
}
