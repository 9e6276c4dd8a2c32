/*
 * Lists grades, classes, courses, teachers and rooms, filtered by a type combo and a name query,
 * and lets the user edit each entity's rule values in a side panel. Selecting a grid row fills the
 * editor from the session cache, or from the rule manager if the row has no cached entry. When
 * focus leaves the editor, its values are copied into the cache, keyed by type name and AutoId.
 * Save writes every cached entry through the rule manager, and an OK close does the same. Load
 * must run before any handler, because it creates both Bind and the cache.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.Drawing;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;
using TorsaRen.Framework.Criterion;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    /// <summary>
    /// OK and Cancel only set DialogResult, which closes the dialog when it is shown with
    /// ShowDialog; Save writes rules and leaves the dialog open.
    /// </summary>
    public class BaseDataRuleFm : Form
    {
        protected System.Windows.Forms.Button SaveBtn;
        protected System.Windows.Forms.Button CancelBtn;
        protected System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.DataGridView RuleGroupGrid;
        private Drawing.RuleValueEditPanel ruleEdit1;
        private System.Windows.Forms.Panel panel2;
        private WhereCtlCodeIntCb whereCtlCodeIntCb1;
        private NameQueryPanel nameQueryPanel1;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Null until Load runs; its Current row gives the entity for both the editor load and the
        /// cache key.
        /// </summary>
        private IGridViewBind<ViewEntityCommon> Bind;
        
        /// <summary>
        /// Keys are entity type names and are compared with typeof(...).Name in the query handler;
        /// the text is what the type combo shows.
        /// </summary>
        IList<KeyText<string>> BaseDataTypeList = new List<KeyText<string>>
        {
            new KeyText<string>(typeof(EnVCGrade).Name, "年级"),
            new KeyText<string>(typeof(EnVCSquad).Name, "班级"),
            new KeyText<string>(typeof(EnVCCourse).Name, "课程"),
            new KeyText<string>(typeof(EnVCTeacher).Name, "教师"),
            new KeyText<string>(typeof(EnVCClassroom).Name, "场地")
        };

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Places the query panel at the top, the grid and rule editor in a split container, and
        /// the buttons at the bottom, and wires every event handler the form uses; nameQueryPanel1
        /// has both auto-query flags off, so queries run from the DoQuery calls in Load and in the
        /// type-change handler, or from the panel itself.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.SaveBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.RuleGroupGrid = new System.Windows.Forms.DataGridView();
            this.ruleEdit1 = new Evrinia.SimpleVC.Drawing.RuleValueEditPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.whereCtlCodeIntCb1 = new TorsaRen.Framework.Criterion.WhereCtlCodeIntCb();
            this.nameQueryPanel1 = new Evrinia.SimpleVC.Drawing.NameQueryPanel();
            this.panel1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RuleGroupGrid)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.SaveBtn);
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 365);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(632, 53);
            this.panel1.TabIndex = 32;
            // 
            // SaveBtn
            // 
            this.SaveBtn.Location = new System.Drawing.Point(12, 18);
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.Size = new System.Drawing.Size(75, 23);
            this.SaveBtn.TabIndex = 4;
            this.SaveBtn.Text = "保存";
            this.SaveBtn.UseVisualStyleBackColor = true;
            this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(554, 18);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(66, 23);
            this.CancelBtn.TabIndex = 6;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(482, 18);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(66, 23);
            this.OkBtn.TabIndex = 5;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 85);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.RuleGroupGrid);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.ruleEdit1);
            this.splitContainer2.Size = new System.Drawing.Size(632, 280);
            this.splitContainer2.SplitterDistance = 273;
            this.splitContainer2.TabIndex = 33;
            // 
            // RuleGroupGrid
            // 
            this.RuleGroupGrid.AllowUserToAddRows = false;
            this.RuleGroupGrid.AllowUserToDeleteRows = false;
            this.RuleGroupGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.RuleGroupGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RuleGroupGrid.Location = new System.Drawing.Point(0, 0);
            this.RuleGroupGrid.Name = "RuleGroupGrid";
            this.RuleGroupGrid.ReadOnly = true;
            this.RuleGroupGrid.RowTemplate.Height = 23;
            this.RuleGroupGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.RuleGroupGrid.Size = new System.Drawing.Size(273, 280);
            this.RuleGroupGrid.TabIndex = 2;
            this.RuleGroupGrid.SelectionChanged += new System.EventHandler(this.RuleGroupGrid_SelectionChanged);
            // 
            // ruleEdit1
            // 
            this.ruleEdit1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ruleEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ruleEdit1.Location = new System.Drawing.Point(0, 0);
            this.ruleEdit1.Name = "ruleEdit1";
            this.ruleEdit1.ReadOnly = false;
            this.ruleEdit1.Size = new System.Drawing.Size(355, 280);
            this.ruleEdit1.TabIndex = 3;
            this.ruleEdit1.Leave += new System.EventHandler(this.ruleEdit1_Leave);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.whereCtlCodeIntCb1);
            this.panel2.Controls.Add(this.nameQueryPanel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(632, 85);
            this.panel2.TabIndex = 34;
            // 
            // whereCtlCodeIntCb1
            // 
            this.whereCtlCodeIntCb1.BindProperty = null;
            this.whereCtlCodeIntCb1.Location = new System.Drawing.Point(-15, 12);
            this.whereCtlCodeIntCb1.Name = "whereCtlCodeIntCb1";
            this.whereCtlCodeIntCb1.ParentItem = null;
            this.whereCtlCodeIntCb1.Size = new System.Drawing.Size(235, 25);
            this.whereCtlCodeIntCb1.TabIndex = 0;
            this.whereCtlCodeIntCb1.Text = "类型：";
            this.whereCtlCodeIntCb1.TextAlign = TorsaRen.Framework.Criterion.WhereContentAlignment.Far;
            this.whereCtlCodeIntCb1.TextSectionLength = 83;
            this.whereCtlCodeIntCb1.LoadItems += new System.EventHandler<TorsaRen.Framework.Criterion.WhereCodeEventArgsInt>(this.whereCtlCodeIntCb1_LoadItems);
            this.whereCtlCodeIntCb1.WhereChanged += new System.EventHandler<TorsaRen.Framework.Criterion.WhereNodeEventArgs>(this.whereCtlCodeIntCb1_WhereChanged);
            // 
            // nameQueryPanel1
            // 
            this.nameQueryPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.nameQueryPanel1.IsAutoDoQuery_Load = false;
            this.nameQueryPanel1.IsAutoDoQuery_TextChanged = false;
            this.nameQueryPanel1.Location = new System.Drawing.Point(0, 34);
            this.nameQueryPanel1.Name = "nameQueryPanel1";
            this.nameQueryPanel1.NameValue = "";
            this.nameQueryPanel1.Size = new System.Drawing.Size(632, 51);
            this.nameQueryPanel1.TabIndex = 1;
            this.nameQueryPanel1.Query += new System.EventHandler<Evrinia.SimpleVC.Drawing.QueryEventArgs>(this.nameQueryPanel1_Query);
            // 
            // BaseDataRuleFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 418);
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 445);
            this.Name = "BaseDataRuleFm";
            this.Text = "基础数据规则";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BaseDataRuleEditFm_FormClosing);
            this.Load += new System.EventHandler(this.BaseDataRuleEditFm_Load);
            this.panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RuleGroupGrid)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region 构造函数

        /// <summary>
        /// The editor receives its colour and schedule settings here, before Load binds any data
        /// into it.
        /// </summary>
        public BaseDataRuleFm()
        {
            InitializeComponent();

            this.ruleEdit1.ColorCfg = DrawComm.ViewStyle.ColorCfg;
            this.ruleEdit1.ScheduleCfg = DrawComm.ViewStyle.UICfg;
            // The editor gets its own VcSolution wrapping the design's current solution.
            this.ruleEdit1.Solution = new VcSolution(WinFmApp.BizLogic.ScheduleDesign.NowSolution);

        }
        #endregion

        #region Fealds
        /// <summary>
        /// Holds the edited rule values for each entity during the dialog session; an entity
        /// appears only after its editor has lost focus.
        /// </summary>
        ListDictionary<string, IList<VcTimeValue<AbsRule>>> _RulesList;
        /// <summary>
        /// Stays null until Load assigns a fresh cache, so each opening of the dialog starts with
        /// no pending edits.
        /// </summary>
        protected ListDictionary<string, IList<VcTimeValue<AbsRule>>> RulesList
        {
            set
            {
                _RulesList = value;
            }
            get
            {
                return _RulesList;
            }
        }

        /// <summary>
        /// The entity of each cached entry, so that its edits are saved whatever the filter shows.
        /// </summary>
        Dictionary<string, ISlnEntity> RulesEntity = new Dictionary<string, ISlnEntity>();

        #endregion

        #region 加载

        private void BaseDataRuleEditFm_Load(object sender, EventArgs e)
        {
            // The binding must exist before DoQuery, because the query handler and the grid
            // selection handler both use Bind.
            Bind = new GridViewBind<ViewEntityCommon>(this.RuleGroupGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel, 0, null);

            // The cache is created here and not in the constructor; the handlers assume Load has
            // already run.
            RulesList = new ListDictionary<string, IList<VcTimeValue<AbsRule>>>();

            // The first query fills the grid through nameQueryPanel1_Query, which binds the
            // results and can set the first current row.
            nameQueryPanel1.DoQuery();

            //加载窗体记忆效果
            new FormMemoryImpl(this, Evrinia.K12EM.UICommon.EMClientApp.ClientConfig);
        }

        #endregion

        #region 事件
        
        /// <summary>
        /// Edits reach the cache only when focus leaves the editor, so the values of the selected
        /// entity are stored before another row is selected or a button is clicked.
        /// </summary>
        private void ruleEdit1_Leave(object sender, EventArgs e)
        {
            ViewEntityCommon viewEntity = Bind.Current;
            if (viewEntity == null)
                return;

            // Cached edits are keyed by entity type name plus AutoId, so two entity types sharing
            // an AutoId stay apart, e.g. "EnVCTeacher 7" and "EnVCClassroom 7".
            string rulesListKey = GetRultListKey(viewEntity);
            // Recording the entity under the same key lets SaveBtn_Click walk RulesEntity and pair
            // each entity with its cached values.
            RulesEntity[rulesListKey] = viewEntity.SourceEntity;
            // Leaving the editor again for the same entity replaces the earlier entry, so each key
            // holds only the latest values.
            if (RulesList.ContainsKey(rulesListKey))
                RulesList[rulesListKey] = ruleEdit1.Values;
            else
                RulesList.Add(rulesListKey, ruleEdit1.Values);
        }

        /// <summary>
        /// Uses the runtime type of SourceEntity together with its AutoId, and ignores the view's
        /// display text.
        /// </summary>
        private string GetRultListKey(ViewEntityCommon viewEntity)
        {
            return viewEntity.SourceEntity.GetType().Name + " " + viewEntity.SourceEntity.AutoId;
        }

        private void RuleGroupGrid_SelectionChanged(object sender, EventArgs e)
        {
            ViewEntityCommon viewEntity = Bind.Current;
            // With no current row, for example after a query that finds nothing, the editor keeps
            // whatever values it last showed.
            if (viewEntity == null) return;

            string rulesListKey = GetRultListKey(viewEntity);
            IList<VcTimeValue<AbsRule>> absRulesList;
            // A cached entry wins over the stored rules, so unsaved edits reappear when the user
            // returns to an entity in the same dialog session.
            if (RulesList.ContainsKey(rulesListKey))
                absRulesList = RulesList[rulesListKey];
            else
                absRulesList = WinFmApp.BizLogic.ScheduleDesign.RuleValueMng.GetEntityRule(viewEntity.SourceEntity);
            ruleEdit1.Values = absRulesList;
        }

        #endregion

        /// <summary>
        /// The cache is not cleared after writing, so a second Save or a later OK close writes the
        /// same values again.
        /// </summary>
        private void SaveBtn_Click(object sender, EventArgs e)
        {            
            //所有有修改的都保存
            string rulesListKey;
            // Every cached edit is written, also that of an entity that a later filter hid.
            foreach (var entity in RulesEntity)
            {
                rulesListKey = entity.Key;
                if (RulesList.ContainsKey(rulesListKey))
                    WinFmApp.BizLogic.ScheduleDesign.RuleValueMng.SetEntityRule(entity.Value, RulesList[rulesListKey]);        
            }

            // A call from FormClosing passes a null sender, so the success message appears only on
            // an explicit Save click.
            if(sender== SaveBtn)
                ExUI.ShowInfo("规则保存成功");
        }

        private void BaseDataRuleEditFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel or closing the window by other means drops every cached edit; only an OK
            // close saves.
            if (this.DialogResult != DialogResult.OK)
                return;

            // Clicking OK takes focus away from the editor, so its Leave handler has already
            // cached the last edit before this save runs.
            SaveBtn_Click(null, null);
        }

        private void whereCtlCodeIntCb1_LoadItems(object sender, WhereCodeEventArgsInt e)
        {
            // The combo item key is the list index, and nameQueryPanel1_Query casts it back to
            // index BaseDataTypeList, so this list's order must stay stable.
            for (int i = 0; i < BaseDataTypeList.Count; i++)
                e.Value.Add(new KeyText<long>(i,BaseDataTypeList[i].Text ));
        }

        /// <summary>
        /// Any change to the type filter runs the query again, so the grid only shows entities of
        /// the selected type.
        /// </summary>
        private void whereCtlCodeIntCb1_WhereChanged(object sender, WhereNodeEventArgs e)
        {
            this.nameQueryPanel1.DoQuery();
        }

        /// <summary>
        /// The combo's compare value is the list index set in LoadItems; for example, index 3 maps
        /// to the EnVCTeacher key, so only the teacher block below runs.
        /// </summary>
        private void nameQueryPanel1_Query(object sender, QueryEventArgs e)
        {
            WhereNodeCodeInt typeNode = this.whereCtlCodeIntCb1.WhereAtom;
            // A missing or disabled type filter leaves tableName null, which queries every entity
            // type.
            string tableName = ( typeNode != null && typeNode.Enabled) ? BaseDataTypeList[(int)typeNode.CompareValue].Key : null;

            // Each manager's Query receives e.Value as its criterion, and every matching entity is
            // wrapped with this provider into a grid row.
            IDataProviderBaseData idataP = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
            List<ViewEntityCommon> data = new List<ViewEntityCommon>();
            // With no type filter the results are listed grade, class, course, teacher, room,
            // following the order of these blocks.
            if (tableName == null || tableName == typeof(EnVCGrade).Name)
            {
                foreach (EnVCGrade grade in WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.GradeMng.Query(e.Value))
                    data.Add(ViewEntityBuilder.GetViewEntity(idataP, grade));
            }
            if (tableName == null || tableName == typeof(EnVCSquad).Name)
            {
                foreach (EnVCSquad squad in WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.SquadMng.Query(e.Value))
                    data.Add(ViewEntityBuilder.GetViewEntity(idataP, squad));                
            }
            if (tableName == null || tableName == typeof(EnVCCourse).Name)
            {
                foreach (EnVCCourse Course in WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.CourseMng.Query(e.Value))
                    data.Add(ViewEntityBuilder.GetViewEntity(idataP, Course));               
            }
            if ( tableName == null || tableName == typeof(EnVCTeacher).Name)
            {
                foreach (EnVCTeacher teacher in WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.TeacherMng.Query(e.Value))
                    data.Add(ViewEntityBuilder.GetViewEntity(idataP, teacher));               
            }
            if ( tableName == null || tableName == typeof(EnVCClassroom).Name)
            {
                foreach (EnVCClassroom Classroom in WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.ClassroomMng.Query(e.Value))
                    data.Add(ViewEntityBuilder.GetViewEntity(idataP, Classroom));       
            }
            // Binding new data can fire SelectionChanged, which reloads the editor for the new
            // current row.
            Bind.Binding(data);
        }

    }
}
