using System;
using Microsoft.VisualBasic.CompilerServices;

namespace LorsaRix.Common
{
    /// <summary>Conversions as Visual Basic's CDate and CInt do them.</summary>
    public static class ConvertUtil
    {
        public static DateTime cDate(object value)
        {
            return Conversions.ToDate(value);
        }

        public static int cInt(object value)
        {
            return Conversions.ToInteger(value);
        }
    }
}
