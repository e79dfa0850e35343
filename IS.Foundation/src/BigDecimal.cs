/*
 * Every value passes through the private constructor, which rounds and normalizes it. Values come
 * in as exact invariant text: decimal through its own string, and double through its round-trip
 * "R" form. They leave as the ToString text, which is parsed back into double or decimal. Addition
 * and subtraction first align both mantissas to the smaller exponent. Comparison reads the sign of
 * the difference, and division scales the dividend so the integer quotient has spare digits before
 * rounding.
 */
using System;
using System.Globalization;
using System.Numerics;

namespace IS.Foundation
{
    /// <summary>
    /// Decimal number without the range limit of decimal: value = mantissa * 10^exponent, kept to
    /// 40 significant digits (rounded half away from zero) and without trailing zeros, so equal
    /// values have equal fields. Sums of many decimal.MaxValue fitnesses stay exact enough.
    /// </summary>
    [Serializable]
    public struct BigDecimal : IComparable<BigDecimal>, IEquatable<BigDecimal>
    {
        #region Fields

        private const int Precision = 40;
        /// <summary>
        /// 10^40 is the smallest 41-digit number, so a mantissa at or above it has more digits than
        /// Precision allows.
        /// </summary>
        private static readonly BigInteger m_MaxMantissa = BigInteger.Pow(10, Precision);

        private readonly BigInteger m_Mantissa;
        private readonly int m_Exponent;

        #endregion

        #region Constructors

        public BigDecimal(decimal value)
        {
            // The invariant text keeps the decimal's scale: 1.50m gives "1.50", which the
            // constructor reduces to mantissa 15, exponent -1.
            this = Parse(value.ToString(CultureInfo.InvariantCulture));
        }

        private BigDecimal(BigInteger mantissa, int exponent)
        {
            if (BigInteger.Abs(mantissa) >= m_MaxMantissa)
            {
                // A 42-digit mantissa gives drop 2 and divisor 100, and the exponent rises by 2 to
                // keep the value.
                int drop = Digits(BigInteger.Abs(mantissa)) - Precision;
                BigInteger divisor = BigInteger.Pow(10, drop);
                BigInteger remainder;
                BigInteger quotient = BigInteger.DivRem(mantissa, divisor, out remainder);
                // DivRem truncates toward zero and the remainder has the mantissa's sign, so
                // adding Sign rounds half away from zero for both signs. A dropped ...50 rounds up
                // in size and ...49 does not. A carry such as 99...9 rounding to 10^40 is
                // shortened by the zero-stripping loop below.
                if (BigInteger.Abs(remainder) * 2 >= divisor)
                {
                    quotient += mantissa.Sign;
                }
                mantissa = quotient;
                exponent += drop;
            }
            if (mantissa.IsZero)
            {
                // Zero has to be handled apart: it always divides by 10 without a remainder, so
                // the loop would never end. Giving it exponent 0 makes every zero equal under
                // Equals.
                exponent = 0;
            }
            else
            {
                BigInteger remainder;
                BigInteger quotient = BigInteger.DivRem(mantissa, 10, out remainder);
                // Trailing zeros are stripped: mantissa 1500 at exponent -3 becomes 15 at exponent
                // -1.
                while (remainder.IsZero)
                {
                    mantissa = quotient;
                    exponent++;
                    quotient = BigInteger.DivRem(mantissa, 10, out remainder);
                }
            }
            m_Mantissa = mantissa;
            m_Exponent = exponent;
        }

        #endregion

        #region Methods

        private static int Digits(BigInteger positive)
        {
            // Log10 works in double and can be off by one near powers of ten, so the result is
            // checked against exact powers. Callers only pass nonzero magnitudes.
            int digits = (int)Math.Floor(BigInteger.Log10(positive)) + 1;
            if (BigInteger.Pow(10, digits - 1) > positive)
            {
                digits--;
            }
            else if (BigInteger.Pow(10, digits) <= positive)
            {
                digits++;
            }
            return digits;
        }

        /// <summary>
        /// Reads invariant text such as "-12.50" or "1.5E-07" exactly.
        /// </summary>
        private static BigDecimal Parse(string text)
        {
            int exponent = 0;
            int e = text.IndexOfAny(new[] { 'E', 'e' });
            if (e >= 0)
            {
                exponent = int.Parse(text.Substring(e + 1), CultureInfo.InvariantCulture);
                text = text.Substring(0, e);
            }
            int point = text.IndexOf('.');
            if (point >= 0)
            {
                // For "-12.50" the point has two digits after it, so the exponent becomes -2 and
                // the text "-1250". The constructor then stores -125 with exponent -1.
                exponent -= text.Length - point - 1;
                text = text.Remove(point, 1);
            }
            return new BigDecimal(BigInteger.Parse(text, CultureInfo.InvariantCulture), exponent);
        }

