/*
 * Turns an ExcelColumnAttribute found on a property into a new GridBindColumnAttribute carrying
 * the same Title, ReadOnly and Sequence, and returns null for any other attribute type.
 */
using System;

using System.Reflection;

using TorsaRen.Framework;
using TorsaRen.Framework.GridBind;

namespace TorsaRen.ExcelImportExport
{
    /// <summary>
    /// ExcelColumn-->GridBindColumn的转换
    /// </summary>
    public class AttributeProviderExcelColumn2GridBindColumn : IAttributeProvider<GridBindColumnAttribute>
    {
        public GridBindColumnAttribute Provide(PropertyInfo propertyInfo, Attribute attribute)
        {
            if (attribute is ExcelColumnAttribute)
            {
                ExcelColumnAttribute oExcelColumnInfo = attribute as ExcelColumnAttribute;
                // A null or empty Title returns null, the same result as a non-Excel attribute, so
                // a caller cannot tell these two cases apart.
                if (string.IsNullOrEmpty(oExcelColumnInfo.Title)) return null;

                GridBindColumnAttribute oGridBindColumn = new GridBindColumnAttribute();
                oGridBindColumn.Title = oExcelColumnInfo.Title;
                oGridBindColumn.ReadOnly = oExcelColumnInfo.ReadOnly;
                oGridBindColumn.Sequence = oExcelColumnInfo.Sequence;

                return oGridBindColumn;
            }
            else
            {
                return null;
            }
        }
    }
}
