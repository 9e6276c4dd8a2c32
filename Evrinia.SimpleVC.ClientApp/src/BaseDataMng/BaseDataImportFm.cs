/*
 * Asks for an Excel file, reads its class, teacher, course and room sheets in one call, and passes
 * each sheet's rows to the matching BaseDataComm import. Each import's result text becomes one
 * line of InfoLab, in the order classes, teachers, courses, rooms. A read failure, whether thrown
 * or returned, ends the click with an error box before any import runs.
 */
namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using TorsaRen.Extend;
    using TorsaRen.Extend.ControlEx;
    using TorsaRen.ExcelImportExport;
    using Evrinia.K12EM.UICommon;

    /// <summary>
    /// Reads a file as BaseDataExportFm writes it, sheets 班级, 教师, 课程 and 场地, and adds or
    /// updates each row by name through BaseDataComm.
    /// </summary>
    public class BaseDataImportFm : Form
    {
        private ToolStrip MainTs;
        private ToolStripButton ImportTs;
        private Label InfoLab;

        public BaseDataImportFm()
        {
            this.InitializeComponent();
        }

        private void BaseDataImportFm_Load(object sender, EventArgs e)
        {
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void ImportTs_Click(object sender, EventArgs e)
        {
            // A null or empty path from the dialog ends the click before anything is read.
            string file = ExIO.GetOpenFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", "", "");
            if (string.IsNullOrEmpty(file)) return;

            IExcelImportExport excel = WinFmApp.ExcelImportExport;
            KeyText<IList<IList>> read;
            try
            {
                // FindTList below can find lists only for the four row types named here.
                read = excel.ImportHeterogeneity(file, new Type[] { typeof(EtpSquad), typeof(EtpTeacher), typeof(EtpCourse), typeof(EtpClassroom) });
            }
            catch (Exception err)
            {
                // The sheets are read through Jet OLE DB, which fails where it is missing.
                read = new KeyText<IList<IList>>(null, err.Message);
            }
            // Key is null both when the library reports a failure and when the catch above built
            // the result, and in both cases Text holds the reason.
            if (read.Key == null)
            {
                ExUI.ShowErrInfo("导入基础数据失败，信息：" + read.Text);
                return;
            }

            // The closing message box is shown whatever these four result texts say.
            this.InfoLab.Text = string.Concat(
                "班级：", BaseDataComm.ImportSquad(excel.FindTList<EtpSquad>(read.Key)).Text, "\r\n",
                "教师：", BaseDataComm.ImportTeacher(excel.FindTList<EtpTeacher>(read.Key)).Text, "\r\n",
                "课程：", BaseDataComm.ImportCourse(excel.FindTList<EtpCourse>(read.Key)).Text, "\r\n",
                "场地：", BaseDataComm.ImportClassroom(excel.FindTList<EtpClassroom>(read.Key)).Text);
            ExUI.ShowInfo("成功导入基础数据，文件：" + file);
        }

        private void InitializeComponent()
        {
            this.MainTs = new ToolStrip();
            this.ImportTs = new ToolStripButton();
            this.InfoLab = new Label();
            this.MainTs.SuspendLayout();
            base.SuspendLayout();
            this.MainTs.Items.Add(this.ImportTs);
            this.MainTs.Name = "MainTs";
            this.MainTs.TabIndex = 0;
            this.ImportTs.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ImportTs.Name = "ImportTs";
            this.ImportTs.Text = "导入Excel";
            this.ImportTs.Click += new EventHandler(this.ImportTs_Click);
            this.InfoLab.Dock = DockStyle.Fill;
            this.InfoLab.Name = "InfoLab";
            this.InfoLab.Padding = new Padding(10);
            this.InfoLab.Text = "导入的Excel文件与“基础数据导出”的格式相同：工作表 班级、教师、课程、场地。\r\n名称已有的数据被更新，其余的新增。";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(480, 240);
            base.Controls.Add(this.InfoLab);
            base.Controls.Add(this.MainTs);
            base.MinimizeBox = false;
            base.Name = "BaseDataImportFm";
            this.Text = "基础数据导入";
            base.Load += new EventHandler(this.BaseDataImportFm_Load);
            this.MainTs.ResumeLayout(false);
            this.MainTs.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
