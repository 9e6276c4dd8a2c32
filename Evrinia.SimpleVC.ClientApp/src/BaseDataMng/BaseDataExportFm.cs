/*
 * Loads four kinds of base data into read-only grids and exports them to one Excel file. On form
 * load, one grid binding is built for each of classrooms, courses, squads and teachers, and each
 * is filled from the business-logic managers. Squads are first wrapped in view objects that carry
 * their grade's name. The export button reads each binding's DataSource, wraps every item in its
 * export row type and hands the four lists to a single export call. It then reports success or the
 * returned error text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.SimpleVC.Drawing;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    public partial class BaseDataExportFm : Form
    {
        #region property
        /// <summary>
        /// Created in BaseDataExportFm_Load, so all four bindings are null until the form has
        /// loaded; ExportTs_Click reads their DataSource and relies on that.
        /// </summary>
        private IGridViewBind<EnVCClassroom> ClassroomBind;

        private IGridViewBind<EnVCCourse> CourseBind;

        private IGridViewBind<EnVCSquadView> SquadBind;
        
        private IGridViewBind<EnVCTeacher> TeacherBind;

        #endregion

        #region construction
        public BaseDataExportFm()
        {
            InitializeComponent();
        }

        #endregion

        private void BaseDataExportFm_Load( object sender, EventArgs e )
        {
            ClassroomBind = new GridViewBind<EnVCClassroom>(ClassroomGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            CourseBind = new GridViewBind<EnVCCourse>(CourseGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            SquadBind = new GridViewBind<EnVCSquadView>(SquadGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            TeacherBind = new GridViewBind<EnVCTeacher>(TeacherGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);

            ClassroomBind.Binding(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.ClassroomMng.ListClassroom());
            CourseBind.Binding(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.CourseMng.ListCourse());
            TeacherBind.Binding(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.TeacherMng.ListTeacher());

            var grades = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.GradeMng.ListGrade();
            // Grades are keyed by AutoId so each squad's GradeId can be looked up directly in the
            // loop below.
            var gradeDic = grades.ToDictionary( x => x.AutoId );

            var squads = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.SquadMng.ListSquad();
            var squadViews = new List<EnVCSquadView>();
            foreach(EnVCSquad squad in squads )
            {
                var newOne = new EnVCSquadView(squad);
                // A GradeId of zero or less is treated as having no grade, so GradeName is left
                // unset for that squad.
                if (squad.GradeId > 0)
                    newOne.GradeName = gradeDic[squad.GradeId].Name;
                squadViews.Add( newOne );
            }

            SquadBind.Binding(squadViews);
            

            new FormMemoryImpl(this, Evrinia.K12EM.UICommon.EMClientApp.ClientConfig);
        }

        private void ExportTs_Click( object sender, EventArgs e )
        {
            // The suggested file name is the current solution's name plus a fixed suffix; a
            // cancelled dialog returns an empty name and nothing is exported.
            var tFile = ExIO.GetSaveFileName( "xls files(*.xls)|*.xls|All files(*.*)|*.*", WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_基础数据" );
            if (string.IsNullOrEmpty(tFile)) return;

            var classroomRows = new List<EtpClassroom>();
            foreach (var x in this.ClassroomBind.DataSource)
                classroomRows.Add(new EtpClassroom { Value = x });

            var courseRows = new List<EtpCourse>();
            foreach (var x in this.CourseBind.DataSource)
                courseRows.Add(new EtpCourse { Value = x });

            var squadRows = new List<EtpSquad>();
            foreach (var x in this.SquadBind.DataSource)
                squadRows.Add(new EtpSquad { Value = x });

            var teacherRows = new List<EtpTeacher>();
            foreach (var x in this.TeacherBind.DataSource)
                teacherRows.Add(new EtpTeacher { Value = x });

            // Lists are passed in the order squads, teachers, courses, classrooms, which follows
            // the tab order rather than the order the bindings were created.
            var list = new List<System.Collections.IList>();
            list.Add(squadRows);
            list.Add(teacherRows);
            list.Add(courseRows);
            list.Add(classroomRows);
           

            // r.Key reports success; on failure r.Text carries the message shown to the user.
            var r = WinFmApp.ExcelImportExport.ExportHeterogeneity(tFile, list);
            if (r.Key) ExUI.ShowInfo("成功导出基础数据到文件：" + tFile);
            else ExUI.ShowErrInfo("导出基础数据失败，信息：" + r.Text);
        }

    }
}
