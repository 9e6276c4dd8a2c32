/*
 * Drives the solution dialogs outside a modal loop. Each form is shown, filled in, and closed, and
 * then its Value is passed to the same design calls a caller would make. Session sets the static
 * Excel binding and the user config that the forms use before any form is built. Find expects
 * exactly one control with a given name, and Ok clicks OK and then closes the form, because a form
 * opened with Show does not close itself when OK is clicked. Message boxes and nested dialogs are
 * answered and recorded through ModalAnswers.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using Evrinia.SimpleVC.ClientApp;
using Evrinia.SimpleVC.ClientApp.AppForm;
using Evrinia.SimpleVC.Model;
using TorsaRen.ExcelImportExportImpl_Aspose;
using TorsaRen.Framework.Criterion;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace SimpleVC.Tests
{
    /// <summary>
    /// The solution jobs through their forms, each used as its caller in FunctionResponse_SlnDsn uses it.
    /// </summary>
    public class SolutionFormTests
    {
        private static ClientSession Session()
        {
            var c = new ClientSession();
            // Static application settings are assigned before a test builds any form.
            WinFmApp.BindToExcel = new BindToExcelImpl();
            WinFmApp.UserConfig = c.Biz.GetUserConfig();
            return c;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Single throws unless exactly one control in the whole tree has the name.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Clicks OK and closes the shown form as its modal loop would.
        /// </summary>
        private static void Ok(Form form)
        {
            Find<Button>(form, "OkBtn").PerformClick();
            // A form opened with Show is not closed by setting a dialog result, so it is closed
            // here by hand.
            form.Close();
        }

        [Fact]
        public void ANewSolutionIsEnteredAddedAndOpened()
        {
            using (var c = Session())
            using (var form = new SolutionEditFm())
            {
                form.Show();
                // OK stays disabled until a name is entered.
                Assert.False(Find<Button>(form, "OkBtn").Enabled);
                // The spaces around the name are trimmed, as the check on the opened solution
                // shows.
                Find<TextBox>(form, "NameTb").Text = " 方案二 ";
                // Index 1 of the recycle list is expected to give double weeks.
                Find<ComboBox>(form, "RecycleCb").SelectedIndex = 1;
                Find<CheckBox>(form, "Day4Cb").Checked = false;
                Find<CheckBox>(form, "Day5Cb").Checked = true;
                Find<NumericUpDown>(form, "MornNud").Value = 1;
                Ok(form);
                var kt = c.Design.SolutionMng.AddSolution(form.Value);
                Assert.NotNull(kt.Key);
                c.Design.OpenSolution(kt.Key);
                var now = c.Design.NowSolution;
                Assert.Equal("方案二", now.Name);
                Assert.Equal(VcTimeRecycleMode.DoubleWeeks, now.RecycleMode);
                // The default mask is 0x1F, bits 0 to 4, as the next test shows. Unchecking Day4
                // clears bit 4 and checking Day5 sets bit 5, which gives 0x2F.
                Assert.Equal(0x2F, now.ActiveDays);
                // Only the morning count was changed to 1. The other three section counts keep
                // their defaults.
                Assert.Equal(new[] { 1, 4, 4, 0 }, new[] { now.MornSectionCount, now.ForenoonSectionCount, now.AfternoonSectionCount, now.EveningSectionCount });
                // Adding the same solution again is refused, because the name now exists.
                Assert.Null(c.Design.SolutionMng.AddSolution(form.Value).Key);
            }
        }

        [Fact]
        public void TheOpenSolutionIsEditedInACopyAndSaved()
        {
            using (var c = Session())
            using (var form = new SolutionEditFm { Value = c.Design.NowSolution })
            {
                form.Show();
                Assert.Equal("方案一", Find<TextBox>(form, "NameTb").Text);
                Find<TextBox>(form, "NameTb").Text = "方案甲";
                Find<NumericUpDown>(form, "EveningNud").Value = 2;
                Ok(form);
                Assert.Equal("方案一", c.Design.NowSolution.Name);
                // The user id is set on the copy before it is sent to the modify call.
                form.Value.UserId = c.Biz.LoginInfo.User.AutoId;
                Assert.True(c.Design.SolutionMng.ModifySolution_Schedule(form.Value).Key);
                Assert.Equal("方案甲", c.Design.NowSolution.Name);
                Assert.Equal(2, c.Design.NowSolution.EveningSectionCount);
                // The active days were not touched and keep the default mask.
                Assert.Equal(0x1F, c.Design.NowSolution.ActiveDays);
            }
        }

        [Fact]
        public void TheChosenSolutionIsOpenedByOkOrDoubleClick()
        {
            using (var c = Session())
            {
                // A second solution is added and preselected, so OK returns it for opening.
                var second = c.Design.SolutionMng.AddSolution(new EnVCSolution { Name = "方案二" }).Key;
                using (var form = new SolutionMngFm { Value = second })
                {
                    form.Show();
                    Ok(form);
                    c.Design.OpenSolution(form.Value);
                    Assert.Equal("方案二", c.Design.NowSolution.Name);
                }
                using (var form = new SolutionMngFm { Value = c.Design.NowSolution })
                {
                    form.Show();
                    var grid = Find<DataGridView>(form, "MainGrid");
                    // Row 0 is the first solution. Double-clicking it replaces Value, which
                    // started as the second solution opened above.
                    grid.CurrentCell = grid.Rows[0].Cells[0];
                    // OnDoubleClick is protected, so it is raised through reflection, much as a
                    // user's double-click would raise it.
                    typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { System.EventArgs.Empty });
                    form.Close();
                    Assert.Equal("方案一", form.Value.Name);
                }
            }
        }

        [Fact]
        public void SaveAsRefusesABlankOrExistingNameAndCopiesTheUnsavedActs()
        {
            using (var c = Session())
            using (var form = new SolutionNameInputFm { SolutionName = "方案一" })
            using (var answers = new ModalAnswers())
            {
                // Creates an existing name for the dialog to refuse.
                c.Design.SolutionMng.AddSolution(new EnVCSolution { Name = "方案二" });
                c.SetLesson(c.Math, 1, 0);
                var act = c.Engine.GetEntitySchedule(c.Squad1)[0];
                var time = new VcTime(1, VcTimeDaysSection.Forenoon, 2);
                // The move is left unsaved, so the clone must take it from the modified acts.
                Assert.True(c.Engine.MoveAct(act, time).Key);
                form.Show();
                var ok = Find<Button>(form, "OkBtn");
                Assert.False(ok.Enabled);
                // A name of only spaces keeps OK disabled.
                Find<TextBox>(form, "NameTb").Text = "  ";
                Assert.False(ok.Enabled);
                Find<TextBox>(form, "NameTb").Text = "方案二";
                Ok(form);
                // An existing name is refused with a message box, and the form stays open.
                Assert.True(form.Visible);
                Assert.Equal("排课方案名称不可为空且不可与既有排课方案重复", answers.Texts.Single());
                Find<TextBox>(form, "NameTb").Text = "方案三";
                Ok(form);
                Assert.False(form.Visible);
                // The engine's modified acts are converted to lesson acts and passed to the clone,
                // so the unsaved move is carried into the copy.
                var acts = c.Engine.GetModifiedActs().Select(x => (EnVCLessonAct)x).ToList();
                var copy = c.Design.SolutionMng.CloneSolution(c.Design.NowSolution, form.SolutionName, acts).Key;
                Assert.Equal("方案三", copy.Name);
                c.Design.OpenSolution(copy);
                // The class is looked up by name, since the copy gives it a new id.
                var squad = c.Design.BaseDataMng.BaseDataProvider.ListSquad().Single(x => x.Name == c.Squad1.Name);
                Assert.Equal(time.Int32Value, c.Engine.GetEntitySchedule(squad)[0].TimeValue);
            }
        }

        [Fact]
        public void TheWebPublishSettingsAreSavedAndTheListShowsThem()
        {
            using (var c = Session())
            using (var form = new SolutionWebPublishMngFm())
            using (var answers = new ModalAnswers())
            {
                // Answers the publish dialog: marks the solution as published and gives it a key.
                answers.Dialog = f =>
                {
                    Find<CheckBox>(f, "PublishedCb").Checked = true;
                    Find<TextBox>(f, "KeyTb").Text = "k123";
                    Find<Button>(f, "OkBtn").PerformClick();
                };
                form.Show();
                ((ToolStrip)form.Controls.Find("MainTs", true)[0]).Items["PublishTs"].PerformClick();
                long id = c.Design.NowSolution.AutoId;
                Assert.Equal("k123", c.Design.SolutionMng.GetSolution(id).PublishKey);
                // Publishing also creates the solution's publish data container.
                Assert.NotNull(c.Design.SolutionMng.GetDataContainerSln_Publish(id).Key);
                Assert.Equal(true, Find<DataGridView>(form, "MainGrid").Rows[0].Cells["IsPublished"].Value);
            }
        }

        [Fact]
        public void TheCheckedClassesAndTeachersAreExportedToWord()
        {
            // A fresh folder under the temp path keeps the template and the output apart from
            // other runs.
            string dir = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            string template = Path.Combine(dir, "t.docx"), file = Path.Combine(dir, "out.docx");
            // The template is a minimal Word document with one paragraph, which the export keeps
            // at the top of its output.
            using (var doc = WordprocessingDocument.Create(template, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                doc.AddMainDocumentPart().Document = new W.Document(new W.Body(new W.Paragraph(new W.Run(new W.Text("模板"))), new W.SectionProperties()));
            using (var c = Session())
            using (var answers = new ModalAnswers())
            {
                c.SetLesson(c.Math, 1, 0);
                // Only Squad2's act is placed, at day 0, period 1. Squad1's stays unplaced, so the
                // two tables can be told apart.
                Assert.True(c.Engine.MoveAct(c.Engine.GetEntitySchedule(c.Squad2)[0], new VcTime(0, VcTimeDaysSection.Forenoon, 1)).Key);
                foreach (var form in new Form[] { new ExportToWordSqdFm(), new ExportToWordTchFm() })
                    using (form)
                    {
                        form.Show();
                        Find<TextBox>(form, "TemplateTb").Text = template;
                        Find<TextBox>(form, "FileTb").Text = file;
                        // Checking AllCb selects every class, or every teacher, for export.
                        Find<CheckBox>(form, "AllCb").Checked = true;
                        Find<Button>(form, "ExportBtn").PerformClick();
                        // The last message box reports the output file the export wrote.
                        Assert.Equal("成功导出课表到文件 " + file, answers.Texts.Last());
                        using (var doc = WordprocessingDocument.Open(file, false))
                        {
                            var body = doc.MainDocumentPart.Document.Body;
                            var titles = body.Elements<W.Paragraph>().Select(x => x.InnerText).ToList();
                            var tables = body.Elements<W.Table>().ToList();
                            if (form is ExportToWordTchFm)
                                Assert.Equal(new[] { "模板", "张老师 课表" }, titles);
                            else
                            {
                                // After the template paragraph, each class adds one title
                                // paragraph and one table, in class order.
                                Assert.Equal(new[] { "模板", "初一(1)班 课表", "初一(2)班 课表" }, titles);
                                Assert.Equal(2, tables.Count);
                                // The second row, second cell of the second class's table holds
                                // its placed math act.
                                var cell = tables[1].Elements<W.TableRow>().ElementAt(1).Elements<W.TableCell>().ElementAt(1);
                                Assert.Contains("数", cell.InnerText);
                                // The first class has no placed act, so its table shows no math.
                                Assert.DoesNotContain("数", tables[0].InnerText);
                            }
                        }
                    }
            }
            // The temporary folder and both documents are removed at the end.
            Directory.Delete(dir, true);
        }
    }
}
