/*
 * Dialog for entering a new solution name. On load, the text box is filled from SolutionName and
 * the checkbox from saved client config. Closing with OK checks the name against existing
 * solutions, then sets SolutionName and OpenIt and saves the checkbox state. Any other close sets
 * SolutionName to null.
 */
using System;
using System.Windows.Forms;
using TorsaRen;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.Criterion;
using Evrinia.K12EM.UICommon;
namespace Evrinia.SimpleVC.ClientApp
{
    public partial class SolutionNameInputFm : Form
    {
        public SolutionNameInputFm()
        {
            InitializeComponent();
        }
        private string _SolutionName;
        public string SolutionName
        {
            get { return _SolutionName; }
            set { _SolutionName = value; }
        }
        private bool _OpenIt;
        public bool OpenIt
        {
            get { return _OpenIt; }
            private set { _OpenIt = value; }
        }

        private void SolutionNameInputFm_Load(object sender, EventArgs e)
        {
            this.NameTb.Text = this.SolutionName;
            this.OpenItCb.Checked = EMClientApp.ClientConfig.ReadBoolean(this.GetType().Name, "OpenIt", true);
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void NameTb_TextChanged(object sender, EventArgs e)
        {
            // Trimmed text that is blank or equal to the initial SolutionName disables OK; e.g.
            // initial "A" with text " A " stays disabled.
            this.OkBtn.Enabled = !(string.IsNullOrEmpty(this.NameTb.Text.Trim()) || this.NameTb.Text.Trim() == this.SolutionName);
        }

        private void SolutionNameInputFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                this.SolutionName = null;
                return;
            }
            string nameVal = this.NameTb.Text.Trim();
            WhereList where = new WhereList();
            where.Add(new WhereNodeString("Name", nameVal));
            // An empty name or a Name match from QuerySolution sets e.Cancel, so the dialog stays
            // open for correction.
            if (string.IsNullOrEmpty(nameVal) || WinFmApp.BizLogic.ScheduleDesign.SolutionMng.QuerySolution(where).Count > 0)
            {
                ExUI.ShowErrInfo("排课方案名称不可为空且不可与既有排课方案重复");
                e.Cancel = true;
                return;
            }
            this.SolutionName = nameVal;
            this.OpenIt = this.OpenItCb.Checked;
            EMClientApp.ClientConfig.WriteBoolean(this.GetType().Name, "OpenIt", this.OpenItCb.Checked);
        }
    }
}
