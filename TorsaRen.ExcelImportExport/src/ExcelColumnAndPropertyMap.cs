using System.Reflection;

namespace TorsaRen.ExcelImportExport
{
    /// <summary>
    /// Excel列定义与数据对象属性的映射
    /// </summary>
    public struct ExcelColumnAndPropertyMap
    {
        /// <summary>
        /// 属性信息
        /// </summary>
        public PropertyInfo PropertyInfo;

        /// <summary>
        /// 列信息
        /// </summary>
        public ExcelColumnAttribute ColumnInfo;
    }
}
