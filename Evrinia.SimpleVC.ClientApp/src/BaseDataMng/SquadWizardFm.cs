/*
 * Lists the solution's grades, followed by those of twelve usual grade names the solution lacks,
 * and creates classes for each checked name when the form closes with OK. A checked name with no
 * grade of that name in the solution first gets a new grade. Then CountNud classes are tried for
 * that grade: each is skipped when IsExist reports it and counted when Add returns it. Only
 * classes, not new grades, enter the count shown at the end.
 */
namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using TorsaRen.Extend;
    using TorsaRen.Extend.ControlEx;
    using Evrinia.K12EM.UICommon;
    using Evrinia.SimpleVC.Model;

    /// <summary>
    /// Adds classes "初一(1)班"… to the checked grades, the grades too where they are new.
    /// </summary>
    public class SquadWizardFm : Form
    {
        private CheckedListBox GradeList;
        private Panel panel1;
        private Label label1;
        private NumericUpDown CountNud;
        private Button OkBtn;
        private Button CancelBtn;

        public SquadWizardFm()
        {
            this.InitializeComponent();
            // The solution's grades first, then the usual ones it lacks.
            foreach (EnVCGrade grade in WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.GradeMng.ListGrade())
                this.GradeList.Items.Add(grade.Name);
            foreach (string name in new string[] { "一年级", "二年级", "三年级", "四年级", "五年级", "六年级", "初一", "初二", "初三", "高一", "高二", "高三" })
            {
                // Contains compares the names as strings, so a usual name that the solution
                // already has is not listed twice.
                if (!this.GradeList.Items.Contains(name)) this.GradeList.Items.Add(name);
            }
        }

        private void SquadWizardFm_Load(object sender, EventArgs e)
        {
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void SquadWizardFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK) return;

            IGradeMng_Client gradeMng = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.GradeMng;
            ISquadMng_Client squadMng = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.SquadMng;
            long solutionId = WinFmApp.BizLogic.ScheduleDesign.NowSolution.AutoId;
            // The existing grades are read once and keyed by name, so each checked name is matched
            // without another call.
            Dictionary<string, EnVCGrade> grades = SGLinq.ToDictionary<string, EnVCGrade>(gradeMng.ListGrade(), x => x.Name);
            int count = 0;
            foreach (string name in this.GradeList.CheckedItems)
            {
                EnVCGrade grade;
                if (!grades.TryGetValue(name, out grade))
                {
                    grade = gradeMng.Add(new EnVCGrade { SolutionId = solutionId, Name = name }).Key;
                    // If the new grade cannot be added, none of its classes are tried.
                    if (grade == null) continue;
                }
                // Classes whose name is taken are skipped.
                for (int i = 1; i <= this.CountNud.Value; i++)
                {
                    // With grade 初一 and CountNud at 3, the names are 初一(1)班 to 初一(3)班 and the
                    // short names are 1班 to 3班.
                    EnVCSquad squad = new EnVCSquad { SolutionId = solutionId, GradeId = grade.AutoId, Name = name + "(" + i + ")班", ShortName = i + "班" };
                    if (squadMng.IsExist(squad)) continue;
                    if (squadMng.Add(squad).Key != null) count++;
                }
            }
            ExUI.ShowInfo("成功增加班级数据 " + count + "条");
        }

        private void InitializeComponent()
        {
            this.GradeList = new CheckedListBox();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.CountNud = new NumericUpDown();
            this.CancelBtn = new Button();
            this.OkBtn = new Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.CountNud).BeginInit();
            base.SuspendLayout();
            this.GradeList.CheckOnClick = true;
            this.GradeList.Dock = DockStyle.Fill;
            this.GradeList.Name = "GradeList";
            this.GradeList.TabIndex = 0;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.CountNud);
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Size = new Size(348, 66);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(10, 28);
            this.label1.Text = "每年级班数：";
            this.CountNud.Location = new Point(88, 24);
            this.CountNud.Maximum = 40;
            this.CountNud.Minimum = 1;
            this.CountNud.Name = "CountNud";
            this.CountNud.Size = new Size(50, 21);
            this.CountNud.TabIndex = 1;
            this.CountNud.Value = 6;
            this.CancelBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.CancelBtn.DialogResult = DialogResult.Cancel;
            this.CancelBtn.Location = new Point(260, 23);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new Size(75, 23);
            this.CancelBtn.TabIndex = 3;
            this.CancelBtn.Text = "取消";
            this.OkBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.OkBtn.DialogResult = DialogResult.OK;
            this.OkBtn.Location = new Point(170, 23);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new Size(75, 23);
            this.OkBtn.TabIndex = 2;
            this.OkBtn.Text = "确定";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(354, 383);
            base.Controls.Add(this.GradeList);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "SquadWizardFm";
            base.Padding = new Padding(3);
            this.Text = "向导－添加班级";
            base.FormClosing += new FormClosingEventHandler(this.SquadWizardFm_FormClosing);
            base.Load += new EventHandler(this.SquadWizardFm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.CountNud).EndInit();
            base.ResumeLayout(false);
        }
    }
}
