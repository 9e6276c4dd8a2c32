/*
 * An internal class that declares no fields, methods or behaviour.
 */
using Evrinia.SimpleVC.ClientBizLogic;
using System.Windows.Forms;
using TorsaRen.Extend.ControlEx;
using Evrinia.SimpleVC.Drawing;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientApp.ProcessMng
{
    class ActExchangeCell
    {
    }
}
