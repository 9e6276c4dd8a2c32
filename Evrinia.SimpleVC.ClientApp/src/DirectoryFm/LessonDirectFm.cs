/*
 * Routes clicks from the three button groups on this lesson-arrangement directory form to function
 * entries. All three groups send ItemClick to one handler, which maps the clicked item's text to a
 * FunctionTree_SlnDsn.Lesson value and passes it to FunctionResponse_SlnDsn.Response. When the
 * form loads, it records MainDirectFm_SlnDsn as its main directory type.
 */
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using System;
using System.Windows.Forms;
using Evrinia.SimpleVC.ClientBizLogic;

namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    /// <summary>
    /// 课务安排目录
    /// </summary>
    public partial class LessonDirectFm : BaseDirectFm
    {
        public LessonDirectFm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Matches on display text, so renaming an item in the designer breaks its case without any
        /// error. A value with no matching case is ignored.
        /// </summary>
        private void ItemClick(object sender, ButtonGroupEventArgs e)
        {
            switch (e.Value)
            {
                case "班主任安排":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Lesson.HeadTeacher);
                    break;

                // The designer adds this item as "年级课务安排&全年级一致的正课", and the 特殊课务安排 item is built
                // the same way. These two cases only fire if e.Value holds just the text before
                // '&'.
                case "年级课务安排":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Lesson.GradeLesson);
                    break;
                case "年级固定课":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Lesson.GradeFixedLesson);
                    break;
                case "安排教师":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Lesson.AppointTeacher);
                    break;
                case "安排场地":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Lesson.AppointClassroom);
                    break;
                case "年级课务导出":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Lesson.GradeLessonExport);
                    break;
                case "年级课务导入":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Lesson.GradeLessonImport);
                    break;
                case "特殊课务安排":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Lesson.SpecialLesson);
                    break;
                case "特殊课务导出":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Lesson.SpecialLessonExport);
                    break;
                case "特殊课务导入":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Lesson.SpecialLessonImport);
                    break;
            }
        }

        private void LessonDirectFm_Load(object sender, EventArgs e)
        {
            // Sets the inherited MainDirectFmType member when the form loads.
            MainDirectFmType = typeof(MainDirectFm_SlnDsn);
        }
    }
}
