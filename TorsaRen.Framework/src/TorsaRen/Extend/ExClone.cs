using System.Reflection;

namespace TorsaRen.Extend
{
    /// <summary>
    /// Property copy between objects of different classes.
    /// </summary>
    public static class ExClone
    {
        /// <summary>
        /// Copies each public readable property of the source to the public writable property of the
        /// target with the same name and an assignable type; the others are skipped.
        /// </summary>
        public static void CopyProperty(object source, object target)
        {
            if (source == null || target == null) return;
            foreach (PropertyInfo sp in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!sp.CanRead || sp.GetIndexParameters().Length > 0) continue;
                PropertyInfo tp = target.GetType().GetProperty(sp.Name, BindingFlags.Public | BindingFlags.Instance);
                if (tp == null || tp.GetIndexParameters().Length > 0) continue;
                MethodInfo setter = tp.GetSetMethod();
                if (setter == null || !tp.PropertyType.IsAssignableFrom(sp.PropertyType)) continue;
                tp.SetValue(target, sp.GetValue(source, null), null);
            }
        }
    }
}
