/*
 * Shows the rows from ListValues as a two-level tree. OnLoad builds one branch per GroupName and
 * one checkable node per row, tags each node with its row, and checks it when Values holds a row
 * with the same AutoId. Checking a branch by hand pushes its state to its rows through AfterCheck.
 * On close only the row nodes are read; on OK the count is tested against MaxCount, and Values is
 * replaced by the checked rows or by null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataSelect
{
    /// <summary>
    /// A picker of several rows in a tree of check boxes, a branch per group; checking a branch
    /// checks its rows. Values and MaxCount work as in the grid multi pickers.
    /// </summary>
    public abstract class TreeMultiSltFm<T> : Form where T : class, ISlnEntity, IViewEntity
    {
        private readonly TreeView MainTv = new TreeView();
        private readonly Panel panel1 = new Panel();
        private readonly Label MaxCountLab = new Label();
        private readonly Button OkBtn = new Button();
        private readonly Button CancelBtn = new Button();

        protected TreeMultiSltFm(string title)
        {
            MainTv.CheckBoxes = true;
            MainTv.Dock = DockStyle.Fill;
            MainTv.Name = "MainTv";
            MainTv.AfterCheck += MainTv_AfterCheck;
            MaxCountLab.AutoSize = true;
            MaxCountLab.ForeColor = Color.Blue;
            MaxCountLab.Location = new Point(20, 21);
            MaxCountLab.Text = "数量限制：";
            OkBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            OkBtn.DialogResult = DialogResult.OK;
            OkBtn.Location = new Point(160, 18);
            OkBtn.Name = "OkBtn";
            OkBtn.Size = new Size(66, 23);
            OkBtn.Text = "确定";
            CancelBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            CancelBtn.DialogResult = DialogResult.Cancel;
            CancelBtn.Location = new Point(232, 18);
            CancelBtn.Name = "CancelBtn";
            CancelBtn.Size = new Size(66, 23);
            CancelBtn.Text = "取消";
            panel1.Size = new Size(310, 53);
            panel1.Controls.AddRange(new Control[] { MaxCountLab, OkBtn, CancelBtn });
            panel1.Dock = DockStyle.Bottom;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(310, 450);
            Controls.Add(MainTv);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MinimizeBox = false;
            Name = GetType().Name;
            Text = title;
        }

        public IList<T> Values { get; set; }

        /// <summary>
        /// The most rows that may be chosen (zero or less: any number).
        /// </summary>
        public int MaxCount { get; set; }

        protected abstract IList<T> ListValues();

        /// <summary>
        /// The branch the row is shown under, never empty.
        /// </summary>
        protected abstract string GroupName(T value);

        protected override void OnLoad(EventArgs e)
        {
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            foreach (T value in ListValues())
            {
                string group = GroupName(value);
                // Branches are keyed by their group text, so the first row of a group creates the
                // branch and later rows find it.
                TreeNode branch = MainTv.Nodes[group] ?? MainTv.Nodes.Add(group, group);
                TreeNode node = branch.Nodes.Add(value.Name);
                node.Tag = value;
                // Preselecting raises AfterCheck with action Unknown, which the handler ignores.
                // Branches are never checked here, even when all their rows are.
                node.Checked = Values != null && SGLinq.Any(Values, x => x.AutoId == value.AutoId);
            }
            MainTv.ExpandAll();
            // With MaxCount 5 the label reads 数量限制：5; with zero or less the label is hidden.
            if (MaxCount > 0) MaxCountLab.Text += MaxCount;
            else MaxCountLab.Visible = false;
            base.OnLoad(e);
        }

        private void MainTv_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Only the user's check of a branch reaches its rows; setting them raises Unknown.
            if (e.Action == TreeViewAction.Unknown) return;
            // Row nodes have no children, so checking a row changes nothing else, and its branch
            // keeps its own state.
            foreach (TreeNode node in e.Node.Nodes) node.Checked = e.Node.Checked;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            List<T> values = new List<T>();
            // Branch check marks are not read; only checked rows count.
            foreach (TreeNode branch in MainTv.Nodes)
            {
                foreach (TreeNode node in branch.Nodes)
                {
                    if (node.Checked) values.Add((T)node.Tag);
                }
            }
            // An OK close with too many rows is refused and Values is kept. For example, with
            // MaxCount 3 and four rows checked, the error shows and the dialog stays open. Any
            // other close, including the close box, sets Values to null.
            if (DialogResult == DialogResult.OK && MaxCount > 0 && values.Count > MaxCount)
            {
                ExUI.ShowErrInfo("选择数不得大于：" + MaxCount);
                e.Cancel = true;
            }
            else Values = DialogResult == DialogResult.OK ? values : null;
            base.OnFormClosing(e);
        }
    }
}
