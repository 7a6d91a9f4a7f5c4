namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_4_Distribution (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_4_Distribution
    {
        bool IsFileHasHandout(string projectId,string packageID);
        bool Insert(string projectId, string packageID);
    }
}
