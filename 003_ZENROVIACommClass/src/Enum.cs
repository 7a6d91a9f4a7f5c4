/*
 * Defines the review stages as RatingFlow values 0 through 11, plus alias names that reuse those
 * values, and maps each stage to a Chinese display label. Because each alias equals its target, an
 * alias goes through the same switch case as the stage it names.
 */
namespace ZENROVIA.CommClass
{
    #region 评审进度
    /// <summary>
    /// 评审进度枚举
    /// </summary>
    public enum RatingFlow
    {
        //默认
        Default,
        //选择项目
        ChooseProject,
        //选择项目包组
        ChoosePackGroup,
        //专家签到
        ExpertSign,
        //接收标书
        ReciveFile,
        //第一轮评审
        OneRatingFile,
        //第一轮评审汇总
        OneRatingSummary,
        //商务评审
        Business,
        //商务评审汇总
        BusinessSummary,
        //第二轮评审
        TwoRatingFile,
        //结束
        End,
        //废标
        AbandonedTender,
        //专家签到状态 Arrive_Status 的名称（T_3 / T_4）
        ExpertReady = ExpertSign, ExpertDownload = ReciveFile, SymmetryProgress = OneRatingFile,
        /// <summary>
        /// Aliases add no new values: SymmetryProgress and ConformityCheck both equal OneRatingFile
        /// (5), so comparisons and switches cannot tell them apart, and Enum.ToString may show any
        /// of the names.
        /// </summary>
        SymmetrySummaryProgress = OneRatingSummary, EvaluationProgress = Business, EvaluationSummaryProgress = BusinessSummary,
        ExpertScoreProgress = TwoRatingFile, ExpertScored = End, ExpertDisableProgress = AbandonedTender,
        /// <summary>
        /// NotSigned equals Default (0), so a default-initialized RatingFlow also reads as
        /// NotSigned.
        /// </summary>
        NotSigned = Default, Signed = ExpertSign, Downloaded = ReciveFile, ConformityCheck = OneRatingFile,
        ConformityCheckSummary = OneRatingSummary, BidOfferCheck = Business, BidOfferCheckSummary = BusinessSummary,
        ExpertScore = TwoRatingFile, Finished = End, Abandon = AbandonedTender
    }


    

    /// <summary>
    /// 枚举的属性方法
    /// </summary>
    public static class EnumsFun
    {
        /// <summary>
        /// 评审进度的中文描述
        /// </summary>
        /// <param name="pRatingFlow"></param>
        /// <returns></returns>
        public static string GetRatingFlowChineseName(RatingFlow pRatingFlow)
        {
            // An alias such as Signed matches the ExpertSign case and returns the same label.
            switch (pRatingFlow)
            {
                case RatingFlow.Default:
                    return "待评审";
                case RatingFlow.ChooseProject: 
                    return "选择项目";
                case RatingFlow.ChoosePackGroup:
                    return "选择包组";
                case RatingFlow.ExpertSign:
                    return "专家签到";
                case RatingFlow.ReciveFile:
                    return "接收标书";
                case RatingFlow.OneRatingFile:
                    return "符合性审查";
                case RatingFlow.OneRatingSummary:
                    return "符合性审查汇总";
                case RatingFlow.Business:
                    return "投标优惠率评审";
                case RatingFlow.BusinessSummary:
                    return "投标优惠率评审汇总";
                case RatingFlow.TwoRatingFile:
                    return "专家评分";
                case RatingFlow.End:
                    return "结束";
                case RatingFlow.AbandonedTender:
                    return "废标";
                // Values outside 0 through 11, such as (RatingFlow)12, fall through to an empty
                // string.
                default: return string.Empty;

            }
        }
    }
    #endregion

}
