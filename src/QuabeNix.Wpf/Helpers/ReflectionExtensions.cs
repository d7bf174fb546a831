using System;
using System.Globalization;

namespace QuabeNix.Helpers
{
    /// <summary>
    ///   Reads loosely typed values, such as those of the registry.
    /// </summary>
    public static class ReflectionExtensions
    {
        /// <summary>
        /// This returns the value unchanged.
        /// </summary>
        public static object Reflect(this object value)
        {
            return value;
        }

        /// <summary>
        ///   null: false; a number: not zero; text: "1" or "true" in any case.
        /// </summary>
        public static bool AsBool(this object value)
        {
            var text = value as string;
            if (text != null) {
                // Only "1" counts, so the text "2" is false while the number 2 is true.
                return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
            }
            var number = value as IConvertible;
            // Doubles round, so 0.4 is false. A non-numeric IConvertible throws.
            return number != null && number.ToInt64(CultureInfo.InvariantCulture) != 0;
        }

        public static string AsString(this object value)
        {
            // Null becomes "", so callers can Trim without a null check.
            return value == null ? "" : value.ToString();
        }

        public static bool IsEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
