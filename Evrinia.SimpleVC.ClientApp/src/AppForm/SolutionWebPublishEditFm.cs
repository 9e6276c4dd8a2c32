using System;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.AppForm
{
    /// <summary>
    /// Whether the solution in Value is published on the web and the key it is read with; OK saves them.
    /// </summary>
    public partial class SolutionWebPublishEditFm : Form
    {
        public SolutionWebPublishEditFm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Must be set before the form is shown, because Load reads it. Only a successful OK
        /// replaces it, with a new copy.
        /// </summary>
        public EnVCSolution Value { get; set; }

        private void SolutionWebPublishEditFm_Load(object sender, EventArgs e)
        {
            this.NameLb.Text = this.Value.Name;
            this.PublishedCb.Checked = this.Value.IsPublished;
            this.KeyTb.Text = this.Value.PublishKey;
            // Called directly because setting Checked to its current value raises no
            // CheckedChanged, which would leave KeyTb enabled for an unpublished solution.
            this.PublishedCb_CheckedChanged(null, null);
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void PublishedCb_CheckedChanged(object sender, EventArgs e)
        {
            this.KeyTb.Enabled = this.PublishedCb.Checked;
        }

        private void SolutionWebPublishEditFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
                return;
            // The edit goes to a copy, so a refused save leaves Value as it was.
            EnVCSolution value = new EnVCSolution();
            ExClone.CopyProperty(this.Value, value);
            value.IsPublished = this.PublishedCb.Checked;
            // The key is saved even when publishing is off; the box is only disabled, not cleared.
            value.PublishKey = this.KeyTb.Text.Trim();
            KeyText<bool> result = WinFmApp.BizLogic.ScheduleDesign.SolutionMng.ModifySolution_WebPublish(value);
            if (result.Key)
                this.Value = value;
            else
            {
                ExUI.ShowErrInfo("网上发布设置失败, 信息: " + result.Text);
                // Keeps the dialog open with what was entered.
                e.Cancel = true;
            }
        }
    }
}