        /// <summary>
        /// Brings both mantissas to the smaller exponent.
        /// </summary>
        private static int Align(BigDecimal a, BigDecimal b, out BigInteger ma, out BigInteger mb)
        {
            int exponent = Math.Min(a.m_Exponent, b.m_Exponent);
            // For a = 125E-2 and b = 3E1 the exponent is -2, ma = 125 and mb = 3 * 10^3 = 3000.
            ma = a.m_Mantissa * BigInteger.Pow(10, a.m_Exponent - exponent);
            mb = b.m_Mantissa * BigInteger.Pow(10, b.m_Exponent - exponent);
            return exponent;
        }

        public static BigDecimal Abs(BigDecimal value)
        {
            return new BigDecimal(BigInteger.Abs(value.m_Mantissa), value.m_Exponent);
        }

        public static BigDecimal Max(BigDecimal a, BigDecimal b)
        {
            return a >= b ? a : b;
        }

        public int CompareTo(BigDecimal other)
        {
            // Rounding never turns a nonzero difference into zero or flips its sign, so the result
            // is -1, 0 or 1.
            return (this - other).m_Mantissa.Sign;
        }

        public bool Equals(BigDecimal other)
        {
            // Field equality works because the constructor normalizes every value into a single
            // form.
            return m_Mantissa == other.m_Mantissa && m_Exponent == other.m_Exponent;
        }

        public override bool Equals(object obj)
        {
            return obj is BigDecimal && Equals((BigDecimal)obj);
        }

        public override int GetHashCode()
        {
            return HashExtensions.CombineHash(m_Mantissa.GetHashCode(), m_Exponent);
        }

        /// <summary>
        /// Invariant text "mantissaEexponent", e.g. "125E-2" for 1.25.
        /// </summary>
        public override string ToString()
        {
            // -12.50 prints as "-125E-1", which the explicit casts read back with
            // NumberStyles.Float.
            return m_Mantissa.ToString(CultureInfo.InvariantCulture) + "E" + m_Exponent.ToString(CultureInfo.InvariantCulture);
        }

        #endregion

        #region Operators

        public static implicit operator BigDecimal(int value)
        {
            return new BigDecimal(value, 0);
        }

        public static implicit operator BigDecimal(decimal value)
        {
            return new BigDecimal(value);
        }

        public static implicit operator BigDecimal(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                throw new OverflowException("BigDecimal cannot hold " + value.ToString(CultureInfo.InvariantCulture));
            }
            // "R" may produce exponent text such as "1.5E-07", which Parse handles. NaN and
            // infinity have no digits, so they are rejected above.
            return Parse(value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static explicit operator double(BigDecimal value)
        {
            return double.Parse(value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public static explicit operator decimal(BigDecimal value)
        {
            return decimal.Parse(value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public static BigDecimal operator +(BigDecimal a, BigDecimal b)
        {
            BigInteger ma, mb;
            int exponent = Align(a, b, out ma, out mb);
            return new BigDecimal(ma + mb, exponent);
        }

        public static BigDecimal operator -(BigDecimal a, BigDecimal b)
        {
            BigInteger ma, mb;
            int exponent = Align(a, b, out ma, out mb);
            return new BigDecimal(ma - mb, exponent);
        }

        public static BigDecimal operator *(BigDecimal a, BigDecimal b)
        {
            // Mantissas multiply and exponents add: 15E-1 * 2E0 gives 30E-1, which is normalized
            // to 3E0.
            return new BigDecimal(a.m_Mantissa * b.m_Mantissa, a.m_Exponent + b.m_Exponent);
        }

        /// <summary>
        /// Quotient to the full precision; throws DivideByZeroException for b = 0.
        /// </summary>
        public static BigDecimal operator /(BigDecimal a, BigDecimal b)
        {
            // For 1/3, shift is 41 + 1 = 42. 10^42 / 3 is forty-two 3s at exponent -42, which is
            // rounded to forty 3s at exponent -40. A zero divisor makes the BigInteger division
            // throw.
            int shift = Precision + 1 + (b.m_Mantissa.IsZero ? 0 : Digits(BigInteger.Abs(b.m_Mantissa)));
            return new BigDecimal(a.m_Mantissa * BigInteger.Pow(10, shift) / b.m_Mantissa, a.m_Exponent - b.m_Exponent - shift);
        }

        public static bool operator ==(BigDecimal a, BigDecimal b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(BigDecimal a, BigDecimal b)
        {
            return !a.Equals(b);
        }

        public static bool operator <(BigDecimal a, BigDecimal b)
        {
            return a.CompareTo(b) < 0;
        }

        public static bool operator >(BigDecimal a, BigDecimal b)
        {
            return a.CompareTo(b) > 0;
        }

        public static bool operator <=(BigDecimal a, BigDecimal b)
        {
            return a.CompareTo(b) <= 0;
        }

        public static bool operator >=(BigDecimal a, BigDecimal b)
        {
            return a.CompareTo(b) >= 0;
        }

        #endregion
    }
}
