/*
 * Tests the WinForms grid binds, form-bounds memory, the shadow button group, a combo filter
 * control and the MDI child helper on real controls placed on shown forms. GridRow and IGridRow
 * carry the column attributes that the binds turn into grid columns. MemConfig keeps settings in a
 * dictionary, so a width or bounds saved through one form can be read back by a later form sharing
 * the same instance. Each test builds its own forms and config, so no state carries between tests.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.Config;
using TorsaRen.Framework.Criterion;
using TorsaRen.Framework.GridBind;
using TorsaRen.Framework.GridBind.WinForm;
using Xunit;

namespace SimpleVC.Tests
{
    /// <summary>
    /// Declares a single column, so a bind over this interface must show only that column and not
    /// the extra properties of GridRow.
    /// </summary>
    public interface IGridRow
    {
        [GridBindColumn(Title = "名称")]
        string Name { get; }
    }

    public class GridRow : IGridRow
    {
        /// <summary>
        /// Sequence 2 puts Name after Id, whose Sequence is 1; 120 is the width expected when
        /// config has no stored width for the data source.
        /// </summary>
        [GridBindColumn(Title = "名称", Sequence = 2, Width = 120)]
        public string Name { get; set; }

        [GridBindColumn(Title = "编号", Sequence = 1)]
        public long Id { get; set; }

        /// <summary>
        /// Shown only by the bind built with scene id 1, giving three columns; the bind built
        /// without a scene id shows two.
        /// </summary>
        [GridBindBizScene(Title = "检查", BizSceneId = 1, Sequence = 3)]
        public string Check { get; set; }

        /// <summary>
        /// Has no attribute and never becomes a column, so it is absent from both column counts.
        /// </summary>
        public string Hidden { get; set; }
    }

    /// <summary>
    /// The WinForms part of the framework on real controls (run under Xvfb).
    /// </summary>
    public class WinFormsFrameworkTests
    {
        private class MemConfig : IConfig
        {
            /// <summary>
            /// Keys are the section and key joined by a slash.
            /// </summary>
            private readonly Dictionary<string, string> items = new Dictionary<string, string>();
            public string ReadString(string section, string key, string defaultValue)
            {
                string value;
                // A key never written yields the caller's default, which is how a first bind falls
                // back to the attribute width.
                return items.TryGetValue(section + "/" + key, out value) ? value : defaultValue;
            }
            public void WriteString(string section, string key, string value) { items[section + "/" + key] = value; }
        }

        private static DataGridView ShownGrid(Form fm)
        {
            // Without the new-row line, grid row indexes match list indexes; full-row selection
            // lets setting Position select the whole row.
            DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            fm.Controls.Add(grid);
            // The grid sits on a shown form before binding; the unshown grid at the end of the
            // first test is checked only for its columns.
            fm.Show();
            return grid;
        }

        private static List<GridRow> Rows()
        {
            return new List<GridRow> { new GridRow { Id = 1, Name = "一" }, new GridRow { Id = 2, Name = "二" }, new GridRow { Id = 3, Name = "三" } };
        }

        /// <summary>
        /// Zero means the same row, e.g. ids 3 and 3 give 0 while 3 and 1 give 2; the test ids are
        /// small, so the cast cannot overflow.
        /// </summary>
        private static int SameId(GridRow x, GridRow y) { return (int)(x.Id - y.Id); }

        [Fact]
        public void GridViewBindShowsAttributedColumnsAndEditsRows()
        {
            using (Form fm = new Form())
            {
                DataGridView grid = ShownGrid(fm);
                IGridViewBind<GridRow> bind = new GridViewBind<GridRow>(grid, new MemConfig(), null, 1);
                Assert.Equal(new[] { "编号", "名称", "检查" }, new[] { grid.Columns[0].HeaderText, grid.Columns[1].HeaderText, grid.Columns[2].HeaderText });
                Assert.Equal(3, grid.Columns.Count);
                Assert.Equal(120, grid.Columns["Name"].Width);

                List<GridRow> rows = Rows();
                bind.Binding(rows);
                Assert.Equal("二", grid.Rows[1].Cells["Name"].Value);
                bind.Position = 1;
                Assert.Same(rows[1], bind.Current);
                Assert.Same(rows[1], bind.CurrentSelect);
                Assert.True(bind.IsOnlyOneSelect);
                // One row is selected, so Remove runs once; the bind drops to 2 rows while the
                // caller's list keeps 3, so the bind holds its own list.
                foreach (GridRow row in bind.SelectedObjects) bind.Remove();
                Assert.Equal(2, bind.Count);
                Assert.Equal(3, rows.Count);

                // The added row becomes Current.
                bind.Add(new GridRow { Id = 4, Name = "四" });
                Assert.Equal("四", bind.Current.Name);
                // With no Comparison set, assigning Current replaces the row at the current
                // position, which is index 2 after the earlier removal.
                bind.Current = new GridRow { Id = 4, Name = "肆" };
                Assert.Equal("肆", grid.Rows[2].Cells["Name"].Value);

                // With a Comparison, assigning Current finds the matching row and selects it, so
                // Current gives back the original rows[0] rather than the new object.
                bind.Comparison = SameId;
                bind.Current = new GridRow { Id = 1 };
                Assert.Same(rows[0], bind.Current);
                bind.ClearSelection();
                Assert.Null(bind.CurrentSelect);
                Assert.False(bind.HasSelected);
                // Setting Position selects a single row again after ClearSelection.
                bind.Position = 0;
                Assert.True(bind.IsOnlyOneSelect);

                DataGridView noScene = new DataGridView();
                new GridViewBind<GridRow>(noScene, new MemConfig(), null);
                Assert.Equal(2, noScene.Columns.Count);
            }
        }

        [Fact]
        public void GridViewBindKeepsColumnWidthsPerDataSourceName()
        {
            MemConfig config = new MemConfig();
            using (Form fm = new Form())
            {
                DataGridView grid = ShownGrid(fm);
                new GridViewBind<GridRow>(grid, config, null).Binding(Rows(), "sln_年级");
                // The width set here is what the second form must read back from the shared config
                // under this data source name.
                grid.Columns["Name"].Width = 222;
            }
            using (Form fm = new Form())
            {
                DataGridView grid = ShownGrid(fm);
                GridViewBind<GridRow> bind = new GridViewBind<GridRow>(grid, config, null);
                // An unseen name has no stored width, so the attribute width of 120 applies;
                // binding again under the first name restores 222.
                bind.Binding(Rows(), "other");
                Assert.Equal(120, grid.Columns["Name"].Width);
                bind.Binding(Rows(), "sln_年级");
                Assert.Equal(222, grid.Columns["Name"].Width);
            }
        }

        [Fact]
        public void GridViewBindOfInterfaceShowsItsColumns()
        {
            using (Form fm = new Form())
            {
                DataGridView grid = ShownGrid(fm);
                GridViewBind<IGridRow> bind = new GridViewBind<IGridRow>(grid, new MemConfig(), null);
                bind.Binding(new List<IGridRow>(Rows()));
                Assert.Single(grid.Columns);
                Assert.Equal("三", grid.Rows[2].Cells[0].Value);
            }
        }

        [Fact]
        public void GridCheckBindSelectsByComparison()
        {
            using (Form fm = new Form())
            {
                GridCheckBind<GridRow> bind = new GridCheckBind<GridRow>(ShownGrid(fm), new MemConfig(), null);
                bind.Comparison = SameId;
                List<GridRow> rows = Rows();
                bind.Binding(rows, "c");
                // Matching goes through Comparison, and the result follows grid order: ids 3 and 1
                // give rows[0] and rows[2].
                bind.SelectedObjects = new List<GridRow> { new GridRow { Id = 3 }, new GridRow { Id = 1 } };
                Assert.Equal(new[] { rows[0], rows[2] }, bind.SelectedObjects);
                // Row 1 has id 2, which was not in the selection; checking it raises the count
                // from 2 to 3.
                bind.Position = 1;
                Assert.False(bind.CurrentSelected);
                bind.CurrentSelected = true;
                Assert.Equal(3, bind.SelectedObjects.Count);
            }
        }

        [Fact]
        public void FormMemoryRestoresAMovedForm()
        {
            MemConfig config = new MemConfig();
            using (Form fm = new Form { Name = "MemFm" })
            {
                fm.Show();
                // Attached after Show, so the bounds set next and the close are what config ends
                // up holding under this form.
                new FormMemoryImpl(fm, config, "FormRem");
                fm.Bounds = new Rectangle(40, 50, 320, 240);
                fm.Close();
            }
            using (Form fm = new Form { Name = "MemFm" })
            {
                // Attached in Load, before the form appears, so the restored bounds are in place
                // once Show returns.
                fm.Load += (s, e) => new FormMemoryImpl(fm, config, "FormRem");
                fm.Show();
                Assert.Equal(new Rectangle(40, 50, 320, 240), fm.Bounds);
            }
        }

        [Fact]
        public void ShadowButtonGroupGivesTheCaptionBeforeTheAmpersand()
        {
            using (Form fm = new Form())
            {
                ShadowButtonGroup group = new ShadowButtonGroup { Text = "课务安排", Size = new Size(400, 200) };
                // Only the text before the ampersand is expected in ItemClick, so the handler
                // receives the item's caption.
                group.Items.Add("年级课务安排&全年级一致的正课");
                group.Items.Add("安排教师");
                string clicked = null;
                group.ItemClick += (s, e) => clicked = e.Value;
                fm.Controls.Add(group);
                fm.Show();
                foreach (Control c in group.Controls)
                    if (c.Text.StartsWith("年级")) ((Button)c).PerformClick();
                Assert.Equal("年级课务安排", clicked);
                foreach (Control c in group.Controls)
                    if (c.Text == "课务安排") ((Button)c).PerformClick();
                Assert.Equal("年级课务安排", clicked);
            }
        }

        [Fact]
        public void WhereCtlLoadsItemsAndEnablesOnChoice()
        {
            using (Form fm = new Form())
            {
                // Items come from the LoadItems handler as key and text pairs.
                WhereCtlCodeIntCb where = new WhereCtlCodeIntCb { BindProperty = "GradeId", Text = "年级：" };
                where.LoadItems += (s, e) => { e.Value.Add(new KeyText<long>(5, "初一")); e.Value.Add(new KeyText<long>(7, "初二")); };
                int changes = 0;
                where.WhereChanged += (s, e) => changes++;
                fm.Controls.Add(where);
                fm.Show();
                // No item is chosen yet, so the condition is off.
                Assert.False(where.WhereAtom.Enabled);
                ComboBox combo = null;
                // Keeps the last ComboBox among the child controls.
                foreach (Control c in where.Controls) combo = c as ComboBox ?? combo;
                // Index 1 is the item with key 7, which becomes CompareValue, turns the condition
                // on and raises WhereChanged.
                combo.SelectedIndex = 1;
                Assert.True(where.WhereAtom.Enabled);
                Assert.Equal(7, where.WhereAtom.CompareValue);
                Assert.True(changes > 0);
            }
        }

        [Fact]
        public void SinglerMdiChildIsCreatedOnceAndReused()
        {
            using (Form main = new Form { IsMdiContainer = true })
            {
                main.Show();
                Form first = ExWinFm.GetSinglerMdiChildFm(main, typeof(Form));
                // The extension form with a type argument returns the instance made by the first
                // call, and the container still has one MDI child.
                Form again = main.GetSinglerMdiChildFm<Form>();
                Assert.Same(first, again);
                Assert.Single(main.MdiChildren);
                // Called on the child itself with false, the helper still returns that same form.
                Assert.Same(first, first.GetSinglerMdiChildFm(typeof(Form), false));
            }
        }
    }
}
