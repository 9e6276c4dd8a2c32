using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TorsaRen.ExcelImportExport;
using TorsaRen.Framework;

namespace TorsaRen.ExcelImportExportImpl_Aspose
{
    /// <summary>
    /// Reads a type's sheet columns from [ExcelColumn] on its properties, or from other attributes
    /// that the providers turn into one.
    /// </summary>
    public class ExcelColumnMngImpl : IExcelColumnMng
    {
        private readonly IAttributeProvider<ExcelColumnAttribute>[] _Providers;

        public ExcelColumnMngImpl(IAttributeProvider<ExcelColumnAttribute>[] providers)
        {
            _Providers = providers;
        }

        /// <summary>
        /// The columns in Sequence order; properties with the same Sequence keep their declared order.
        /// </summary>
        public IList<ExcelColumnAndPropertyMap> ListClmPropertyMap(Type type)
        {
            List<ExcelColumnAndPropertyMap> list = new List<ExcelColumnAndPropertyMap>();
            foreach (PropertyInfo property in type.GetProperties())
            {
                ExcelColumnAttribute column = GetColumn(property);
                if (column != null)
                    list.Add(new ExcelColumnAndPropertyMap { PropertyInfo = property, ColumnInfo = column });
            }
            return list.OrderBy(x => x.ColumnInfo.Sequence).ToList();
        }

        public string GetSheetName(Type type)
        {
            ExcelSheetAttribute sheet = (ExcelSheetAttribute)Attribute.GetCustomAttribute(type, typeof(ExcelSheetAttribute));
            return sheet == null || string.IsNullOrEmpty(sheet.Name) ? type.Name : sheet.Name;
        }

        public string GetClmTitle<T>(string propertyName)
        {
            PropertyInfo property = typeof(T).GetProperty(propertyName);
            ExcelColumnAttribute column = property == null ? null : GetColumn(property);
            return column == null ? null : column.Title;
        }

        private ExcelColumnAttribute GetColumn(PropertyInfo property)
        {
            foreach (Attribute attribute in property.GetCustomAttributes(true))
            {
                if (attribute is ExcelColumnAttribute) return (ExcelColumnAttribute)attribute;
                foreach (IAttributeProvider<ExcelColumnAttribute> provider in _Providers)
                {
                    ExcelColumnAttribute column = provider.Provide(property, attribute);
                    if (column != null) return column;
                }
            }
            return null;
        }
    }
}
