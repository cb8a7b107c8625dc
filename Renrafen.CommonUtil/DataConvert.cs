/*
 * Converts loosely typed values, such as database cells, into strings, numbers, booleans and
 * dates, giving a default instead of throwing for null, DBNull and most unparsable input. Every
 * numeric conversion goes through ToDecimal, and ToBoolean reuses it for numeric text, so a change
 * to ToDecimal changes all of them.
 */
using System;
using System.Globalization;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 数据转换：null、DBNull 和不能转换的值都取默认值
    /// </summary>
    public static class DataConvert
    {
        private static bool IsNull(object value)
        {
            return value == null || value == DBNull.Value;
        }

        public static string ToString(object value)
        {
            return IsNull(value) ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static int ToInt(this object value)
        {
            // Casting from decimal truncates toward zero: 3.9 gives 3 and -3.9 gives -3.
            return (int)ToDecimal(value);
        }

        public static long ToLong(object value)
        {
            return (long)ToDecimal(value);
        }

        public static double ToDouble(this object value)
        {
            return (double)ToDecimal(value);
        }

        public static decimal ToDecimal(object value)
        {
            if (IsNull(value))
            {
                return 0;
            }
            if (value is bool)
            {
                // Booleans become 1 or 0, so true converts to a nonzero number.
                return (bool)value ? 1 : 0;
            }
            decimal result;
            // Strings are kept out of this branch so they reach TryParse below. Other convertible
            // types that Convert.ToDecimal rejects, such as a DateTime, fall to 0 in the catch.
            if (value is IConvertible && !(value is string))
            {
                try { return Convert.ToDecimal(value, CultureInfo.InvariantCulture); }
                catch { return 0; }
            }
            // Other objects are parsed from their ToString text with NumberStyles.Any: " 1,234.5 "
            // gives 1234.5 and "abc" gives 0.
            return decimal.TryParse(value.ToString().Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        /// <summary>
        /// "1"、"true"（不分大小写）和非零数字为真
        /// </summary>
        public static bool ToBoolean(this object value)
        {
            if (IsNull(value))
            {
                return false;
            }
            if (value is bool)
            {
                return (bool)value;
            }
            string text = value.ToString().Trim();
            // Any text whose number is nonzero counts as true: "2" and "-1" are true, while "0.0"
            // and "yes" are false.
            return text.Equals("true", StringComparison.OrdinalIgnoreCase) || ToDecimal(text) != 0;
        }

        public static bool StrToBool(string value)
        {
            return ToBoolean(value);
        }

        public static DateTime ToDateTime(object value)
        {
            if (IsNull(value))
            {
                return DateTime.MinValue;
            }
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            DateTime result;
            // Unlike the number conversions, this parse uses the current culture, so which date
            // layouts are accepted depends on the machine's settings.
            return DateTime.TryParse(value.ToString(), out result) ? result : DateTime.MinValue;
        }
    }
}
