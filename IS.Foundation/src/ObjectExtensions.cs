using System;

namespace IS.Foundation
{
    /// <summary>
    /// The safe conversions of KsFoundationExtensions for callers that name the class; null,
    /// DBNull or unreadable values give the default.
    /// </summary>
    public static class ObjectExtensions
    {
        #region Methods

        public static DateTime SafeDateTime(object value)
        {
            return value.SafeDateTime();
        }

        public static DateTime SafeDateTime(object value, DateTime defaultValue)
        {
            return value.SafeDateTime(defaultValue);
        }

        public static double SafeDouble(object value)
        {
            return value.SafeDouble();
        }

        public static string SafeString(object value)
        {
            return value.SafeString();
        }

        #endregion
    }
}
