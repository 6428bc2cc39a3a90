using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Client_New;
using Client_New.AppClass;
using ClientInterface.ZALVIVEL;
using TradingServer;
using Xunit;

namespace Tests
{
    /// <summary>Runs the client's main window on its own UI thread, logged in as U1 to the stand-in.</summary>
    public sealed class ClientFixture : IDisposable
    {
        public readonly Server Server = new Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "server.xml"), 0, 0);
        public frmMain Main;

        public ClientFixture()
        {
            Server.Start();
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                AppGlobal.PrefrencePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
                Main = new frmMain();
                AppGlobal.AppSettings.InteractiveIP = AppGlobal.AppSettings.TCPBroadcastIP = "127.0.0.1";
                AppGlobal.AppSettings.InteractivePort = Server.InteractivePort;
                AppGlobal.AppSettings.TCPBroadcastPort = Server.BroadcastPort;
                System.Windows.Forms.Timer login = new System.Windows.Forms.Timer { Interval = 200 };
                login.Tick += (s, e) =>
                {
                    if (AppGlobal.FrmLogin == null || !AppGlobal.FrmLogin.Visible) return;
                    login.Stop();
                    AppGlobal.FrmLogin.txtUserId.Text = "U1";
                    AppGlobal.FrmLogin.txtPassword.Text = "pass1";
                    AppGlobal.FrmLogin.btnLogin.PerformClick();
                };
                login.Start();
                Main.Shown += (s, e) => shown.Set();
                Application.Run(Main);
            });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(shown.WaitOne(30000), "main window not shown");
            Wait(() => AppGlobal.IsLogin && AppGlobal.FrmMessage != null && AppGlobal.dctClientLimit.Count > 1);
        }

        public T Ui<T>(Func<T> f)
        {
            return (T)Main.Invoke(f);
        }

        public ToolStripItem Item(string name)
        {
            return (ToolStripItem)typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Main);
        }

        public void Click(string item)
        {
            Main.BeginInvoke(new Action(Item(item).PerformClick));
        }

        public void Wait(Func<bool> done)
        {
            for (int i = 0; i < 150 && !Ui(done); i++)
                Thread.Sleep(100);
            Assert.True(Ui(done));
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    public class MessageTests : IClassFixture<ClientFixture>
    {
        private readonly ClientFixture c;

        public MessageTests(ClientFixture fixture)
        {
            c = fixture;
        }

        [Fact]
        public void RmsWatchListsTheLimitsAfterLogin()
        {
            c.Click("tlsRMSWatch");
            c.Wait(() => AppGlobal.frmMargineWatch != null && AppGlobal.frmMargineWatch.Visible);
            Assert.Equal(AppGlobal.dctClientLimit.Count, c.Ui(() => AppGlobal.frmMargineWatch.Controls.Find("dgvMargineWatch", true).Cast<DataGridView>().Single().Rows.Count));
            Assert.Equal(AppGlobal.dctClientLimit[-1].Deposit.ToString(), c.Ui(() => c.Item("tlsDeposit").Text));
            Assert.True(c.Ui(() => c.Main.Controls.Find("ssMargineWatch", true).Single().Visible));
        }

        [Fact]
        public void MessageLogReopensAfterClose()
        {
            Assert.True(c.Ui(() => AppGlobal.FrmMessage.Visible));
            c.Ui(() => { AppGlobal.FrmMessage.Close(); return 0; });
            Assert.Null(AppGlobal.FrmMessage);
            c.Click("TlsmiMessageLog");
            c.Wait(() => AppGlobal.FrmMessage != null && AppGlobal.FrmMessage.Visible);
        }

        [Fact]
        public void SavedMessageSettingsShapeOrderMessagesAndComeBack()
        {
            Func<string, Control> field = name => AppGlobal.frmMessageSetting.Controls.Find(name, true).Single();
            for (int round = 0; round < 2; round++)
            {
                c.Click("TlsmiMessageSetting");
                c.Wait(() => AppGlobal.frmMessageSetting != null && AppGlobal.frmMessageSetting.Visible);
                TreeView tree = c.Ui(() => (TreeView)field("tvMessageList"));
                if (round == 1)
                {
                    Assert.Equal("~", c.Ui(() => field("tbSeperator").Text));
                    Assert.False(c.Ui(() => tree.Nodes["Symbol"].Checked));
                    Assert.Equal("Qty", c.Ui(() => tree.Nodes[0].Name));
                    c.Ui(() => { AppGlobal.frmMessageSetting.Close(); return 0; });
                    break;
                }
                c.Ui(() =>
                {
                    field("tbSeperator").Text = "~";
                    tree.Nodes["Symbol"].Checked = false;
                    TreeNode qty = tree.Nodes["Qty"];
                    qty.Remove();
                    tree.Nodes.Insert(0, qty);
                    ((Button)field("btnSave")).PerformClick();
                    return 0;
                });
                c.Wait(() => AppGlobal.frmMessageSetting == null);
            }
            Assert.Equal("~", AppGlobal.PS.MessageSettingsSeperator);
            Assert.StartsWith("Qty~", AppGlobal.PS.MessageSettings);
            CTSPackets.OrderRequest order = new CTSPackets.OrderRequest();
            order.ContractInfo.Symbol = "ZZSYM";
            order.Qty = 7;
            order.Clientcode = "CLNT9";
            GlobalFunctions.WriteMessage(ref order);
            c.Wait(() => AppGlobal.FrmMessage.rtbMessage.Text.Contains("CLNT9"));
            string line = c.Ui(() => AppGlobal.FrmMessage.rtbMessage.Lines.Last(l => l.Contains("CLNT9")));
            Assert.DoesNotContain("ZZSYM", line);
            Assert.Contains(" : Q-7 ~ ", line);
        }

        [Fact]
        public void ChatSendGetsTheManagerReplyInTheHistory()
        {
            c.Click("tlsmiCheckBox");
            c.Wait(() => Chat.AppGlobal.frmChatting != null && Chat.AppGlobal.frmChatting.Visible);
            c.Ui(() =>
            {
                Chat.AppGlobal.frmChatting.txtSendingMessage.Text = "hello desk";
                Chat.AppGlobal.frmChatting.btnSend.PerformClick();
                return 0;
            });
            c.Wait(() => Chat.AppGlobal.frmChatting.txtReceiveMessage.Text.Contains("Manager"));
            Assert.Contains("hello desk", c.Ui(() => Chat.AppGlobal.frmChatting.txtReceiveMessage.Text));
        }
    }
}
