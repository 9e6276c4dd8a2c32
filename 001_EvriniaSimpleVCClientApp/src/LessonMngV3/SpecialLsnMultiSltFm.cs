using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// A picker of special lessons, as CourseMultiSltFm: Values preselects on entry and holds the
    /// checked lessons on OK (null otherwise).
    /// </summary>
    public class SpecialLsnMultiSltFm : Form
    {
        private readonly DataGridView MainGrid = new DataGridView();
        private GridCheckBind<ViewSquadLesson> Bind;

        public SpecialLsnMultiSltFm()
        {
            Button okBtn = new Button { Name = "OkBtn", Location = new Point(532, 18), Size = new Size(66, 23), Text = "确定", DialogResult = DialogResult.OK };
            Button cancelBtn = new Button { Name = "CancelBtn", Location = new Point(604, 18), Size = new Size(66, 23), Text = "取消", DialogResult = DialogResult.Cancel };
            okBtn.Anchor = cancelBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Panel panel1 = new Panel { Dock = DockStyle.Bottom, Size = new Size(702, 53) };
            panel1.Controls.AddRange(new Control[] { okBtn, cancelBtn });
            MainGrid.AllowUserToAddRows = false;
            MainGrid.AllowUserToDeleteRows = false;
            MainGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            MainGrid.Dock = DockStyle.Fill;
            MainGrid.Name = "MainGrid";
            MainGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MainGrid.ShowEditingIcon = false;
            MainGrid.DoubleClick += (s, e) => Bind.CurrentSelected = !Bind.CurrentSelected;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(702, 376);
            Controls.Add(MainGrid);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MinimizeBox = false;
            MinimumSize = new Size(510, 400);
            Name = "SpecialLsnMultiSltFm";
            Text = "特殊课务多选";
        }

        public IList<ViewSquadLesson> Values { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            Bind = new GridCheckBind<ViewSquadLesson>(MainGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            Bind.Comparison = (x, y) => x.AutoId.CompareTo(y.AutoId);
            IDataProviderBaseData baseData = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
            List<ViewSquadLesson> list = new List<ViewSquadLesson>();
            foreach (EnVCSquadLesson lesson in WinFmApp.BizLogic.ScheduleDesign.LessonMng.ListSpecialLsnLsn())
                list.Add(new ViewSquadLesson(baseData, lesson));
            Bind.Binding(list, WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_特殊课务安排");
            if (Values != null) Bind.SelectedObjects = Values;
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            Values = DialogResult == DialogResult.OK ? Bind.SelectedObjects : null;
            base.OnFormClosing(e);
        }
    }
}
