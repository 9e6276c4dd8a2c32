using System;
using System.Collections;
using System.Collections.Generic;
using TorsaRen.Extend;

namespace TorsaRen.ExcelImportExport
{
    /// <summary>
    /// Excel import and export: one type's rows on one sheet (Plane), one type on several sheets
    /// (Multilayer), several types on a sheet each (Heterogeneity). Results carry a message.
    /// </summary>
    public interface IExcelImportExport
    {
        IExcelColumnMng ExcelColumnMng { get; }

        KeyText<bool> CreateTempletPlane<T>(string filename);

        KeyText<bool> ExportPlane<T>(string filename, IList<T> values) where T : class, new();

        KeyText<IList<T>> ImportPlane<T>(string filename) where T : class, new();

        KeyText<bool> ExportMultilayer<T>(string filename, IList<SheetData<T>> values) where T : class, new();

        KeyText<IList<SheetData<T>>> ImportMultilayer<T>(string filename) where T : class, new();

        KeyText<bool> CreateTempletHeterogeneity(string filename, IList<Type> temples);

        KeyText<IList<IList>> ImportHeterogeneity(string filename, IList<Type> temples);

        KeyText<bool> ExportHeterogeneity(string filename, IList<IList> Arrobj);

        IList<T> FindTList<T>(IList<IList> values);
    }
}
