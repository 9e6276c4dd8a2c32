using System;
using System.Reflection;

namespace TorsaRen.Framework
{
    /// <summary>
    /// Turns an attribute found on a property into an attribute of type T, or null when it gives none.
    /// </summary>
    public interface IAttributeProvider<T> where T : Attribute
    {
        T Provide(PropertyInfo propertyInfo, Attribute attribute);
    }
}
