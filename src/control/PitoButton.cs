/*
 * A button that never draws the keyboard focus rectangle.
 */
using System.Windows.Forms;

namespace RalraDor.PitoTime.control
{
    public class PitoButton : Button
    {
        protected override bool ShowFocusCues
        {
            get { return false; }
        }
    }
}
