using System;
using TorsaRen.Extend.ControlEx;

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
            switch (e.Value)
            {
                case "年级管理":
                    FunctionResponse_SlnDsn.Response(2001);
                    break;
                case "班级管理":
                    FunctionResponse_SlnDsn.Response(2002);
                    break;
                case "课程管理":
                    FunctionResponse_SlnDsn.Response(2003);
                    break;
                case "教师管理":
                    FunctionResponse_SlnDsn.Response(2004);
                    break;
                case "场地管理":
                    FunctionResponse_SlnDsn.Response(2005);
                    break;
                case "基础数据导出":
                    FunctionResponse_SlnDsn.Response(2006);
                    break;
                case "基础数据导入":
                    FunctionResponse_SlnDsn.Response(2007);
                    break;
            }
        }

        private void BaseDataDirectFm_Load(object sender, EventArgs e)
        {
            MainDirectFmType = typeof(MainDirectFm_SlnDsn);
        }
    }
}
