using System;

namespace TELDARA.SYSTEM.String
{
    /// <summary>
    /// Static access to one shared filter instance.
    /// </summary>
    public class StringFilterInstance : IDisposable
    {
        private static StringFilterClass instance = new StringFilterClass();

        public static bool IsExistsSpecialString(string checkString)
        {
            return (instance ?? (instance = new StringFilterClass())).IsExistsSpecialString(checkString);
        }

        public static string FilterString(string filterString)
        {
            return (instance ?? (instance = new StringFilterClass())).FilterString(filterString);
        }

        #region IDisposable Members

        public void Dispose()
        {
            // After Dispose the shared instance is null; the static methods create a new one on next use.
            instance = null;
        }

        #endregion
    }
}
