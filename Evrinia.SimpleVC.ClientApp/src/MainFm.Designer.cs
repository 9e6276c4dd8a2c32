namespace Evrinia.SimpleVC.ClientApp
{
    partial class MainFm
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.FileMM = new System.Windows.Forms.ToolStripMenuItem();
            this.AtVCSlnMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AtSlnExecMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.PageSetMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintPreviewMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintSomeMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintSomeSqdMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintSomeTchMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SolutiomMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewSolutionMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenSolutionMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.CloseSolutionMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.SlnSaveAsMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CancelMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.SlnPropertyMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SolutiomDataMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BaseDataMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LessonMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RuleMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SolutionScheduleMM = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.CloseMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CloseAllMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ScheduleSomeMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LockLsnActManageMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ExportMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.WindowsMM = new System.Windows.Forms.ToolStripMenuItem();
            this.TopmostScheduleMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolsMM = new System.Windows.Forms.ToolStripMenuItem();
            this.UserInfoMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ModifyUserInfoMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ModifyPassword = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.ViewConfigMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ColorConfigMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.ReloginMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMM = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.MainTab = new System.Windows.Forms.TabControl();
            this.FunctionTreeTp = new System.Windows.Forms.TabPage();
            this.FunctionTreeView = new System.Windows.Forms.TreeView();
            this.TreeTS = new System.Windows.Forms.ToolStrip();
            this.ExpandAllTs = new System.Windows.Forms.ToolStripButton();
            this.CollapseAllTs = new System.Windows.Forms.ToolStripButton();
            this.ListPage = new System.Windows.Forms.TabPage();
            this.ListSplit = new System.Windows.Forms.SplitContainer();
            this.GroupGrid = new System.Windows.Forms.DataGridView();
            this.MemberGrid = new System.Windows.Forms.DataGridView();
            this.MemberMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.OpenMemberMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DutyPage = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.FailActGrid = new System.Windows.Forms.DataGridView();
            this.FailMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.OpenFailMMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TeacherFailGrid = new System.Windows.Forms.DataGridView();
            this.TeacherFailMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.OpenTeacherFailMMitem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.MainStatus = new System.Windows.Forms.StatusStrip();
            this.MainStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ProcPanel = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.MainToolStrip = new System.Windows.Forms.ToolStrip();
            this.HomeTs = new System.Windows.Forms.ToolStripButton();
            this.OpenTs = new System.Windows.Forms.ToolStripButton();
            this.CloseAllTs = new System.Windows.Forms.ToolStripButton();
            this.SaveAllTs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.ScheduleSomeTs = new System.Windows.Forms.ToolStripButton();
            this.LockMngTs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.TopmostScheduleTs = new System.Windows.Forms.ToolStripButton();
            this.MainMenu.SuspendLayout();
            this.panel1.SuspendLayout();
            this.MainTab.SuspendLayout();
            this.FunctionTreeTp.SuspendLayout();
            this.TreeTS.SuspendLayout();
            this.ListPage.SuspendLayout();
            this.ListSplit.Panel1.SuspendLayout();
            this.ListSplit.Panel2.SuspendLayout();
            this.ListSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemberGrid)).BeginInit();
            this.MemberMenu.SuspendLayout();
            this.DutyPage.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FailActGrid)).BeginInit();
            this.FailMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TeacherFailGrid)).BeginInit();
            this.TeacherFailMenu.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.MainStatus.SuspendLayout();
            this.panel2.SuspendLayout();
            this.ProcPanel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.MainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMM,
            this.SolutiomMMItem,
            this.SolutiomDataMMItem,
            this.SolutionScheduleMM,
            this.WindowsMM,
            this.ToolsMM,
            this.HelpMM});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(1016, 24);
            this.MainMenu.TabIndex = 0;
            this.MainMenu.Text = "menuStrip1";
            // 
            // FileMM
            // 
            this.FileMM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AtVCSlnMMItem,
            this.AtSlnExecMMItem,
            this.toolStripSeparator5,
            this.PageSetMMItem,
            this.PrintMMItem,
            this.PrintPreviewMMItem,
            this.PrintSomeMMItem,
            this.toolStripSeparator7,
            this.ExitMMItem});
            this.FileMM.Name = "FileMM";
            this.FileMM.Size = new System.Drawing.Size(41, 20);
            this.FileMM.Text = "文件";
            // 
            // AtVCSlnMMItem
            // 
            this.AtVCSlnMMItem.Name = "AtVCSlnMMItem";
            this.AtVCSlnMMItem.Size = new System.Drawing.Size(152, 22);
            this.AtVCSlnMMItem.Text = "排课";
            this.AtVCSlnMMItem.Click += new System.EventHandler(this.AtVCSlnMMItem_Click);
            // 
            // AtSlnExecMMItem
            // 
            this.AtSlnExecMMItem.Name = "AtSlnExecMMItem";
            this.AtSlnExecMMItem.Size = new System.Drawing.Size(152, 22);
            this.AtSlnExecMMItem.Text = "课表执行";
            this.AtSlnExecMMItem.Click += new System.EventHandler(this.AtSlnExecMMItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(149, 6);
            // 
            // PageSetMMItem
            // 
            this.PageSetMMItem.Name = "PageSetMMItem";
            this.PageSetMMItem.Size = new System.Drawing.Size(152, 22);
            this.PageSetMMItem.Text = "页面设置";
            this.PageSetMMItem.Click += new System.EventHandler(this.PageSetMMItem_Click);
            // 
            // PrintMMItem
            // 
            this.PrintMMItem.Image = ((System.Drawing.Image)(resources.GetObject("PrintMMItem.Image")));
            this.PrintMMItem.Name = "PrintMMItem";
            this.PrintMMItem.Size = new System.Drawing.Size(152, 22);
            this.PrintMMItem.Text = "打印";
            this.PrintMMItem.Click += new System.EventHandler(this.PrintMMItem_Click);
            // 
            // PrintPreviewMMItem
            // 
            this.PrintPreviewMMItem.Name = "PrintPreviewMMItem";
            this.PrintPreviewMMItem.Size = new System.Drawing.Size(152, 22);
            this.PrintPreviewMMItem.Text = "打印预览";
            this.PrintPreviewMMItem.Click += new System.EventHandler(this.PrintPreviewMMItem_Click);
            // 
            // PrintSomeMMItem
            // 
            this.PrintSomeMMItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PrintSomeSqdMMItem,
            this.PrintSomeTchMMItem});
            this.PrintSomeMMItem.Name = "PrintSomeMMItem";
            this.PrintSomeMMItem.Size = new System.Drawing.Size(152, 22);
            this.PrintSomeMMItem.Text = "批量打印";
            // 
            // PrintSomeSqdMMItem
            // 
            this.PrintSomeSqdMMItem.Name = "PrintSomeSqdMMItem";
            this.PrintSomeSqdMMItem.Size = new System.Drawing.Size(142, 22);
            this.PrintSomeSqdMMItem.Text = "打印班级课表";
            this.PrintSomeSqdMMItem.Click += new System.EventHandler(this.PrintSomeSqdMMItem_Click);
            // 
            // PrintSomeTchMMItem
            // 
            this.PrintSomeTchMMItem.Name = "PrintSomeTchMMItem";
            this.PrintSomeTchMMItem.Size = new System.Drawing.Size(142, 22);
            this.PrintSomeTchMMItem.Text = "打印教师课表";
            this.PrintSomeTchMMItem.Click += new System.EventHandler(this.PrintSomeTchMMItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(149, 6);
            // 
            // ExitMMItem
            // 
            this.ExitMMItem.Name = "ExitMMItem";
            this.ExitMMItem.Size = new System.Drawing.Size(152, 22);
            this.ExitMMItem.Text = "退出";
            this.ExitMMItem.Click += new System.EventHandler(this.ExitMMItem_Click);
            // 
            // SolutiomMMItem
            // 
            this.SolutiomMMItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewSolutionMMItem,
            this.OpenSolutionMMItem,
            this.toolStripSeparator12,
            this.CloseSolutionMMItem,
            this.toolStripSeparator14,
            this.SlnSaveAsMMItem,
            this.SaveMMItem,
            this.CancelMMItem,
            this.toolStripSeparator9,
            this.SlnPropertyMMItem});
            this.SolutiomMMItem.Name = "SolutiomMMItem";
            this.SolutiomMMItem.Size = new System.Drawing.Size(65, 20);
            this.SolutiomMMItem.Text = "排课方案";
            // 
            // NewSolutionMMItem
            // 
            this.NewSolutionMMItem.Name = "NewSolutionMMItem";
            this.NewSolutionMMItem.Size = new System.Drawing.Size(172, 22);
            this.NewSolutionMMItem.Text = "新建排课方案...";
            this.NewSolutionMMItem.Click += new System.EventHandler(this.NewSolutionMMItem_Click);
            // 
            // OpenSolutionMMItem
            // 
            this.OpenSolutionMMItem.Name = "OpenSolutionMMItem";
            this.OpenSolutionMMItem.Size = new System.Drawing.Size(172, 22);
            this.OpenSolutionMMItem.Text = "打开排课方案...";
            this.OpenSolutionMMItem.Click += new System.EventHandler(this.OpenSolutionMMItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(169, 6);
            // 
            // CloseSolutionMMItem
            // 
            this.CloseSolutionMMItem.Name = "CloseSolutionMMItem";
            this.CloseSolutionMMItem.Size = new System.Drawing.Size(172, 22);
            this.CloseSolutionMMItem.Text = "关闭当前方案";
            this.CloseSolutionMMItem.Click += new System.EventHandler(this.CloseSolutionMMItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(169, 6);
            // 
            // SlnSaveAsMMItem
            // 
            this.SlnSaveAsMMItem.Name = "SlnSaveAsMMItem";
            this.SlnSaveAsMMItem.Size = new System.Drawing.Size(172, 22);
            this.SlnSaveAsMMItem.Text = "当前方案另存为...";
            this.SlnSaveAsMMItem.Click += new System.EventHandler(this.SlnSaveAsMMItem_Click);
            // 
            // SaveMMItem
            // 
            this.SaveMMItem.Name = "SaveMMItem";
            this.SaveMMItem.Size = new System.Drawing.Size(172, 22);
            this.SaveMMItem.Text = "保存课表";
            this.SaveMMItem.Click += new System.EventHandler(this.SaveMMItem_Click);
            // 
            // CancelMMItem
            // 
            this.CancelMMItem.Name = "CancelMMItem";
            this.CancelMMItem.Size = new System.Drawing.Size(172, 22);
            this.CancelMMItem.Text = "取消";
            this.CancelMMItem.Click += new System.EventHandler(this.CancelMMItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(169, 6);
            // 
            // SlnPropertyMMItem
            // 
            this.SlnPropertyMMItem.Name = "SlnPropertyMMItem";
            this.SlnPropertyMMItem.Size = new System.Drawing.Size(172, 22);
            this.SlnPropertyMMItem.Text = "排课方案属性...";
            this.SlnPropertyMMItem.Click += new System.EventHandler(this.SlnPropertyMMItem_Click);
            // 
            // SolutiomDataMMItem
            // 
            this.SolutiomDataMMItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BaseDataMMItem,
            this.LessonMMItem,
            this.RuleMMItem});
            this.SolutiomDataMMItem.Name = "SolutiomDataMMItem";
            this.SolutiomDataMMItem.Size = new System.Drawing.Size(65, 20);
            this.SolutiomDataMMItem.Text = "排课数据";
            // 
            // BaseDataMMItem
            // 
            this.BaseDataMMItem.Name = "BaseDataMMItem";
            this.BaseDataMMItem.Size = new System.Drawing.Size(118, 22);
            this.BaseDataMMItem.Text = "基础数据";
            this.BaseDataMMItem.Click += new System.EventHandler(this.BaseDataMMItem_Click);
            // 
            // LessonMMItem
            // 
            this.LessonMMItem.Name = "LessonMMItem";
            this.LessonMMItem.Size = new System.Drawing.Size(118, 22);
            this.LessonMMItem.Text = "课务安排";
            this.LessonMMItem.Click += new System.EventHandler(this.LessonMMItem_Click);
            // 
            // RuleMMItem
            // 
            this.RuleMMItem.Name = "RuleMMItem";
            this.RuleMMItem.Size = new System.Drawing.Size(118, 22);
            this.RuleMMItem.Text = "规则管理";
            this.RuleMMItem.Click += new System.EventHandler(this.RuleMMItem_Click);
            // 
            // SolutionScheduleMM
            // 
            this.SolutionScheduleMM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenMMItem,
            this.toolStripSeparator4,
            this.CloseMMItem,
            this.CloseAllMMItem,
            this.toolStripSeparator1,
            this.ScheduleSomeMMItem,
            this.LockLsnActManageMMItem,
            this.toolStripSeparator2,
            this.ExportMMItem});
            this.SolutionScheduleMM.Name = "SolutionScheduleMM";
            this.SolutionScheduleMM.Size = new System.Drawing.Size(65, 20);
            this.SolutionScheduleMM.Text = "排课操作";
            // 
            // OpenMMItem
            // 
            this.OpenMMItem.Name = "OpenMMItem";
            this.OpenMMItem.Size = new System.Drawing.Size(148, 22);
            this.OpenMMItem.Text = "打开课表";
            this.OpenMMItem.Click += new System.EventHandler(this.OpenMMItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(145, 6);
            // 
            // CloseMMItem
            // 
            this.CloseMMItem.Name = "CloseMMItem";
            this.CloseMMItem.Size = new System.Drawing.Size(148, 22);
            this.CloseMMItem.Text = "关闭课表";
            this.CloseMMItem.Click += new System.EventHandler(this.CloseMMItem_Click);
            // 
            // CloseAllMMItem
            // 
            this.CloseAllMMItem.Name = "CloseAllMMItem";
            this.CloseAllMMItem.Size = new System.Drawing.Size(148, 22);
            this.CloseAllMMItem.Text = "关闭全部课表";
            this.CloseAllMMItem.Click += new System.EventHandler(this.CloseAllMMItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(145, 6);
            // 
            // ScheduleSomeMMItem
            // 
            this.ScheduleSomeMMItem.Image = ((System.Drawing.Image)(resources.GetObject("ScheduleSomeMMItem.Image")));
            this.ScheduleSomeMMItem.Name = "ScheduleSomeMMItem";
            this.ScheduleSomeMMItem.Size = new System.Drawing.Size(148, 22);
            this.ScheduleSomeMMItem.Text = "自动排课...";
            this.ScheduleSomeMMItem.Click += new System.EventHandler(this.ScheduleSomeMMItem_Click);
            // 
            // LockLsnActManageMMItem
            // 
            this.LockLsnActManageMMItem.Image = ((System.Drawing.Image)(resources.GetObject("LockLsnActManageMMItem.Image")));
            this.LockLsnActManageMMItem.Name = "LockLsnActManageMMItem";
            this.LockLsnActManageMMItem.Size = new System.Drawing.Size(148, 22);
            this.LockLsnActManageMMItem.Text = "锁定课管理...";
            this.LockLsnActManageMMItem.Click += new System.EventHandler(this.LockMngMMItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(145, 6);
            // 
            // ExportMMItem
            // 
            this.ExportMMItem.Name = "ExportMMItem";
            this.ExportMMItem.Size = new System.Drawing.Size(148, 22);
            this.ExportMMItem.Text = "课表输出";
            this.ExportMMItem.Click += new System.EventHandler(this.ExportMMItem_Click);
            // 
            // WindowsMM
            // 
            this.WindowsMM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopmostScheduleMMItem,
            this.toolStripSeparator11});
            this.WindowsMM.Name = "WindowsMM";
            this.WindowsMM.Size = new System.Drawing.Size(65, 20);
            this.WindowsMM.Text = "课表窗口";
            // 
            // TopmostScheduleMMItem
            // 
            this.TopmostScheduleMMItem.Name = "TopmostScheduleMMItem";
            this.TopmostScheduleMMItem.Size = new System.Drawing.Size(142, 22);
            this.TopmostScheduleMMItem.Text = "显示浮动课表";
            this.TopmostScheduleMMItem.Click += new System.EventHandler(this.TopmostScheduleMMItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(139, 6);
            // 
            // ToolsMM
            // 
            this.ToolsMM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserInfoMMItem,
            this.ModifyUserInfoMMItem,
            this.ModifyPassword,
            this.toolStripSeparator13,
            this.ViewConfigMMItem,
            this.ColorConfigMenuItem,
            this.toolStripSeparator6,
            this.ReloginMenuItem});
            this.ToolsMM.Name = "ToolsMM";
            this.ToolsMM.Size = new System.Drawing.Size(41, 20);
            this.ToolsMM.Text = "工具";
            // 
            // UserInfoMMItem
            // 
            this.UserInfoMMItem.Name = "UserInfoMMItem";
            this.UserInfoMMItem.Size = new System.Drawing.Size(196, 22);
            this.UserInfoMMItem.Text = "查看用户信息";
            this.UserInfoMMItem.Click += new System.EventHandler(this.UserInfoMMItem_Click);
            // 
            // ModifyUserInfoMMItem
            // 
            this.ModifyUserInfoMMItem.Name = "ModifyUserInfoMMItem";
            this.ModifyUserInfoMMItem.Size = new System.Drawing.Size(196, 22);
            this.ModifyUserInfoMMItem.Text = "修改用户信息";
            this.ModifyUserInfoMMItem.Click += new System.EventHandler(this.ModifyUserInfoMMItem_Click);
            // 
            // ModifyPassword
            // 
            this.ModifyPassword.Name = "ModifyPassword";
            this.ModifyPassword.Size = new System.Drawing.Size(196, 22);
            this.ModifyPassword.Text = "修改口令";
            this.ModifyPassword.Click += new System.EventHandler(this.ModifyPassword_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(193, 6);
            // 
            // ViewConfigMMItem
            // 
            this.ViewConfigMMItem.Name = "ViewConfigMMItem";
            this.ViewConfigMMItem.Size = new System.Drawing.Size(196, 22);
            this.ViewConfigMMItem.Text = "显示与操作习惯配置...";
            this.ViewConfigMMItem.Click += new System.EventHandler(this.ViewConfigMMItem_Click);
            // 
            // ColorConfigMenuItem
            // 
            this.ColorConfigMenuItem.Name = "ColorConfigMenuItem";
            this.ColorConfigMenuItem.Size = new System.Drawing.Size(196, 22);
            this.ColorConfigMenuItem.Text = "配色...";
            this.ColorConfigMenuItem.Click += new System.EventHandler(this.ColorConfigMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(193, 6);
            // 
            // ReloginMenuItem
            // 
            this.ReloginMenuItem.Name = "ReloginMenuItem";
            this.ReloginMenuItem.Size = new System.Drawing.Size(196, 22);
            this.ReloginMenuItem.Text = "尝试重新连接服务器";
            this.ReloginMenuItem.Click += new System.EventHandler(this.ReloginMenuItem_Click);
            // 
            // HelpMM
            // 
            this.HelpMM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpMMItem,
            this.AboutMMItem});
            this.HelpMM.Name = "HelpMM";
            this.HelpMM.Size = new System.Drawing.Size(41, 20);
            this.HelpMM.Text = "帮助";
            // 
            // HelpMMItem
            // 
            this.HelpMMItem.Image = ((System.Drawing.Image)(resources.GetObject("HelpMMItem.Image")));
            this.HelpMMItem.Name = "HelpMMItem";
            this.HelpMMItem.Size = new System.Drawing.Size(112, 22);
            this.HelpMMItem.Text = "帮助";
            this.HelpMMItem.Click += new System.EventHandler(this.HelpMMItem_Click);
            // 
            // AboutMMItem
            // 
            this.AboutMMItem.Name = "AboutMMItem";
            this.AboutMMItem.Size = new System.Drawing.Size(112, 22);
            this.AboutMMItem.Text = "关于...";
            this.AboutMMItem.Click += new System.EventHandler(this.AboutMMItem_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.MainTab);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 65);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(248, 597);
            this.panel1.TabIndex = 9;
            // 
            // MainTab
            // 
            this.MainTab.Controls.Add(this.FunctionTreeTp);
            this.MainTab.Controls.Add(this.ListPage);
            this.MainTab.Controls.Add(this.DutyPage);
            this.MainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTab.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MainTab.Location = new System.Drawing.Point(0, 0);
            this.MainTab.Name = "MainTab";
            this.MainTab.SelectedIndex = 0;
            this.MainTab.Size = new System.Drawing.Size(248, 597);
            this.MainTab.TabIndex = 0;
            this.MainTab.SelectedIndexChanged += new System.EventHandler(this.MainTab_SelectedIndexChanged);
            // 
            // FunctionTreeTp
            // 
            this.FunctionTreeTp.Controls.Add(this.FunctionTreeView);
            this.FunctionTreeTp.Controls.Add(this.TreeTS);
            this.FunctionTreeTp.Location = new System.Drawing.Point(4, 21);
            this.FunctionTreeTp.Name = "FunctionTreeTp";
            this.FunctionTreeTp.Padding = new System.Windows.Forms.Padding(3);
            this.FunctionTreeTp.Size = new System.Drawing.Size(240, 572);
            this.FunctionTreeTp.TabIndex = 2;
            this.FunctionTreeTp.Text = "功能";
            this.FunctionTreeTp.UseVisualStyleBackColor = true;
            // 
            // FunctionTreeView
            // 
            this.FunctionTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FunctionTreeView.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FunctionTreeView.HideSelection = false;
            this.FunctionTreeView.Location = new System.Drawing.Point(3, 28);
            this.FunctionTreeView.Name = "FunctionTreeView";
            this.FunctionTreeView.Size = new System.Drawing.Size(234, 541);
            this.FunctionTreeView.TabIndex = 0;
            this.FunctionTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.FunctionTreeView_NodeMouseDoubleClick);
            // 
            // TreeTS
            // 
            this.TreeTS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExpandAllTs,
            this.CollapseAllTs});
            this.TreeTS.Location = new System.Drawing.Point(3, 3);
            this.TreeTS.Name = "TreeTS";
            this.TreeTS.Size = new System.Drawing.Size(234, 25);
            this.TreeTS.TabIndex = 1;
            this.TreeTS.Text = "toolStrip1";
            // 
            // ExpandAllTs
            // 
            this.ExpandAllTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ExpandAllTs.Image = ((System.Drawing.Image)(resources.GetObject("ExpandAllTs.Image")));
            this.ExpandAllTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ExpandAllTs.Name = "ExpandAllTs";
            this.ExpandAllTs.Size = new System.Drawing.Size(33, 22);
            this.ExpandAllTs.Text = "展开";
            this.ExpandAllTs.Click += new System.EventHandler(this.ExpandAllTs_Click);
            // 
            // CollapseAllTs
            // 
            this.CollapseAllTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.CollapseAllTs.Image = ((System.Drawing.Image)(resources.GetObject("CollapseAllTs.Image")));
            this.CollapseAllTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CollapseAllTs.Name = "CollapseAllTs";
            this.CollapseAllTs.Size = new System.Drawing.Size(33, 22);
            this.CollapseAllTs.Text = "折叠";
            this.CollapseAllTs.Click += new System.EventHandler(this.CollapseAllTs_Click);
            // 
            // ListPage
            // 
            this.ListPage.Controls.Add(this.ListSplit);
            this.ListPage.Location = new System.Drawing.Point(4, 21);
            this.ListPage.Name = "ListPage";
            this.ListPage.Padding = new System.Windows.Forms.Padding(3);
            this.ListPage.Size = new System.Drawing.Size(240, 572);
            this.ListPage.TabIndex = 0;
            this.ListPage.Text = "课表";
            this.ListPage.UseVisualStyleBackColor = true;
            // 
            // ListSplit
            // 
            this.ListSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListSplit.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ListSplit.Location = new System.Drawing.Point(3, 3);
            this.ListSplit.Name = "ListSplit";
            this.ListSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // ListSplit.Panel1
            // 
            this.ListSplit.Panel1.Controls.Add(this.GroupGrid);
            // 
            // ListSplit.Panel2
            // 
            this.ListSplit.Panel2.Controls.Add(this.MemberGrid);
            this.ListSplit.Size = new System.Drawing.Size(234, 566);
            this.ListSplit.SplitterDistance = 215;
            this.ListSplit.TabIndex = 0;
            // 
            // GroupGrid
            // 
            this.GroupGrid.AllowUserToAddRows = false;
            this.GroupGrid.AllowUserToDeleteRows = false;
            this.GroupGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.GroupGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GroupGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupGrid.Location = new System.Drawing.Point(0, 0);
            this.GroupGrid.MultiSelect = false;
            this.GroupGrid.Name = "GroupGrid";
            this.GroupGrid.ReadOnly = true;
            this.GroupGrid.RowTemplate.Height = 23;
            this.GroupGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GroupGrid.Size = new System.Drawing.Size(234, 215);
            this.GroupGrid.TabIndex = 0;
            this.GroupGrid.SelectionChanged += new System.EventHandler(this.GroupGrid_SelectionChanged);
            // 
            // MemberGrid
            // 
            this.MemberGrid.AllowUserToAddRows = false;
            this.MemberGrid.AllowUserToDeleteRows = false;
            this.MemberGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.MemberGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MemberGrid.ContextMenuStrip = this.MemberMenu;
            this.MemberGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MemberGrid.Location = new System.Drawing.Point(0, 0);
            this.MemberGrid.MultiSelect = false;
            this.MemberGrid.Name = "MemberGrid";
            this.MemberGrid.ReadOnly = true;
            this.MemberGrid.RowTemplate.Height = 23;
            this.MemberGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.MemberGrid.Size = new System.Drawing.Size(234, 347);
            this.MemberGrid.TabIndex = 0;
            this.MemberGrid.SelectionChanged += new System.EventHandler(this.MemberGrid_SelectionChanged);
            this.MemberGrid.DoubleClick += new System.EventHandler(this.OpenMMItem_Click);
            // 
            // MemberMenu
            // 
            this.MemberMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenMemberMMItem});
            this.MemberMenu.Name = "MctMenu";
            this.MemberMenu.Size = new System.Drawing.Size(95, 26);
            this.MemberMenu.Opening += new System.ComponentModel.CancelEventHandler(this.MemberMenu_Opening);
            // 
            // OpenMemberMMItem
            // 
            this.OpenMemberMMItem.Name = "OpenMemberMMItem";
            this.OpenMemberMMItem.Size = new System.Drawing.Size(94, 22);
            this.OpenMemberMMItem.Text = "打开";
            this.OpenMemberMMItem.Click += new System.EventHandler(this.OpenMMItem_Click);
            // 
            // DutyPage
            // 
            this.DutyPage.Controls.Add(this.splitContainer1);
            this.DutyPage.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DutyPage.Location = new System.Drawing.Point(4, 21);
            this.DutyPage.Name = "DutyPage";
            this.DutyPage.Padding = new System.Windows.Forms.Padding(3);
            this.DutyPage.Size = new System.Drawing.Size(240, 572);
            this.DutyPage.TabIndex = 1;
            this.DutyPage.Text = "待处理任务";
            this.DutyPage.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.FailActGrid);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.TeacherFailGrid);
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip1);
            this.splitContainer1.Size = new System.Drawing.Size(234, 566);
            this.splitContainer1.SplitterDistance = 283;
            this.splitContainer1.TabIndex = 19;
            // 
            // FailActGrid
            // 
            this.FailActGrid.AllowUserToAddRows = false;
            this.FailActGrid.AllowUserToDeleteRows = false;
            this.FailActGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.FailActGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.FailActGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.FailActGrid.ContextMenuStrip = this.FailMenu;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.FailActGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.FailActGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FailActGrid.Location = new System.Drawing.Point(0, 0);
            this.FailActGrid.MultiSelect = false;
            this.FailActGrid.Name = "FailActGrid";
            this.FailActGrid.ReadOnly = true;
            this.FailActGrid.RowTemplate.Height = 23;
            this.FailActGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.FailActGrid.Size = new System.Drawing.Size(234, 283);
            this.FailActGrid.TabIndex = 16;
            this.FailActGrid.DoubleClick += new System.EventHandler(this.OpenMMItem_Click);
            // 
            // FailMenu
            // 
            this.FailMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenFailMMItem});
            this.FailMenu.Name = "FailMenu";
            this.FailMenu.Size = new System.Drawing.Size(95, 26);
            this.FailMenu.Opening += new System.ComponentModel.CancelEventHandler(this.FailMenu_Opening);
            // 
            // OpenFailMMItem
            // 
            this.OpenFailMMItem.Name = "OpenFailMMItem";
            this.OpenFailMMItem.Size = new System.Drawing.Size(94, 22);
            this.OpenFailMMItem.Text = "打开";
            this.OpenFailMMItem.Click += new System.EventHandler(this.OpenMMItem_Click);
            // 
            // TeacherFailGrid
            // 
            this.TeacherFailGrid.AllowUserToAddRows = false;
            this.TeacherFailGrid.AllowUserToDeleteRows = false;
            this.TeacherFailGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.TeacherFailGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.TeacherFailGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.TeacherFailGrid.ContextMenuStrip = this.TeacherFailMenu;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.TeacherFailGrid.DefaultCellStyle = dataGridViewCellStyle4;
            this.TeacherFailGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TeacherFailGrid.Location = new System.Drawing.Point(0, 25);
            this.TeacherFailGrid.MultiSelect = false;
            this.TeacherFailGrid.Name = "TeacherFailGrid";
            this.TeacherFailGrid.ReadOnly = true;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.TeacherFailGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.TeacherFailGrid.RowTemplate.Height = 23;
            this.TeacherFailGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.TeacherFailGrid.Size = new System.Drawing.Size(234, 254);
            this.TeacherFailGrid.TabIndex = 18;
            this.TeacherFailGrid.DoubleClick += new System.EventHandler(this.OpenMMItem_Click);
            // 
            // TeacherFailMenu
            // 
            this.TeacherFailMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenTeacherFailMMitem});
            this.TeacherFailMenu.Name = "TeacherFailMenu";
            this.TeacherFailMenu.Size = new System.Drawing.Size(95, 26);
            // 
            // OpenTeacherFailMMitem
            // 
            this.OpenTeacherFailMMitem.Name = "OpenTeacherFailMMitem";
            this.OpenTeacherFailMMitem.Size = new System.Drawing.Size(94, 22);
            this.OpenTeacherFailMMitem.Text = "打开";
            this.OpenTeacherFailMMitem.Click += new System.EventHandler(this.OpenMMItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(234, 25);
            this.toolStrip1.TabIndex = 17;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(77, 22);
            this.toolStripLabel1.Text = "教师授课时间";
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(248, 65);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 597);
            this.splitter1.TabIndex = 11;
            this.splitter1.TabStop = false;
            // 
            // MainStatus
            // 
            this.MainStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainStatusLabel});
            this.MainStatus.Location = new System.Drawing.Point(0, 662);
            this.MainStatus.Name = "MainStatus";
            this.MainStatus.Size = new System.Drawing.Size(1016, 22);
            this.MainStatus.TabIndex = 14;
            this.MainStatus.Text = "statusStrip1";
            // 
            // MainStatusLabel
            // 
            this.MainStatusLabel.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MainStatusLabel.ForeColor = System.Drawing.Color.Blue;
            this.MainStatusLabel.Name = "MainStatusLabel";
            this.MainStatusLabel.Size = new System.Drawing.Size(126, 17);
            this.MainStatusLabel.Text = "MainTab之操作提示";
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Location = new System.Drawing.Point(353, 11);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(274, 19);
            this.hScrollBar1.TabIndex = 16;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ProcPanel);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 24);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1016, 41);
            this.panel2.TabIndex = 19;
            // 
            // ProcPanel
            // 
            this.ProcPanel.Controls.Add(this.button1);
            this.ProcPanel.Controls.Add(this.radioButton2);
            this.ProcPanel.Controls.Add(this.hScrollBar1);
            this.ProcPanel.Controls.Add(this.radioButton1);
            this.ProcPanel.Controls.Add(this.panel4);
            this.ProcPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProcPanel.Location = new System.Drawing.Point(330, 0);
            this.ProcPanel.Name = "ProcPanel";
            this.ProcPanel.Size = new System.Drawing.Size(686, 41);
            this.ProcPanel.TabIndex = 23;
            this.ProcPanel.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(640, 9);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(29, 23);
            this.button1.TabIndex = 22;
            this.button1.Text = "调";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.Dock = System.Windows.Forms.DockStyle.Left;
            this.radioButton2.Location = new System.Drawing.Point(94, 0);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(256, 41);
            this.radioButton2.TabIndex = 20;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "当前课表，第n、n+1周，2012_03_25起";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Dock = System.Windows.Forms.DockStyle.Left;
            this.radioButton1.Location = new System.Drawing.Point(17, 0);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(77, 41);
            this.radioButton1.TabIndex = 19;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "基础课表 ";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(17, 41);
            this.panel4.TabIndex = 21;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.MainToolStrip);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(330, 41);
            this.panel3.TabIndex = 18;
            // 
            // MainToolStrip
            // 
            this.MainToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.MainToolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HomeTs,
            this.OpenTs,
            this.CloseAllTs,
            this.SaveAllTs,
            this.toolStripSeparator10,
            this.ScheduleSomeTs,
            this.LockMngTs,
            this.toolStripSeparator3,
            this.TopmostScheduleTs});
            this.MainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.MainToolStrip.Name = "MainToolStrip";
            this.MainToolStrip.Size = new System.Drawing.Size(330, 41);
            this.MainToolStrip.TabIndex = 0;
            this.MainToolStrip.Text = "toolStrip1";
            // 
            // HomeTs
            // 
            this.HomeTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.HomeTs.Image = ((System.Drawing.Image)(resources.GetObject("HomeTs.Image")));
            this.HomeTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HomeTs.Name = "HomeTs";
            this.HomeTs.Size = new System.Drawing.Size(36, 38);
            this.HomeTs.Text = "主页";
            this.HomeTs.Click += new System.EventHandler(this.HomeTs_Click);
            // 
            // OpenTs
            // 
            this.OpenTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.OpenTs.Image = ((System.Drawing.Image)(resources.GetObject("OpenTs.Image")));
            this.OpenTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.OpenTs.Name = "OpenTs";
            this.OpenTs.Size = new System.Drawing.Size(36, 38);
            this.OpenTs.Text = "打开课表";
            this.OpenTs.Click += new System.EventHandler(this.OpenMMItem_Click);
            // 
            // CloseAllTs
            // 
            this.CloseAllTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CloseAllTs.Image = ((System.Drawing.Image)(resources.GetObject("CloseAllTs.Image")));
            this.CloseAllTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CloseAllTs.Name = "CloseAllTs";
            this.CloseAllTs.Size = new System.Drawing.Size(36, 38);
            this.CloseAllTs.Text = "全部关闭";
            this.CloseAllTs.Click += new System.EventHandler(this.CloseAllMMItem_Click);
            // 
            // SaveAllTs
            // 
            this.SaveAllTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveAllTs.Image = ((System.Drawing.Image)(resources.GetObject("SaveAllTs.Image")));
            this.SaveAllTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveAllTs.Name = "SaveAllTs";
            this.SaveAllTs.Size = new System.Drawing.Size(36, 38);
            this.SaveAllTs.Text = "全部保存";
            this.SaveAllTs.Click += new System.EventHandler(this.SaveMMItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 41);
            // 
            // ScheduleSomeTs
            // 
            this.ScheduleSomeTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ScheduleSomeTs.Image = ((System.Drawing.Image)(resources.GetObject("ScheduleSomeTs.Image")));
            this.ScheduleSomeTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ScheduleSomeTs.Name = "ScheduleSomeTs";
            this.ScheduleSomeTs.Size = new System.Drawing.Size(36, 38);
            this.ScheduleSomeTs.Text = "自动排课";
            this.ScheduleSomeTs.Click += new System.EventHandler(this.ScheduleSomeMMItem_Click);
            // 
            // LockMngTs
            // 
            this.LockMngTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.LockMngTs.Image = ((System.Drawing.Image)(resources.GetObject("LockMngTs.Image")));
            this.LockMngTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.LockMngTs.Name = "LockMngTs";
            this.LockMngTs.Size = new System.Drawing.Size(36, 38);
            this.LockMngTs.Text = "锁定课节管理";
            this.LockMngTs.Click += new System.EventHandler(this.LockMngMMItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 41);
            // 
            // TopmostScheduleTs
            // 
            this.TopmostScheduleTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TopmostScheduleTs.Image = ((System.Drawing.Image)(resources.GetObject("TopmostScheduleTs.Image")));
            this.TopmostScheduleTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopmostScheduleTs.Name = "TopmostScheduleTs";
            this.TopmostScheduleTs.Size = new System.Drawing.Size(36, 38);
            this.TopmostScheduleTs.Text = "显示浮动课表";
            this.TopmostScheduleTs.Click += new System.EventHandler(this.TopmostScheduleMMItem_Click);
            // 
            // MainFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 684);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.MainStatus);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.MainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.MainMenu;
            this.MinimumSize = new System.Drawing.Size(1024, 711);
            this.Name = "MainFm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "排课";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFm_FormClosing);
            this.Load += new System.EventHandler(this.MainFm_Load);
            this.MdiChildActivate += new System.EventHandler(this.MainFm_MdiChildActivate);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.MainTab.ResumeLayout(false);
            this.FunctionTreeTp.ResumeLayout(false);
            this.FunctionTreeTp.PerformLayout();
            this.TreeTS.ResumeLayout(false);
            this.TreeTS.PerformLayout();
            this.ListPage.ResumeLayout(false);
            this.ListSplit.Panel1.ResumeLayout(false);
            this.ListSplit.Panel2.ResumeLayout(false);
            this.ListSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GroupGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemberGrid)).EndInit();
            this.MemberMenu.ResumeLayout(false);
            this.DutyPage.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FailActGrid)).EndInit();
            this.FailMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TeacherFailGrid)).EndInit();
            this.TeacherFailMenu.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.MainStatus.ResumeLayout(false);
            this.MainStatus.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ProcPanel.ResumeLayout(false);
            this.ProcPanel.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.MainToolStrip.ResumeLayout(false);
            this.MainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem FileMM;
        private System.Windows.Forms.ToolStripMenuItem ExitMMItem;
        private System.Windows.Forms.ToolStripMenuItem ToolsMM;
        private System.Windows.Forms.ToolStripMenuItem HelpMM;
        private System.Windows.Forms.ToolStripMenuItem SolutiomDataMMItem;
        private System.Windows.Forms.ToolStripMenuItem BaseDataMMItem;
        private System.Windows.Forms.ToolStripMenuItem LessonMMItem;
        private System.Windows.Forms.ToolStripMenuItem HelpMMItem;
        private System.Windows.Forms.ToolStripMenuItem AboutMMItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ToolStripMenuItem WindowsMM;
        private System.Windows.Forms.ToolStripMenuItem PrintMMItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.TabControl MainTab;
        private System.Windows.Forms.TabPage ListPage;
        private System.Windows.Forms.SplitContainer ListSplit;
        private System.Windows.Forms.DataGridView GroupGrid;
        private System.Windows.Forms.DataGridView MemberGrid;
        private System.Windows.Forms.TabPage DutyPage;
        private System.Windows.Forms.ContextMenuStrip MemberMenu;
        private System.Windows.Forms.ToolStripMenuItem OpenMemberMMItem;
        private System.Windows.Forms.ToolStripMenuItem RuleMMItem;
        private System.Windows.Forms.ToolStripMenuItem PrintSomeMMItem;
        private System.Windows.Forms.ToolStripMenuItem PrintSomeSqdMMItem;
        private System.Windows.Forms.ToolStripMenuItem PrintSomeTchMMItem;
        private System.Windows.Forms.ToolStripMenuItem PageSetMMItem;
        private System.Windows.Forms.ToolStripMenuItem PrintPreviewMMItem;
        private System.Windows.Forms.ToolStripMenuItem ViewConfigMMItem;
        private System.Windows.Forms.StatusStrip MainStatus;
        private System.Windows.Forms.ToolStripStatusLabel MainStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem SolutionScheduleMM;
        private System.Windows.Forms.ToolStripMenuItem ScheduleSomeMMItem;
        private System.Windows.Forms.ToolStripMenuItem TopmostScheduleMMItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ContextMenuStrip FailMenu;
        private System.Windows.Forms.ToolStripMenuItem OpenFailMMItem;
        private System.Windows.Forms.DataGridView FailActGrid;
        private System.Windows.Forms.ToolStripMenuItem ModifyUserInfoMMItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem UserInfoMMItem;
        private System.Windows.Forms.ToolStripMenuItem ModifyPassword;
        private System.Windows.Forms.ToolStripMenuItem LockLsnActManageMMItem;
        private System.Windows.Forms.TabPage FunctionTreeTp;
        private System.Windows.Forms.TreeView FunctionTreeView;
        private System.Windows.Forms.ToolStrip TreeTS;
        private System.Windows.Forms.ToolStripButton ExpandAllTs;
        private System.Windows.Forms.ToolStripButton CollapseAllTs;
        private System.Windows.Forms.ToolStripMenuItem ColorConfigMenuItem;
        private System.Windows.Forms.HScrollBar hScrollBar1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ToolStrip MainToolStrip;
        private System.Windows.Forms.ToolStripButton HomeTs;
        private System.Windows.Forms.ToolStripButton OpenTs;
        private System.Windows.Forms.ToolStripButton CloseAllTs;
        private System.Windows.Forms.ToolStripButton SaveAllTs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton ScheduleSomeTs;
        private System.Windows.Forms.ToolStripButton LockMngTs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton TopmostScheduleTs;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel ProcPanel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem AtVCSlnMMItem;
        private System.Windows.Forms.ToolStripMenuItem SolutiomMMItem;
        private System.Windows.Forms.ToolStripMenuItem NewSolutionMMItem;
        private System.Windows.Forms.ToolStripMenuItem OpenSolutionMMItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem CloseSolutionMMItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem SlnSaveAsMMItem;
        private System.Windows.Forms.ToolStripMenuItem SaveMMItem;
        private System.Windows.Forms.ToolStripMenuItem CancelMMItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem SlnPropertyMMItem;
        private System.Windows.Forms.ToolStripMenuItem AtSlnExecMMItem;
        private System.Windows.Forms.ToolStripMenuItem OpenMMItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ExportMMItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem CloseMMItem;
        private System.Windows.Forms.ToolStripMenuItem CloseAllMMItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem ReloginMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.DataGridView TeacherFailGrid;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ContextMenuStrip TeacherFailMenu;
        private System.Windows.Forms.ToolStripMenuItem OpenTeacherFailMMitem;
    }
}
