/*
 * Shows courses with check boxes so the user can pick several, and hands the picks back through
 * Values. The caller sets Values, MaxCount and IncludeHeadTch before showing the form; Load reads
 * them, binds the course list and checks the rows in Values. Each query rebinds the grid while
 * keeping the checked courses. On closing with OK the selection is checked against MaxCount and
 * copied to Values, while any other close sets Values to null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evrinia.SimpleVC.Drawing;
using TorsaRen.Framework.GridBind.WinForm;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend.ControlEx;
using Evrinia.SimpleVC.ClientBizLogic.ScheduleDesign.BaseDataMng;
using Evrinia.K12EM.UICommon;

namespace Evrinia.SimpleVC.ClientApp.BaseDataSelect
{
    public class CourseMultiSltFm : Form
    {
        #region Constructor

        public CourseMultiSltFm()
        {
            InitializeComponent();
        }

        #endregion

        #region 属性

        /// <summary>
        /// 绑定
        /// </summary>
        GridCheckBind<EnVCCourse> Bind;

        #endregion

     
        #region Event
        // Load事件
        private void CourseMultiSltFm_Load(object sender, EventArgs e)
        {
            Bind = new GridCheckBind<EnVCCourse>(MainGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            Bind.Comparison = BaseDataSelectCommon.SlnEntityAutoIdComparison;
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            //绑定名称
            QueryUc.NameValue = BaseDataSelectCommon.LastCourseName;
            //绑定值
            List<EnVCCourse> courses = new List<EnVCCourse>(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider.ListCourse());
            // The 班主任 entry is built here rather than loaded from the course list, and is put at
            // the top.
            if (IncludeHeadTch)
                courses.Insert(0, new EnVCCourse() { Name = "班主任", ShortName = "班主任" });
            // The second argument joins the current solution name with a fixed suffix, e.g. a
            // solution named 初一 gives 初一_课程.
            Bind.Binding(courses, string.Format("{0}_课程",WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name));

            //选择值
            if (Values != null) Bind.SelectedObjects = Values;

            // The count is appended to the label text, e.g. MaxCount 3 shows 数量限制：3; a MaxCount of
            // zero or less means no limit and hides the label.
            if (MaxCount > 0) MaxCountLab.Text += MaxCount;
            else MaxCountLab.Visible = false;
           
            SetControlEnabled();
        }

        // 查询事件
        private void QueryUc_Query(object sender, QueryEventArgs e)
        {
            // The checked courses are read before rebinding because Binding replaces the rows;
            // they go first, and query results already among them, matched by AutoId, are dropped.
            // Example: A(1) checked, query returns A(1) and B(2), the grid shows A then B.
            IList<EnVCCourse> selectedObjects = Bind.SelectedObjects;
            var selectedIdList = selectedObjects.Select(x => x.AutoId);
            IList<EnVCCourse> list = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.CourseMng.Query(e.Value);
            var other = list.Where(x => !selectedIdList.Any(y => y == x.AutoId));
            Bind.Binding(selectedObjects.Union(other).ToList(), string.Format("{0}_课程", WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name));
            // Rebinding clears the check marks, so the courses read before it are checked again.
            Bind.SelectedObjects = selectedObjects;
            SetControlEnabled();
        }
        #endregion

        /// <summary>
        /// 设置控件的可操作性
        /// </summary>
        private void SetControlEnabled()
        {
        }

        private void CourseMultiSltFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With OK and more than MaxCount checked, the close is cancelled and the dialog stays
            // open so the user can uncheck some.
            if (DialogResult == DialogResult.OK
                && MaxCount > 0
                && Bind.SelectedObjects.Count > MaxCount)
            {
                ExUI.ShowErrInfo("选择数不得大于：" + MaxCount);
                e.Cancel = true;
            }
            else
            {
                // The query text is saved on every close that is not cancelled, OK or not, and put
                // back into QueryUc on the next Load.
                Values = DialogResult == DialogResult.OK ? Bind.SelectedObjects : null;
                BaseDataSelectCommon.LastCourseName = QueryUc.NameValue;
            }
           
        }

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a row flips its check mark.
            Bind.CurrentSelected = !Bind.CurrentSelected;
        }

      
     
        #region 公共属性

        /// <summary>
        /// 选择值
        /// </summary>
        public IList<EnVCCourse> Values { get; set; }

        /// <summary>
        /// 最多能选的数量(小于等于零代表不限制)
        /// </summary>
        public int MaxCount { get; set; }

        /// <summary>
        /// 包括班主任
        /// </summary>
        public bool IncludeHeadTch { get; set; }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both buttons carry a DialogResult, so either one closes the dialog through FormClosing;
        /// QueryUc auto-query is off, and Load binds ListCourse directly instead of calling
        /// DoQuery.
        /// </summary>
        private void InitializeComponent()
        {
            this.MainGrid = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.MaxCountLab = new System.Windows.Forms.Label();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.QueryUc = new Evrinia.SimpleVC.Drawing.NameQueryPanel();
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainGrid
            // 
            this.MainGrid.AllowUserToAddRows = false;
            this.MainGrid.AllowUserToDeleteRows = false;
            this.MainGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainGrid.Location = new System.Drawing.Point(0, 53);
            this.MainGrid.Name = "MainGrid";
            this.MainGrid.RowTemplate.Height = 23;
            this.MainGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.MainGrid.ShowEditingIcon = false;
            this.MainGrid.Size = new System.Drawing.Size(502, 270);
            this.MainGrid.TabIndex = 1;
            this.MainGrid.DoubleClick += new System.EventHandler(this.MainGrid_DoubleClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.MaxCountLab);
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 323);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(502, 53);
            this.panel1.TabIndex = 10;
            // 
            // MaxCountLab
            // 
            this.MaxCountLab.AutoSize = true;
            this.MaxCountLab.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MaxCountLab.ForeColor = System.Drawing.Color.Blue;
            this.MaxCountLab.Location = new System.Drawing.Point(35, 21);
            this.MaxCountLab.Name = "MaxCountLab";
            this.MaxCountLab.Size = new System.Drawing.Size(77, 14);
            this.MaxCountLab.TabIndex = 0;
            this.MaxCountLab.Text = "数量限制：";
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(404, 18);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(66, 23);
            this.CancelBtn.TabIndex = 3;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(332, 18);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(66, 23);
            this.OkBtn.TabIndex = 2;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // QueryUc
            // 
            this.QueryUc.Dock = System.Windows.Forms.DockStyle.Top;
            this.QueryUc.IsAutoDoQuery_Load = false;
            this.QueryUc.IsAutoDoQuery_TextChanged = false;
            this.QueryUc.Location = new System.Drawing.Point(0, 0);
            this.QueryUc.Name = "QueryUc";
            this.QueryUc.NameValue = "";
            this.QueryUc.Size = new System.Drawing.Size(502, 53);
            this.QueryUc.TabIndex = 0;
            this.QueryUc.Query += new System.EventHandler<Evrinia.SimpleVC.Drawing.QueryEventArgs>(this.QueryUc_Query);
            // 
            // CourseMultiSltFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 376);
            this.Controls.Add(this.MainGrid);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.QueryUc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(510, 400);
            this.Name = "CourseMultiSltFm";
            this.Text = "课程多选";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CourseMultiSltFm_FormClosing);
            this.Load += new System.EventHandler(this.CourseMultiSltFm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        protected System.Windows.Forms.DataGridView MainGrid;
        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Button CancelBtn;
        protected System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Label MaxCountLab;
        private Evrinia.SimpleVC.Drawing.NameQueryPanel QueryUc;

        #endregion
    }
}
