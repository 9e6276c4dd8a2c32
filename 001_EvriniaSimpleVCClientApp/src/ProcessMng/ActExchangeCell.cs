using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.SimpleVC.Model.AlgoResultModel;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model.BaseModel;
using TorsaRen.Extend.ControlEx;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Drawing.Table;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientApp.ProcessMng
{
    /// <summary>
    /// Declares no members, so instances hold no state.
    /// </summary>
    class ActExchangeCell
    {
    }
}
