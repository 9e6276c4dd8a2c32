/*
 * Calls the 007 client adapters against a ServerSession and checks what the server stores, read
 * back through Packet for a solution. Most calls return a pair whose Key holds the result, or null
 * or false on failure, and whose Text holds the message. The tests cover login, grade and class
 * maintenance, user config, solution cloning, and a server restart that reloads data from its
 * file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework.Criterion;
using Xunit;

namespace SimpleVC.Tests
{
    /// <summary>
    /// The adapters of 007 against the stand-in server: login, base data, config, solutions.
    /// </summary>
    public class ServerAdapterTests
    {
        [Fact]
        public void LoginWantsTheRightPasswordWhileServiceInfoWantsNoLogin()
        {
            using (var s = new ServerSession())
            {
                var c = s.Connect();
                // Service info answers before any login and carries a real server time.
                Assert.NotEqual(default(DateTime), c.GetServiceInfo().ServerTime);
                // A solution query before login throws, and the message must contain the
                // not-logged-in text.
                Assert.Contains("未登录", Assert.ThrowsAny<Exception>(() => c.SolutionMng.QuerySolution(null)).Message);
                var wrong = c.Login(ServerSession.User, "wrong");
                // A wrong password does not throw. It gives a null Key and an error text.
                Assert.Null(wrong.Key);
                Assert.Equal("用户名或密码错误", wrong.Text);
                Assert.Equal("一中", c.Login(ServerSession.User, ServerSession.Password).Key.User.CustomerName);
                // After a successful login the new server holds no solutions yet.
                Assert.Empty(c.SolutionMng.QuerySolution(null));
                c.Logout();
            }
        }

        [Fact]
        public void AGradeIsAddedModifiedAndRemovedWithItsClassesAndADuplicateNameIsRefused()
        {
            using (var s = new ServerSession())
            {
                var sln = s.NewSolution("方案一");
                var bd = s.Client.BaseData;
                // The Key of the returned pair is the stored grade with its assigned AutoId, which
                // the class below refers to.
                var grade = bd.GradeMng.Add(new EnVCGrade { SolutionId = sln.AutoId, Name = "初一" }).Key;
                bd.SquadMng.Add(new EnVCSquad { SolutionId = sln.AutoId, GradeId = grade.AutoId, Name = "初一(1)班" });
                // A second grade with the same name in the same solution is refused with a null
                // Key and a text naming the duplicate.
                var dup = bd.GradeMng.Add(new EnVCGrade { SolutionId = sln.AutoId, Name = "初一" });
                Assert.Null(dup.Key);
                Assert.Equal("名称重复: 初一", dup.Text);

                grade.Name = "七年级";
                Assert.True(bd.GradeMng.Modify(grade).Key);
                // Renaming keeps the grade's id, so the class still points at it.
                Assert.Equal(grade.AutoId, s.Packet(sln).Squads.Single().GradeId);
                Assert.Equal("七年级", s.Packet(sln).Grades.Single().Name);
                // Removing the grade also removes its class, leaving both lists empty.
                Assert.True(bd.GradeMng.Remove(grade).Key);
                Assert.Empty(s.Packet(sln).Grades);
                Assert.Empty(s.Packet(sln).Squads);
            }
        }

        [Fact]
        public void AConfigValueIsReadBackUntilTheUserConfigIsReset()
        {
            using (var s = new ServerSession())
            {
                string userId = s.LoginUser.AutoId.ToString();
                // A value written through one config object is read back through a fresh one. A
                // key never written returns the given default.
                s.Client.ConfigProvider.GetConfig(userId).WriteString("AppConfig", "LastSlnId", "42");
                Assert.Equal("42", s.Client.ConfigProvider.GetConfig(userId).ReadString("AppConfig", "LastSlnId", null));
                Assert.Equal("0", s.Client.ConfigProvider.ReadString(userId, "AppConfig", "LastMode", "0"));
                // After the user config is reset, the earlier value is gone and the default comes
                // back.
                Assert.True(s.Client.ResetUserConfig(s.LoginUser).Key);
                Assert.Equal("0", s.Client.ConfigProvider.GetConfig(userId).ReadString("AppConfig", "LastSlnId", "0"));
            }
        }

        [Fact]
        public void ACloneCarriesTheDataUnderNewIdsWithThePassedActsAndItsNameMustBeNew()
        {
            using (var s = new ServerSession())
            {
                var sln = s.NewSolution("方案一");
                var grade = s.Client.BaseData.GradeMng.Add(new EnVCGrade { SolutionId = sln.AutoId, Name = "初一" }).Key;
                s.Client.BaseData.SquadMng.Add(new EnVCSquad { SolutionId = sln.AutoId, GradeId = grade.AutoId, Name = "初一(1)班" });
                var course = s.Client.BaseData.CourseMng.Add(new EnVCCourse { SolutionId = sln.AutoId, Name = "数学" }).Key;
                var gl = new EnVCGradeLesson { GradeId = grade.AutoId, CourseId = course.AutoId, LessonActCount = 1 };
                // One grade lesson with one act per week for the grade's single class creates
                // exactly one act.
                s.Client.LessonMng.SetGradeLesson(sln.AutoId, new[] { gl }, false);
                var act = s.Packet(sln).LessonActs.Single();
                // The act is changed only in memory. It is passed to the clone but never saved to
                // the source solution.
                act.TimeValue = 112;
                act.IsInSchedule = true;

                var copy = s.Client.SolutionMng.CloneSolution(sln, "方案二", new List<EnVCLessonAct> { act }).Key;
                var p = s.Packet(copy);
                // The copy has new ids, and its references are remapped: the class points at the
                // copied grade, and the act at the copied class lesson.
                Assert.NotEqual(grade.AutoId, p.Grades.Single().AutoId);
                Assert.Equal(p.Grades.Single().AutoId, p.Squads.Single().GradeId);
                Assert.Equal(p.SquadLessons.Single().AutoId, p.LessonActs.Single().SquadLessonId);
                Assert.True(p.LessonActs.Single().IsInSchedule && p.LessonActs.Single().TimeValue == 112);
                // The source's act keeps time 0, so the passed act changed only the copy.
                Assert.Equal(0, s.Packet(sln).LessonActs.Single().TimeValue);
                Assert.Single(s.Client.SolutionMng.QuerySolution(new WhereList { new WhereNodeString("Name", "方案二") }));
                // A second clone under the same name is refused.
                Assert.Null(s.Client.SolutionMng.CloneSolution(sln, "方案二", null).Key);
            }
        }

        [Fact]
        public void TheDataIsThereAfterTheServerRestartsFromItsFile()
        {
            using (var s = new ServerSession())
            {
                var sln = s.NewSolution("方案一");
                s.Client.BaseData.TeacherMng.Add(new EnVCTeacher { SolutionId = sln.AutoId, Name = "张老师", MainCourse = "语文" });
                // Restarting reloads the server from its file, and the teacher is still there.
                s.Restart();
                Assert.Equal("语文", s.Packet(sln).Teachers.Single().MainCourse);
            }
        }
    }
}
