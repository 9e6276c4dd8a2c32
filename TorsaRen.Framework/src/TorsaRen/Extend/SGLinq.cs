/*
 * Wraps LINQ queries as extension methods. Where, Select, OrderBy and Union forward to Enumerable
 * and run only when their result is enumerated; the other methods run at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorsaRen.Extend
{
    /// <summary>
    /// The query helpers of the framework, callable statically or as extensions by files that do not
    /// import System.Linq (a file importing both must call them statically).
    /// </summary>
    public static class SGLinq
    {
        public static IEnumerable<T> Where<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            // The predicate runs only when the result is enumerated, so changes made to source
            // before then are seen.
            return Enumerable.Where(source, predicate);
        }

        public static IEnumerable<TResult> Select<T, TResult>(this IEnumerable<T> source, Func<T, TResult> selector)
        {
            return Enumerable.Select(source, selector);
        }

        public static List<T> ToList<T>(this IEnumerable<T> source)
        {
            // Copies source into a new list at once, so later changes to source do not reach it.
            return new List<T>(source);
        }

        public static IEnumerable<T> OrderBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            // The sort is stable: items with equal keys keep their source order.
            return Enumerable.OrderBy(source, keySelector);
        }

        public static Dictionary<TKey, T> ToDictionary<TKey, T>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            Dictionary<TKey, T> dict = new Dictionary<TKey, T>();
            // The indexer overwrites, so a duplicate key keeps the last item instead of throwing;
            // items a and b both keyed 1 give {1: b}.
            foreach (T item in source) dict[keySelector(item)] = item;
            return dict;
        }

        public static T FirstOrDefault<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            return Enumerable.FirstOrDefault(source, predicate);
        }

        public static bool Any<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            return Enumerable.Any(source, predicate);
        }

        public static IEnumerable<T> Union<T>(this IEnumerable<T> first, IEnumerable<T> second)
        {
            // Drops duplicates by default equality, keeping first's order and then second's new
            // items; [1,2] and [2,3] give 1,2,3.
            return Enumerable.Union(first, second);
        }

        /// <summary>
        /// The index of the first item that fits, or -1.
        /// </summary>
        public static int IndexOf<T>(this IList<T> source, Func<T, bool> predicate)
        {
            // Scans from index 0 and stops at the first match; an empty list returns -1.
            for (int i = 0; i < source.Count; i++)
            {
                if (predicate(source[i])) return i;
            }
            return -1;
        }
    }
}
