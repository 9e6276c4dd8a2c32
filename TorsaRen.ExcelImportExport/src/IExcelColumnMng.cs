using System;
using System.Collections.Generic;

namespace TorsaRen.ExcelImportExport
{
    /// <summary>
    /// 列定义管理接口
    /// </summary>
    public interface IExcelColumnMng
    {
        /// <summary>
        /// Excel列定义与对象属性的映射表
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns>Excel列定义与对象属性的映射表</returns>
        IList<ExcelColumnAndPropertyMap> ListClmPropertyMap(Type type);

        /// <summary>
        /// 获取SheetName
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns>SheetName</returns>
        string GetSheetName(Type type);

        /// <summary>
        /// 获取列标题
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="propertyName">属性名称</param>
        /// <returns>列标题</returns>
        string GetClmTitle<T>(string propertyName);
    }
}
