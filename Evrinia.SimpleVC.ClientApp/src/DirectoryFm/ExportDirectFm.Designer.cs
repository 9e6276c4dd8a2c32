namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    partial class ExportDirectFm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.shadowButtonGroup1 = new TorsaRen.Extend.ControlEx.ShadowButtonGroup();
            this.shadowButtonGroup3 = new TorsaRen.Extend.ControlEx.ShadowButtonGroup();
            this.shadowButtonGroup2 = new TorsaRen.Extend.ControlEx.ShadowButtonGroup();
            this.SuspendLayout();
            // 
            // CloseBtn
            // 
            this.CloseBtn.Location = new System.Drawing.Point(588, 23);
            this.CloseBtn.TabIndex = 3;
            // 
            // shadowButtonGroup1
            // 
            this.shadowButtonGroup1.ButtonHeight = 29;
            this.shadowButtonGroup1.ButtonWidth_Group = 150;
            this.shadowButtonGroup1.ButtonWidth_Item = 180;
            this.shadowButtonGroup1.Distance_GroupItem = 45;
            this.shadowButtonGroup1.Distance_ItemItem = 6;
            this.shadowButtonGroup1.FillColor = System.Drawing.SystemColors.Control;
            this.shadowButtonGroup1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.shadowButtonGroup1.Image = null;
            this.shadowButtonGroup1.ImageLeft = -5;
            this.shadowButtonGroup1.ImageTop = -15;
            this.shadowButtonGroup1.Items.Add("打印班级课表");
            this.shadowButtonGroup1.Items.Add("打印教师课表");
            this.shadowButtonGroup1.Items.Add("导出为Excel文件&适用于通过Word邮件合并功能进行课表打印");
            this.shadowButtonGroup1.Items.Add("使用模版输出班级课表");
            this.shadowButtonGroup1.Items.Add("使用模版输出教师课表");
            this.shadowButtonGroup1.Location = new System.Drawing.Point(154, 88);
            this.shadowButtonGroup1.Name = "shadowButtonGroup1";
            this.shadowButtonGroup1.Size = new System.Drawing.Size(401, 194);
            this.shadowButtonGroup1.TabIndex = 0;
            this.shadowButtonGroup1.Text = "课表本地输出";
            this.shadowButtonGroup1.ItemClick += new System.EventHandler<TorsaRen.Extend.ControlEx.ButtonGroupEventArgs>(this.shadowButtonGroup1_ItemClick);
            // 
            // shadowButtonGroup3
            // 
            this.shadowButtonGroup3.ButtonHeight = 29;
            this.shadowButtonGroup3.ButtonWidth_Group = 150;
            this.shadowButtonGroup3.ButtonWidth_Item = 180;
            this.shadowButtonGroup3.Distance_GroupItem = 45;
            this.shadowButtonGroup3.Distance_ItemItem = 6;
            this.shadowButtonGroup3.FillColor = System.Drawing.SystemColors.Control;
            this.shadowButtonGroup3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.shadowButtonGroup3.Image = null;
            this.shadowButtonGroup3.ImageLeft = -5;
            this.shadowButtonGroup3.ImageTop = -15;
            this.shadowButtonGroup3.Items.Add("教师课时统计");
            this.shadowButtonGroup3.Items.Add("班级课时统计");
            this.shadowButtonGroup3.Location = new System.Drawing.Point(154, 395);
            this.shadowButtonGroup3.Name = "shadowButtonGroup3";
            this.shadowButtonGroup3.Size = new System.Drawing.Size(401, 80);
            this.shadowButtonGroup3.TabIndex = 2;
            this.shadowButtonGroup3.Text = "统计";
            this.shadowButtonGroup3.ItemClick += new System.EventHandler<TorsaRen.Extend.ControlEx.ButtonGroupEventArgs>(this.shadowButtonGroup1_ItemClick);
            // 
            // shadowButtonGroup2
            // 
            this.shadowButtonGroup2.ButtonHeight = 29;
            this.shadowButtonGroup2.ButtonWidth_Group = 150;
            this.shadowButtonGroup2.ButtonWidth_Item = 180;
            this.shadowButtonGroup2.Distance_GroupItem = 45;
            this.shadowButtonGroup2.Distance_ItemItem = 6;
            this.shadowButtonGroup2.FillColor = System.Drawing.SystemColors.Control;
            this.shadowButtonGroup2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.shadowButtonGroup2.Image = null;
            this.shadowButtonGroup2.ImageLeft = -5;
            this.shadowButtonGroup2.ImageTop = -15;
            this.shadowButtonGroup2.Items.Add("课表网上发布");
            this.shadowButtonGroup2.Location = new System.Drawing.Point(154, 301);
            this.shadowButtonGroup2.Name = "shadowButtonGroup2";
            this.shadowButtonGroup2.Size = new System.Drawing.Size(401, 58);
            this.shadowButtonGroup2.TabIndex = 1;
            this.shadowButtonGroup2.Text = "无纸办公，绿色地球";
            this.shadowButtonGroup2.ItemClick += new System.EventHandler<TorsaRen.Extend.ControlEx.ButtonGroupEventArgs>(this.shadowButtonGroup1_ItemClick);
            // 
            // ExportDirectFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 487);
            this.Controls.Add(this.shadowButtonGroup2);
            this.Controls.Add(this.shadowButtonGroup3);
            this.Controls.Add(this.shadowButtonGroup1);
            this.Name = "ExportDirectFm";
            this.Text = "课表输出";
            this.Load += new System.EventHandler(this.ExportDirectFm_Load);
            this.Controls.SetChildIndex(this.CloseBtn, 0);
            this.Controls.SetChildIndex(this.shadowButtonGroup1, 0);
            this.Controls.SetChildIndex(this.shadowButtonGroup3, 0);
            this.Controls.SetChildIndex(this.shadowButtonGroup2, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private TorsaRen.Extend.ControlEx.ShadowButtonGroup shadowButtonGroup1;
        private TorsaRen.Extend.ControlEx.ShadowButtonGroup shadowButtonGroup3;
        private TorsaRen.Extend.ControlEx.ShadowButtonGroup shadowButtonGroup2;
    }
}
