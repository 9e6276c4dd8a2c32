/*
 * Lesson filter control: five text boxes, each for one name field, raise Query with a list of
 * string conditions built from the boxes that are filled in. Typing restarts a Windows Forms
 * timer, so Query fires once QuerySleep ms after the last keystroke; Enter and the button query at
 * once. The host usually passes the conditions back to Filtrate, which checks each lesson's names
 * through BaseDataProvider. That provider must be set before Filtrate runs, because Names calls it
 * for every field except self-study courses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework.Criterion;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// A filter of class lessons by parts of the names of their grade, classes, course, teachers and
    /// classrooms. Query follows the button, Enter, or a pause of QuerySleep ms after typing.
    /// </summary>
    [DefaultEvent("Query")]
    public class CommonLsnQueryUc : UserControl
    {
        /// <summary>
        /// Parallel arrays: Fields[i] names the condition field of box i and Captions[i] its label.
        /// The field names must match the cases in Names.
        /// </summary>
        private static readonly string[] Fields = { "Grade", "Squad", "Course", "Teacher", "Classroom" };
        private static readonly string[] Captions = { "年级：", "班级：", "课程：", "教师：", "场地：" };
        private readonly TextBox[] boxes = new TextBox[Fields.Length];
        private readonly Timer timer = new Timer();

        public CommonLsnQueryUc()
        {
            for (int i = 0; i < Fields.Length; i++)
            {
                // Three boxes per row, 200 px apart, rows 34 px apart; the fifth box (i = 4) lands
                // at column 1, row 1, that is (210, 46).
                Point at = new Point(10 + i % 3 * 200, 12 + i / 3 * 34);
                Controls.Add(new Label { Text = Captions[i], AutoSize = true, Location = new Point(at.X, at.Y + 4) });
                boxes[i] = new TextBox { Location = new Point(at.X + 45, at.Y), Width = 135 };
                // Restarting on every change is what delays the query until typing pauses.
                boxes[i].TextChanged += (s, e) => { timer.Stop(); timer.Start(); };
                boxes[i].KeyPress += (s, e) => { if (e.KeyChar == '\r') DoQuery(); };
                Controls.Add(boxes[i]);
            }
            Button queryBtn = new Button { Text = "查询", Location = new Point(455, 45), Size = new Size(75, 23) };
            queryBtn.Click += (s, e) => DoQuery();
            Controls.Add(queryBtn);
            // Fires one query; DoQuery stops the timer, so it does not repeat.
            timer.Tick += (s, e) => DoQuery();
            // Set through the property so that the clamp below applies.
            QuerySleep = 500;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDataProviderBaseData BaseDataProvider { get; set; }

        /// <summary>
        /// The most lessons Filtrate gives; 0 for all.
        /// </summary>
        public int MaxResults { get; set; }

        public int QuerySleep
        {
            get { return timer.Interval; }
            // A Windows Forms timer rejects intervals below 1, so 0 or a negative value becomes 1
            // ms.
            set { timer.Interval = Math.Max(1, value); }
        }

        public event EventHandler<WhereEventArgs> Query;

        /// <summary>
        /// Raises Query with a condition for each box that is filled in.
        /// </summary>
        public void DoQuery()
        {
            // Cancels any pending delayed query, so that an Enter or button query is not followed
            // by a second one from the timer.
            timer.Stop();
            WhereList where = new WhereList();
            for (int i = 0; i < Fields.Length; i++)
                if (boxes[i].Text.Trim().Length > 0) where.Add(new WhereNodeString(Fields[i], boxes[i].Text.Trim()));
            if (Query != null) Query(this, new WhereEventArgs(where));
        }

        /// <summary>
        /// The lessons that meet every condition: some name of the field contains its text.
        /// </summary>
        public IEnumerable<EnVCSquadLesson> Filtrate(IEnumerable<EnVCSquadLesson> values, WhereList where)
        {
            List<EnVCSquadLesson> list = new List<EnVCSquadLesson>();
            foreach (EnVCSquadLesson lsn in values)
            {
                // Checked before testing the next lesson, so the result never exceeds MaxResults.
                if (MaxResults > 0 && list.Count >= MaxResults) break;
                bool match = true;
                foreach (WhereNode node in where)
                {
                    WhereNodeString cond = node as WhereNodeString;
                    // Only string conditions are tested; other node types count as met.
                    if (cond == null) continue;
                    bool found = false;
                    foreach (string name in Names(lsn, cond.Field))
                        found |= name != null && name.IndexOf(cond.Value, StringComparison.OrdinalIgnoreCase) >= 0;
                    // Conditions are ANDed: one failing field drops the lesson.
                    match &= found;
                }
                if (match) list.Add(lsn);
            }
            return list;
        }

        private List<string> Names(EnVCSquadLesson lsn, string field)
        {
            List<string> names = new List<string>();
            switch (field)
            {
                case "Course":
                    EnVCCourse course = lsn.CourseId > 0 ? BaseDataProvider.TryGetCourse(lsn.CourseId) : null;
                    // A lesson with no course (id 0 or below) matches only the fixed self-study
                    // name, without a lookup.
                    if (lsn.CourseId <= 0) names.Add("自习");
                    else if (course != null) names.AddRange(new[] { course.Name, course.ShortName });
                    break;
                case "Teacher":
                    foreach (long id in lsn.EachTeacherId())
                    {
                        EnVCTeacher teacher = BaseDataProvider.TryGetTeacher(id);
                        if (teacher != null) names.Add(teacher.Name);
                    }
                    break;
                case "Classroom":
                    foreach (long id in lsn.EachClassroomId())
                    {
                        EnVCClassroom classroom = BaseDataProvider.TryGetClassroom(id);
                        if (classroom != null) names.Add(classroom.Name);
                    }
                    break;
                // Handles both Grade and Squad; a lesson with several classes adds the names of
                // each, and a class's grade is found through its GradeId.
                default:
                    foreach (long id in lsn.EachSquadId())
                    {
                        EnVCSquad squad = BaseDataProvider.TryGetSquad(id);
                        EnVCGrade grade = squad == null ? null : BaseDataProvider.TryGetGrade(squad.GradeId);
                        if (field == "Squad" && squad != null) names.AddRange(new[] { squad.Name, squad.ShortName });
                        if (field == "Grade" && grade != null) names.Add(grade.Name);
                    }
                    break;
            }
            return names;
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is not in Controls, so the base Dispose would not release it.
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
