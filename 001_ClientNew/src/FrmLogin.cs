/*
 * The constructor builds every control in code and wires the events. Load subscribes to
 * CTSClient.OnLogOnResponse and fills in a remembered user ID. Login checks the fields, saves the
 * remember choice, calls Connect and starts a 15-second timer. The response handler sets a flag,
 * and the timer's single tick reports a missing answer only if the flag is still clear. Closing
 * the dialog stops the timer, unsubscribes and clears AppGlobal.FrmLogin.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Client_New.AppClass;
using ClientInterface.ZALVIVEL;

namespace Client_New
{
    /// <summary>
    /// Login dialog: user id and password, and optionally a new password with its confirmation.
    /// Login connects the interactive link with the address from the application settings; the
    /// main window closes this dialog when the logon succeeds.
    /// </summary>
    public class FrmLogin : Form
    {
        public TextBox txtUserId;
        public TextBox txtPassword;
        public TextBox txtnewPass;
        public TextBox txtConformPwd;
        public CheckBox chkRemember;
        public Button btnLogin;
        public Button btnCancel;
        public Timer tmrLogon;
        /// <summary>
        /// Written by the response handler and read by the timer tick, which may run on different
        /// threads.
        /// </summary>
        private volatile bool answered;

        public FrmLogin()
        {
            Text = "Login";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(330, 205);
            // The fields sit 30 pixels apart, and each label is 3 pixels lower so that it lines up
            // with its box.
            txtUserId = AddField("User ID", 12, false);
            txtPassword = AddField("Password", 42, true);
            txtnewPass = AddField("New Password", 72, true);
            txtConformPwd = AddField("Confirm Password", 102, true);
            chkRemember = new CheckBox { Text = "Remember User ID", Left = 130, Top = 130, Width = 180 };
            btnLogin = new Button { Text = "Login", Left = 130, Top = 165, Width = 85 };
            // When the dialog is shown modally, this DialogResult lets Cancel close it with no
            // handler.
            btnCancel = new Button { Text = "Cancel", Left = 225, Top = 165, Width = 85, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { chkRemember, btnLogin, btnCancel });
            // Enter presses Login and Esc presses Cancel.
            AcceptButton = btnLogin;
            CancelButton = btnCancel;
            // A logon that gets no answer in time lets the user try again.
            tmrLogon = new Timer { Interval = 15000 };
            tmrLogon.Tick += tmrLogon_Tick;
            btnLogin.Click += btnLogin_Click;
            Load += FrmLogin_Load;
            FormClosed += FrmLogin_FormClosed;
        }

        private TextBox AddField(string caption, int top, bool password)
        {
            Controls.Add(new Label { Text = caption, Left = 12, Top = top + 3, Width = 115 });
            TextBox box = new TextBox { Left = 130, Top = top, Width = 180, UseSystemPasswordChar = password };
            Controls.Add(box);
            return box;
        }

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            if (AppGlobal.PrefSettings != null)
                AppGlobal.PrefSettings.FormStyle(this, AppGlobal.PrefSettings);
            // Each dialog subscribes once on load and unsubscribes on close, so a reopened dialog
            // never adds a second handler.
            AppGlobal.CTSClient.OnLogOnResponse += CTSClient_OnLogOnResponse;
            if (AppGlobal.SavedLogInDetails != null && AppGlobal.SavedLogInDetails.Remember)
            {
                txtUserId.Text = AppGlobal.SavedLogInDetails.LoginID;
                chkRemember.Checked = true;
                // With a remembered ID, typing starts in the password box.
                ActiveControl = txtPassword;
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                // The user ID is trimmed but the password is not, so spaces in a password count.
                if (txtUserId.Text.Trim().Length == 0 || txtPassword.Text.Length == 0)
                {
                    MessageBox.Show(this, "Please enter User ID and Password.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // An empty new password equals an empty confirmation, so a plain login passes this
                // check.
                if (txtnewPass.Text != txtConformPwd.Text)
                {
                    MessageBox.Show(this, "New Password and Confirm Password do not match.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Unchecking Remember saves an empty ID, so the next dialog opens blank.
                LogInSetting login = new LogInSetting { LoginID = chkRemember.Checked ? txtUserId.Text.Trim() : string.Empty, Remember = chkRemember.Checked };
                LogInSetting.SaveProfile(ref login, "LG.MAS");
                AppGlobal.SavedLogInDetails = login;

                // The flag is cleared before sending, so an answer to an earlier attempt cannot
                // hide a timeout on this one.
                answered = false;
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                // The assembly's major and minor version numbers go with the logon as shorts.
                AppGlobal.CTSClient.Connect(txtUserId.Text.Trim(), txtPassword.Text, txtnewPass.Text, AppGlobal.AppSettings.InteractiveIP, AppGlobal.AppSettings.InteractivePort, (short)version.Major, (short)version.Minor, 0);
                // The timer starts only after Connect returns; if Connect throws, the catch logs
                // the error and no timer runs.
                tmrLogon.Enabled = true;
                LogWriter.WriteLogOnly("Logon sent for " + txtUserId.Text.Trim() + " to " + AppGlobal.AppSettings.InteractiveIP + ":" + AppGlobal.AppSettings.InteractivePort);
            }
            catch (Exception ex)
            {
                // Failures go only to the error log; the user sees no message.
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Any answer, refusal included, ends the wait for one.
        /// </summary>
        private void CTSClient_OnLogOnResponse(CTSPackets.LogonResponse response)
        {
            answered = true;
        }

        private void tmrLogon_Tick(object sender, EventArgs e)
        {
            // Disabled on its first tick, so the timer fires once per attempt.
            tmrLogon.Enabled = false;
            if (!answered)
                MessageBox.Show(this, "No answer from the server. Please check the Application Setting and try again.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void FrmLogin_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stopping the timer keeps a later tick from showing a message for a closed dialog.
            tmrLogon.Enabled = false;
            AppGlobal.CTSClient.OnLogOnResponse -= CTSClient_OnLogOnResponse;
            // Clearing the reference lets Login open a new dialog after a logout.
            AppGlobal.FrmLogin = null;
        }
    }
}
