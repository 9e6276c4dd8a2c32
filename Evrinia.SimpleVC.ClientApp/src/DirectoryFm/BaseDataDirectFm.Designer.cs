namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    partial class BaseDataDirectFm
    {
        private void InitializeComponent()
        {
            this.shadowButtonGroup1 = new TorsaRen.Extend.ControlEx.ShadowButtonGroup();
            this.shadowButtonGroup2 = new TorsaRen.Extend.ControlEx.ShadowButtonGroup();
            this.SuspendLayout();
            // 
            // shadowButtonGroup1
            // 
            this.shadowButtonGroup1.ButtonHeight = 29;
            this.shadowButtonGroup1.ButtonWidth_Group = 150;
            this.shadowButtonGroup1.ButtonWidth_Item = 150;
            this.shadowButtonGroup1.Distance_GroupItem = 45;
            this.shadowButtonGroup1.Distance_ItemItem = 6;
            this.shadowButtonGroup1.FillColor = System.Drawing.SystemColors.Control;
            this.shadowButtonGroup1.Items.Add("年级管理");
            this.shadowButtonGroup1.Items.Add("班级管理");
            this.shadowButtonGroup1.Items.Add("课程管理");
            this.shadowButtonGroup1.Items.Add("教师管理");
            this.shadowButtonGroup1.Items.Add("场地管理");
            this.shadowButtonGroup1.Location = new System.Drawing.Point(154, 88);
            this.shadowButtonGroup1.Name = "shadowButtonGroup1";
            this.shadowButtonGroup1.Size = new System.Drawing.Size(414, 192);
            this.shadowButtonGroup1.TabIndex = 0;
            this.shadowButtonGroup1.Text = "基础数据";
            this.shadowButtonGroup1.ItemClick += new System.EventHandler<TorsaRen.Extend.ControlEx.ButtonGroupEventArgs>(this.ItemClick);
            // 
            // shadowButtonGroup2
            // 
            this.shadowButtonGroup2.ButtonHeight = 29;
            this.shadowButtonGroup2.ButtonWidth_Group = 150;
            this.shadowButtonGroup2.ButtonWidth_Item = 150;
            this.shadowButtonGroup2.Distance_GroupItem = 45;
            this.shadowButtonGroup2.Distance_ItemItem = 6;
            this.shadowButtonGroup2.FillColor = System.Drawing.SystemColors.Control;
            this.shadowButtonGroup2.Items.Add("基础数据导出");
            this.shadowButtonGroup2.Items.Add("基础数据导入");
            this.shadowButtonGroup2.Location = new System.Drawing.Point(154, 286);
            this.shadowButtonGroup2.Name = "shadowButtonGroup2";
            this.shadowButtonGroup2.Size = new System.Drawing.Size(414, 80);
            this.shadowButtonGroup2.TabIndex = 1;
            this.shadowButtonGroup2.Text = "导入导出";
            this.shadowButtonGroup2.ItemClick += new System.EventHandler<TorsaRen.Extend.ControlEx.ButtonGroupEventArgs>(this.ItemClick);
            // 
            // BaseDataDirectFm
            // 
            this.ClientSize = new System.Drawing.Size(836, 557);
            this.Controls.Add(this.shadowButtonGroup2);
            this.Controls.Add(this.shadowButtonGroup1);
            this.Name = "BaseDataDirectFm";
            this.Text = "基础数据";
            this.Load += new System.EventHandler(this.BaseDataDirectFm_Load);
            this.ResumeLayout(false);
        }

        private TorsaRen.Extend.ControlEx.ShadowButtonGroup shadowButtonGroup1;
        private TorsaRen.Extend.ControlEx.ShadowButtonGroup shadowButtonGroup2;
    }
}
