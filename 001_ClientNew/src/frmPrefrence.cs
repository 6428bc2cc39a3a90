using System.Windows.Forms;

namespace Client_New
{
    /// <summary>
    /// Theme dialog.
    /// </summary>
    public class frmPrefrence : Form
    {
        public frmPrefrence()
        {
            Text = "Theme";
        }
    }
}
