using System;

namespace TorsaRen.Framework.ORM
{
    /// <summary>
    /// Title and order of a mapped property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class OrmPropertyAttribute : Attribute
    {
        public string Title { get; set; }

        public int Sequence { get; set; }
    }
}
