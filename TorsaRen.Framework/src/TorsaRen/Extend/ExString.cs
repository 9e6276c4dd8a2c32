using System;
using System.Collections.Generic;
using System.Text;

namespace TorsaRen.Extend
{
    /// <summary>
    /// String helpers.
    /// </summary>
    public static class ExString
    {
        /// <summary>
        /// Joins the items with the separator.
        /// </summary>
        public static string Combination(string separator, IEnumerable<string> items)
        {
            return Combination(separator, items, x => x);
        }

        /// <summary>
        /// Joins the texts that the selector gives for each item.
        /// </summary>
        public static string Combination<T>(string separator, IEnumerable<T> items, Func<T, string> selector)
        {
            StringBuilder sb = new StringBuilder();
            if (items == null) return string.Empty;
            foreach (T item in items)
            {
                if (sb.Length > 0) sb.Append(separator);
                sb.Append(selector(item));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the text before the separator and leaves the text after it in source; without
        /// the separator the whole text is returned and source becomes empty.
        /// </summary>
        public static string Cut(ref string source, string separator)
        {
            string text = source ?? string.Empty;
            int index = text.IndexOf(separator, StringComparison.Ordinal);
            if (index < 0)
            {
                source = string.Empty;
                return text;
            }
            source = text.Substring(index + separator.Length);
            return text.Substring(0, index);
        }

        /// <summary>
        /// Trim that accepts null and gives null back for it.
        /// </summary>
        public static string SafeTrim(this string value)
        {
            return value == null ? null : value.Trim();
        }

        /// <summary>
        /// Pads the text on the left to the width (null counts as empty).
        /// </summary>
        public static string ToUniform_LFill(this string value, int width, char fill)
        {
            return (value ?? string.Empty).PadLeft(width, fill);
        }

        /// <summary>
        /// A service address as a directory path: trimmed, with forward slashes and one '/' at its end.
        /// </summary>
        public static string FormatPath(this string url)
        {
            string path = (url ?? string.Empty).Trim().Replace('\\', '/');
            return path.EndsWith("/") ? path : path + "/";
        }

        /// <summary>
        /// The directory of a service URL such as http://host/dir/XxxSvc.asmx, with its '/' at the end.
        /// </summary>
        public static string GetServicePath(this string url)
        {
            if (string.IsNullOrEmpty(url)) return url;
            int index = url.LastIndexOf('/');
            return index < 0 ? string.Empty : url.Substring(0, index + 1);
        }
    }
}
