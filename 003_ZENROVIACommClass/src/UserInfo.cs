namespace ZENROVIA.CommClass
{
    /// <summary>
    /// The logged-in user; softName is the role (CommonUtil.GetSoftName from the SoftType setting).
    /// </summary>
    public class UserInfo
    {
        public static UserInfo myUser;

        public string UName;
        public string UID;
        public string UOrgID;
        public SoftName softName;
    }

    /// <summary>
    /// Role of the program. Each file names the roles its own way; names of one role share the value
    /// that is also the number of its method code gs5g01..gs5g06 and its SoftType setting (1-4).
    /// </summary>
    public enum SoftName
    {
        DORRIZA = 1, BELBELOR = 2, RALSANO = 3, JALLAVEL = 4, GS05 = 5, GS06 = 6,
        xsjg = 1, cgpt = 2, dljg = 3, zjsc = 4, FBS = 5, hyjj = 6,
        BASE = 1, BUYFILE = 2, BIDFILE = 3, EVALUATION = 4, COMPLAIN = 5, MONITORING = 6,
        ZhaoBiao = 1, CaiGou = 2, XiangMu = 3, GongSi = 4, GuangBo = 5, PingQing = 6,
        建设工程 = 1, 政府采购 = 2, 医药采购 = 3, 药品议价 = 4, 大型设备采购 = 5, 医药耗材采购 = 6,
        HNMoblie = 1, HNDianxin = 2, HNYiDong = 3, QDYiDong = 4
    }
}
