using System;

namespace TorsaRen.Framework.GridBind
{
    /// <summary>
    /// Marks a property as a grid column: its title, order, width and whether it can be edited.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GridBindColumnAttribute : Attribute
    {
        public string Title { get; set; }

        public bool ReadOnly { get; set; }

        public int Sequence { get; set; }

        public int Width { get; set; }
    }

    /// <summary>
    /// A grid column shown only by a binder created for that business scene.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GridBindBizSceneAttribute : GridBindColumnAttribute
    {
        public int BizSceneId { get; set; }
    }
}
