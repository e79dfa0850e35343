using System.Globalization;

namespace IS.Foundation
{
    public static class BigDecimalExtensions
    {
        #region Methods

        /// <summary>The square of the value.</summary>
        public static BigDecimal Pow2(this BigDecimal value)
        {
            return value * value;
        }

        /// <summary>Scientific notation with <paramref name="digits"/> digits after the point.</summary>
        public static string Sci(this BigDecimal value, int digits)
        {
            return ((double)value).ToString("E" + digits, CultureInfo.CurrentCulture);
        }

        #endregion
    }
}
