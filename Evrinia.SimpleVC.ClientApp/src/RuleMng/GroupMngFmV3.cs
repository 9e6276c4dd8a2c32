/*
 * Edits rule groups in memory and writes them back to storage. IsSpecialLsn picks one of two
 * disjoint sets of groups: squad-lesson groups or all other groups. The left grid holds one
 * ViewRuleGroupBag per group. Selecting a bag loads its rules into the rule editor and its members
 * into the member grid. Rule edits are copied back into the selected bag when the editor loses
 * focus, and again before any dialog opens. Save diffs the bags against freshly loaded storage,
 * and it runs from the Save button or when the form closes with OK.
 */
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static Evrinia.SimpleVC.Drawing.DrawComm;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using Evrinia.K12EM.UICommon;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    public partial class GroupMngFmV3 : Form
    {
        /// <summary>
        /// Must be set before the form loads, because Load reads it for both the title and the
        /// LoadData filter.
        /// </summary>
        public bool IsSpecialLsn = false;

        /// <summary>
        /// Its DataSource is the working list of groups that Save compares with storage, so
        /// removals and additions live only here until saved.
        /// </summary>
        private IGridViewBind<ViewRuleGroupBag> RuleGroupBind;

        /// <summary>
        /// Shows only the members of the currently selected group, and is rebound on each selection
        /// change.
        /// </summary>
        private IGridViewBind<IViewEntity> RuleGroupMemberBind;

        public GroupMngFmV3()
        {
            InitializeComponent();

            this.ruleEdit1.ColorCfg = ViewStyle.ColorCfg;
            this.ruleEdit1.ScheduleCfg = ViewStyle.UICfg;
            this.ruleEdit1.Solution = new VcSolution(WinFmApp.BizLogic.ScheduleDesign.NowSolution);
        }

        private void RuleGroupMngFm_Load(object sender, EventArgs e)
        {
            Text = IsSpecialLsn ? "特殊课务分组管理" : "基础数据分组管理";
            RuleGroupBind = new GridViewBind<ViewRuleGroupBag>(RuleGroupGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            RuleGroupMemberBind = new GridViewBind<IViewEntity>(MemberGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);

            List<ViewRuleGroupBag> list = LoadData();
            RuleGroupBind.Binding(list);

            SetControlEnabled();
            // Called with null arguments to fill the editor and the member grid for the initial
            // selection; the handler ignores its arguments.
            RuleGroupGrid_SelectionChanged(null, null);

            // Constructed only for its side effects; the instance is not kept.
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private List<ViewRuleGroupBag> LoadData()
        {
            var infos = new List<ViewRuleGroupBag>();

            var groups = WinFmApp.BizLogic.ScheduleDesign.RuleGroupMng.RuleGroupProvider.ListRuleGroup();
            foreach (var entity in groups)
            {
                // Because && binds tighter than ||, this reads as (special and squad lesson) or
                // (not special and not squad lesson), so each stored group shows in exactly one of
                // the two modes.
                if (IsSpecialLsn && entity.EntityTypeName == typeof(EnVCSquadLesson).Name
                    || !IsSpecialLsn && entity.EntityTypeName != typeof(EnVCSquadLesson).Name)
                {
                    var item = new ViewRuleGroupBag { RuleGroup = entity };
                    item.MemberList = GroupMngCommon.GetViewMembers(entity);
                    item.RulesList = WinFmApp.BizLogic.ScheduleDesign.RuleValueMng.RuleValueProvider.GetEntityRules(entity);
                    infos.Add(item);
                }
            }

            return infos;
        }

        private void SetControlEnabled()
        {
            // Editing, rule entry and member choice need exactly one selected group, while removal
            // works on any selection.
            EditTs.Enabled = RuleGroupBind.IsOnlyOneSelect;
            RemoveTs.Enabled = RuleGroupBind.HasSelected;
            ruleEdit1.ReadOnly = !EditTs.Enabled;
            ChoseMemberTs.Enabled = EditTs.Enabled;
        }

        private bool RuleGroupIsExist(EnVCRuleGroup value)
        {
            foreach (var item in RuleGroupBind.DataSource)
            {
                // A new group (AutoId 0) clashes with any group of the same name. An existing
                // group, say AutoId 5, skips itself, so keeping its own name is not counted as a
                // duplicate.
                if ((value.AutoId == 0L || item.RuleGroup.AutoId != value.AutoId) && item.RuleGroup.Name == value.Name)
                {
                    return true;
                }
            }

            return false;
        }

        private void AddValue(object sender, EventArgs<EnVCRuleGroup> e)
        {
            RuleGroupBind.Add(new ViewRuleGroupBag { RuleGroup = e.Value });
        }

        private void ModityValue(object sender, EventArgs<EnVCRuleGroup> e)
        {
            var group = RuleGroupBind.Current;
            if (group == null)
            {
                return;
            }

            // The edited group goes into a new bag that keeps the old member and rule lists, so
            // unsaved member or rule changes survive a rename.
            RuleGroupBind.Current = new ViewRuleGroupBag { RuleGroup = e.Value, MemberList = group.MemberList, RulesList = group.RulesList };
        }

        private void AddTs_Click(object sender, EventArgs e)
        {
            // Flushes the editor's values into the selected bag before the modal dialog can change
            // the list or the selection.
            ruleEdit1_Leave(null, null);

            if (IsSpecialLsn)
            {
                new GroupEditFm_SpecialLsn
                {
                    AddValue = AddValue,
                    ModityValue = ModityValue,
                    RuleGroupIsExist = RuleGroupIsExist
                }.ShowDialog();
            }
            else
            {
                new GroupEditFm_BaseData
                {
                    AddValue = AddValue,
                    ModityValue = ModityValue,
                    RuleGroupIsExist = RuleGroupIsExist
                }.ShowDialog();
            }

            SetControlEnabled();
        }

        private void EditTs_Click(object sender, EventArgs e)
        {
            if (RuleGroupBind.Current == null)
            {
                return;
            }

            ruleEdit1_Leave(null, null);

            if (IsSpecialLsn)
            {
                new GroupEditFm_SpecialLsn
                {
                    Value = RuleGroupBind.Current.RuleGroup,
                    AddValue = AddValue,
                    ModityValue = ModityValue,
                    RuleGroupIsExist = RuleGroupIsExist
                }.ShowDialog();
            }
            else
            {
                new GroupEditFm_BaseData
                {
                    Value = RuleGroupBind.Current.RuleGroup,
                    AddValue = AddValue,
                    ModityValue = ModityValue,
                    RuleGroupIsExist = RuleGroupIsExist
                }.ShowDialog();
            }
        }

        private void RemoveTs_Click(object sender, EventArgs e)
        {
            // Only the in-memory list changes; Save later deletes stored groups whose AutoId no
            // longer appears here.
            RuleGroupBind.Remove();
        }

        private void RuleGroupGrid_DoubleClick(object sender, EventArgs e)
        {
            EditTs.ControlClick();
        }

        private void MemberGrid_DoubleClick(object sender, EventArgs e)
        {
            ChoseMemberTs.ControlClick();
        }

        //保存规则组
        private void SaveBtn_Click(object sender, EventArgs e)
        {
            Save();
            ExUI.ShowInfo("规则保存成功");

            // The reload gives newly added groups their stored entities and resets
            // selection-dependent controls.
            List<ViewRuleGroupBag> list = LoadData();
            RuleGroupBind.Binding(list);

            SetControlEnabled();
        }

        private void RuleGroupMngFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any result other than OK discards the unsaved in-memory changes.
            if (DialogResult != DialogResult.OK)
            {
                return;
            }

            Save();
        }

        private void ruleEdit1_Leave(object sender, EventArgs e)
        {
            var current = RuleGroupBind.CurrentSelect;
            if (current == null)
            {
                return;
            }

            // Without this copy, rule edits made in the panel would be lost when the selection
            // changes, because the panel is rebound from the bag.
            current.RulesList = ruleEdit1.Values;
        }

        private void ChoseMemberTs_Click(object sender, EventArgs e)
        {
            ruleEdit1_Leave(null, null);
            var group = RuleGroupBind.Current;
            if (group == null)
            {
                return;
            }

            // The selection helper gets a copy, so the bag's own list stays untouched, and a null
            // result leaves the members as they were.
            List<IViewEntity> oldMembers = group.MemberList == null ? null : new List<IViewEntity>(group.MemberList);
            IList<IViewEntity> result = GroupMngCommon.SelectViewMembers(group.RuleGroup, oldMembers);
            if (result == null)
            {
                return;
            }

            RuleGroupMemberBind.Binding(result);
            group.MemberList = result;
        }

        private void RuleGroupGrid_SelectionChanged(object sender, EventArgs e)
        {
            ViewRuleGroupBag current = RuleGroupBind.CurrentSelect;
            if (current == null)
            {
                ruleEdit1.Values = null;
                // An empty list rather than null clears the member grid.
                RuleGroupMemberBind.Binding(new List<IViewEntity>());

                ruleEdit1.Values = null;
            }
            else
            {
                //绑定规则                
                ruleEdit1.Values = current.RulesList;
                RuleGroupMemberBind.Binding(current.MemberList);
            }
            SetControlEnabled();
        }

        #region 保存

        private void Save()
        {
            // Storage is reloaded as the baseline, so the diff reflects what is persisted now
            // rather than what the form first loaded.
            var savedGroups = LoadData();

            //先删除已移除的规则组
            foreach (var item in savedGroups)
            {
                // A stored group with no bag of the same AutoId has been removed in the grid, so
                // it is deleted first.
                if (!RuleGroupBind.DataSource.Any(x => x.RuleGroup.AutoId == item.RuleGroup.AutoId))
                {
                    WinFmApp.BizLogic.ScheduleDesign.RuleGroupMng.RemoveGroup(item.RuleGroup);
                }
            }

            foreach (var item in RuleGroupBind.DataSource)
            {
                if (item.RuleGroup.AutoId == 0L)
                {
                    // The Key of the returned pair replaces the unsaved entity. If it is null, the
                    // rules and members for that bag are skipped.
                    item.RuleGroup = WinFmApp.BizLogic.ScheduleDesign.RuleGroupMng.AddGroup(item.RuleGroup).Key;
                    if (item.RuleGroup == null)
                    {
                        continue;
                    }
                }
                else
                {
                    ViewRuleGroupBag g = savedGroups.FirstOrDefault(x => x.RuleGroup.AutoId == item.RuleGroup.AutoId);
                    // Only name or sequence changes trigger ModifyGroup. For example, stored ("A",
                    // 1) against grid ("A", 2) copies both values onto the stored entity and
                    // writes it.
                    if (g.RuleGroup.Name != item.RuleGroup.Name || g.RuleGroup.Sequence != item.RuleGroup.Sequence)
                    {
                        g.RuleGroup.Name = item.RuleGroup.Name;
                        g.RuleGroup.Sequence = item.RuleGroup.Sequence;

                        WinFmApp.BizLogic.ScheduleDesign.RuleGroupMng.ModifyGroup(g.RuleGroup);
                    }
                }

                // Rules are written for every group on each save, whether or not they changed.
                WinFmApp.BizLogic.ScheduleDesign.RuleValueMng.SetEntityRule(item.RuleGroup, item.RulesList);

                // The member rows are rebuilt from scratch, so a null or empty MemberList sets an
                // empty member list.
                var newMembers = new List<EnVCRuleGroupMember>();
                if (item.MemberList != null && item.MemberList.Count > 0)
                {
                    foreach (IViewEntity member in item.MemberList)
                    {
                        // Each row records the source entity's id and runtime type name.
                        // RuleGroupId is read after the add step, so new groups use their stored
                        // id.
                        newMembers.Add(new EnVCRuleGroupMember
                        {
                            MemberId = member.SourceEntity.AutoId,
                            MemberTypeName = member.SourceEntity.GetType().Name,
                            RuleGroupId = item.RuleGroup.AutoId,
                            SolutionId = item.RuleGroup.SolutionId
                        });
                    }
                }

                WinFmApp.BizLogic.ScheduleDesign.RuleGroupMng.SetMembers(item.RuleGroup, newMembers);
            }
        }
        #endregion
    }
}
