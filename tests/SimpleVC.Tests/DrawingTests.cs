/*
 * Checks the timetable drawing code against a small fixed set of base data: the cell texts
 * ViewEntityBuilder makes for each kind of timetable, the names and type texts it gives entities,
 * the view options ViewStyleMng saves, printed pages, and the rule editing panel. MemConfig keeps
 * settings in a dictionary and BaseData serves fixed lists through the data provider interface.
 * Printing is checked by rendering PrintDoc pages onto bitmaps and looking for dark pixels in the
 * areas where the header, the timetable's name and single lessons should be drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Evrinia.K12EM.Model;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework.Config;
using Xunit;

namespace SimpleVC.Tests
{
    /// <summary>
    /// Timetable texts, the view style, printing and the rule panel (run under Xvfb).
    /// </summary>
    public class DrawingTests
    {
        /// <summary>
        /// Keys are "section/key"; a missing key returns the caller's default, and writing a key
        /// again replaces its value.
        /// </summary>
        private class MemConfig : IConfig
        {
            private readonly Dictionary<string, string> items = new Dictionary<string, string>();
            public string ReadString(string section, string key, string defaultValue)
            {
                string value;
                return items.TryGetValue(section + "/" + key, out value) ? value : defaultValue;
            }
            public void WriteString(string section, string key, string value) { items[section + "/" + key] = value; }
        }

        /// <summary>
        /// One grade with one class, two courses, two teachers and one classroom; each lookup
        /// returns the first item with that AutoId or null, and the List methods return the fields'
        /// own lists.
        /// </summary>
        private class BaseData : IDataProviderBaseData
        {
            public List<EnVCGrade> Grades = new List<EnVCGrade> { new EnVCGrade { AutoId = 1, Name = "初一" } };
            public List<EnVCSquad> Squads = new List<EnVCSquad> { new EnVCSquad { AutoId = 1, GradeId = 1, Name = "初一(1)班", ShortName = "一1" } };
            /// <summary>
            /// Only math has a sequence; the view entity test expects it as the lesson's Sequence.
            /// </summary>
            public List<EnVCCourse> Courses = new List<EnVCCourse>
            {
                new EnVCCourse { AutoId = 1, Name = "数学", ShortName = "数", Sequence = "2" },
                new EnVCCourse { AutoId = 2, Name = "语文", ShortName = "语" }
            };
            public List<EnVCTeacher> Teachers = new List<EnVCTeacher> { new EnVCTeacher { AutoId = 1, Name = "张老师" }, new EnVCTeacher { AutoId = 2, Name = "李老师" } };
            public List<EnVCClassroom> Classrooms = new List<EnVCClassroom> { new EnVCClassroom { AutoId = 1, Name = "实验室" } };
            public EnVCGrade TryGetGrade(long id) { return Grades.FirstOrDefault(x => x.AutoId == id); }
            public EnVCSquad TryGetSquad(long id) { return Squads.FirstOrDefault(x => x.AutoId == id); }
            public EnVCCourse TryGetCourse(long id) { return Courses.FirstOrDefault(x => x.AutoId == id); }
            public EnVCTeacher TryGetTeacher(long id) { return Teachers.FirstOrDefault(x => x.AutoId == id); }
            public EnVCClassroom TryGetClassroom(long id) { return Classrooms.FirstOrDefault(x => x.AutoId == id); }
            public IEnumerable<EnVCGrade> EachGrade() { return Grades; }
            public IEnumerable<EnVCCourse> EachCourse() { return Courses; }
            public IList<EnVCGrade> ListGrade() { return Grades; }
            public IList<EnVCSquad> ListSquad() { return Squads; }
            public IList<EnVCCourse> ListCourse() { return Courses; }
            public IList<EnVCTeacher> ListTeacher() { return Teachers; }
            public IList<EnVCClassroom> ListClassroom() { return Classrooms; }
        }

        private static readonly BaseData Data = new BaseData();
        /// <summary>
        /// Math has teacher 1 and the classroom; the tutoring lesson has teacher 2, no classroom
        /// and the SelfStudy kind, which SelfStudyCourseIsShow acts on.
        /// </summary>
        private static readonly EnVCSquadLesson MathLsn = new EnVCSquadLesson { AutoId = 1, CourseId = 1, Squad1Id = 1, Teacher1Id = 1, Classroom1Id = 1 };
        private static readonly EnVCSquadLesson TutoringLsn = new EnVCSquadLesson { AutoId = 2, CourseId = 2, Squad1Id = 1, Teacher1Id = 2, LessonKind = LessonKind.SelfStudy };

        [Fact]
        public void BuildTextShowsWhatTheCfgSaysForEachKindOfTimetable()
        {
            // With default options each kind of timetable leaves out its own entity: the class
            // view shows course and teacher, the teacher view class and course, the classroom view
            // all three, the course view class and teacher.
            var cfg = new ScheduleViewCfg();
            var math = new ViewSquadLesson(Data, MathLsn);
            Assert.Equal("数学|张老师", ViewEntityBuilder.BuildText(math, typeof(EnVCSquad), cfg, "|"));
            Assert.Equal("初一(1)班|数学", ViewEntityBuilder.BuildText(math, typeof(EnVCTeacher), cfg, "|"));
            Assert.Equal("初一(1)班|张老师|数学", ViewEntityBuilder.BuildText(math, typeof(EnVCClassroom), cfg, "|"));
            Assert.Equal("初一(1)班|张老师", ViewEntityBuilder.BuildText(math, typeof(EnVCCourse), cfg, "|"));
            // The line count matches the three parts of the classroom text.
            Assert.Equal(3, ViewEntityBuilder.GetTextLineNum(typeof(EnVCClassroom), cfg));
            // A null lesson, an empty cell, gives an empty text.
            Assert.Equal("", ViewEntityBuilder.BuildText((ViewSquadLesson)null, typeof(EnVCSquad), cfg, "|"));

            cfg.Squad_CourseIsShortName = true;
            cfg.Squad_TeacherIsShow = false;
            cfg.Teacher_SquadIsShortName = true;
            cfg.Classroom_CourseIsShow = false;
            cfg.SelfStudyCourseIsShow = false;
            // Short course name and hidden teacher leave one part, hence one line.
            Assert.Equal("数", ViewEntityBuilder.BuildText(math, typeof(EnVCSquad), cfg, "|"));
            Assert.Equal(1, ViewEntityBuilder.GetTextLineNum(typeof(EnVCSquad), cfg));
            Assert.Equal("一1|数学", ViewEntityBuilder.BuildText(math, typeof(EnVCTeacher), cfg, "|"));
            // Hiding the course for classroom timetables leaves class and teacher.
            Assert.Equal("初一(1)班|张老师", ViewEntityBuilder.BuildText(math, typeof(EnVCClassroom), cfg, "|"));
            // With SelfStudyCourseIsShow off, the self-study lesson shows the fixed text 辅导课 in
            // place of its course name 语文.
            Assert.Equal("一1|辅导课", ViewEntityBuilder.BuildText(new ViewSquadLesson(Data, TutoringLsn), typeof(EnVCTeacher), cfg, "|"));
        }

        [Fact]
        public void GetViewEntityNamesEachKindAndStandsAViewSquadLessonForItsLesson()
        {
            var room = ViewEntityBuilder.GetViewEntity(Data, Data.Classrooms[0]);
            Assert.Equal(new[] { "场地", "实验室" }, new[] { room.TheTypeText, room.Name });
            // A ViewSquadLesson is turned into an entity for its lesson: SourceEntity is the same
            // EnVCSquadLesson object, the name joins class and course names, the short name joins
            // the short names, and the sequence comes from the course.
            var lsn = ViewEntityBuilder.GetViewEntity(Data, new ViewSquadLesson(Data, MathLsn));
            Assert.Same(MathLsn, lsn.SourceEntity);
            Assert.Equal(new[] { "课务", "初一(1)班 数学", "一1 数", "2" }, new[] { lsn.TheTypeText, lsn.Name, lsn.ShortName, lsn.Sequence });
            // A grade lesson is named from its grade and course looked up by id: grade 1 and
            // course 2 give 初一 语文.
            var grade = ViewEntityBuilder.GetViewEntity(Data, new EnVCGradeLesson { GradeId = 1, CourseId = 2 });
            Assert.Equal("初一 语文", grade.Name);
            Assert.Equal("分组", ViewEntityBuilder.GetViewEntity(Data, new EnVCRuleGroup { Name = "主科" }).TheTypeText);
        }

        [Fact]
        public void ViewStyleMngKeepsTheSavedOptionsAndLetsAllFollowTheScreenStyle()
        {
            var config = new MemConfig();
            var style = new ViewStyleMng(config);
            // With AllLikeUICfg off the print options are kept apart from the screen options, so
            // hiding the teacher in print leaves UICfg unchanged.
            style.AllLikeUICfg = false;
            style.PrintCfg.Squad_TeacherIsShow = false;
            style.FontSizeCfg = 7;
            style.ColorCfg.RuleColors[0] = Color.FromArgb(1, 2, 3);
            // Colors are written by their own Write call; the reload shows they are read back from
            // the same config.
            style.ColorCfg.Write(config);
            style.SaveScheduleViewCfg();

            var again = new ViewStyleMng(config);
            Assert.False(again.PrintCfg.Squad_TeacherIsShow);
            Assert.True(again.UICfg.Squad_TeacherIsShow);
            Assert.Equal(7, again.FontSizeCfg);
            // RuleColors[0] comes back as the color for AbsRule.Forbid; colors are compared by
            // ToArgb because Color equality also compares names.
            Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), again.ColorCfg.RuleToColor(AbsRule.Forbid).ToArgb());

            // Turning AllLikeUICfg on and saving makes the next load give print options equal to
            // the screen options, so the teacher shows in print again.
            again.AllLikeUICfg = true;
            again.SaveScheduleViewCfg();
            Assert.True(new ViewStyleMng(config).PrintCfg.Squad_TeacherIsShow);
        }

        /// <summary>
        /// The inner half of the cell at the time on a page of 5 days with 4 + 4 periods (3 units
        /// of day header, 4 × 3, 1 of gap, 4 × 3), whose grid starts gridTop below the margin.
        /// </summary>
        private static Rectangle CellCore(Rectangle margin, int gridTop, int day, VcTimeDaysSection section, int order)
        {
            // For the margin used below (627 × 969) and gridTop 200: w = 627 / 6 = 104, one label
            // column plus five days; h = min(769, 627) / 28 = 22. Row 3 is the first forenoon
            // period, each period takes 3 units, and the afternoon adds 13: 12 for the four
            // forenoon periods and 1 for the gap.
            int w = margin.Width / 6, h = Math.Min(margin.Height - gridTop, margin.Width) / 28;
            int row = 3 + (section == VcTimeDaysSection.Afternoon ? 13 : 0) + 3 * (order - 1);
            // Worked: Monday forenoon 1 gives x = 100 + 104 + 26 = 230, y = 100 + 200 + 66 + 16 =
            // 382, size 52 × 33, the middle half of a 104 × 66 cell.
            return new Rectangle(margin.Left + w * (day + 1) + w / 4, margin.Top + gridTop + h * row + h * 3 / 4, w / 2, h * 3 / 2);
        }

        private static bool HasInk(Bitmap page, Rectangle area)
        {
            // Right and Bottom are exclusive, so only pixels inside the area are read; the first
            // pixel with brightness below 0.5 counts as ink and ends the search.
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (page.GetPixel(x, y).GetBrightness() < 0.5f) return true;
            return false;
        }

        /// <summary>
        /// Prints as PrintDocument.Print does, onto A4 bitmaps (1/100 inch a pixel): Mono's print
        /// controllers, PreviewPrintController too, refuse to start without an installed printer.
        /// </summary>
        private class PageDoc : PrintDoc
        {
            public List<Bitmap> Render(Rectangle margin)
            {
                var pages = new List<Bitmap>();
                PrintPageEventArgs e;
                // OnBeginPrint is called once before the first page, then OnPrintPage for each
                // page until the document reports no more.
                OnBeginPrint(new PrintEventArgs());
                do
                {
                    // 827 × 1169 pixels at 1/100 inch a pixel is an A4 sheet; clearing to white
                    // leaves only what the document draws dark.
                    var page = new Bitmap(827, 1169);
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(Color.White);
                        // The margin is the area the document draws in, the page bounds cover the
                        // whole bitmap, and no PageSettings are passed.
                        e = new PrintPageEventArgs(g, margin, new Rectangle(0, 0, 827, 1169), null);
                        OnPrintPage(e);
                    }
                    // The bitmap is kept after its Graphics is disposed; the test reads its pixels
                    // afterwards.
                    pages.Add(page);
                } while (e.HasMorePages);
                return pages;
            }
        }

        [Fact]
        public void PrintDocPrintsOnePagePerTimetableWithTheNameAndTheLessonsInTheirCells()
        {
            var solution = new VcSolution(new EnVCSolution());
            // Day 0 is Monday in the assertions; the afternoon's second period is the sixth of the
            // day, four forenoon periods coming before it.
            var monday1 = new VcTime(0, VcTimeDaysSection.Forenoon, 1);
            var wednesday6 = new VcTime(2, VcTimeDaysSection.Afternoon, 2);
            var schedule = new VcTimeMatrix<ViewSquadLesson>();
            schedule[monday1] = new ViewSquadLesson(Data, MathLsn);
            schedule[wednesday6] = new ViewSquadLesson(Data, MathLsn);
            var entities = new IViewEntity[] { Data.Squads[0], Data.Teachers[0], Data.Classrooms[0] };

            var doc = new PageDoc();
            doc.User = new ViewEMUser { CustomerName = "第一中学" };
            doc.BaseDataProvider = Data;
            doc.Config = new ScheduleViewCfg();
            // Every timetable shares the same solution and lesson matrix, so the same two cells
            // should be inked on all pages.
            doc.Schedules = entities.Select(x => new EntitySchedule<IViewEntity> { Entity = x, Solution = solution, Schedule = schedule }).ToList();
            var margin = new Rectangle(100, 100, 627, 969);
            List<Bitmap> pages = doc.Render(margin);

            // One page for each entry in Schedules.
            Assert.Equal(3, pages.Count);
            for (int i = 0; i < 3; i++)
            {
                Bitmap page = pages[i];
                // The third page, the classroom's, is checked with its grid 20 pixels lower than
                // the others.
                int gridTop = i == 2 ? 220 : 200;
                // The band 20 to 100 pixels below the margin's top must hold the customer name.
                Assert.True(HasInk(page, new Rectangle(margin.Left, margin.Top + 20, margin.Width, 80)), "customer on page " + i);
                // The timetable's name is looked for from 110 pixels below the margin's top to 30
                // above the grid; with gridTop 200 that is a 60 pixel band.
                Assert.True(HasInk(page, new Rectangle(margin.Left, margin.Top + 110, margin.Width, gridTop - 140)), "name on page " + i);
                Assert.True(HasInk(page, CellCore(margin, gridTop, 0, VcTimeDaysSection.Forenoon, 1)), "Monday on page " + i);
                Assert.True(HasInk(page, CellCore(margin, gridTop, 2, VcTimeDaysSection.Afternoon, 2)), "Wednesday on page " + i);
                // Tuesday forenoon 1 has no lesson, so its cell must stay blank; without this, a
                // page inked all over would pass.
                Assert.False(HasInk(page, CellCore(margin, gridTop, 1, VcTimeDaysSection.Forenoon, 1)), "Tuesday on page " + i);
            }
        }

        [Fact]
        public void RuleValueEditPanelKeepsValuesSetBeforeItsLoadAndClearsOnNull()
        {
            using (var fm = new Form())
            {
                // The options and the solution are set first, and Values before the form is shown,
                // so the values are given while the panel has not loaded yet.
                var panel = new RuleValueEditPanel { Dock = DockStyle.Fill };
                panel.ColorCfg = new ColorConfig();
                panel.ScheduleCfg = new ScheduleViewCfg();
                panel.Solution = new VcSolution(new EnVCSolution());
                fm.Controls.Add(panel);
                var time = new VcTime(4, VcTimeDaysSection.Afternoon, 4);
                panel.Values = new[] { new VcTimeValue<AbsRule> { Time = time, Value = AbsRule.Avoid } };
                fm.Show();
                // DoEvents lets the form handle its pending messages, so the panel has loaded
                // before Values is read back.
                Application.DoEvents();

                var values = panel.Values;
                Assert.Single(values);
                Assert.Equal(time, values[0].Time);
                Assert.Equal(AbsRule.Avoid, values[0].Value);
                // Null is accepted and reads back as an empty list, not null.
                panel.Values = null;
                Assert.Empty(panel.Values);
            }
        }
    }
}
