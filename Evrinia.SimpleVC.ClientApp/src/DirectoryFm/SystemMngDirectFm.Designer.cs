namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    partial class SystemMngDirectFm
    {
        private void InitializeComponent()
        {
            this.shadowButtonGroup1 = new TorsaRen.Extend.ControlEx.ShadowButtonGroup();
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
            this.shadowButtonGroup1.Items.Add("查看注册信息");
            this.shadowButtonGroup1.Items.Add("修改注册信息");
            this.shadowButtonGroup1.Items.Add("修改口令");
            this.shadowButtonGroup1.Items.Add("显示与操作习惯配置");
            this.shadowButtonGroup1.Items.Add("配色");
            this.shadowButtonGroup1.Location = new System.Drawing.Point(154, 88);
            this.shadowButtonGroup1.Name = "shadowButtonGroup1";
            this.shadowButtonGroup1.Size = new System.Drawing.Size(414, 192);
            this.shadowButtonGroup1.TabIndex = 0;
            this.shadowButtonGroup1.Text = "系统设置";
            this.shadowButtonGroup1.ItemClick += new System.EventHandler<TorsaRen.Extend.ControlEx.ButtonGroupEventArgs>(this.ItemClick);
            // 
            // SystemMngDirectFm
            // 
            this.ClientSize = new System.Drawing.Size(836, 557);
            this.Controls.Add(this.shadowButtonGroup1);
            this.Name = "SystemMngDirectFm";
            this.Text = "系统设置";
            this.ResumeLayout(false);
        }

        private TorsaRen.Extend.ControlEx.ShadowButtonGroup shadowButtonGroup1;
    }
}
