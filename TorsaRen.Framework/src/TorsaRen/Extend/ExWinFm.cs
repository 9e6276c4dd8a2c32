using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace TorsaRen.Extend
{
    /// <summary>
    /// Form helpers: clicks from code, closing, and single MDI children.
    /// </summary>
    public static class ExWinFm
    {
        public static void ControlClick(this ToolStripItem item)
        {
            item.PerformClick();
        }

        public static void ControlClick(this Button btn)
        {
            btn.PerformClick();
        }

        public static void FormClose(Form fm)
        {
            fm.Close();
        }

        /// <summary>
        /// Activates the MDI child of that type in fm (or in fm's MDI parent), creating and showing
        /// one when there is none; reload closes an open one first.
        /// </summary>
        public static Form GetSinglerMdiChildFm(this Form fm, Type fmType, bool reload = false)
        {
            Form parent = fm.IsMdiContainer ? fm : fm.MdiParent;
            foreach (Form child in parent.MdiChildren)
            {
                if (child.GetType() != fmType) continue;
                if (!reload)
                {
                    child.Activate();
                    return child;
                }
                child.Close();
            }
            Form created = (Form)Activator.CreateInstance(fmType);
            created.MdiParent = parent;
            created.Show();
            return created;
        }

        public static T GetSinglerMdiChildFm<T>(this Form fm) where T : Form, new()
        {
            return (T)GetSinglerMdiChildFm(fm, typeof(T));
        }
    }

    /// <summary>
    /// The older name of ExWinFm.ControlClick.
    /// </summary>
    public static class ExControl
    {
        public static void ControlClick(ToolStripItem item)
        {
            ExWinFm.ControlClick(item);
        }
    }

    /// <summary>
    /// Debugging state.
    /// </summary>
    public static class ExDbg
    {
        public static bool IsAttached
        {
            get { return Debugger.IsAttached; }
        }
    }

    /// <summary>
    /// Whether the code runs in a forms designer.
    /// </summary>
    public static class ExComponentModel
    {
        public static bool DesignMode
        {
            get { return LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }
    }

    /// <summary>
    /// Short form of ExComponentModel.
    /// </summary>
    public static class Ex
    {
        public static bool DesignMode
        {
            get { return ExComponentModel.DesignMode; }
        }
    }
}
