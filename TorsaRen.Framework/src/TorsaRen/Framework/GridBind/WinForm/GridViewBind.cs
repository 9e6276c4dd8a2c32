using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Framework.Config;

namespace TorsaRen.Framework.GridBind.WinForm
{
    /// <summary>
    /// A list of T shown in a grid, one row per item.
    /// </summary>
    public interface IGridViewBind<T>
    {
        void Binding(IList<T> values);

        /// <summary>
        /// Binds the values; the name keys the column layout kept in the config.
        /// </summary>
        void Binding(IList<T> values, string dataSourceName);

        /// <summary>
        /// The item of the current row. Set: with a Comparison, makes the matching row current;
        /// without one, puts the value in place of the current row's item.
        /// </summary>
        T Current { get; set; }

        /// <summary>
        /// The current item while its row is selected, else null.
        /// </summary>
        T CurrentSelect { get; }

        /// <summary>
        /// A copy of the selected items, in row order.
        /// </summary>
        IList<T> SelectedObjects { get; }

        IList<T> DataSource { get; }

        string DataSourceName { get; }

        int Count { get; }

        int Position { get; set; }

        bool IsOnlyOneSelect { get; }

        bool HasSelected { get; }

        /// <summary>
        /// Tells which row holds an item (0 = the same).
        /// </summary>
        Comparison<T> Comparison { get; set; }

        void Add(T value);

        /// <summary>
        /// Removes the current row.
        /// </summary>
        void Remove();

        void Remove(T value);

        void ClearSelection();

        /// <summary>
        /// Shows the items' present values.
        /// </summary>
        void Refresh();
    }

    /// <summary>
    /// Binds a list to a DataGridView. The columns come from the [GridBindColumn] properties of T,
    /// ordered by Sequence; a [GridBindBizScene] column only for a binder made for its scene. Column
    /// widths are kept in the config under the data-source name; the grid's menu exports its
    /// visible columns to Excel.
    /// </summary>
    public class GridViewBind<T> : IGridViewBind<T>
    {
        private const string LayoutSection = "GridLayout";
        private readonly IConfig config;
        private readonly IBindToExcel bindToExcel;
        private BindingList<T> list = new BindingList<T>();
        private bool restoring;

        public GridViewBind(DataGridView grid, IConfig config, IBindToExcel bindToExcel) : this(grid, config, bindToExcel, 0, null) { }

        public GridViewBind(DataGridView grid, IConfig config, IBindToExcel bindToExcel, int bizSceneId) : this(grid, config, bindToExcel, bizSceneId, null) { }

        /// <summary>
        /// The columns come from T's attributes; the callers give no column manager.
        /// </summary>
        public GridViewBind(DataGridView grid, IConfig config, IBindToExcel bindToExcel, int bizSceneId, IGridBindColumnMng columnMng)
        {
            Grid = grid;
            this.config = config;
            this.bindToExcel = bindToExcel;
            grid.AutoGenerateColumns = false;
            foreach (DataGridViewColumn column in CreateColumns(bizSceneId)) grid.Columns.Add(column);
            grid.ColumnWidthChanged += (s, e) => SaveLayout();
            ContextMenuStrip menu = grid.ContextMenuStrip ?? (grid.ContextMenuStrip = new ContextMenuStrip());
            menu.Items.Add("导出到Excel...", null, (s, e) => ExportToExcel());
        }

        protected DataGridView Grid { get; private set; }

        /// <summary>
        /// Gives the grid the properties of T, so rows of several classes under an interface T bind
        /// alike (else the grid takes the first row's class).
        /// </summary>
        private class TypedList : BindingList<T>, ITypedList
        {
            public TypedList(IList<T> values) : base(values) { }

            public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
            {
                return TypeDescriptor.GetProperties(typeof(T));
            }

            public string GetListName(PropertyDescriptor[] listAccessors)
            {
                return typeof(T).Name;
            }
        }

