using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// Where a condition control's caption sits.
    /// </summary>
    public enum WhereContentAlignment
    {
        Near,
        Far,
        MiddleRight
    }

    /// <summary>
    /// The field equals a code when the condition is enabled.
    /// </summary>
    [Serializable]
    public class WhereNodeCodeInt : WhereNode
    {
        public bool Enabled { get; set; }

        public long CompareValue { get; set; }
    }

    /// <summary>
    /// The list that a LoadItems handler fills with the codes to choose from.
    /// </summary>
    public class WhereCodeEventArgsInt : EventArgs<IList<KeyText<long>>>
    {
        public WhereCodeEventArgsInt(IList<KeyText<long>> value) : base(value) { }
    }

    /// <summary>
    /// The condition that changed.
    /// </summary>
    public class WhereNodeEventArgs : EventArgs<WhereNode>
    {
        public WhereNodeEventArgs(WhereNode value) : base(value) { }
    }

    /// <summary>
    /// The conditions of a query.
    /// </summary>
    public class WhereEventArgs : EventArgs<WhereList>
    {
        public WhereEventArgs(WhereList value) : base(value) { }
    }

    /// <summary>
    /// A condition "field = code": an enabling check box, the caption, and a combo of codes that
    /// LoadItems fills on load. Choosing a code enables the condition; WhereChanged follows each change.
    /// </summary>
    public class WhereCtlCodeIntCb : UserControl
    {
        private readonly CheckBox enabledCb = new CheckBox { Width = 16 };
        private readonly Label captionLab = new Label { AutoSize = false };
        private readonly ComboBox valueCb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private int textSectionLength = 80;

        public WhereCtlCodeIntCb()
        {
            Controls.Add(enabledCb);
            Controls.Add(captionLab);
            Controls.Add(valueCb);
            TextAlign = WhereContentAlignment.Near;
            enabledCb.CheckedChanged += (s, e) => OnWhereChanged();
            valueCb.SelectedIndexChanged += (s, e) =>
            {
                if (valueCb.SelectedIndex >= 0 && !enabledCb.Checked) enabledCb.Checked = true;
                else OnWhereChanged();
            };
        }

        /// <summary>
        /// The field the condition is on.
        /// </summary>
        public string BindProperty { get; set; }

        /// <summary>
        /// The condition this one depends on; none in these forms.
        /// </summary>
        public WhereCtlCodeIntCb ParentItem { get; set; }

        public override string Text
        {
            get { return captionLab.Text; }
            set { captionLab.Text = value; }
        }

        public WhereContentAlignment TextAlign
        {
            get { return captionLab.TextAlign == ContentAlignment.MiddleLeft ? WhereContentAlignment.Near : WhereContentAlignment.MiddleRight; }
            set { captionLab.TextAlign = value == WhereContentAlignment.Near ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleRight; }
        }

        /// <summary>
        /// The width of the check box and caption; the combo takes the rest.
        /// </summary>
        public int TextSectionLength
        {
            get { return textSectionLength; }
            set
            {
                textSectionLength = value;
                PerformLayout();
            }
        }

        public event EventHandler<WhereCodeEventArgsInt> LoadItems;

        public event EventHandler<WhereNodeEventArgs> WhereChanged;

        /// <summary>
        /// The condition as it stands.
        /// </summary>
        public WhereNodeCodeInt WhereAtom
        {
            get
            {
                KeyText<long> item = valueCb.SelectedItem as KeyText<long>;
                return new WhereNodeCodeInt { Field = BindProperty, Enabled = enabledCb.Checked && item != null, CompareValue = item == null ? 0 : item.Key };
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            List<KeyText<long>> items = new List<KeyText<long>>();
            if (LoadItems != null) LoadItems(this, new WhereCodeEventArgsInt(items));
            valueCb.Items.AddRange(items.ToArray());
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int h = ClientSize.Height;
            enabledCb.SetBounds(0, 0, 16, h);
            captionLab.SetBounds(16, 0, Math.Max(0, textSectionLength - 16), h);
            valueCb.SetBounds(textSectionLength, (h - valueCb.Height) / 2, Math.Max(0, ClientSize.Width - textSectionLength), valueCb.Height);
        }

        private void OnWhereChanged()
        {
            if (WhereChanged != null) WhereChanged(this, new WhereNodeEventArgs(WhereAtom));
        }
    }
}
