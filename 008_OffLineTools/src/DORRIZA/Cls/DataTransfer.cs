namespace Off_Line_Tools.DORRIZA.Cls
{
    /// <summary>
    /// Budget amounts between yuan and ten-thousands of yuan (PriceType "1").
    /// </summary>
    public static class DataTransfer
    {
        public static double UintYuanTOWanYuan(double yuan)
        {
            return yuan / 10000;
        }

        public static double UnitWanYuanToYuan(double wanYuan)
        {
            return wanYuan * 10000;
        }
    }
}
