/*
 * Routes clicks on an output page to scheduling output functions. The shared item-click handler
 * turns a button's text into a FunctionTree_SlnDsn.Output code and passes it to
 * FunctionResponse_SlnDsn.Response. On load, the page stores a Type in MainDirectFmType, a member
 * inherited from BaseDirectFm.
 */
using System;
using System.Windows.Forms;
using TorsaRen.Extend.ControlEx;
using Evrinia.SimpleVC.ClientApp.Properties;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.SimpleVC.WSAdapter;

namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    public partial class ExportDirectFm : BaseDirectFm
    {
        public ExportDirectFm()
        {
            // Builds the designer-defined controls, so it must run before Load fires.
            InitializeComponent();
        }

        /// <summary>
        /// All three button groups share this handler, so item texts must stay unique across
        /// groups. Each known text maps to one function code for FunctionResponse_SlnDsn.Response,
        /// and any other text does nothing.
        /// </summary>
        private void shadowButtonGroup1_ItemClick(object sender, ButtonGroupEventArgs e)
        {
            // Matching is by exact string, so an item renamed in the designer quietly falls
            // through to default.
            switch (e.Value)
            {
                case "打印班级课表":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Output.PrintSquad);
                    break;
                case "打印教师课表":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Output.PrintTeacher);
                    break;
                case "导出为Excel文件":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Output.ExportExcel);
                    break;
                case "教师课时统计":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Output.TeacherLessonCount);
                    break;
                case "班级课时统计":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Output.SquadLessonCount);
                    break;
                case "课表网上发布":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Output.WebPublish);
                    break;
                // The template cases send WordSquad and WordTeacher, which are distinct codes from
                // PrintSquad and PrintTeacher.
                case "使用模版输出班级课表":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Output.WordSquad);
                    break;
                case "使用模版输出教师课表":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Output.WordTeacher);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The value is a Type, not an instance, and it is set only when Load fires. Code that
        /// reads it before the form is shown gets its earlier value.
        /// </summary>
        private void ExportDirectFm_Load(object sender, EventArgs e)
        {
            // Runs on load and sets MainDirectFmType to MainDirectFm_SlnDsn.
            this.MainDirectFmType = typeof(MainDirectFm_SlnDsn);
        }

    }
}