        private static List<DataGridViewColumn> CreateColumns(int bizSceneId)
        {
            List<KeyValuePair<PropertyInfo, GridBindColumnAttribute>> found = new List<KeyValuePair<PropertyInfo, GridBindColumnAttribute>>();
            foreach (PropertyInfo prop in typeof(T).GetProperties())
            {
                GridBindColumnAttribute attr = (GridBindColumnAttribute)Attribute.GetCustomAttribute(prop, typeof(GridBindColumnAttribute), true);
                GridBindBizSceneAttribute scene = attr as GridBindBizSceneAttribute;
                if (attr == null || (scene != null && scene.BizSceneId != bizSceneId)) continue;
                // Equal sequences keep the declaration order.
                int at = found.Count;
                while (at > 0 && found[at - 1].Value.Sequence > attr.Sequence) at--;
                found.Insert(at, new KeyValuePair<PropertyInfo, GridBindColumnAttribute>(prop, attr));
            }
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            foreach (KeyValuePair<PropertyInfo, GridBindColumnAttribute> item in found)
            {
                DataGridViewColumn column = item.Key.PropertyType == typeof(bool)
                    ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                column.Name = item.Key.Name;
                column.DataPropertyName = item.Key.Name;
                column.HeaderText = item.Value.Title ?? item.Key.Name;
                column.ReadOnly = item.Value.ReadOnly || !item.Key.CanWrite;
                if (item.Value.Width > 0) column.Width = item.Value.Width;
                columns.Add(column);
            }
            return columns;
        }

        public void Binding(IList<T> values)
        {
            Binding(values, null);
        }

        public void Binding(IList<T> values, string dataSourceName)
        {
            list = new TypedList(values == null ? new List<T>() : new List<T>(values));
            DataSourceName = dataSourceName;
            Grid.DataSource = list;
            RestoreLayout();
        }

        public T Current
        {
            get
            {
                int i = Position;
                return i >= 0 && i < list.Count ? list[i] : default(T);
            }
            set
            {
                if (Comparison != null)
                {
                    for (int i = 0; i < list.Count; i++)
                        if (Comparison(list[i], value) == 0) { Position = i; return; }
                }
                else if (Position >= 0) list[Position] = value;
            }
        }

        public T CurrentSelect
        {
            get { return SelectedIndexes().Contains(Position) ? Current : default(T); }
        }

        public IList<T> SelectedObjects
        {
            get
            {
                List<T> values = new List<T>();
                foreach (int i in SelectedIndexes()) values.Add(list[i]);
                return values;
            }
        }

        public IList<T> DataSource
        {
            get { return list; }
        }

        public string DataSourceName { get; private set; }

        public int Count
        {
            get { return list.Count; }
        }

        public int Position
        {
            get { return Grid.CurrentCell == null ? -1 : Grid.CurrentCell.RowIndex; }
            set
            {
                if (value < 0 || value >= Grid.Rows.Count) return;
                Grid.ClearSelection();
                foreach (DataGridViewColumn column in Grid.Columns)
                {
                    if (!column.Visible) continue;
                    Grid.CurrentCell = Grid.Rows[value].Cells[column.Index];
                    // Setting the cell that is already current selects nothing.
                    if (Grid.SelectionMode == DataGridViewSelectionMode.FullRowSelect || Grid.SelectionMode == DataGridViewSelectionMode.RowHeaderSelect)
                        Grid.Rows[value].Selected = true;
                    else Grid.CurrentCell.Selected = true;
                    break;
                }
            }
        }

        public bool IsOnlyOneSelect
        {
            get { return SelectedIndexes().Count == 1; }
        }

        public bool HasSelected
        {
            get { return Grid.SelectedCells.Count > 0 || Grid.SelectedRows.Count > 0; }
        }

        public Comparison<T> Comparison { get; set; }

        public void Add(T value)
        {
            list.Add(value);
            Position = list.Count - 1;
        }

        public void Remove()
        {
            int i = Position;
            if (i >= 0 && i < list.Count) list.RemoveAt(i);
        }

        public void Remove(T value)
        {
            list.Remove(value);
        }

        public void ClearSelection()
        {
            Grid.ClearSelection();
        }

        public void Refresh()
        {
            for (int i = 0; i < list.Count; i++) list.ResetItem(i);
        }

        /// <summary>
        /// Whether the two are the same item: by Comparison when there is one.
        /// </summary>
        protected bool IsSame(T x, T y)
        {
            return Comparison != null ? Comparison(x, y) == 0 : Equals(x, y);
        }

