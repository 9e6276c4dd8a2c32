/*
 * Builds an ExcelColumnAttribute from an OrmPropertyAttribute by copying only Title and Sequence;
 * every other setting stays as a newly created ExcelColumnAttribute holds it.
 */
using System;

using System.Reflection;

using TorsaRen.Framework;
using TorsaRen.Framework.ORM;

namespace TorsaRen.ExcelImportExport
{
    /// <summary>
    /// OrmPropertyAttribute-->ExcelColumn的转换
    /// </summary>
    public class AttributeProviderOrmProperty2ExcelColumn : IAttributeProvider<ExcelColumnAttribute>
    {
        public ExcelColumnAttribute Provide(PropertyInfo propertyInfo, Attribute attribute)
        {
            if (attribute is OrmPropertyAttribute)
            {
                OrmPropertyAttribute oOrmProperty = attribute as OrmPropertyAttribute;
                // An ORM property with a null or empty Title gives no Excel column, and null is
                // returned just as for any non-ORM attribute.
                if (string.IsNullOrEmpty(oOrmProperty.Title)) return null;

                ExcelColumnAttribute oExcelColumnAttribute = new ExcelColumnAttribute();
                oExcelColumnAttribute.Title = oOrmProperty.Title;
                oExcelColumnAttribute.Sequence = oOrmProperty.Sequence;
                
                return oExcelColumnAttribute;
            }
            else
            {
                return null;
            }
        }
    }
}
