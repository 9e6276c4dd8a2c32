using System;
using System.Globalization;

namespace TorsaRen.Extend
{
    /// <summary>
    /// Conversions that never throw: null, DBNull and text that does not parse give the default.
    /// </summary>
    public static class ExConvert
    {
        private static bool IsEmpty(object value)
        {
            return value == null || value is DBNull || (value is string && ((string)value).Trim().Length == 0);
        }

        private static T TryTo<T>(object value, T defaultValue, Func<object, T> convert)
        {
            if (IsEmpty(value)) return defaultValue;
            try { return convert(value is string ? ((string)value).Trim() : value); }
            catch { return defaultValue; }
        }

        public static long TryToInt64(object value, long defaultValue)
        {
            return TryTo(value, defaultValue, v => Convert.ToInt64(v, CultureInfo.InvariantCulture));
        }

        public static int TryToInt32(object value, int defaultValue)
        {
            return TryTo(value, defaultValue, v => Convert.ToInt32(v, CultureInfo.InvariantCulture));
        }

        public static double TryToDouble(object value, double defaultValue)
        {
            return TryTo(value, defaultValue, v => Convert.ToDouble(v, CultureInfo.InvariantCulture));
        }

        public static decimal TryToDecimal(object value, decimal defaultValue)
        {
            return TryTo(value, defaultValue, v => Convert.ToDecimal(v, CultureInfo.InvariantCulture));
        }

        public static DateTime TryToDateTime(object value, DateTime defaultValue)
        {
            return TryTo(value, defaultValue, v => Convert.ToDateTime(v, CultureInfo.InvariantCulture));
        }

        public static bool TryToBoolean(object value, bool defaultValue)
        {
            return TryTo(value, defaultValue, v => Convert.ToBoolean(v, CultureInfo.InvariantCulture));
        }
    }
}
