/*
 * Offers twelve common rooms as checkboxes, three of type Plane and nine of type Special, and adds
 * each checked one to the current solution when the form closes with OK. Each item already carries
 * a room object, so closing only fills in the solution id. Rooms that IsExist reports are skipped,
 * and the rest are added. A single message then gives the number that Add returned a room for.
 */
namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using TorsaRen.Extend;
    using TorsaRen.Extend.ControlEx;
    using Evrinia.K12EM.UICommon;
    using Evrinia.SimpleVC.Model;

    /// <summary>
    /// Adds the checked ones of the common rooms, each with its usual type.
    /// </summary>
    public class ClassroomWizardFm : Form
    {
        private CheckedListBox ClassroomList;
        private Panel panel1;
        private Button OkBtn;
        private Button CancelBtn;

        public ClassroomWizardFm()
        {
            this.InitializeComponent();
            foreach (string name in new string[] { "操场", "体育馆", "礼堂" })
                this.AddItem(name, ClassroomType.Plane);
            foreach (string name in new string[] { "微机室", "语音室", "物理实验室", "化学实验室", "生物实验室", "音乐室", "美术室", "劳技室", "舞蹈室" })
                this.AddItem(name, ClassroomType.Special);
        }

        private void AddItem(string name, ClassroomType type)
        {
            EnVCClassroom room = new EnVCClassroom { Name = name, TheType = type };
            // The room object is made once, here, and is the item's key; the type text in
            // parentheses lets the user see the type before checking the room.
            this.ClassroomList.Items.Add(new KeyText<EnVCClassroom>(room, name + "（" + room.TheTypeText + "）"));
        }

        private void ClassroomWizardFm_Load(object sender, EventArgs e)
        {
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void ClassroomWizardFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK) return;

            // Rooms whose name is taken are skipped.
            int count = 0;
            foreach (KeyText<EnVCClassroom> item in this.ClassroomList.CheckedItems)
            {
                EnVCClassroom room = item.Key;
                // The solution id is set at close time, before IsExist and Add see the room, so it
                // matches the solution that is current when OK is pressed.
                room.SolutionId = WinFmApp.BizLogic.ScheduleDesign.NowSolution.AutoId;
                if (WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.ClassroomMng.IsExist(room)) continue;
                // A null Key from Add leaves the count unchanged, so the message counts only the
                // rooms that were actually added.
                if (WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.ClassroomMng.Add(room).Key != null) count++;
            }
            ExUI.ShowInfo("成功增加教学场地数据 " + count + "条");
        }

        private void InitializeComponent()
        {
            this.ClassroomList = new CheckedListBox();
            this.panel1 = new Panel();
            this.CancelBtn = new Button();
            this.OkBtn = new Button();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.ClassroomList.CheckOnClick = true;
            this.ClassroomList.Dock = DockStyle.Fill;
            this.ClassroomList.Name = "ClassroomList";
            this.ClassroomList.TabIndex = 0;
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Size = new Size(348, 66);
            this.CancelBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.CancelBtn.DialogResult = DialogResult.Cancel;
            this.CancelBtn.Location = new Point(260, 23);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new Size(75, 23);
            this.CancelBtn.TabIndex = 2;
            this.CancelBtn.Text = "取消";
            this.OkBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.OkBtn.DialogResult = DialogResult.OK;
            this.OkBtn.Location = new Point(170, 23);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new Size(75, 23);
            this.OkBtn.TabIndex = 1;
            this.OkBtn.Text = "确定";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(354, 383);
            base.Controls.Add(this.ClassroomList);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ClassroomWizardFm";
            base.Padding = new Padding(3);
            this.Text = "向导－添加教学场地";
            base.FormClosing += new FormClosingEventHandler(this.ClassroomWizardFm_FormClosing);
            base.Load += new EventHandler(this.ClassroomWizardFm_Load);
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
