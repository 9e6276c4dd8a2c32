/*
 * Reads and writes Excel workbooks in which each worksheet holds a list of objects of one type.
 * Aspose.Cells creates, saves and lists workbook sheets, while sheet rows are read back through a
 * Jet OLE DB query into a DataTable. ExcelColumnMng supplies the column-to-property maps that
 * decide header titles, column order and which properties get filled. Export writes headers on row
 * 0 through SetExcelColumns and one object per row below it; import turns each DataTable row into
 * a new instance through LoadPropertyValues. Results come back in KeyText, where workbook load and
 * save failures become message text instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells;
using System.Collections;
using System.Reflection;
using System.Data;
using System.Data.OleDb;
using TorsaRen.Extend;
using TorsaRen.Framework;
using TorsaRen.ExcelImportExport;

namespace TorsaRen.ExcelImportExportImpl_Aspose
{
    /// <summary>
    /// Its only state is the column manager, set once in a constructor, so one instance can serve
    /// many imports and exports.
    /// </summary>
    public class ExcelImportExportImpl : IExcelImportExport
    {

        /// <summary>
        /// Backing field for ExcelColumnMng; only the constructor assigns it, through the private
        /// setter.
        /// </summary>
        private IExcelColumnMng _ExcelColumnMng;

        /// <summary>
        /// Passes null to the other constructor so the default column manager gets built.
        /// </summary>
        public ExcelImportExportImpl()
            : this(null)
        {
        }

        public ExcelImportExportImpl(IExcelColumnMng excelColumnMng)
        {
            // With no manager supplied, builds ExcelColumnMngImpl with a single attribute
            // provider, AttributeProviderOrmProperty2ExcelColumn, as the source of column
            // information.
            if (excelColumnMng == null)
                ExcelColumnMng = new ExcelColumnMngImpl(new IAttributeProvider<ExcelColumnAttribute>[] { new AttributeProviderOrmProperty2ExcelColumn() });
            else
                ExcelColumnMng = excelColumnMng;
        }

        /// <summary>
        /// 获取或设置实现 IExcelImportExport 所需要使用的IExcelColumnMng具体类
        /// </summary>
        public IExcelColumnMng ExcelColumnMng { get { return _ExcelColumnMng; } private set { _ExcelColumnMng = value; } }

        #region 公共功能类


        /// <summary>
        /// 导入 Excel 文件转换为 DataTable
        /// </summary>
        /// <param name="strExcelFileName">Excel文件路径名</param>
        /// <param name="strSheetName">DataTable中用到的表名</param>
        /// <returns></returns>
        private DataTable ExcelToDataTable(string strExcelFileName, string strSheetName)
        {
            // Jet 4.0 with "Excel 8.0" reads the workbook as a data source; HDR=YES turns the
            // first row into column names, and IMEX=1 reads mixed-type columns as text.
            OleDbConnectionStringBuilder connBuilder = new OleDbConnectionStringBuilder();
            connBuilder.Provider = "Microsoft.Jet.OLEDB.4.0";
            connBuilder.DataSource = strExcelFileName;
            connBuilder["Extended Properties"] = "Excel 8.0;HDR=YES;IMEX=1";
            using (OleDbConnection conn = new OleDbConnection(connBuilder.ConnectionString))
            {
                conn.Open();

                OleDbDataAdapter adapter = new OleDbDataAdapter();
                // The name is trimmed and any ']' is removed so it cannot close the bracketed
                // identifier early; the '$' suffix addresses a worksheet, so " Orders" becomes
                // [Orders$].
                adapter.SelectCommand = new OleDbCommand("Select * From [" + strSheetName.Trim().Replace("]", "") + "$] ", conn);
                DataSet ds = new DataSet();

                // The DataSet is new and Fill adds a single table, which is why Tables[0] is the
                // sheet just read.
                adapter.Fill(ds, strSheetName);

                return ds.Tables[0];
            }
        }
        #endregion

        #region 单类型(ORM)


        /// <summary>
        /// Takes each type's sheet name from its ExcelSheetAttribute, or the type name if it has
        /// none. The returned lists follow the order of temples, and one resultInfo is shared, so
        /// missing columns from every sheet pile up in a single message.
        /// </summary>
        KeyText<IList<IList>> ImportData(string filename, IList<Type> temples)
        {
            List<IList> list = new List<IList>();
            string resultInfo = "";
            foreach (Type type in temples)
            {
                ExcelSheetAttribute sheetAttribute = (ExcelSheetAttribute)Attribute.GetCustomAttribute(type, typeof(ExcelSheetAttribute));
                string sheetName = sheetAttribute == null ? type.Name : sheetAttribute.Name;
                list.Add(ImportData_Sheet(filename, type, sheetName, ref resultInfo));
            }
            return new KeyText<IList<IList>>(list, resultInfo);
        }
        /// <summary>
        /// The element type is only known at runtime, so List&lt;type&gt; is built through
        /// reflection and its Add method is called through MethodInfo.
        /// </summary>
        IList ImportData_Sheet(string filename, Type type, string sheetName, ref string resultInfo)
        {
            DataTable dt = ExcelToDataTable(filename, sheetName);
            Type listType = typeof(List<>).MakeGenericType(type);
            IList list = Activator.CreateInstance(listType) as System.Collections.IList;
            MethodInfo medAdd = list.GetType().GetMethod("Add");
            // Copying the maps means the removals below affect only this local list.
            List<ExcelColumnAndPropertyMap> clmPropertyMapList = new List<ExcelColumnAndPropertyMap>(ExcelColumnMng.ListClmPropertyMap(type));
            //第一步: 筛选掉无此列的属性相关信息
            for (int clmPropertyMapIdx = clmPropertyMapList.Count - 1; clmPropertyMapIdx >= 0; clmPropertyMapIdx--)
            {
                // The loop runs backwards so RemoveAt does not shift entries it has not yet
                // visited.
                string clmTitle = clmPropertyMapList[clmPropertyMapIdx].ColumnInfo.Title;
                if (!dt.Columns.Contains(clmTitle))
                {
                    clmPropertyMapList.RemoveAt(clmPropertyMapIdx);
                    // The prefix is added only while resultInfo is empty, and later titles are
                    // joined with ", ". Because of the backward loop, missing titles appear in
                    // reverse map order.
                    resultInfo = string.IsNullOrEmpty(resultInfo) ? "以下列未能发现: " + clmTitle : resultInfo + ", " + clmTitle;
                }
            }

            //第二步: 将各Excel行数据导入
            for (int rowCnt = 0; rowCnt < dt.Rows.Count; rowCnt++)
            {
                // The type needs a public parameterless constructor, or Activator throws and the
                // whole import fails.
                object rowItem = Activator.CreateInstance(type);
                LoadPropertyValues(rowItem, dt.Rows[rowCnt], clmPropertyMapList);
                medAdd.Invoke(list,new object[]{rowItem});
            }
            return list;
        }
        /// <summary>
        /// Excel行中的所有列值 根据 "列名"重载值到 行对应的类的各个属性
        /// </summary>
        private static void LoadPropertyValues(object t, DataRow row, IList<ExcelColumnAndPropertyMap> clmPropertyMapList)
        {
            foreach (ExcelColumnAndPropertyMap clmPropertyMap in clmPropertyMapList)
            {
                object value = row[clmPropertyMap.ColumnInfo.Title];
                // Empty cells come from a DataRow as DBNull.Value rather than null, so they get
                // past this check and on to the conversions below.
                if (value == null) continue;
                // Only these exact types are matched. The fallbacks are 0 for numbers and
                // DateTime.MinValue for dates, and any other type, nullable ones included, takes
                // the string branch at the end.
                if (clmPropertyMap.PropertyInfo.PropertyType == typeof(long)) clmPropertyMap.PropertyInfo.SetValue(t, ExConvert.TryToInt64(value, 0), null);
                else if (clmPropertyMap.PropertyInfo.PropertyType == typeof(int)) clmPropertyMap.PropertyInfo.SetValue(t, ExConvert.TryToInt32(value, 0), null);
                else if (clmPropertyMap.PropertyInfo.PropertyType == typeof(double)) clmPropertyMap.PropertyInfo.SetValue(t, ExConvert.TryToDouble(value, 0), null);
                else if (clmPropertyMap.PropertyInfo.PropertyType == typeof(decimal)) clmPropertyMap.PropertyInfo.SetValue(t, ExConvert.TryToDecimal(value, 0), null);
                else if (clmPropertyMap.PropertyInfo.PropertyType == typeof(DateTime)) clmPropertyMap.PropertyInfo.SetValue(t, ExConvert.TryToDateTime(value, DateTime.MinValue), null);
                else if (clmPropertyMap.PropertyInfo.PropertyType == typeof(bool))
                {
                    // A bool column with custom true/false text goes through GetBooleanValue, and
                    // a null result leaves the property at its current value.
                    if (clmPropertyMap.ColumnInfo is ExcelColumnBooleanAttribute)
                    {
                        ExcelColumnBooleanAttribute clmBoolean = clmPropertyMap.ColumnInfo as ExcelColumnBooleanAttribute;
                        bool? clmValue = GetBooleanValue(value, clmBoolean);
                        if (clmValue != null)
                            clmPropertyMap.PropertyInfo.SetValue(t, clmValue.Value, null);
                    }
                    else
                        clmPropertyMap.PropertyInfo.SetValue(t, ExConvert.TryToBoolean(value, false), null);
                }
                else
                {
                    // Every other property gets the cell text, except that "NULL" in any letter
                    // case becomes null, so "null" gives null and "abc" gives "abc".
                    clmPropertyMap.PropertyInfo.SetValue(t, value.ToString().ToUpper() == "NULL" ? null : value.ToString(), null);
                }
            }
        }
        /// <summary>
        /// Reads a boolean cell by its text. With neither string set, it uses ExConvert. With both
        /// set, only an exact, case-sensitive match gives a value. With only TrueString set, a
        /// match gives true and anything else null. With only FalseString "N", "N" gives null and
        /// "Y" gives true.
        /// </summary>
        private static bool? GetBooleanValue(object value, ExcelColumnBooleanAttribute clmBoolean)
        {
            bool? clmValue = null;
            //如果没有设置 真值 假值 那么值将类似于(WebUI的Required)获得
            if (string.IsNullOrEmpty(clmBoolean.TrueString) && string.IsNullOrEmpty(clmBoolean.FalseString))
                clmValue = ExConvert.TryToBoolean(value, false);
            else
            {
                //如果同时设置了真值和假值, 则只有匹配其中之一时才有值
                if (!string.IsNullOrEmpty(clmBoolean.TrueString) && !string.IsNullOrEmpty(clmBoolean.FalseString))
                {
                    if (value.ToString() == clmBoolean.TrueString) clmValue = true;
                    else if (value.ToString() == clmBoolean.FalseString) clmValue = false;
                }
                else
                {
                    if (!string.IsNullOrEmpty(clmBoolean.TrueString))
                    {
                        if (value.ToString() == clmBoolean.TrueString) clmValue = true;
                    }
                    else
                    {
                        //clmBoolean.FalseString 不能为 null
                        if (value.ToString() != clmBoolean.FalseString) clmValue = true;
                    }
                }
            }
            return clmValue;
        }


        /// <summary>
        /// 根据类型创建Excel模板文件并保存
        /// </summary>
        /// <param name="filename">Excel文件名</param>
        public KeyText<bool> CreateTempletPlane<T>(string filename)
        {
            // A single-type template is built as a one-sheet heterogeneous template.
            return CreateTempletHeterogeneity(filename, new List<Type> { typeof(T) });
        }

        public KeyText<bool> ExportPlane<T>(string filename, IList<T> values)
            where T : class,new()
        {
            // List<T> and arrays also implement the non-generic IList, so for them this cast
            // passes the same object through.
            return ExportHeterogeneity(filename, new List < IList > { values as IList});
        }

        public KeyText<IList<T>> ImportPlane<T>(string filename)
            where T : class, new()
        {
            // Aspose loads the workbook only to list its sheet names; the rows themselves are read
            // from the file through OLE DB.
            Workbook wb = new Workbook();
            try
            {
                wb.LoadData(filename);
            }
            catch (Exception err)
            {
                return new KeyText<IList<T>>(null, err.Message);
            }
            // The sheet named by the column manager is used if it is present; otherwise the first
            // worksheet is read.
            string sheetName = ExcelColumnMng.GetSheetName(typeof(T));
            string resultInfo = null;
            foreach (Worksheet item in wb.Worksheets)
            {
                if (item.Name == sheetName)
                {
                    IList list =ImportData_Sheet(filename, typeof(T), sheetName, ref resultInfo);
                    // ImportData_Sheet builds a List<T> for typeof(T), so this cast keeps the
                    // list.
                    return new KeyText<IList<T>>(list as IList<T>, resultInfo);
                }
            }
            IList firstSheetList = ImportData_Sheet(filename, typeof(T), wb.Worksheets[0].Name, ref resultInfo);
            return new KeyText<IList<T>>(firstSheetList as IList<T>, resultInfo);
        }

        /// <summary>
        /// 将盛有数据的容器，按Sheet页转化为Excel文件并保存
        /// </summary>
        /// <param name="filename">Excel文件名</param>
        /// <param name="values">各Sheet页的数据</param>
        public KeyText<bool> ExportMultilayer<T>(string filename, System.Collections.Generic.IList<SheetData<T>> values) where T : class,new()
        {
            // Clearing drops the default sheet so the saved file holds only data sheets. All
            // sheets share T, so one map list serves all of them.
            Workbook wb = new Workbook();
            wb.Worksheets.Clear();
            IList<ExcelColumnAndPropertyMap> clmPropertyMapList = ExcelColumnMng.ListClmPropertyMap(typeof(T));
            foreach (SheetData<T> sheetData in values)
            {
                // Add() returns the new sheet's index; headers go on row 0 and the data starts on
                // row 1.
                Worksheet ws = wb.Worksheets[wb.Worksheets.Add()];
                ws.Name = sheetData.SheetName;
                SetExcelColumns(clmPropertyMapList, ws);
                int row = 1;
                foreach (T t in sheetData.Data)
                {
                    int col = 0;
                    foreach (ExcelColumnAndPropertyMap clmPropertyMap in clmPropertyMapList)
                    {
                        // Cells follow the map order, which is the same order SetExcelColumns used
                        // for the titles.
                        ws.Cells[row, col++].PutValue(GetPropertyValue(t, clmPropertyMap));
                    }
                    row++;
                }
            }
            try
            {
                wb.Save(filename);
            }
            catch (Exception err)
            {
                return new KeyText<bool>(false, err.Message);
            }
            return new KeyText<bool>(true);
        }
        /// <summary>
        /// Returns a property value ready for a cell; only ExcelColumnBooleanAttribute columns are
        /// changed, and their property must hold a bool for the cast below.
        /// </summary>
        private static object GetPropertyValue(object obj,ExcelColumnAndPropertyMap clmPropertyMap)
        {
            object value= clmPropertyMap.PropertyInfo.GetValue(obj, null);
            if (!(clmPropertyMap.ColumnInfo is ExcelColumnBooleanAttribute)) return value;
            ExcelColumnBooleanAttribute boolAttribute = clmPropertyMap.ColumnInfo as ExcelColumnBooleanAttribute;
            bool val=(bool)value;
            // This mirrors GetBooleanValue. With TrueString "Y" and FalseString "N", true writes
            // "Y". With only TrueString set, false writes null, an empty cell. With only
            // FalseString set, true writes null.
            if (string.IsNullOrEmpty(boolAttribute.TrueString) && string.IsNullOrEmpty(boolAttribute.FalseString))
                return val;
            else if (!string.IsNullOrEmpty(boolAttribute.TrueString) && !string.IsNullOrEmpty(boolAttribute.FalseString))
                return val ? boolAttribute.TrueString : boolAttribute.FalseString;
            else if(!string.IsNullOrEmpty(boolAttribute.TrueString))
                return val ? boolAttribute.TrueString : null;
            return val ? null : boolAttribute.FalseString;
        }

        /// <summary>
        /// 将Excel中的数据 转变为容器
        /// </summary>
        /// <remarks>
        /// 注意: excel模板与导入数据不同--上面的列名与本类中prop名一一匹配是导入数据;(format typename_rawIndex)不同则是excel模板
        /// </remarks>
        /// <param name="filename">excel文件名</param>
        public KeyText<IList<SheetData<T>>> ImportMultilayer<T>(string filename) where T : class, new()
        {
            // Every worksheet is read with the same map list for T, and each one becomes a
            // SheetData named after its sheet.
            Workbook wb = new Workbook();
            try
            {
                wb.Open(filename);
            }
            catch (Exception err)
            {
                return new KeyText<IList<SheetData<T>>>(null, err.Message);
            }
            IList<SheetData<T>> ret = new List<SheetData<T>>();
            // Unlike ImportData_Sheet, the maps are not filtered, so each mapped title must exist
            // as a column in every sheet that is read.
            IList<ExcelColumnAndPropertyMap> clmPropertyMapList = ExcelColumnMng.ListClmPropertyMap(typeof(T));
            foreach (Worksheet ws in wb.Worksheets)
            {
                SheetData<T> sheetData = new SheetData<T>();
                sheetData.Data = new List<T>();
                sheetData.SheetName = ws.Name;

                #region read_sheet_data
                DataTable dt = ExcelToDataTable(filename,ws.Name);
                // Jet names a column F1 when its header cell is empty, so a sheet whose first
                // header is blank is skipped and left out of the result.
                if (dt.Columns[0].ColumnName.ToLower() == "f1")
                    continue;
                for (int rowCnt = 0; rowCnt < dt.Rows.Count; rowCnt++)
                {
                    T item = new T();
                    LoadPropertyValues(item, dt.Rows[rowCnt],clmPropertyMapList);
                    sheetData.Data.Add(item);
                }
                #endregion
                ret.Add(sheetData);
            }
            return new KeyText<IList<SheetData<T>>>(ret);
        }
        #endregion

        #region 异构类型(ORM+简单类型)

        /// <summary>
        /// Writes header-only sheets, one per type. A repeated sheet name ends the call with false
        /// and a message before anything is saved.
        /// </summary>
        public KeyText<bool> CreateTempletHeterogeneity(string filename, IList<Type> temples)
        {
            Workbook wb = new Workbook();
            wb.Worksheets.Clear();
            HashSet20<string> sheets = new HashSet20<string>();
            foreach (Type type in temples)
            {
                string sheetName = ExcelColumnMng.GetSheetName(type);
                if (sheets.Contains(sheetName))
                    return new KeyText<bool>(false,"不支持重复的Sheet名：" + sheetName);
                sheets.Add(sheetName);
                Worksheet worksheet = wb.Worksheets.Add(sheetName);
                Aspose.Cells.Cells cells = worksheet.Cells;
                IList<ExcelColumnAndPropertyMap> clmPropertyMapList = ExcelColumnMng.ListClmPropertyMap(type);
                SetExcelColumns(clmPropertyMapList, worksheet);
            }
            try
            {
                wb.Save(filename);
            }
            catch (Exception err)
            {
                return new KeyText<bool>(false, err.Message);
            }
            return new KeyText<bool>(true);
        }
        /// <summary>
        /// Sheet names are keyed to types first, and a duplicate name is rejected before the file
        /// is even loaded.
        /// </summary>
        public KeyText<IList<IList>> ImportHeterogeneity(string filename, IList<Type> temples)
        {
            Dictionary<string, Type> sheetTemples = new Dictionary<string, Type>();
            foreach (Type type in temples)
            {
                string sheetName = ExcelColumnMng.GetSheetName(type);
                if (sheetTemples.ContainsKey(sheetName))
                    return new KeyText<IList<IList>>(null, "不支持重复的Sheet名称：" + sheetName);
                sheetTemples.Add(sheetName, type);
            }
            Workbook wb = new Workbook();
            try
            {
                wb.LoadData(filename);
            }
            catch (Exception err)
            {
                return new KeyText<IList<IList>>(null, err.Message);
            }
            //存在非模板类型
            foreach (Aspose.Cells.Worksheet ws in wb.Worksheets)
            {
                Type type;
                if (!sheetTemples.TryGetValue(ws.Name, out type))
                    return new KeyText<IList<IList>>(null,"Sheet名：" + ws.Name + "未被定义, 请保证Sheet名与模板一致");
            }
            // ImportData names sheets from ExcelSheetAttribute or the type name, not through
            // GetSheetName.
            return ImportData(filename, temples);
        }
        

        /// <summary>
        /// The element type comes from the first item's runtime type, or from the generic argument
        /// when the list is empty. An empty List&lt;Order&gt; therefore still produces a
        /// header-only Order sheet, while an empty non-generic list is skipped.
        /// </summary>
        public KeyText<bool> ExportHeterogeneity(string filename, IList<IList> Arrobj)
        {
            Workbook wb = new Workbook();
            wb.Worksheets.Clear();
            HashSet20<string> sheets = new HashSet20<string>();
            foreach (IList list in Arrobj)
            {
                System.Type listObjectType = null;
                if (list.Count > 0) listObjectType = list[0].GetType();
                else if (list.GetType().IsGenericType) listObjectType = list.GetType().GetGenericArguments()[0];
                if (listObjectType == null) continue;
                IList<ExcelColumnAndPropertyMap> clmPropertyMapList = ExcelColumnMng.ListClmPropertyMap(listObjectType);
                Worksheet ws = wb.Worksheets[wb.Worksheets.Add()];
                ws.Name = ExcelColumnMng.GetSheetName(listObjectType);
                SetExcelColumns(clmPropertyMapList, ws);
                int row = 1;
                foreach (object obj in list)
                {
                    int col = 0;
                    // With mixed item types, the columns are those of the first item's type, and
                    // every item is read through them.
                    foreach (ExcelColumnAndPropertyMap clmPropertyMap in clmPropertyMapList)
                    {
                        ws.Cells[row, col++].PutValue(GetPropertyValue(obj, clmPropertyMap));
                    }
                    row++;
                }
            }
            try
            {
                wb.Save(filename);
            }
            catch (Exception err)
            {
                return new KeyText<bool>(false,err.Message);
            }
            return new KeyText<bool>(true);
        }
        #endregion


        /// <summary>
        /// Returns the first list that is an IList&lt;T&gt;, or null if none is. Generic lists are
        /// invariant, so a List&lt;Derived&gt; does not match T = Base.
        /// </summary>
        public IList<T> FindTList<T>(IList<IList> values)
        {
            foreach (IList list in values)
            {
                if (list is IList<T>)
                    return list as IList<T>;
            }
            return null;
        }



        #region Method
        /// <summary>
        /// 初始化 sheet 的 headText
        /// </summary>
        /// <param name="clmPropertyMapList">列与属性的映射</param>
        /// <param name="worksheet">要写入标题的 sheet</param>
        private static void SetExcelColumns(IList<ExcelColumnAndPropertyMap> clmPropertyMapList, Aspose.Cells.Worksheet worksheet)
        {
            // Titles are written on row 0 in map order, and every export writes its data columns
            // in that same order.
            int col = 0;
            foreach (ExcelColumnAndPropertyMap item in clmPropertyMapList)
            {
                worksheet.Cells[0, col].PutValue(item.ColumnInfo.Title);
                // Only DateTime properties change the column's number format; all other columns
                // keep the default style.
                if ((item.PropertyInfo.PropertyType == typeof(DateTime))) worksheet.Cells.Columns[col].Style.Number = 14;
                col++;
            }
        }
        #endregion
    }
}
