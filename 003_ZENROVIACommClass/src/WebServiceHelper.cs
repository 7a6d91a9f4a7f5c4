namespace ZENROVIA.CommClass
{
    /// <summary>
    /// Expert login check against the platform's web service (same service and protocol as JavaWebService).
    /// </summary>
    public class WebServiceHelper
    {
        /// <returns>"0" when the account and password are valid, else "-1"</returns>
        public static string GetUserCheck(string account, string pwd)
        {
            return JavaWebService.CallText("GetUserCheck", null, "account", account, "pwd", pwd);
        }
    }
}
