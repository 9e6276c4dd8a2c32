using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace TorsaRen.Extend
{
    /// <summary>
    /// Enum helpers over the [Description] texts of the members.
    /// </summary>
    public static class ExEnum
    {
        /// <summary>
        /// The member's [Description], or its name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            if (value == null) return string.Empty;
            string name = value.ToString();
            FieldInfo field = value.GetType().GetField(name);
            if (field == null) return name;
            DescriptionAttribute attr = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
            return attr == null ? name : attr.Description;
        }

        /// <summary>
        /// Every member of T with its description as text; the argument only names the type.
        /// </summary>
        public static List<KeyText<T>> ListDescription<T>(T[] typeHint)
        {
            List<KeyText<T>> list = new List<KeyText<T>>();
            foreach (T item in Enum.GetValues(typeof(T)))
            {
                list.Add(new KeyText<T>(item, GetDescription((Enum)(object)item)));
            }
            return list;
        }

        /// <summary>
        /// The member whose description or name is the text, else the default.
        /// </summary>
        public static T TryGetValue<T>(string text, T defaultValue)
        {
            string value = text.SafeTrim();
            if (string.IsNullOrEmpty(value)) return defaultValue;
            foreach (T item in Enum.GetValues(typeof(T)))
            {
                if (GetDescription((Enum)(object)item) == value || item.ToString() == value) return item;
            }
            return defaultValue;
        }
    }
}
