using System;
using System.Collections.Generic;
using System.Text;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// One condition of a query.
    /// </summary>
    [Serializable]
    public abstract class WhereNode
    {
        public string Field { get; set; }
    }

    /// <summary>
    /// The field equals the text.
    /// </summary>
    [Serializable]
    public class WhereNodeString : WhereNode
    {
        public WhereNodeString() { }

        public WhereNodeString(string field, string value)
        {
            Field = field;
            Value = value;
        }

        public string Value { get; set; }
    }

    /// <summary>
    /// Conditions that all must hold.
    /// </summary>
    [Serializable]
    public class WhereList : List<WhereNode>
    {
    }

    /// <summary>
    /// The text form of a WhereList that goes to the server: Field='value' joined by " AND ", with a
    /// quote inside a value doubled; null or no condition gives "".
    /// </summary>
    public static class WhereListApply
    {
        public static string ListToString(WhereList where)
        {
            StringBuilder sb = new StringBuilder();
            if (where == null) return string.Empty;
            foreach (WhereNode node in where)
            {
                WhereNodeString ns = node as WhereNodeString;
                if (ns == null) continue;
                if (sb.Length > 0) sb.Append(" AND ");
                sb.Append(ns.Field).Append("='").Append((ns.Value ?? string.Empty).Replace("'", "''")).Append('\'');
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reads the text of ListToString back into its conditions.
        /// </summary>
        public static WhereList StringToList(string text)
        {
            WhereList list = new WhereList();
            int i = 0;
            string s = text ?? string.Empty;
            while (i < s.Length)
            {
                int eq = s.IndexOf("='", i, StringComparison.Ordinal);
                if (eq < 0) break;
                string field = s.Substring(i, eq - i).Trim();
                StringBuilder value = new StringBuilder();
                int j = eq + 2;
                for (; j < s.Length; j++)
                {
                    if (s[j] != '\'') { value.Append(s[j]); continue; }
                    if (j + 1 < s.Length && s[j + 1] == '\'') { value.Append('\''); j++; continue; }
                    break;
                }
                list.Add(new WhereNodeString(field, value.ToString()));
                int and = s.IndexOf(" AND ", j, StringComparison.Ordinal);
                if (and < 0) break;
                i = and + 5;
            }
            return list;
        }
    }
}
