using System;

using System.Reflection;

using TorsaRen.Framework;
using TorsaRen.Framework.GridBind;

namespace TorsaRen.ExcelImportExport
{
    /// <summary>
    /// GridBindColumn-->ExcelColumn的转换: a grid row type read and written as a sheet row. A
    /// property that cannot be set (a computed check text) gets no column.
    /// </summary>
    public class AttributeProviderGridBindColumn2ExcelColumn : IAttributeProvider<ExcelColumnAttribute>
    {
        public ExcelColumnAttribute Provide(PropertyInfo propertyInfo, Attribute attribute)
        {
            GridBindColumnAttribute column = attribute as GridBindColumnAttribute;
            if (column == null || string.IsNullOrEmpty(column.Title) || !propertyInfo.CanWrite) return null;
            return new ExcelColumnAttribute { Title = column.Title, Sequence = column.Sequence, ReadOnly = column.ReadOnly };
        }
    }
}
