namespace Evrinia.SimpleVC.ClientApp.AppForm
{
    partial class ExportToWordSqdFm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.TemplateTb = new System.Windows.Forms.TextBox();
            this.TemplateBtn = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.FileTb = new System.Windows.Forms.TextBox();
            this.FileBtn = new System.Windows.Forms.Button();
            this.ItemsLb = new System.Windows.Forms.Label();
            this.AllCb = new System.Windows.Forms.CheckBox();
            this.ItemsClb = new System.Windows.Forms.CheckedListBox();
            this.ExportBtn = new System.Windows.Forms.Button();
            this.CloseBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Text = "模板文件:";
            // 
            // TemplateTb
            // 
            this.TemplateTb.Location = new System.Drawing.Point(100, 20);
            this.TemplateTb.Name = "TemplateTb";
            this.TemplateTb.Size = new System.Drawing.Size(260, 21);
            this.TemplateTb.TabIndex = 0;
            // 
            // TemplateBtn
            // 
            this.TemplateBtn.Location = new System.Drawing.Point(366, 19);
            this.TemplateBtn.Name = "TemplateBtn";
            this.TemplateBtn.Size = new System.Drawing.Size(40, 23);
            this.TemplateBtn.TabIndex = 1;
            this.TemplateBtn.Text = "...";
            this.TemplateBtn.UseVisualStyleBackColor = true;
            this.TemplateBtn.Click += new System.EventHandler(this.TemplateBtn_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 55);
            this.label2.Text = "输出文件:";
            // 
            // FileTb
            // 
            this.FileTb.Location = new System.Drawing.Point(100, 52);
            this.FileTb.Name = "FileTb";
            this.FileTb.Size = new System.Drawing.Size(260, 21);
            this.FileTb.TabIndex = 2;
            // 
            // FileBtn
            // 
            this.FileBtn.Location = new System.Drawing.Point(366, 51);
            this.FileBtn.Name = "FileBtn";
            this.FileBtn.Size = new System.Drawing.Size(40, 23);
            this.FileBtn.TabIndex = 3;
            this.FileBtn.Text = "...";
            this.FileBtn.UseVisualStyleBackColor = true;
            this.FileBtn.Click += new System.EventHandler(this.FileBtn_Click);
            // 
            // ItemsLb
            // 
            this.ItemsLb.AutoSize = true;
            this.ItemsLb.Location = new System.Drawing.Point(20, 87);
            this.ItemsLb.Text = "班级:";
            // 
            // AllCb
            // 
            this.AllCb.AutoSize = true;
            this.AllCb.Location = new System.Drawing.Point(100, 86);
            this.AllCb.Name = "AllCb";
            this.AllCb.TabIndex = 4;
            this.AllCb.Text = "全选";
            this.AllCb.UseVisualStyleBackColor = true;
            this.AllCb.CheckedChanged += new System.EventHandler(this.AllCb_CheckedChanged);
            // 
            // ItemsClb
            // 
            this.ItemsClb.CheckOnClick = true;
            this.ItemsClb.Location = new System.Drawing.Point(100, 110);
            this.ItemsClb.Name = "ItemsClb";
            this.ItemsClb.Size = new System.Drawing.Size(306, 212);
            this.ItemsClb.TabIndex = 5;
            // 
            // ExportBtn
            // 
            this.ExportBtn.Location = new System.Drawing.Point(240, 340);
            this.ExportBtn.Name = "ExportBtn";
            this.ExportBtn.Size = new System.Drawing.Size(75, 23);
            this.ExportBtn.TabIndex = 6;
            this.ExportBtn.Text = "导出";
            this.ExportBtn.UseVisualStyleBackColor = true;
            this.ExportBtn.Click += new System.EventHandler(this.ExportBtn_Click);
            // 
            // CloseBtn
            // 
            this.CloseBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseBtn.Location = new System.Drawing.Point(331, 340);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new System.Drawing.Size(75, 23);
            this.CloseBtn.TabIndex = 7;
            this.CloseBtn.Text = "关闭";
            this.CloseBtn.UseVisualStyleBackColor = true;
            // 
            // ExportToWordSqdFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CloseBtn;
            this.ClientSize = new System.Drawing.Size(430, 382);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TemplateTb);
            this.Controls.Add(this.TemplateBtn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.FileTb);
            this.Controls.Add(this.FileBtn);
            this.Controls.Add(this.ItemsLb);
            this.Controls.Add(this.AllCb);
            this.Controls.Add(this.ItemsClb);
            this.Controls.Add(this.ExportBtn);
            this.Controls.Add(this.CloseBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportToWordSqdFm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导出班级课表到Word表格";
            this.Load += new System.EventHandler(this.ExportToWordFm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TemplateTb;
        private System.Windows.Forms.Button TemplateBtn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox FileTb;
        private System.Windows.Forms.Button FileBtn;
        protected System.Windows.Forms.Label ItemsLb;
        private System.Windows.Forms.CheckBox AllCb;
        private System.Windows.Forms.CheckedListBox ItemsClb;
        private System.Windows.Forms.Button ExportBtn;
        private System.Windows.Forms.Button CloseBtn;
    }
}
