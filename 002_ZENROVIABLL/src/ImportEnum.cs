namespace ZENROVIA.BLL
{
    /// <summary>
    /// 导入数据事件委托
    /// </summary>
    public delegate void HandleImportData(object sender, ImportEventArgs e);

    /// <summary>
    /// 表枚举
    /// </summary>
    public enum XmlTableName
    {
        /// <summary>
        /// 标包级
        /// </summary>
        T_3_Proj_Info = 0,
        /// <summary>
        /// 包级
        /// </summary>
        T_3_PackGroup_Info = 1,
        /// <summary>
        /// 附件
        /// </summary>
        T_3_BidTender_File = 2,
        /// <summary>
        /// 定量因素
        /// </summary>
        T_3_Rating_Quota = 3,
        /// <summary>
        /// 评委组合
        /// </summary>
        T_3_BidEva_Sche = 4,
        /// <summary>
        /// 投标供应商信息
        /// </summary>
        T_3_BidTender_Rece = 5,
        /// <summary>
        /// 投标供应商的评委关联表
        /// </summary>
        T_3_BidEva_Candidate = 6,
        /// <summary>
        /// 供应商信息
        /// </summary>
        T_1_Supply = 7,
        BidTender_File = 8,
        开标清标评e = 9,
        T_3_Proj_Info_Update = 10
    }
}
