/*
 * Dialog for adding or changing one special lesson. The constructor lays the inputs out top to
 * bottom through AddInput. OnLoad fills them from Value, or from a new lesson with one weekly
 * lesson, and the three choosers replace the Squads, Teachers and Classrooms lists. When the
 * dialog closes with OK, GetValue builds a copy with those lists written into fixed id slots.
 * OnFormClosing sends that copy to the lesson manager and raises AfterAddValue or AfterModityValue
 * only when it is accepted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.ClientApp.BaseDataSelect;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// Edits one special lesson (kind, course or 自习, weekly and double counts, up to 6 classes, 4
    /// teachers and 4 rooms, remark); OK stores it and tells the list through the events.
    /// </summary>
    public class SpecialLsnEditFm : Form
    {
        private readonly ComboBox KindCb = new ComboBox { Name = "KindCb", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox CourseCb = new ComboBox { Name = "CourseCb", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NumericUpDown LessonActCountNud = new NumericUpDown { Name = "LessonActCountNud" };
        private readonly NumericUpDown DblLessonActCountNud = new NumericUpDown { Name = "DblLessonActCountNud" };
        private readonly TextBox SquadsTb = new TextBox { Name = "SquadsTb", ReadOnly = true };
        private readonly TextBox TeachersTb = new TextBox { Name = "TeachersTb", ReadOnly = true };
        private readonly TextBox ClassroomsTb = new TextBox { Name = "ClassroomsTb", ReadOnly = true };
        private readonly TextBox RemarkTb = new TextBox { Name = "RemarkTb" };
        private readonly Panel panel1 = new Panel();
        protected readonly Button OkBtn = new Button();
        protected readonly Button CancelBtn = new Button();
        /// <summary>
        /// Entities chosen for the lesson, in slot order; filled in OnLoad, replaced by the
        /// choosers and copied into the id slots by GetValue.
        /// </summary>
        private IList<EnVCSquad> Squads;
        private IList<EnVCTeacher> Teachers;
        private IList<EnVCClassroom> Classrooms;
        /// <summary>
        /// Top of the next input row. Each AddInput moves it down 30, so the eight inputs leave it
        /// at 260 and the client height is 260 + 10 + 53 = 323.
        /// </summary>
        private int nextTop = 20;

        public SpecialLsnEditFm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The lesson edited; null adds a new one.
        /// </summary>
        public EnVCSquadLesson Value { get; set; }

        /// <summary>
        /// Raised only after the manager has accepted the lesson, from OnFormClosing.
        /// </summary>
        public event EventHandler<EventArgs<EnVCSquadLesson>> AfterAddValue;
        public event EventHandler<EventArgs<EnVCSquadLesson>> AfterModityValue;

        private void InitializeComponent()
        {
            panel1.SuspendLayout();
            SuspendLayout();
            AddInput("课务类型：", KindCb, null);
            AddInput("课程：", CourseCb, null);
            AddInput("课节数：", LessonActCountNud, null);
            AddInput("连堂次数：", DblLessonActCountNud, null);
            AddInput("班级(至多6)：", SquadsTb, SquadsBtn_Click);
            AddInput("教师(至多4)：", TeachersTb, TeachersBtn_Click);
            AddInput("场地(至多4)：", ClassroomsTb, ClassroomsBtn_Click);
            AddInput("备注：", RemarkTb, null);
            OkBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            OkBtn.DialogResult = DialogResult.OK;
            OkBtn.Location = new Point(232, 18);
            OkBtn.Name = "OkBtn";
            OkBtn.Size = new Size(66, 23);
            OkBtn.Text = "确定";
            CancelBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            CancelBtn.DialogResult = DialogResult.Cancel;
            CancelBtn.Location = new Point(304, 18);
            CancelBtn.Name = "CancelBtn";
            CancelBtn.Size = new Size(66, 23);
            CancelBtn.Text = "取消";
            panel1.Controls.Add(OkBtn);
            panel1.Controls.Add(CancelBtn);
            panel1.Dock = DockStyle.Bottom;
            panel1.Size = new Size(400, 53);
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(400, nextTop + 10 + panel1.Height);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SpecialLsnEditFm";
            Text = "特殊课务";
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// A labelled input below the previous one; with a chooser, a "..." button beside it.
        /// </summary>
        private void AddInput(string label, Control input, EventHandler choose)
        {
            Controls.Add(new Label { AutoSize = true, Location = new Point(30, nextTop + 4), Text = label });
            input.Location = new Point(115, nextTop);
            // Inputs with a chooser are narrowed so the button fits: 115 + 219 = 334 leaves room
            // for the 30-wide button at 340, which ends at 370 like the full-width inputs (115 +
            // 255).
            input.Size = new Size(choose == null ? 255 : 219, 21);
            // Taken before the input is added, from a count that includes the labels, so tab order
            // rises with the order of AddInput calls.
            input.TabIndex = Controls.Count;
            Controls.Add(input);
            if (choose != null)
            {
                // The button's name follows the input's, e.g. SquadsTb gives SquadsBtn.
                Button button = new Button { Name = input.Name.Replace("Tb", "Btn"), Text = "...", Location = new Point(340, nextTop - 1), Size = new Size(30, 23) };
                button.Click += choose;
                Controls.Add(button);
            }
            nextTop += 30;
        }

        protected override void OnLoad(EventArgs e)
        {
            IDataProviderBaseData dp = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
            // KindCb must hold KeyText<LessonKind> items, since GetValue casts the selected item
            // back to that type.
            KindCb.Items.AddRange(ExEnum.ListDescription(new LessonKind[1]).ToArray());
            // 自习 is the first item, with course id 0, ahead of the real courses.
            CourseCb.Items.Add(new KeyText<long>(0, "自习"));
            foreach (EnVCCourse course in dp.ListCourse()) CourseCb.Items.Add(new KeyText<long>(course.AutoId, course.Name));
            EnVCSquadLesson value = Value ?? new EnVCSquadLesson { LessonActCount = 1 };
            KindCb.SelectedIndex = ExComboBox.FindKeyTextItem(KindCb.Items, value.LessonKind);
            // A negative find result falls back to the first item, so a course id not in the list
            // shows as 自习.
            CourseCb.SelectedIndex = Math.Max(0, ExComboBox.FindKeyTextItem(CourseCb.Items, value.CourseId));
            LessonActCountNud.Value = value.LessonActCount;
            DblLessonActCountNud.Value = value.DblLessonActCount;
            RemarkTb.Text = value.Remark;
            // Slot ids become entities so ShowNames can list their names and the choosers can
            // start from the current choice.
            Squads = value.EachSquadId().Select(dp.TryGetSquad).ToList();
            Teachers = value.EachTeacherId().Select(dp.TryGetTeacher).ToList();
            Classrooms = value.EachClassroomId().Select(dp.TryGetClassroom).ToList();
            ShowNames();
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            base.OnLoad(e);
        }

        private void ShowNames()
        {
            SquadsTb.Text = ExString.Combination(",", Squads.Select(x => x.Name).ToList());
            TeachersTb.Text = ExString.Combination(",", Teachers.Select(x => x.Name).ToList());
            ClassroomsTb.Text = ExString.Combination(",", Classrooms.Select(x => x.Name).ToList());
        }

        private void SquadsBtn_Click(object sender, EventArgs e)
        {
            // A null result from the chooser keeps the earlier choice; 6 is passed as the limit.
            Squads = BaseDataSelectCommon.SelectSquads("选择班级", Squads, 6) ?? Squads;
            ShowNames();
        }

        private void TeachersBtn_Click(object sender, EventArgs e)
        {
            // Looks up the course now selected in CourseCb by its id and hands it to the teacher
            // chooser.
            EnVCCourse course = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider.TryGetCourse(((KeyText<long>)CourseCb.SelectedItem).Key);
            Teachers = BaseDataSelectCommon.SelectTeaches("选择教师", course, Teachers, 4) ?? Teachers;
            ShowNames();
        }

        private void ClassroomsBtn_Click(object sender, EventArgs e)
        {
            Classrooms = BaseDataSelectCommon.SelectClassroomes("选择场地", Classrooms, 4) ?? Classrooms;
            ShowNames();
        }

        /// <summary>
        /// The lesson as entered; slots are filled from the first on.
        /// </summary>
        private EnVCSquadLesson GetValue()
        {
            // Works on a clone, so Value stays as it was while the manager may still refuse the
            // change.
            EnVCSquadLesson value = Value == null ? new EnVCSquadLesson() : Value.Clone();
            value.SolutionId = WinFmApp.BizLogic.ScheduleDesign.NowSolution.AutoId;
            value.LessonKind = ((KeyText<LessonKind>)KindCb.SelectedItem).Key;
            value.CourseId = ((KeyText<long>)CourseCb.SelectedItem).Key;
            value.LessonActCount = (int)LessonActCountNud.Value;
            value.DblLessonActCount = (int)DblLessonActCountNud.Value;
            value.Remark = RemarkTb.Text;
            // Arrays sized to the slots start at 0, so unused slots are cleared: two chosen
            // classes fill Squad1Id and Squad2Id and set Squad3Id to Squad6Id to 0.
            long[] squads = new long[6], teachers = new long[4], classrooms = new long[4];
            for (int i = 0; i < Squads.Count; i++) squads[i] = Squads[i].AutoId;
            for (int i = 0; i < Teachers.Count; i++) teachers[i] = Teachers[i].AutoId;
            for (int i = 0; i < Classrooms.Count; i++) classrooms[i] = Classrooms[i].AutoId;
            value.Squad1Id = squads[0]; value.Squad2Id = squads[1]; value.Squad3Id = squads[2];
            value.Squad4Id = squads[3]; value.Squad5Id = squads[4]; value.Squad6Id = squads[5];
            value.Teacher1Id = teachers[0]; value.Teacher2Id = teachers[1]; value.Teacher3Id = teachers[2]; value.Teacher4Id = teachers[3];
            value.Classroom1Id = classrooms[0]; value.Classroom2Id = classrooms[1]; value.Classroom3Id = classrooms[2]; value.Classroom4Id = classrooms[3];
            return value;
        }

        /// <summary>
        /// OK stores the lesson; a refusal is shown and keeps the form open with what was entered.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                EnVCSquadLesson value = GetValue();
                ILessonMng_Client mng = WinFmApp.BizLogic.ScheduleDesign.LessonMng;
                // An AutoId of 0 marks a lesson not yet stored, as when Value was null.
                if (value.AutoId == 0)
                {
                    KeyText<EnVCSquadLesson> added = mng.AddSpecialLsn(value);
                    // Listeners get the lesson the manager returns, not the one entered here.
                    if (added.Key != null) AfterAddValue?.Invoke(this, new EventArgs<EnVCSquadLesson>(added.Key));
                    else ExUI.ShowErrInfo("新增失败，信息：" + added.Text);
                    e.Cancel = added.Key == null;
                }
                else
                {
                    KeyText<bool> modified = mng.ModifySpecialLsn(value);
                    if (modified.Key) AfterModityValue?.Invoke(this, new EventArgs<EnVCSquadLesson>(value));
                    else ExUI.ShowErrInfo("修改失败，信息：" + modified.Text);
                    e.Cancel = !modified.Key;
                }
            }
            // Called after e.Cancel is set, so other FormClosing handlers see whether the form
            // stays open.
            base.OnFormClosing(e);
        }
    }
}
