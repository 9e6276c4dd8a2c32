/*
 * Base form for directory screens: on load it fills its MDI parent without a border. FormMap maps
 * a command text to the form type that DefItemClick opens, and the return button opens
 * MainDirectFmType. Both paths open forms through GetSinglerMdiChildFm.
 */
namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using TorsaRen.Extend;

    public partial class BaseDirectFm : Form
    {
        public BaseDirectFm()
        {
            InitializeComponent();
            FormMap = new Dictionary<string, Type>();
        }

        public IDictionary<string, Type> FormMap { get; private set; }
        private void BaseDirectFm_Load(object sender, EventArgs e)
        {

            if (DesignMode) return;

            this.FormBorderStyle = FormBorderStyle.None;

            this.Dock = DockStyle.Fill;
          
            // Called directly so the button is placed once after the style change, before any real
            // resize event.
            BaseDirectFm_SizeChanged(null, null);
        }

        protected void DefItemClick(string commandText)
        {
            Type tarType;

            // A missing key or a null mapped type shows an error naming the command.
            if (FormMap.TryGetValue(commandText, out tarType) && tarType != null)
                this.GetSinglerMdiChildFm(tarType, false);
            else
                ExUI.ShowErrInfo("功能尚未实现： " + commandText);
        }

        protected int CloseBtnDistance = 25;

        public Type MainDirectFmType { get; set; }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
         
            this.GetSinglerMdiChildFm(MainDirectFmType, false);
        }

        private void BaseDirectFm_SizeChanged(object sender, EventArgs e)
        {
            bool isFixMdiChild = false;


            if (MdiParent != null && Math.Abs((MdiParent as MainFm).ClientRectangleWidth() - this.Width) > 15)
                isFixMdiChild = true;

            // The right margin is CloseBtnDistance, or 16 less when the form width differs from
            // the parent's client width by more than 15. A 720-wide form with the 115-wide button
            // and the default 25 gives Left 580, or 596 in that case.
            CloseBtn.Left = this.Width - CloseBtn.Width - (isFixMdiChild ? CloseBtnDistance - 16 : CloseBtnDistance);
            CloseBtn.Top = CloseBtnDistance;
        }


    }
}
