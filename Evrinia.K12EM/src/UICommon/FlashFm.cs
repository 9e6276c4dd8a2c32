using System.Windows.Forms;

namespace Evrinia.K12EM.UICommon
{
    /// <summary>
    /// The splash window shown while the program starts.
    /// </summary>
    public partial class FlashFm : Form
    {
        public FlashFm()
        {
            InitializeComponent();
        }
    }
}
