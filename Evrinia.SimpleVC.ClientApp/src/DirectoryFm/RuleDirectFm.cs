/*
 * Shows a menu of rule screens as grouped buttons. When a button in a wired group is clicked, its
 * caption picks a function code that is handed to FunctionResponse_SlnDsn.Response. The
 * constructor builds the controls, and the Load handler then sets the inherited MainDirectFmType
 * to MainDirectFm_SlnDsn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend.ControlEx;
using Evrinia.SimpleVC.ClientBizLogic;

namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    /// <summary>
    /// Menu of rule screens. Each button caption maps to a function code passed to
    /// FunctionResponse_SlnDsn.
    /// </summary>
    public class RuleDirectFm : BaseDirectFm
    {
        private ShadowButtonGroup shadowButtonGroup3;
        /// <summary>
        /// This group is created hidden, and its two captions have no case in ItemClick, so neither
        /// reaches a screen.
        /// </summary>
        private ShadowButtonGroup shadowButtonGroup1;
        private ShadowButtonGroup shadowButtonGroup2;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            // InitializeComponent never assigns components, so it stays null and only base.Dispose
            // runs.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The groups sit in one column at x 154, with tops at y 88, 205 and 424. Group2 is 194
        /// high to fit its five items, against 86 or 87 for the two-item groups. Each SetChildIndex
        /// call moves a control to index 0, so group2, moved last, ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.shadowButtonGroup3 = new TorsaRen.Extend.ControlEx.ShadowButtonGroup();
            this.shadowButtonGroup1 = new TorsaRen.Extend.ControlEx.ShadowButtonGroup();
            this.shadowButtonGroup2 = new TorsaRen.Extend.ControlEx.ShadowButtonGroup();
            this.SuspendLayout();
            // 
            // CloseBtn
            // 
            this.CloseBtn.Location = new System.Drawing.Point(736, 25);
            this.CloseBtn.TabIndex = 3;
            // 
            // shadowButtonGroup3
            // 
            this.shadowButtonGroup3.ButtonHeight = 29;
            this.shadowButtonGroup3.ButtonWidth_Group = 150;
            this.shadowButtonGroup3.ButtonWidth_Item = 150;
            this.shadowButtonGroup3.Distance_GroupItem = 45;
            this.shadowButtonGroup3.Distance_ItemItem = 6;
            this.shadowButtonGroup3.FillColor = System.Drawing.SystemColors.Control;
            this.shadowButtonGroup3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.shadowButtonGroup3.Image = null;
            this.shadowButtonGroup3.ImageLeft = -5;
            this.shadowButtonGroup3.ImageTop = -15;
            this.shadowButtonGroup3.Items.Add("基础数据规则");            
            this.shadowButtonGroup3.Items.Add("基础数据分组及规则");
            this.shadowButtonGroup3.Location = new System.Drawing.Point(154, 88);
            this.shadowButtonGroup3.Name = "shadowButtonGroup3";
            this.shadowButtonGroup3.Size = new System.Drawing.Size(380, 87);
            this.shadowButtonGroup3.TabIndex = 0;
            this.shadowButtonGroup3.Text = "基础数据规则";
            this.shadowButtonGroup3.ItemClick += new System.EventHandler<TorsaRen.Extend.ControlEx.ButtonGroupEventArgs>(this.ItemClick);
            // 
            // shadowButtonGroup1
            // 
            this.shadowButtonGroup1.ButtonHeight = 29;
            this.shadowButtonGroup1.ButtonWidth_Group = 150;
            this.shadowButtonGroup1.ButtonWidth_Item = 150;
            this.shadowButtonGroup1.Distance_GroupItem = 45;
            this.shadowButtonGroup1.Distance_ItemItem = 6;
            this.shadowButtonGroup1.FillColor = System.Drawing.SystemColors.Control;
            this.shadowButtonGroup1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.shadowButtonGroup1.Image = null;
            this.shadowButtonGroup1.ImageLeft = -5;
            this.shadowButtonGroup1.ImageTop = -15;
            this.shadowButtonGroup1.Items.Add("互斥规则");
            this.shadowButtonGroup1.Items.Add("约束规则");            
            this.shadowButtonGroup1.Location = new System.Drawing.Point(154, 424);
            this.shadowButtonGroup1.Name = "shadowButtonGroup1";
            this.shadowButtonGroup1.Size = new System.Drawing.Size(380, 86);
            this.shadowButtonGroup1.TabIndex = 2;
            this.shadowButtonGroup1.Text = "相对规则";
            this.shadowButtonGroup1.Visible = false;
            // 
            // shadowButtonGroup2
            // 
            this.shadowButtonGroup2.ButtonHeight = 29;
            this.shadowButtonGroup2.ButtonWidth_Group = 150;
            this.shadowButtonGroup2.ButtonWidth_Item = 150;
            this.shadowButtonGroup2.Distance_GroupItem = 45;
            this.shadowButtonGroup2.Distance_ItemItem = 6;
            this.shadowButtonGroup2.FillColor = System.Drawing.SystemColors.Control;
            this.shadowButtonGroup2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.shadowButtonGroup2.Image = null;
            this.shadowButtonGroup2.ImageLeft = -5;
            this.shadowButtonGroup2.ImageTop = -15;
            this.shadowButtonGroup2.Items.Add("课务类型规则");
            this.shadowButtonGroup2.Items.Add("连堂课开始时间");
            this.shadowButtonGroup2.Items.Add("年级课务规则");
            this.shadowButtonGroup2.Items.Add("特殊课务规则");
            this.shadowButtonGroup2.Items.Add("特殊课务分组及规则");
            this.shadowButtonGroup2.Location = new System.Drawing.Point(154, 205);
            this.shadowButtonGroup2.Name = "shadowButtonGroup2";
            this.shadowButtonGroup2.Size = new System.Drawing.Size(380, 194);
            this.shadowButtonGroup2.TabIndex = 1;
            this.shadowButtonGroup2.Text = "课务规则";
            this.shadowButtonGroup2.ItemClick += new System.EventHandler<TorsaRen.Extend.ControlEx.ButtonGroupEventArgs>(this.ItemClick);
            // 
            // RuleDirectFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(868, 513);
            this.Controls.Add(this.shadowButtonGroup2);
            this.Controls.Add(this.shadowButtonGroup1);
            this.Controls.Add(this.shadowButtonGroup3);
            this.Name = "RuleDirectFm";
            this.Text = "规则与策略管理";
            this.Load += new System.EventHandler(this.RuleDirectFm_Load);
            this.Controls.SetChildIndex(this.CloseBtn, 0);
            this.Controls.SetChildIndex(this.shadowButtonGroup3, 0);
            this.Controls.SetChildIndex(this.shadowButtonGroup1, 0);
            this.Controls.SetChildIndex(this.shadowButtonGroup2, 0);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public RuleDirectFm()
        {
            InitializeComponent();
        }

        private void RuleDirectFm_Load(object sender, EventArgs e)
        {
            // This is assigned on Load rather than in the constructor, so it is not in effect
            // during construction.
            MainDirectFmType = typeof(MainDirectFm_SlnDsn);
        }

        private void ItemClick(object sender, ButtonGroupEventArgs e)
        {
            // This dispatch is keyed on caption text, so renaming an item in InitializeComponent
            // needs the matching case renamed too. Unmatched captions do nothing, and
            // shadowButtonGroup1 is not wired to this handler.
            switch (e.Value)
            {
                case "课务类型规则":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Rule.LessonKindRule);
                    break;
                case "基础数据规则":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Rule.BaseDataRule);
                    break;
                case "基础数据分组及规则":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Rule.BaseDataGroup);
                    break;
                case "年级课务规则":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Rule.GradeLessonRule);
                    break;
                case "特殊课务规则":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Rule.SpecialLessonRule);
                    break;
                case "特殊课务分组及规则":
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Rule.SpecialLessonGroup);
                    break;
                case "连堂课开始时间":
                    // This item uses 5001, outside the 5101–5106 range of the other rule items.
                    FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Rule.DblLessonStartTime);
                    break;
            }
        }
    }
}
