/*
 * Two xUnit tests cover the client's start and its saved login settings. The first starts a test
 * Server from Data/server.xml and shows frmMain. A WinForms timer then acts as the user inside the
 * login dialog's modal loop: it fills Application Setting with the server's ports and submits the
 * login. The test pumps messages until the login and download finish, checks the title, order book
 * and version, and checks that closing is refused until Disconnect logs out. The second test saves
 * a LogInSetting profile to a random file and reads it back.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Client_New;
using Client_New.AppClass;
using TradingServer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program's own start: frmMain opens the login dialog, logs in to the stand-in through
    /// CTSClient, downloads, logs out and exits.
    /// </summary>
    public class ClientStartTests
    {
        [Fact]
        public void StartLoginLogoutAndExit()
        {
            // The ports are read back from server.InteractivePort and BroadcastPort after Start,
            // so the test assumes no fixed port.
            Server server = new Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "server.xml"), 0, 0);
            server.Start();
            try
            {
                frmMain main = new frmMain();
                bool dialogSeen = false;
                // The login dialog is modal inside Load; the user's typing is played from a timer.
                Timer user = new Timer { Interval = 300 };
                user.Tick += delegate
                {
                    // Ticks that come before the dialog is visible return without stopping the
                    // timer, so it keeps polling every 300 ms.
                    if (AppGlobal.FrmLogin == null || !AppGlobal.FrmLogin.Visible)
                        return;
                    user.Stop();
                    dialogSeen = true;
                    // Application Setting points both links at the stand-in; the login uses them.
                    Client_New.UI.frmApplicationSetting settings = new Client_New.UI.frmApplicationSetting();
                    settings.Show();
                    // This relies on the order of the form's direct controls: the first TextBox
                    // and first NumericUpDown are the interactive link, the second ones the
                    // broadcast link.
                    TextBox[] ips = settings.Controls.OfType<TextBox>().ToArray();
                    NumericUpDown[] ports = settings.Controls.OfType<NumericUpDown>().ToArray();
                    ips[0].Text = ips[1].Text = "127.0.0.1";
                    ports[0].Value = server.InteractivePort;
                    ports[1].Value = server.BroadcastPort;
                    settings.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                    // Save writes Setting.MAS under the Data folder; the finally block deletes it.
                    Assert.Equal(server.InteractivePort, AppSettings.ReadClientScriptFile("Setting.MAS").InteractivePort);
                    // An empty password is not sent.
                    AppGlobal.FrmLogin.txtUserId.Text = "U1";
                    AppGlobal.FrmLogin.txtPassword.Text = "pass1";
                    AppGlobal.FrmLogin.btnLogin.PerformClick();
                };
                user.Start();
                main.Show();
                // Show runs Load, and so the modal login dialog, before it returns, so the flag is
                // already set here if the timer acted.
                Assert.True(dialogSeen);
                // The logout menu being enabled, the progress window being disposed and the
                // message window existing together mark the end of login and download; the wait
                // gives up after 15 s.
                Assert.True(MarketFixture.Pump(() => MarketFixture.Field<ToolStripMenuItem>(main, "tlsmlogout").Enabled && AppGlobal.frmProgressGif.IsDisposed && AppGlobal.FrmMessage != null, 15000));
                Assert.StartsWith("SelteLor Client : U1 || Ctcl : C001 || Membr : M001", main.Text);
                Assert.NotNull(AppGlobal.CTSClient.DtOrderBook);
                Assert.EndsWith("( " + System.Diagnostics.FileVersionInfo.GetVersionInfo(typeof(frmMain).Assembly.Location).FileVersion + " )", MarketFixture.Field<ToolStripMenuItem>(main, "tlsmiVersion").Text);

                // Closing is refused while logged in.
                main.Close();
                Assert.False(main.IsDisposed);

                // Disconnect logs out without closing anything; once the login menu is enabled
                // again and IsLogin is false, Close is accepted and disposes the form.
                AppGlobal.CTSClient.Disconnect();
                Assert.True(MarketFixture.Pump(() => MarketFixture.Field<ToolStripMenuItem>(main, "tlsmilogin").Enabled && !AppGlobal.IsLogin, 15000));
                main.Close();
                Assert.True(main.IsDisposed);
            }
            finally
            {
                // This runs even when an assert fails, so the settings file does not leak into
                // later runs and the server's ports are released.
                File.Delete(Application.StartupPath + "\\Data\\Setting.MAS");
                server.Stop();
            }
        }

        [Fact]
        public void LoginSettingsKeepTheUserIdButNotThePassword()
        {
            // A random name keeps this run from touching other profiles; SaveProfile writes under
            // Application.StartupPath\Data, where the reads below look.
            string file = Path.GetRandomFileName() + ".MAS";
            LogInSetting login = new LogInSetting { LoginID = "U1", LoginPassword = "pass1", Remember = true };
            LogInSetting.SaveProfile(ref login, file);
            try
            {
                // The raw file text must not hold the password, yet reading it back still gives
                // the user id and the Remember flag.
                Assert.DoesNotContain("pass1", File.ReadAllText(Application.StartupPath + "\\Data\\" + file));
                LogInSetting saved = LogInSetting.ReadClientScriptFile(file);
                Assert.Equal("U1", saved.LoginID);
                Assert.True(saved.Remember);
            }
            finally
            {
                File.Delete(Application.StartupPath + "\\Data\\" + file);
            }
        }
    }
}