        private List<int> SelectedIndexes()
        {
            List<int> rows = new List<int>();
            foreach (DataGridViewRow row in Grid.SelectedRows)
                if (!rows.Contains(row.Index)) rows.Add(row.Index);
            foreach (DataGridViewCell cell in Grid.SelectedCells)
                if (!rows.Contains(cell.RowIndex)) rows.Add(cell.RowIndex);
            rows.RemoveAll(i => i < 0 || i >= list.Count);
            rows.Sort();
            return rows;
        }

        private void RestoreLayout()
        {
            if (string.IsNullOrEmpty(DataSourceName)) return;
            restoring = true;
            foreach (string pair in config.ReadString(LayoutSection, DataSourceName, "").Split(';'))
            {
                string[] kv = pair.Split('=');
                int width;
                if (kv.Length == 2 && Grid.Columns.Contains(kv[0]) && int.TryParse(kv[1], out width) && width > 0)
                    Grid.Columns[kv[0]].Width = width;
            }
            restoring = false;
        }

        private void SaveLayout()
        {
            if (restoring || string.IsNullOrEmpty(DataSourceName)) return;
            List<string> pairs = new List<string>();
            foreach (DataGridViewColumn column in Grid.Columns) pairs.Add(column.Name + "=" + column.Width);
            config.WriteString(LayoutSection, DataSourceName, string.Join(";", pairs.ToArray()));
        }

        private void ExportToExcel()
        {
            string file = ExIO.GetSaveFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", DataSourceName);
            if (string.IsNullOrEmpty(file)) return;
            KeyText<bool> ret = bindToExcel.DataTableToExcel(ToDataTable(), file);
            if (ret.Key) ExUI.ShowInfo("已导出: " + file);
            else ExUI.ShowErrInfo("导出失败, 信息: " + ret.Text);
        }

        /// <summary>
        /// The visible columns, in display order, with the rows' shown texts.
        /// </summary>
        private DataTable ToDataTable()
        {
            DataTable table = new DataTable("Sheet1");
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in Grid.Columns)
                if (column.Visible) columns.Add(column);
            columns.Sort((x, y) => x.DisplayIndex - y.DisplayIndex);
            foreach (DataGridViewColumn column in columns) table.Columns.Add(column.HeaderText);
            foreach (DataGridViewRow row in Grid.Rows)
            {
                if (row.IsNewRow) continue;
                object[] values = new object[columns.Count];
                for (int j = 0; j < columns.Count; j++) values[j] = Convert.ToString(row.Cells[columns[j].Index].FormattedValue);
                table.Rows.Add(values);
            }
            return table;
        }
    }

    /// <summary>
    /// A GridViewBind whose first column is a check box: the checked rows are the selection.
    /// </summary>
    public class GridCheckBind<T> : GridViewBind<T>
    {
        private readonly DataGridViewCheckBoxColumn checkColumn = new DataGridViewCheckBoxColumn { Name = "Checked", HeaderText = "", Width = 30 };

        public GridCheckBind(DataGridView grid, IConfig config, IBindToExcel bindToExcel) : base(grid, config, bindToExcel)
        {
            foreach (DataGridViewColumn column in grid.Columns) column.ReadOnly = true;
            grid.Columns.Insert(0, checkColumn);
            grid.CurrentCellDirtyStateChanged += (s, e) => { if (grid.IsCurrentCellDirty) grid.CommitEdit(DataGridViewDataErrorContexts.Commit); };
        }

        /// <summary>
        /// The checked items, in row order. Set: checks the rows that hold one of the values.
        /// </summary>
        public new IList<T> SelectedObjects
        {
            get
            {
                List<T> values = new List<T>();
                for (int i = 0; i < Count; i++)
                    if (IsChecked(i)) values.Add(DataSource[i]);
                return values;
            }
            set
            {
                for (int i = 0; i < Count; i++)
                {
                    bool on = false;
                    if (value != null)
                        foreach (T item in value) on = on || IsSame(item, DataSource[i]);
                    Grid.Rows[i].Cells[checkColumn.Index].Value = on;
                }
            }
        }

        /// <summary>
        /// Whether the current row is checked.
        /// </summary>
        public bool CurrentSelected
        {
            get { return Position >= 0 && IsChecked(Position); }
            set { if (Position >= 0) Grid.Rows[Position].Cells[checkColumn.Index].Value = value; }
        }

        private bool IsChecked(int row)
        {
            return Equals(Grid.Rows[row].Cells[checkColumn.Index].Value, true);
        }
    }
}
