namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_3_Impl_Sche (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_3_Impl_Sche
    {
        ZENROVIA.Model.T_3_Impl_Sche GetImplScheByProjectID(string projectID);
        bool Add(ZENROVIA.Model.T_3_Impl_Sche model);
        bool Update(ZENROVIA.Model.T_3_Impl_Sche model);
        bool IsExists(string projID);
        void SaveImplSche(ZENROVIA.Model.T_3_Impl_Sche model);
    }
}
