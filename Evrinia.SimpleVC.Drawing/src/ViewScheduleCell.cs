/*
 * Holds three independent strings for a schedule view cell: a key, tooltip text and display text.
 * ToString prefixes the display text with "Cell: ".
 */
using TorsaRen;

namespace Evrinia.SimpleVC.Drawing
{
    public class ViewScheduleCell 
    {
        string _FousKey;
        public string FousKey
        {
            get { return _FousKey; }
            set { _FousKey = value; }
        }

        string _TipText;
        public string TipText
        {
            get { return _TipText; }
            set { _TipText = value; }
        }

        string _Text;
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        public override string ToString()
        {
            return "Cell: " + Text;
        }

    }
}
