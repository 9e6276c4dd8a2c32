/*
 * Copies values between model types and SOAP proxy types by reflection. Convert, ToList, ToArray
 * and ConvertEnum all lead into the recursive ConvertValue, which picks its path from the target
 * type: default for null, enum by name, pass-through, simple conversion, collection rebuild, or a
 * new object filled property by property and field by field. ToArray builds on ToList, which calls
 * Convert once per item. The class keeps no fields, so calls share no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace TorsaRen.Framework.WSModelConvert
{
    /// <summary>
    /// Converts between the local model and the types of a SOAP proxy.
    /// </summary>
    public interface IWSModelConverter
    {
        TTarget Convert<TSource, TTarget>(TSource value);

        IList<TTarget> ToList<TSource, TTarget>(IEnumerable<TSource> values);

        TTarget[] ToArray<TSource, TTarget>(IList<TSource> values);

        TTarget ConvertEnum<TSource, TTarget>(TSource value);
    }

    /// <summary>
    /// Copies public properties by name, recursively: a generic KeyText&lt;T&gt; meets its flattened
    /// KeyTextOfX through Key and Text, arrays and lists meet each other, and enums go by member name.
    /// A property without a same-named counterpart is left alone.
    /// </summary>
    public class WSModelConverterImpl : IWSModelConverter
    {
        public TTarget Convert<TSource, TTarget>(TSource value)
        {
            return (TTarget)ConvertValue(value, typeof(TTarget));
        }

        public IList<TTarget> ToList<TSource, TTarget>(IEnumerable<TSource> values)
        {
            // A null sequence gives null, not an empty list.
            if (values == null) return null;
            List<TTarget> list = new List<TTarget>();
            foreach (TSource item in values) list.Add(Convert<TSource, TTarget>(item));
            return list;
        }

        public TTarget[] ToArray<TSource, TTarget>(IList<TSource> values)
        {
            IList<TTarget> list = ToList<TSource, TTarget>(values);
            // The cast holds because ToList only ever returns a List<TTarget>.
            return list == null ? null : ((List<TTarget>)list).ToArray();
        }

        public TTarget ConvertEnum<TSource, TTarget>(TSource value)
        {
            return (TTarget)ConvertValue(value, typeof(TTarget));
        }

        private static object ConvertValue(object value, Type target)
        {
            // A null value yields the target's default, so an int target gets 0; for an int?
            // target CreateInstance returns null.
            if (value == null) return target.IsValueType ? Activator.CreateInstance(target) : null;
            Type source = value.GetType();
            Type nullable = Nullable.GetUnderlyingType(target);
            // A nullable target is handled as its underlying type from here on, so int? converts
            // like int.
            if (nullable != null) target = nullable;
            // Enums go by member name: a source member Open parses to the target's Open, and a
            // name the target lacks makes Enum.Parse throw.
            if (target.IsEnum) return Enum.Parse(target, value.ToString());
            // A value is passed through only when it is simple or an array of simple items, so a
            // string[] comes back as the same instance while complex objects of the same type are
            // still rebuilt.
            if (target == typeof(object) || (target.IsAssignableFrom(source) && (IsSimple(source) || source.IsArray && IsSimple(source.GetElementType()))))
                return value;
            // ChangeType handles cases such as int to long or "5" to int, and throws when no
            // conversion exists.
            if (IsSimple(target)) return System.Convert.ChangeType(value, target);

            Type element = ElementType(target);
            if (element != null && value is IEnumerable)
            {
                // Items are converted into a List of the element type first, and the result is
                // then shaped to match the target.
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                foreach (object item in (IEnumerable)value) list.Add(ConvertValue(item, element));
                if (target.IsArray)
                {
                    Array array = Array.CreateInstance(element, list.Count);
                    list.CopyTo(array, 0);
                    return array;
                }
                // A target such as IList<T> or IEnumerable<T> accepts the List itself; any other
                // target is created through its parameterless constructor and filled.
                if (target.IsAssignableFrom(list.GetType())) return list;
                IList result = (IList)Activator.CreateInstance(target);
                foreach (object item in list) result.Add(item);
                return result;
            }

            // Passing true lets a non-public parameterless constructor be used.
            object obj = Activator.CreateInstance(target, true);
            foreach (PropertyInfo tp in target.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Read-only and indexed properties have nothing to take a value, so they are
                // skipped.
                if (!tp.CanWrite || tp.GetSetMethod() == null || tp.GetIndexParameters().Length > 0) continue;
                PropertyInfo sp = source.GetProperty(tp.Name, BindingFlags.Public | BindingFlags.Instance);
                if (sp == null || !sp.CanRead || sp.GetIndexParameters().Length > 0) continue;
                tp.SetValue(obj, ConvertValue(sp.GetValue(value, null), tp.PropertyType), null);
            }
            foreach (FieldInfo tf in target.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                PropertyInfo sp = source.GetProperty(tf.Name, BindingFlags.Public | BindingFlags.Instance);
                FieldInfo sf = source.GetField(tf.Name, BindingFlags.Public | BindingFlags.Instance);
                // A readable source property wins over a source field of the same name.
                if (sp != null && sp.CanRead) tf.SetValue(obj, ConvertValue(sp.GetValue(value, null), tf.FieldType));
                else if (sf != null) tf.SetValue(obj, ConvertValue(sf.GetValue(value), tf.FieldType));
            }
            return obj;
        }

        private static bool IsSimple(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime);
        }

        /// <summary>
        /// The element type of an array or of a generic list or enumerable type, else null.
        /// </summary>
        private static Type ElementType(Type type)
        {
            if (type.IsArray) return type.GetElementType();
            // String is excluded because it enumerates chars, and non-generic collections other
            // than arrays give null.
            if (type == typeof(string) || !type.IsGenericType) return null;
            if (typeof(IEnumerable).IsAssignableFrom(type) || type.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                return type.GetGenericArguments()[0];
            return null;
        }
    }
}
