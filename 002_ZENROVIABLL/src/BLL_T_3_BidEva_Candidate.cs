/*
 * Static pass-through that fetches bid-evaluation candidate data from DAL_T_3_BidEva_Candidate by
 * six keys, passed on in the same order; its try/catch only rethrows.
 */
using System.Data;
using ZENROVIA.BLL;

namespace ZENROVIA.BLL
{
    /// <summary>
    /// 类名：BLL_T_3_BidEva_Candidate
    /// </summary>
    public class BLL_T_3_BidEva_Candidate
    {
        static public DataSet GetBidEvaCandidateByID(string pUUID, string pCandidateId, string pBidEvaRptId, string pProjId, string pPackGroupId, string pTemplateNo)
        {
            try
            {
                return DAL.DAL_T_3_BidEva_Candidate.GetBidEvaCandidateByID(pUUID, pCandidateId, pBidEvaRptId, pProjId, pPackGroupId, pTemplateNo);
            }
            catch
            {
                throw;
            }
        }
    }
}
