/*
 * Lets the user edit lesson counts per grade in a grid. Load sets up the grid binding, fills the
 * grade combo box and creates the GradeLessonMng, then binds the manager's values filtered by the
 * selected grade. Each finished edit refreshes the total label, and Save and OK are enabled only
 * while the manager reports changes. Painting checks each row and writes an error text into its
 * ErrInfo. Saving reloads and rebinds the data, and closing with unsaved changes either asks to
 * save or saves directly, keeping the form open if the save fails.
 */
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.UICommon;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// 年级课务管理
    /// </summary>
    public partial class GradeLessonMngFm : Form
    {
        public GradeLessonMngFm()
        {
            InitializeComponent();
             
        }

        private void GradeLessonMngFm_Load(object sender, EventArgs e)
        {
            GradeLessonBind = new GridViewBind<ViewGradeLesson_LsnMng>(
                GradeLessonGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel, 0);

            GradeComboBox.DataSource = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider.ListGrade();
            Mng = new GradeLessonMng();

            // Setting DataSource above can raise SelectedIndexChanged while Mng is still null,
            // which the handler ignores, so this explicit call makes the first binding.
            this.GradeComboBox_SelectedIndexChanged(null, null);

            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void GradeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Mng == null) {return;}
            // grade is null when nothing is selected; it is passed to ValuesFiltrate as is.
            EnVCGrade grade = GradeComboBox.SelectedItem as EnVCGrade;
            GradeLessonBind.Binding(
                Mng.ValuesFiltrate(grade),
                WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_年级课务安排" );
            // Called with null arguments, which it does not read, to recompute the total and the
            // button states after rebinding.
            GradeLessonGrid_CellEndEdit(null, null);
        }

        private void GradeLessonGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Negative indexes are header cells, which have no bound row.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) { return; }
            ViewGradeLesson_LsnMng viewMo = GradeLessonGrid.Rows[e.RowIndex].DataBoundItem as ViewGradeLesson_LsnMng;
            // A row is valid when both counts are non-negative and LessonActCount is at least
            // twice DblLessonActCount. For example, 5 and 2 pass because 5 >= 4, while 5 and 3
            // fail because 5 < 6.
            string errInfo = ((viewMo.LessonActCount >= 0) && (viewMo.DblLessonActCount >= 0)
                && (viewMo.LessonActCount >= viewMo.DblLessonActCount * 2)) ? null : "课时数错误";
            if (viewMo.ErrInfo != errInfo)
            {
                viewMo.ErrInfo = errInfo;
                // Styling is skipped on this pass; the repaint that follows it draws the new
                // ErrInfo text, and on that pass the values match, so the else branch colours the
                // cells.
                GradeLessonGrid.Invalidate();
            }
            else
            {
                e.CellStyle.BackColor = e.RowIndex % 2 == 1 ? DrawComm.GridStripeColor : Color.White;
                string proName = GradeLessonGrid.Columns[e.ColumnIndex].DataPropertyName;
                if (proName == "LessonActCount")
                {
                    // Rows with a nonzero lesson count get a yellow cell over the stripe colour.
                    if (viewMo.LessonActCount != 0) { e.CellStyle.BackColor = Color.FromArgb(255, 255, 192); }
                }
                else if (proName == "ErrInfo")
                {
                    e.CellStyle.ForeColor = Color.FromArgb(255, 128, 128);
                }
            }

        }

        private void GradeLessonGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int sum = 0;
            // Only the rows bound for the selected grade are summed.
            foreach (ViewGradeLesson_LsnMng viewMo in GradeLessonBind.DataSource)
            {
                sum += viewMo.LessonActCount;
            }
            LsnActSumLab.Text = "总课时： " + sum + " 节";
            this.SetControlEnabled();
        }

        private void SetControlEnabled()
        {
            bool isChanged = Mng.IsChanged;
            this.SaveBtn.Enabled = isChanged;
            this.OkBtn.Enabled = isChanged;
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            KeyText<bool> rs = Mng.Save();
            if (rs.Key)
            {
                // After a successful save, values are reloaded and the current grade is rebound,
                // which also refreshes the total and the buttons.
                Mng.LoadValues();
                GradeComboBox_SelectedIndexChanged(null, null);
            }
            else {
                ExUI.ShowErrInfo("保存失败, 信息: " + rs.Text);
            }
        }

        private void GradeLessonMngFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Moving focus off the grid and pumping messages ends any cell edit in progress before
            // IsChanged is read.
            GradeComboBox.Focus();
            Application.DoEvents();

            if (!Mng.IsChanged) {return;}
            // Only a Cancel result asks first; any other result, such as OK, saves straight away.
            // Answering No closes without saving, and answering Cancel keeps the form open.
            if (this.DialogResult == DialogResult.Cancel)
            {
                DialogResult res = ExUI.ConfirmYesNoCancel("年级课务安排已经修改,是否保存?");
                if (res != DialogResult.Yes)
                {
                    e.Cancel = (res == DialogResult.Cancel);
                    return;
                }
            }
            KeyText<bool> rs = Mng.Save();
            if (!rs.Key)
            {
                ExUI.ShowErrInfo("保存失败, 信息: " + rs.Text);
                // A failed save keeps the form open so the edits are not lost.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 错误对话框一定要处理，否则非法输入，如输入字符串在整形框
        /// 点击窗口退出会提示 "以前出现了一个或多个错误。现在继续会忽略这段信息。是否想要退出??"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GradeLessonGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            ExUI.ShowInfo("请输入正确的数据格式");
            // Cancelling keeps the cell in edit mode with the rejected input instead of committing
            // it.
            e.Cancel = true;
        }
    }
}
