/*
 * String helpers for checking whether text is a number, substring search with a chosen comparison,
 * swapping invalid file or path characters for a separator, and parsing a double that may use a
 * comma as its decimal mark.
 */
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;

/// <summary>
/// https://stackoverflow.com/questions/444798/case-insensitive-containsstring
/// </summary>
namespace EvteRex.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// https://stackoverflow.com/questions/894263/identify-if-a-string-is-a-number
        /// </summary>
        /// <param name="theValue"></param>
        /// <returns></returns>
        public static bool IsNumeric(this string theValue)
        {
            // NumberStyles.Any also accepts signs, currency symbols, exponents, parentheses and
            // thousands separators, so "(1,234.5)" counts as numeric; the parsed value is
            // discarded.
            return decimal.TryParse(theValue, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out _);
        }

        public static bool Contains(this string source, string toCheck, System.StringComparison comp = System.StringComparison.InvariantCultureIgnoreCase)
        {
            // By default case is ignored using invariant culture rules; an empty toCheck is found
            // at index 0 and so returns true.
            return source.IndexOf(toCheck, comp) >= 0;
        }

        /// <summary>
        /// https://stackoverflow.com/questions/146134/how-to-remove-illegal-characters-from-path-and-filenames
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static string GetSafeFilename(string filename, string separator = "_")
        {
            // Each invalid character becomes one separator, so "a<>b" turns into "a__b" rather
            // than "a_b".
            return string.Join(separator, filename.Split(Path.GetInvalidFileNameChars()));
        }

        public static string GetSafePath(string pathName, string separator = "_")
        {
            // The set of invalid path characters is narrower than for file names, so directory
            // separators are kept.
            return string.Join(separator, pathName.Split(Path.GetInvalidPathChars()));
        }

        /// <summary>
        /// https://stackoverflow.com/questions/894263/identify-if-a-string-is-a-number
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double? ToDouble(this string value)
        {
            // Every comma becomes a dot, so "3,5" parses as 3.5, but "1,234.5" becomes "1.234.5"
            // and fails.
            value = value.Replace(",", ".");

            try
            {
                return double.Parse(value, CultureInfo.InvariantCulture);
            }
            catch
            {
                // Any parse failure, including an empty string, yields null instead of an
                // exception.
                return null;
            }
        }
    }   
}
