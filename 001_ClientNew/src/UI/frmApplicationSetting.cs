/*
 * Dialog that edits the interactive and broadcast server addresses held in AppGlobal.AppSettings.
 * The constructor builds the controls and fills them from the current settings. Save copies the
 * trimmed texts and the port values back into that shared object, writes it to Setting.MAS and
 * closes. Closing clears AppGlobal.frmApplicationSetting whether or not anything was saved.
 */
using System;
using System.Windows.Forms;
using Client_New.AppClass;

namespace Client_New.UI
{
    /// <summary>
    /// Shows and saves the server addresses (Data\Setting.MAS); the next login uses them.
    /// </summary>
    public class frmApplicationSetting : Form
    {
        private TextBox txtInteractiveIP;
        private NumericUpDown nudInteractivePort;
        private TextBox txtBroadcastIP;
        private NumericUpDown nudBroadcastPort;

        public frmApplicationSetting()
        {
            Text = "Application Setting";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(330, 170);
            txtInteractiveIP = new TextBox { Left = 150, Top = 12, Width = 160, Text = AppGlobal.AppSettings.InteractiveIP };
            // NumericUpDown throws when Value is set outside Minimum to Maximum, so a stored port
            // must lie in 0 to 65535 (Minimum keeps its default of 0) or construction fails.
            nudInteractivePort = new NumericUpDown { Left = 150, Top = 42, Width = 160, Maximum = 65535, Value = AppGlobal.AppSettings.InteractivePort };
            txtBroadcastIP = new TextBox { Left = 150, Top = 72, Width = 160, Text = AppGlobal.AppSettings.TCPBroadcastIP };
            nudBroadcastPort = new NumericUpDown { Left = 150, Top = 102, Width = 160, Maximum = 65535, Value = AppGlobal.AppSettings.TCPBroadcastPort };
            Button btnSave = new Button { Text = "Save", Left = 150, Top = 135, Width = 75 };
            Button btnCancel = new Button { Text = "Cancel", Left = 235, Top = 135, Width = 75, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] {
                new Label { Text = "Interactive IP", Left = 12, Top = 15, Width = 135 }, txtInteractiveIP,
                new Label { Text = "Interactive Port", Left = 12, Top = 45, Width = 135 }, nudInteractivePort,
                new Label { Text = "Broadcast IP", Left = 12, Top = 75, Width = 135 }, txtBroadcastIP,
                new Label { Text = "Broadcast Port", Left = 12, Top = 105, Width = 135 }, nudBroadcastPort,
                btnSave, btnCancel });
            // Enter clicks Save and Escape clicks Cancel.
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            btnSave.Click += btnSave_Click;
            Load += (sender, e) =>
            {
                if (AppGlobal.PrefSettings != null)
                    AppGlobal.PrefSettings.FormStyle(this, AppGlobal.PrefSettings);
            };
            // Clears the global slot so code that checks it sees no open settings window after
            // this one closes.
            FormClosed += (sender, e) => AppGlobal.frmApplicationSetting = null;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The shared settings object is changed in place before SaveProfile writes it; ports
            // are whole numbers from 0 to 65535, so the decimal-to-int casts lose nothing.
            AppGlobal.AppSettings.InteractiveIP = txtInteractiveIP.Text.Trim();
            AppGlobal.AppSettings.InteractivePort = (int)nudInteractivePort.Value;
            AppGlobal.AppSettings.TCPBroadcastIP = txtBroadcastIP.Text.Trim();
            AppGlobal.AppSettings.TCPBroadcastPort = (int)nudBroadcastPort.Value;
            AppSettings.SaveProfile(ref AppGlobal.AppSettings, "Setting.MAS");
            LogWriter.WriteLogOnly("Application settings saved");
            Close();
        }
    }
}
