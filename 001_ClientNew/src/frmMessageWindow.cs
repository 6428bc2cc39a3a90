/*
 * A dockable window that shows the message log in a read-only text box. A right-click menu toggles
 * word wrap and clears the log, Escape closes the window, and closing it clears
 * AppGlobal.FrmMessage. On load it applies the preference styling and sets the colour that
 * LogWriter uses for messages.
 */
using System;
using System.Windows.Forms;
using Client_New.AppClass;
namespace Client_New
{
    public partial class frmMessageWindow : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public frmMessageWindow()
        {
            InitializeComponent();
            this.Load += new EventHandler(frmMessageWindow_Load);
            rtbMessage.MouseDown += new MouseEventHandler(rtbMessage_MouseDown);
            TlsiclearLog.Click += new EventHandler(TlsiclearLog_Click);
            TlsiwrapText.Click+=new EventHandler(TlsiwrapText_Click);
            this.FormClosed += new FormClosedEventHandler(frmMessageWindow_FormClosed);
            this.KeyDown += new KeyEventHandler(frmMessageWindow_KeyDown);


        }

        void frmMessageWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        void frmMessageWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the global reference marks the window as closed for the rest of the
            // application.
            AppGlobal.FrmMessage = null;
        }

        void rtbMessage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu is not attached as the box's ContextMenuStrip, so it is shown by hand
                // at the cursor's screen position.
                MessageLogContextmenuStrip.Show(Control.MousePosition);
            }
        }

        void TlsiwrapText_Click(object sender, EventArgs e)
        {
            // The check state is read before it is flipped. A checked item means wrapping is on,
            // so WordWrap becomes false, and the check mark is then flipped to match.
            rtbMessage.WordWrap = !TlsiwrapText.Checked;
            TlsiwrapText.Checked = !TlsiwrapText.Checked;
        }

        void TlsiclearLog_Click(object sender, EventArgs e)
        {
            // Only the text shown in the window is cleared.
            rtbMessage.Text ="";
        }
        private void frmMessageWindow_Load(object sender, EventArgs e)
        {
            AppGlobal.PrefSettings.FormStyle(AppGlobal.FrmMessage, AppGlobal.PrefSettings);
            // Messages written later use the preference fore colour.
            LogWriter.MessageForeColor=AppGlobal.PrefSettings.ForeColor;
        }
    }
}
