/*
 * Numeric helpers that share no state: an inclusive range check for any comparable type, a
 * double-to-text conversion with a chosen decimal separator, and evaluation of a polynomial whose
 * coefficients are listed lowest power first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace EvteRex.Extensions
{
    /// <summary>
    /// https://stackoverflow.com/questions/14454837/in-net-is-there-a-clean-way-to-check-if-a-variable-is-between-two-values
    /// </summary>
    public static class NumericExtensions
    {
        /// <summary>
        /// Both bounds are inclusive, so a value equal to from or to returns true; if from is
        /// greater than to, no value can pass both checks and the result is always false.
        /// </summary>
        public static bool IsBetween<T>(this T value, T from, T to) where T : IComparable<T>
        {
            if (value.CompareTo(from) < 0)
                return false;

            if (value.CompareTo(to) > 0)
                return false;

            return true;
        }

        /// <summary>
        /// https://stackoverflow.com/questions/2105885/c-sharp-controlling-how-a-double-will-be-represented-when-converted-to-a-string
        /// </summary>
        /// <param name="value"></param>
        /// <param name="decimalSeparator"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string ToString(this double value, char decimalSeparator, string format = "G")
        {
            // A freshly constructed NumberFormatInfo is culture-independent, so only the decimal
            // separator differs from invariant formatting, whatever the current thread culture is.
            NumberFormatInfo numberFormatInfo = new NumberFormatInfo
            {
                NumberDecimalSeparator = decimalSeparator.ToString()
            };

            return value.ToString(format, numberFormatInfo);
        }

        /// <summary>
        /// https://stackoverflow.com/questions/13308070/generic-c-sharp-function-to-find-value-of-equation
        /// Just generic calculation of polynom.
        /// </summary>
        /// <param name="coefficients"></param>
        /// <param name="variable"></param>
        /// <returns></returns>
        public static double CalculatePolynom(List<double> coefficients, double variable)
        {
            double valueOfPoly = 0.0;

            for (int i = 0; i < coefficients.Count; i++)
            {
                // Coefficient i multiplies variable to the power i, so coefficients [1, 2, 3] at
                // variable 2 give 1 + 4 + 12 = 17; an empty list returns 0.
                valueOfPoly += Math.Pow(variable, i) * coefficients.ElementAt(i);
            }

            return valueOfPoly;
        }
    }   
}
