namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_1_Agent (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_1_Agent
    {
        string GetAgentNameByProjectID(string proj_ID);
    }
}
