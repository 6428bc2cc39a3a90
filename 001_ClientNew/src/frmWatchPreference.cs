using System.Windows.Forms;

namespace Client_New
{
    /// <summary>
    /// Market-watch and order-entry preferences.
    /// </summary>
    public class frmWatchPreference : Form
    {
        public frmWatchPreference()
        {
            Text = "Preference";
        }
    }
}
