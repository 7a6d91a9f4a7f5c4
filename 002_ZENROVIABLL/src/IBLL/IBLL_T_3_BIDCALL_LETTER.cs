using System.Data;

namespace ZENROVIA.IBLL
{
    /// <summary>
    /// Public methods of BLL_T_3_BIDCALL_LETTER (remote calls resolve the service by this name).
    /// </summary>
    public interface IBLL_T_3_BIDCALL_LETTER
    {
        DataSet GetByProjId(string projectId);
    }
}
