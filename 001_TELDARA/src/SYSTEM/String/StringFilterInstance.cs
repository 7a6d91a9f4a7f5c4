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
            return instance.IsExistsSpecialString(checkString);
        }

        public static string FilterString(string filterString)
        {
            return instance.FilterString(filterString);
        }

        #region IDisposable Members

        public void Dispose()
        {
            // After Dispose the shared instance is null and the static methods throw.
            instance = null;
        }

        #endregion
    }
}
