/*
 * Moves classroom, course, squad and teacher base data between Excel files and the current
 * schedule solution. Each parameterless Import method asks for a file, reads its rows with
 * ImportPlane and hands them to the overload that takes the row list. Each Export method asks for
 * a save path, wraps the given entities as rows and writes them with ExportPlane. The list
 * overloads match rows to existing records by trimmed name: they modify the matches and add the
 * rest under NowSolution.AutoId. Squad import runs ImportGrade first, so every grade named in the
 * file exists before grade ids are looked up. The dialog-driven methods return null, not a failed
 * result, when the dialog gives back no file name.
 */
using System.Collections.Generic;
using TorsaRen.Extend;
using TorsaRen.ExcelImportExport;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using Evrinia.K12EM.Model;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.SimpleVC.WSAdapter;
using Evrinia.SimpleVC.AI;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    static class BaseDataComm
    {
        /// <summary>
        /// Returns null when no file name comes back. Returns a false result carrying the reader's
        /// message when the rows cannot be read. Otherwise it returns whatever the list overload
        /// returns.
        /// </summary>
        internal static KeyText<bool> ImportClassroom()
        {
            string filename = ExIO.GetOpenFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", "", "");
            if (string.IsNullOrEmpty(filename))
                return null;

            // 从Excel读入数据行
            var vr = WinFmApp.ExcelImportExport.ImportPlane<EtpClassroom>(filename);
            // A null row list means the read failed; vr.Text holds the reason and is passed on
            // unchanged.
            if (vr.Key == null)
                return new KeyText<bool>(false, vr.Text);

            return ImportClassroom(vr.Key);
        }

        /// <summary>
        /// Writes the given classrooms to a chosen file, one row per entity in the order of values.
        /// The success message reports values.Count.
        /// </summary>
        internal static KeyText<bool> ExportClassroom(IList<EnVCClassroom> values, string defaultFileName)
        {
            string filename = ExIO.GetSaveFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", defaultFileName, null);
            if (string.IsNullOrEmpty(filename))
                return null;

            // 从UI数据模型转换到导出Excel数据行
            List<EtpClassroom> newValues = new List<EtpClassroom>();
            foreach (EnVCClassroom x in values)
                newValues.Add(new EtpClassroom() { Value = x });

            // 导出到Excel
            var vr = WinFmApp.ExcelImportExport.ExportPlane<EtpClassroom>(filename, newValues);

            if (vr.Key)
                return new KeyText<bool>(true, "导出数据 " + values.Count + "行到文件：" + filename);
            else
                return new KeyText<bool>(false, vr.Text);
        }

        /// <summary>
        /// Same flow as ImportClassroom(), with course rows.
        /// </summary>
        internal static KeyText<bool> ImportCourse()
        {
            string filename = ExIO.GetOpenFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", "", "");
            if (string.IsNullOrEmpty(filename))
                return null;

            // 从Excel读入数据行
            var vr = WinFmApp.ExcelImportExport.ImportPlane<EtpCourse>(filename);
            if (vr.Key == null)
                return new KeyText<bool>(false, vr.Text);

            return ImportCourse(vr.Key);
        }

        /// <summary>
        /// Same flow as ExportClassroom, for courses.
        /// </summary>
        internal static KeyText<bool> ExportCourse(IList<EnVCCourse> values, string defaultFileName)
        {
            string filename = ExIO.GetSaveFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", defaultFileName, null);
            if (string.IsNullOrEmpty(filename))
                return null;

            // 从UI数据模型转换到导出Excel数据行
            List<EtpCourse> newValues = new List<EtpCourse>();
            foreach (EnVCCourse x in values)
                newValues.Add(new EtpCourse() { Value = x });

            // 导出到Excel
            var vr = WinFmApp.ExcelImportExport.ExportPlane<EtpCourse>(filename, newValues);

            if (vr.Key)
                return new KeyText<bool>(true, "导出数据 " + values.Count + "行到文件：" + filename);
            else
                return new KeyText<bool>(false, vr.Text);
        }

        /// <summary>
        /// Same flow as ImportClassroom(), with squad rows; the list overload also creates missing
        /// grades.
        /// </summary>
        internal static KeyText<bool> ImportSquad()
        {
            string filename = ExIO.GetOpenFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", "", "");
            if (string.IsNullOrEmpty(filename))
                return null;

            // 从Excel读入数据行
            var vr = WinFmApp.ExcelImportExport.ImportPlane<EtpSquad>(filename);
            if (vr.Key == null)
                return new KeyText<bool>(false, vr.Text);

            return ImportSquad(vr.Key);
        }

        /// <summary>
        /// Same flow as ExportClassroom, for squad views.
        /// </summary>
        internal static KeyText<bool> ExportSquad(IList<EnVCSquadView> values, string defaultFileName)
        {
            string filename = ExIO.GetSaveFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", defaultFileName, null);
            if (string.IsNullOrEmpty(filename))
                return null;

            // 从UI数据模型转换到导出Excel数据行
            List<EtpSquad> newValues = new List<EtpSquad>();
            foreach (EnVCSquadView x in values)
                newValues.Add(new EtpSquad() { Value = x });

            // 导出到Excel
            var vr = WinFmApp.ExcelImportExport.ExportPlane<EtpSquad>(filename, newValues);

            if (vr.Key)
                return new KeyText<bool>(true, "导出数据 " + values.Count + "行到文件：" + filename);
            else
                return new KeyText<bool>(false, vr.Text);
        }

        /// <summary>
        /// Same flow as ImportClassroom(), with teacher rows.
        /// </summary>
        internal static KeyText<bool> ImportTeacher()
        {
            string filename = ExIO.GetOpenFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", "", "");
            if (string.IsNullOrEmpty(filename))
                return null;

            // 从Excel读入数据行
            var vr = WinFmApp.ExcelImportExport.ImportPlane<EtpTeacher>(filename);
            if (vr.Key == null)
                return new KeyText<bool>(false, vr.Text);

            return ImportTeacher(vr.Key);
        }

        /// <summary>
        /// Same flow as ExportClassroom, for teachers.
        /// </summary>
        internal static KeyText<bool> ExportTeacher(IList<EnVCTeacher> values, string defaultFileName)
        {
            string filename = ExIO.GetSaveFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", defaultFileName, null);
            if (string.IsNullOrEmpty(filename))
                return null;

            // 从UI数据模型转换到导出Excel数据行
            List<EtpTeacher> newValues = new List<EtpTeacher>();
            foreach (EnVCTeacher x in values)
                newValues.Add(new EtpTeacher() { Value = x });

            // 导出到Excel
            var vr = WinFmApp.ExcelImportExport.ExportPlane<EtpTeacher>(filename, newValues);

            if (vr.Key)
                return new KeyText<bool>(true, "导出数据 " + values.Count + "行到文件：" + filename);
            else
                return new KeyText<bool>(false, vr.Text);
        }


        /// <summary>
        /// Upserts rows by name. A row whose trimmed name is already in the solution's classroom
        /// list is modified under the existing AutoId, a new name is added, and a blank name is
        /// skipped. Only additions are counted: with 10 rows, of which 2 are blank, 3 match
        /// existing classrooms and 5 are new, the message reads total 10, imported 5.
        /// </summary>
        internal static KeyText<bool> ImportClassroom(IList<EtpClassroom> values)
        {
            var allDic = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.ClassroomMng.ListClassroom()
                .ToDictionary(x => x.Name);

            int addCount = 0;

            foreach(var value in values)
            {
                // The trimmed name is written back into the row, so the lookup key and the saved
                // name are the same text.
                value.Name = value.Name.SafeTrim();
                if (string.IsNullOrEmpty(value.Name))
                    continue;

                // 从查询界面数据模型转换到添加界面数据模型
                EnVCClassroom newValue = new EnVCClassroom
                {
                    SolutionId = WinFmApp.BizLogic.ScheduleDesign.NowSolution.AutoId,
                    Name = value.Name,
                    Sequence = value.Sequence,
                    TheType = ExEnum.TryGetValue(value.TheTypeText, ClassroomType.Plane)
                };

                // ClassroomType.Plane is the default handed to ExEnum.TryGetValue for the type
                // text above.
                if(allDic.ContainsKey(newValue.Name))
                {
                    // 执行编辑
                    newValue.AutoId = allDic[newValue.Name].AutoId;
                    WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.ClassroomMng.Modify(newValue);
                }
                else
                {
                    // 执行添加
                    allDic.Add(newValue.Name, WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.ClassroomMng.Add(newValue).Key);
                    // The new record was just stored in allDic, so a repeated name further down
                    // the file is modified instead of added again, and addCount rises once per
                    // distinct new name.
                    addCount++;
                }
            }

            return new KeyText<bool>(true, "总数据行：" + values.Count + ", 成功导入：" + addCount);
        }

        /// <summary>
        /// Same name-based upsert as the classroom overload, carrying ShortName and Sequence.
        /// </summary>
        internal static KeyText<bool> ImportCourse(IList<EtpCourse> values)
        {
            var allDic = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.CourseMng.ListCourse()
                .ToDictionary(x => x.Name);

            int addCount = 0;

            foreach(var value in values)
            {
                value.Name = value.Name.SafeTrim();
                if (string.IsNullOrEmpty(value.Name))
                    continue;

                // 从查询界面数据模型转换到添加界面数据模型
                EnVCCourse newValue = new EnVCCourse
                {
                    SolutionId = WinFmApp.BizLogic.ScheduleDesign.NowSolution.AutoId,
                    Name = value.Name,
                    ShortName = value.ShortName,
                    Sequence = value.Sequence
                };

                if(allDic.ContainsKey(newValue.Name))
                {
                    // 执行编辑
                    newValue.AutoId = allDic[newValue.Name].AutoId;
                    WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.CourseMng.Modify(newValue);
                }
                else
                {
                    // 执行添加
                    allDic.Add(newValue.Name, WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.CourseMng.Add(newValue).Key);
                    addCount++;
                }
            }

            return new KeyText<bool>(true, "总数据行：" + values.Count + ", 成功导入：" + addCount);
        }

        /// <summary>
        /// Adds each non-blank grade name the solution does not have yet and never modifies
        /// existing grades. Only the name and solution id are sent, so the trimmed Sequence is not
        /// saved. Every new grade goes into allDic, so repeated names in values add one grade. The
        /// result is true with no message.
        /// </summary>
        internal static KeyText<bool> ImportGrade(IList<EnVCGrade> values)
        {
            var allDic = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.GradeMng.ListGrade()
                .ToDictionary(x => x.Name);

            foreach(var value in values)
            {
                value.Name = value.Name.SafeTrim();
                value.Sequence = value.Sequence.SafeTrim();
                if (string.IsNullOrEmpty(value.Name))
                    continue;

                if (!allDic.ContainsKey(value.Name))
                {
                    // 执行添加
                    var newValue = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.GradeMng.Add(
                        new EnVCGrade() {
                            SolutionId = WinFmApp.BizLogic.ScheduleDesign.NowSolution.AutoId,
                            Name = value.Name
                        }).Key;
                    allDic.Add(newValue.Name, newValue);
                }
            }

            return new KeyText<bool>(true);
        }

        /// <summary>
        /// Makes two passes over the same rows: the first trims values and collects grade names,
        /// the second builds and saves squads.
        /// </summary>
        internal static KeyText<bool> ImportSquad(IList<EtpSquad> values)
        {
            List<EnVCGrade> gradeList = new List<EnVCGrade>();

            // This pass trims every row, including rows with a blank name, and the second loop
            // relies on these trimmed values. A blank grade name also lands in gradeList and is
            // skipped by ImportGrade.
            foreach(var value in values)
            {
                value.Name = value.Name.SafeTrim();
                value.GradeName = value.GradeName.SafeTrim();
                gradeList.Add(new EnVCGrade() { Name = value.GradeName });
            }

            // Grades must exist before gradeDic is built below; otherwise a grade new to this file
            // would have no AutoId to look up.
            var gradeKeyText = ImportGrade(gradeList);
            if (!gradeKeyText.Key)
                return gradeKeyText;

            var allValues = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.SquadMng.ListSquad();
            var allDic = allValues.ToDictionary(x => x.Name);

            // Listed after ImportGrade so the list includes the grades it just added.
            var gradeValues = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.GradeMng.ListGrade();
            var gradeDic = gradeValues.ToDictionary(x => x.Name);

            int addCount = 0;

            foreach(var value in values)
            {
                if (string.IsNullOrEmpty(value.Name))
                    continue;

                // 从查询界面数据模型转换到添加界面数据模型
                EnVCSquad newValue = new EnVCSquad
                {
                    SolutionId = WinFmApp.BizLogic.ScheduleDesign.NowSolution.AutoId,
                    Name = value.Name,
                    ShortName = value.ShortName,
                    Sequence = value.Sequence
                };

                // Rows with no grade name leave GradeId unset.
                if (!string.IsNullOrEmpty(value.GradeName))
                    newValue.GradeId = gradeDic[value.GradeName].AutoId;

                if (allDic.ContainsKey(newValue.Name))
                {
                    // 执行编辑
                    newValue.AutoId = allDic[newValue.Name].AutoId;
                    WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.SquadMng.Modify(newValue);
                }
                else
                {
                    // 执行添加
                    allDic.Add(newValue.Name, WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.SquadMng.Add(newValue).Key);
                    addCount++;
                }
            }

            return new KeyText<bool>(true, "总数据行：" + values.Count + ", 成功导入：" + addCount);
        }

        /// <summary>
        /// Same name-based upsert as the classroom overload, carrying MainCourse and Sequence.
        /// </summary>
        internal static KeyText<bool> ImportTeacher(IList<EtpTeacher> values)
        {
            var allDic = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.TeacherMng.ListTeacher()
                .ToDictionary(x => x.Name);

            int addCount = 0;

            foreach (var value in values)
            {
                value.Name = value.Name.SafeTrim();
                if (string.IsNullOrEmpty(value.Name))
                    continue;

                // 从查询界面数据模型转换到添加界面数据模型
                EnVCTeacher newValue = new EnVCTeacher
                {
                    SolutionId = WinFmApp.BizLogic.ScheduleDesign.NowSolution.AutoId,
                    Name = value.Name,
                    MainCourse = value.MainCourse,
                    Sequence = value.Sequence
                };

                if (allDic.ContainsKey(newValue.Name))
                {
                    // 执行编辑
                    newValue.AutoId = allDic[newValue.Name].AutoId;
                    WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.TeacherMng.Modify(newValue);
                }
                else
                {
                    // 执行添加
                    var added = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.TeacherMng.Add(newValue).Key;
                    allDic.Add(newValue.Name, added);
                    addCount++;
                }
            }

            return new KeyText<bool>(true, "总数据行：" + values.Count + ", 成功导入：" + addCount);
        }

        /// <summary>
        /// Builds a short label of at most three names. Null or empty input gives null, up to three
        /// items are joined with ", ", and longer lists are cut off with the total count, so names
        /// A to E give "A, B, C,...等(5)".
        /// </summary>
        public static string GetBaseDataNameList<T>(IList<T> values)
            where T : IViewEntity
        {
            if (values == null || values.Count == 0)
                return null;

            string value = values[0].Name;
            for (int i = 1; i < values.Count; i++)
            {
                // Reached only when a fourth item exists; the marker is appended once and the loop
                // stops.
                if (i >= 3)
                {
                    value += ",...等(" + values.Count + ")";
                    break;
                }
                value += ", " + values[i].Name;
            }

            return value;
        }

    }
}
