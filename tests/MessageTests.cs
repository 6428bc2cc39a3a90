using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Client_New;
using Client_New.AppClass;
using ClientInterface.ZALVIVEL;
using TradingServer;
using Xunit;

namespace Tests
{
    /// <summary>The client's main window on the test thread, logged in as U1 to the stand-in.</summary>
    public sealed class ClientFixture : IDisposable
    {
        public readonly Server Server = new Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "server.xml"), 0, 0);
        public frmMain Main;

        public ClientFixture()
        {
            Server.Start();
            AppGlobal.PrefrencePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            Main = new frmMain();
            AppGlobal.AppSettings.InteractiveIP = AppGlobal.AppSettings.TCPBroadcastIP = "127.0.0.1";
            AppGlobal.AppSettings.InteractivePort = Server.InteractivePort;
            AppGlobal.AppSettings.TCPBroadcastPort = Server.BroadcastPort;
            WhenShown(() => AppGlobal.FrmLogin, login =>
            {
                login.txtUserId.Text = "U1";
                login.txtPassword.Text = "pass1";
                login.btnLogin.PerformClick();
            });
            Main.Show();
            Wait(() => AppGlobal.IsLogin && AppGlobal.FrmMessage != null && AppGlobal.dctClientLimit.Count > 1);
        }

        /// <summary>Acts on a modal window once it is up, from inside its own message loop.</summary>
        public static void WhenShown<T>(Func<T> form, Action<T> act) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                if (form() == null || !form().Visible) return;
                timer.Stop();
                act(form());
            };
            timer.Start();
        }

        public T Ui<T>(Func<T> f)
        {
            return f();
        }

        public ToolStripItem Item(string name)
        {
            return (ToolStripItem)typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Main);
        }

        public void Click(string item)
        {
            Item(item).PerformClick();
        }

        public void Wait(Func<bool> done)
        {
            Assert.True(MarketFixture.Pump(done, 15000));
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
            AppGlobal.FrmMessage.Close();
            c.Wait(() => AppGlobal.FrmMessage == null);
            c.Click("TlsmiMessageLog");
            c.Wait(() => AppGlobal.FrmMessage != null && AppGlobal.FrmMessage.Visible);
        }

        [Fact]
        public void SavedMessageSettingsShapeOrderMessagesAndComeBack()
        {
            Func<string, Control> field = name => AppGlobal.frmMessageSetting.Controls.Find(name, true).Single();
            ClientFixture.WhenShown(() => AppGlobal.frmMessageSetting, form =>
            {
                TreeView tree = (TreeView)field("tvMessageList");
                field("tbSeperator").Text = "~";
                tree.Nodes["Symbol"].Checked = false;
                TreeNode qty = tree.Nodes["Qty"];
                qty.Remove();
                tree.Nodes.Insert(0, qty);
                ((Button)field("btnSave")).PerformClick();
            });
            c.Click("TlsmiMessageSetting");
            string seperator = null, first = null;
            bool symbolChecked = true;
            ClientFixture.WhenShown(() => AppGlobal.frmMessageSetting, form =>
            {
                TreeView tree = (TreeView)field("tvMessageList");
                seperator = field("tbSeperator").Text;
                symbolChecked = tree.Nodes["Symbol"].Checked;
                first = tree.Nodes[0].Name;
                form.Close();
            });
            c.Click("TlsmiMessageSetting");
            Assert.Equal("~", seperator);
            Assert.False(symbolChecked);
            Assert.Equal("Qty", first);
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
