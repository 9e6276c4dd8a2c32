/*
 * Exercises the client business logic directly, without forms, through ClientSession, which
 * BaseDataFormTests also uses as its fixture. ClientSession finds and logs in a business logic
 * over a ServerSession, sets the WinFmApp and DrawComm statics, and hooks a UIRecorder as its UI
 * so the tests can check the order of UI messages. It then builds an open solution with known
 * rows, and SetLesson gives the grade lessons and resynchronises the schedule engine. The tests
 * cover solution open and close, base-data queries and name checks, engine acts from grade
 * lessons, head teachers and rules, saving, locking and cancelling acts, and the Excel export of
 * timetables.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evrinia.K12EM.Model;
using Evrinia.SimpleVC.ClientApp;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using NPOI.HSSF.UserModel;
using Xunit;

namespace SimpleVC.Tests
{
    /// <summary>
    /// Records the messages the business logic sends to the UI.
    /// </summary>
    public class UIRecorder : IUIModule
    {
        /// <summary>
        /// Messages are kept in the order received; the data argument is dropped.
        /// </summary>
        public readonly List<Message_UI> Messages = new List<Message_UI>();

        public void UIMessageHandler(Message_UI message, object data) { Messages.Add(message); }
    }

    /// <summary>
    /// The client business logic as WinFmApp creates it, over the stand-in server, with an open
    /// solution of one grade, two classes, two courses and a teacher.
    /// </summary>
    public sealed class ClientSession : System.IDisposable
    {
        public readonly ServerSession Server = new ServerSession();
        public readonly UIRecorder UI = new UIRecorder();
        public IVCClientBizLogic Biz;
        public EnVCGrade Grade;
        public EnVCSquad Squad1, Squad2;
        public EnVCCourse Math, Chinese;
        public EnVCTeacher Teacher;

        public ClientSession()
        {
            var found = WinFmApp.GetClientBizLogic(new List<WSUrl> { new WSUrl("http://127.0.0.1:1/SimpleVC4WS2/"), new WSUrl(Server.Server.BaseUrl) });
            Biz = (IVCClientBizLogic)found.Key;
            // Login must give a user, or the session fails here before any solution is made.
            Assert.NotNull(Biz.Login(ServerSession.User, ServerSession.Password).Key.User);
            WinFmApp.BizLogic = Biz;
            // The recorder is attached before the solution is added, so NewSolution,
            // SolutionChanged and OpenSolution are the first messages it holds.
            Biz.UI = UI;
            // The view style is built from the logged-in user's configuration, so it has to come
            // after Login.
            DrawComm.ViewStyle = new ViewStyleMng(Biz.GetUserConfig());
            var sln = Design.SolutionMng.AddSolution(new EnVCSolution { Name = "方案一" }).Key;
            Design.OpenSolution(sln);
            var bd = Design.BaseDataMng;
            // Rows are added in this order, so 初一(1)班 comes before 初一(2)班 and 数学 before 语文; the
            // form tests rely on this for which row is first.
            Grade = bd.GradeMng.Add(new EnVCGrade { SolutionId = sln.AutoId, Name = "初一" }).Key;
            Squad1 = bd.SquadMng.Add(new EnVCSquad { SolutionId = sln.AutoId, GradeId = Grade.AutoId, Name = "初一(1)班", ShortName = "1班" }).Key;
            Squad2 = bd.SquadMng.Add(new EnVCSquad { SolutionId = sln.AutoId, GradeId = Grade.AutoId, Name = "初一(2)班", ShortName = "2班" }).Key;
            Math = bd.CourseMng.Add(new EnVCCourse { SolutionId = sln.AutoId, Name = "数学", ShortName = "数" }).Key;
            Chinese = bd.CourseMng.Add(new EnVCCourse { SolutionId = sln.AutoId, Name = "语文", ShortName = "语" }).Key;
            Teacher = bd.TeacherMng.Add(new EnVCTeacher { SolutionId = sln.AutoId, Name = "张老师" }).Key;
        }

        public IScheduleDesignBizLogic Design { get { return Biz.ScheduleDesign; } }

        public ISlnDsnEngine Engine { get { return Design.VcEngine; } }

        /// <summary>
        /// Gives the grade a lesson of the course with that many periods and doubles.
        /// </summary>
        public void SetLesson(EnVCCourse course, int periods, int doubles)
        {
            // Every grade lesson except the one for this course is kept, so calling this again for
            // the same course replaces its lesson instead of adding a second one.
            var lessons = Design.LessonMng.ListGradeLesson().Where(x => x.CourseId != course.AutoId).ToList();
            lessons.Add(new EnVCGradeLesson { SolutionId = Design.NowSolution.AutoId, GradeId = Grade.AutoId, CourseId = course.AutoId, LessonActCount = periods, DblLessonActCount = doubles });
            // A null Key means the lessons were refused.
            Assert.True(Design.LessonMng.SetGradeLesson(lessons, false).Key != null);
            // The tests read engine acts right after this call, relying on it to bring the new
            // lessons into the engine.
            Design.SynchronizationClientModule();
        }

        public void Dispose()
        {
            // Logout comes before the server is disposed, while the server can still answer it.
            Biz.Logout();
            Server.Dispose();
        }
    }

    public class BizLogicTests
    {
        [Fact]
        public void ASolutionIsAddedAndOpenedWithItsEngineAndTheUIIsTold()
        {
            using (var c = new ClientSession())
            {
                Assert.NotNull(c.Engine);
                Assert.Equal("方案一", c.Design.NowSolution.Name);
                // The constructor's AddSolution and OpenSolution raised these three, in this
                // order.
                Assert.Equal(new[] { Message_UI.NewSolution, Message_UI.SolutionChanged, Message_UI.OpenSolution }, c.UI.Messages.Take(3).ToArray());
                c.Biz.Mode = ClientBizLogicMode.SolutionDesign;
                Assert.Equal(Message_UI.ModeChanged, c.UI.Messages.Last());
                // Closing drops the engine as well, since Engine reads Design.VcEngine.
                c.Design.CloseSolution();
                Assert.Null(c.Design.NowSolution);
                Assert.Null(c.Engine);
            }
        }

        [Fact]
        public void BaseDataIsSeenAtOnceAndADuplicateNameOnlyCountsForAnotherRow()
        {
            using (var c = new ClientSession())
            {
                var grades = c.Design.BaseDataMng.GradeMng;
                // An empty query gives every grade; the class query by 初一 gives both classes and
                // by 初二 none.
                Assert.Equal(c.Grade.AutoId, grades.Query("").Single().AutoId);
                Assert.Equal(2, c.Design.BaseDataMng.SquadMng.Query("初一").Count);
                Assert.Empty(c.Design.BaseDataMng.SquadMng.Query("初二"));
                var edited = grades.Get(c.Grade.AutoId);
                // A row checked against itself is no duplicate, but a new grade named 初一 with
                // spaces around it is, so the check sees past the spaces.
                Assert.False(grades.IsExist(edited));
                Assert.True(grades.IsExist(new EnVCGrade { SolutionId = edited.SolutionId, Name = " 初一 " }));
                Assert.True(grades.Remove(edited).Key);
                // Removing the grade also removes its two classes.
                Assert.Empty(c.Design.BaseDataMng.BaseDataProvider.ListSquad());
            }
        }

        [Fact]
        public void GradeLessonsGiveEachClassItsActsInTheEngine()
        {
            using (var c = new ClientSession())
            {
                // 5 periods with 1 double come out as 4 acts per class: 3 singles and 1 double.
                // Two classes make 8 math acts, all still without a time.
                c.SetLesson(c.Math, 5, 1);
                var acts = c.Engine.GetEntitySchedule(c.Squad1);
                Assert.Equal(4, acts.Count);
                Assert.Single(acts, x => x.IsDblLessonAct);
                Assert.Equal(8, c.Engine.GetFailedActList().TimeIsVoidActList.Count);
                Assert.Equal(8, c.Engine.GetEntitySchedule(c.Math).Count);
                // There is one group per grade plus the three all-groups; the 初一 group has the two
                // classes as members.
                Assert.Equal(new[] { "初一", "全部教师", "全部课程", "全部场地" }, c.Engine.ListGroup().Select(x => x.Name));
                Assert.Equal(2, c.Engine.ListMember(c.Engine.ListGroup()[0]).Count);
            }
        }

        [Fact]
        public void HeadTeachersAndRulesAreSetAndReadBack()
        {
            using (var c = new ClientSession())
            {
                var lessons = c.Design.LessonMng;
                var heads = lessons.ListHeadTch();
                // Only Squad2 gets a head teacher; Squad1 stays without one, so GetHeadTch gives
                // null for it.
                heads.Single(x => x.Squad.AutoId == c.Squad2.AutoId).Teacher = c.Teacher;
                Assert.True(lessons.SetHeadTch(heads).Key);
                Assert.Equal(c.Teacher.AutoId, lessons.GetHeadTch(c.Squad2).AutoId);
                Assert.Null(lessons.GetHeadTch(c.Squad1));
                Assert.Equal(new[] { c.Squad2.AutoId }, lessons.GetHeadTchTo(c.Teacher).Select(x => x.AutoId));

                // Day 0, forenoon, period 1 is forbidden for the teacher; Squad1, given no rule,
                // reads back empty.
                var time = new VcTime(0, VcTimeDaysSection.Forenoon, 1);
                var rules = new List<VcTimeValue<AbsRule>> { new VcTimeValue<AbsRule> { Time = time, Value = AbsRule.Forbid } };
                Assert.True(c.Design.RuleValueMng.SetEntityRule(c.Teacher, rules).Key);
                Assert.Equal(AbsRule.Forbid, c.Design.RuleValueMng.GetEntityRule(c.Teacher).Single().Value);
                Assert.Empty(c.Design.RuleValueMng.GetEntityRule(c.Squad1));
            }
        }

        [Fact]
        public void ChangedActsAreSavedLockedAndUnlockedOrCancelled()
        {
            using (var c = new ClientSession())
            {
                c.SetLesson(c.Chinese, 2, 0);
                // With 2 periods and no doubles each class has two acts. The first act of 初一(1)班
                // is placed at day 1, forenoon period 2, which marks just that act as modified.
                var act = c.Engine.GetEntitySchedule(c.Squad1)[0];
                act.TimeValue = new VcTime(1, VcTimeDaysSection.Forenoon, 2).Int32Value;
                act.IsInSchedule = true;
                Assert.True(c.Engine.IsModified);
                Assert.Single(c.Engine.GetModifiedActs());
                Assert.Equal(WSAdapterResultKind.Successful, c.Engine.Save().Key);
                Assert.False(c.Engine.IsModified);

                // Reopening the solution reloads the saved acts, and the placed act is the single
                // one GetLockedActs lists.
                c.Design.OpenSolution(c.Design.NowSolution);
                var placed = c.Engine.GetLockedActs().Single();
                Assert.Equal(act.AutoId, placed.AutoId);
                Assert.True(c.Engine.LockActs(new List<EnVCLessonActEgn> { placed }).Key);
                Assert.Equal(Message_UI.LockMng, c.UI.Messages.Last());
                // The lock is saved and the solution reopened, so IsLocked is checked as read back
                // after the save.
                c.Engine.Save();
                c.Design.OpenSolution(c.Design.NowSolution);
                Assert.True(c.Engine.GetLockedActs().Single().IsLocked);
                c.Engine.UnLockActs(c.Engine.GetLockedActs());
                Assert.True(c.Engine.IsModified);
                // Cancel discards the unsaved unlock, so the act read afterwards is locked again.
                c.Engine.Cancel();
                Assert.False(c.Engine.IsModified);
                Assert.True(c.Engine.GetLockedActs().Single().IsLocked);
            }
        }

        [Fact]
        public void TheExcelExportHasARowPerClassAndTeacherWithTheLessonInItsPeriod()
        {
            using (var c = new ClientSession())
            {
                c.SetLesson(c.Math, 1, 0);
                var act = c.Engine.GetEntitySchedule(c.Squad2)[0];
                // Day 0, forenoon period 1 is the column headed 星期一上午1, the first after 名称. Row 2
                // is 初一(2)班, so that cell holds the math lesson, found by its short name 数.
                act.TimeValue = new VcTime(0, VcTimeDaysSection.Forenoon, 1).Int32Value;
                act.IsInSchedule = true;
                string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".xls");
                Assert.True(c.Design.SolutionMng.ExportSolution_Excel(file).Key);
                using (var stream = File.OpenRead(file))
                {
                    var book = new HSSFWorkbook(stream);
                    var sheet = book.GetSheet("班级课表");
                    Assert.Equal("名称", sheet.GetRow(0).GetCell(0).StringCellValue);
                    Assert.Equal("星期一上午1", sheet.GetRow(0).GetCell(1).StringCellValue);
                    Assert.Equal("初一(2)班", sheet.GetRow(2).GetCell(0).StringCellValue);
                    Assert.Contains("数", sheet.GetRow(2).GetCell(1).StringCellValue);
                    Assert.NotNull(book.GetSheet("教师课表"));
                }
                File.Delete(file);
            }
        }
    }
}
