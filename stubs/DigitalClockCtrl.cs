// Stand-in for the SriClocks digital clock control, which can't be had here. The main window
// only declares a field of this type and never creates it, so a plain control is all it needs.
using System.Windows.Forms;

namespace SriClocks
{
    public class DigitalClockCtrl : UserControl
    {
    }
}
