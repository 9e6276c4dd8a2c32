/*
 * Opens the base data functions from a directory page. Both button groups from the designer share
 * ItemClick, which maps the clicked item's text to an entry of FunctionTree_SlnDsn.BaseData and
 * hands that entry to FunctionResponse_SlnDsn.
 */
using System;
using TorsaRen.Extend.ControlEx;
using Evrinia.SimpleVC.ClientBizLogic;

namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    /// <summary>
    /// 基础数据目录
    /// </summary>
    public partial class BaseDataDirectFm : BaseDirectFm
    {
        public BaseDataDirectFm()
        {
            InitializeComponent();
        }

        private void ItemClick(object sender, ButtonGroupEventArgs e)
        {
            // Matching uses the exact item text; a text not listed here does nothing.
            switch (e.Value)
            {
                case "年级管理":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.BaseData.GradeMng);
                    break;
                case "班级管理":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.BaseData.SquadMng);
                    break;
                case "课程管理":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.BaseData.CourseMng);
                    break;
                case "教师管理":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.BaseData.TeacherMng);
                    break;
                case "场地管理":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.BaseData.ClassroomMng);
                    break;
                case "基础数据导出":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.BaseData.BaseDataExport);
                    break;
                case "基础数据导入":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.BaseData.BaseDataImport);
                    break;
            }
        }

        private void BaseDataDirectFm_Load(object sender, EventArgs e)
        {
            // This runs on every load, so the page always names MainDirectFm_SlnDsn as its
            // MainDirectFmType, whatever value was there before.
            MainDirectFmType = typeof(MainDirectFm_SlnDsn);
        }
    }
}
