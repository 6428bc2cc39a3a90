/*
 * Exercises the message log, message settings, RMS watch and chat windows of a logged-on client
 * main window that is shared through a class fixture. The tests drive these windows with menu
 * clicks and direct control access, then check the static state kept in AppGlobal. Tests that need
 * to work a settings form register a callback with WhenShown before clicking the menu item, and
 * read back values captured inside that callback. Some tests replace or save shared globals such
 * as AppGlobal.PS and the message separator, so results can depend on which tests ran earlier.
 */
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
    public class MessageTests : IClassFixture<MarketFixture>
    {
        /// <summary>
        /// xUnit passes one fixture instance to every test of the class, so any state it holds
        /// carries from one test to the next.
        /// </summary>
        private readonly MarketFixture c;

        public MessageTests(MarketFixture fixture)
        {
            c = fixture;
            // xUnit builds a new instance for each test, so this gate runs before every test: none
            // starts until the message form exists and at least two client limits are held.
            c.Wait(() => AppGlobal.FrmMessage != null && AppGlobal.dctClientLimit.Count > 1);
        }

        [Fact]
        public void RmsWatchListsTheLimitsAfterLogin()
        {
            c.Click("tlsRMSWatch");
            c.Wait(() => AppGlobal.frmMargineWatch != null && AppGlobal.frmMargineWatch.Visible);
            // Expects one grid row for each client-limit entry, so any change in how limits are
            // keyed or filtered shows up here.
            Assert.Equal(AppGlobal.dctClientLimit.Count, AppGlobal.frmMargineWatch.Controls.Find("dgvMargineWatch", true).Cast<DataGridView>().Single().Rows.Count);
            // Compares against the default ToString text of entry -1's deposit, so the
            // status-strip label must use the same formatting.
            Assert.Equal(AppGlobal.dctClientLimit[-1].Deposit.ToString(), MarketFixture.Field<ToolStripItem>(c.Main, "tlsDeposit").Text);
            Assert.True(c.Main.Controls.Find("ssMargineWatch", true).Single().Visible);
        }

        [Fact]
        public void RemainingMarginGoesBelowZeroOverTheLimit()
        {
            // 40 % of 100000 is 40000 allowed; 30 lots at 2000 use 60000.
            StrClientLimit limit = new StrClientLimit { Deposit = 100000, Percentage = 40, MarginPerLot = 2000, BuyTradedQuantity = 30 };
            // The result must go negative rather than stop at zero when the traded lots use more
            // than the allowed share of the deposit.
            Assert.Equal(-20000m, limit.RemainingMargin);
        }

        [Fact]
        public void MessageLogReopensAfterClose()
        {
            Assert.True(AppGlobal.FrmMessage.Visible);
            // Closing must set AppGlobal.FrmMessage back to null, and the menu item then has to
            // build a fresh form rather than reuse the closed one.
            AppGlobal.FrmMessage.Close();
            c.Wait(() => AppGlobal.FrmMessage == null);
            c.Click("TlsmiMessageLog");
            c.Wait(() => AppGlobal.FrmMessage != null && AppGlobal.FrmMessage.Visible);
        }

        [Fact]
        public void SavedMessageSettingsShapeOrderMessagesAndComeBack()
        {
            // From the default fields, whatever an earlier run saved.
            AppGlobal.PS = new NewPrefrence();
            // Looks the control up on whichever settings form is current at call time, so the same
            // lambda serves both forms that the two clicks open.
            Func<string, Control> field = name => AppGlobal.frmMessageSetting.Controls.Find(name, true).Single();
            // Registered before the click so it can act on the form once it appears; moving the
            // Qty node by removing and reinserting it is how the tree order, which becomes the
            // field order, is changed before Save.
            MarketFixture.WhenShown(() => AppGlobal.frmMessageSetting, form =>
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
            // The second opening shows what the form loads from the saved preferences, and it
            // closes without saving.
            MarketFixture.WhenShown(() => AppGlobal.frmMessageSetting, form =>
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
            // The saved list must start with Qty followed by the separator, which shows that the
            // moved node leads the stored order.
            Assert.Equal("~", AppGlobal.PS.MessageSettingsSeperator);
            Assert.StartsWith("Qty~", AppGlobal.PS.MessageSettings);
            // Built by hand and passed straight to WriteMessage, with no server involved; the
            // unusual client code makes its line easy to pick out.
            CTSPackets.OrderRequest order = new CTSPackets.OrderRequest();
            order.ContractInfo.Symbol = "ZZSYM";
            order.Qty = 7;
            order.Clientcode = "CLNT9";
            order.ExchangeOrderNo = 4242;
            GlobalFunctions.WriteMessage(ref order);
            c.Wait(() => AppGlobal.FrmMessage.rtbMessage.Text.Contains("CLNT9"));
            // Takes the last matching line, because earlier tests sharing this form may have
            // written lines with the same client code.
            string line = AppGlobal.FrmMessage.rtbMessage.Lines.Last(l => l.Contains("CLNT9"));
            // Symbol was unchecked, so its value must be absent; with Qty first, its field comes
            // right after the prefix and the exchange order number follows a separator.
            Assert.DoesNotContain("ZZSYM", line);
            Assert.Contains(" : Q-7 ~ ", line);
            Assert.Contains("~ ExOrd-4242", line);
        }

        [Fact]
        public void SeparatorOfTwoCharactersIsRefused()
        {
            // Kept so the test can show that a refused save leaves the stored separator unchanged.
            string saved = AppGlobal.PS.MessageSettingsSeperator;
            bool refused = false, open = false;
            MarketFixture.WhenShown(() => AppGlobal.frmMessageSetting, form =>
            {
                AppGlobal.frmMessageSetting.Controls.Find("tbSeperator", true).Single().Text = "~~";
                // The test expects Save to put up a modal box that blocks PerformClick; this Idle
                // handler runs inside that box's message loop, records the refusal and closes it
                // so the click can return.
                EventHandler ok = (s, e) => { Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && x != form); if (box != null) { refused = true; box.Close(); } };
                Application.Idle += ok;
                ((Button)AppGlobal.frmMessageSetting.Controls.Find("btnSave", true).Single()).PerformClick();
                // Unhooked straight away so it cannot close unrelated modal forms later.
                Application.Idle -= ok;
                // Read before Close, because a refused save must leave the settings form open.
                open = form.Visible;
                form.Close();
            });
            c.Click("TlsmiMessageSetting");
            Assert.True(refused);
            Assert.True(open);
            Assert.Equal(saved, AppGlobal.PS.MessageSettingsSeperator);
        }

        [Fact]
        public void ChatSendGetsTheManagerReplyInTheHistory()
        {
            // Opens the chat window, which lives in the Chat namespace's own AppGlobal, separate
            // from the client's.
            c.Click("tlsmiCheckBox");
            c.Wait(() => Chat.AppGlobal.frmChatting != null && Chat.AppGlobal.frmChatting.Visible);
            Chat.AppGlobal.frmChatting.txtSendingMessage.Text = "hello desk";
            Chat.AppGlobal.frmChatting.btnSend.PerformClick();
            // The reply is detected by the word Manager in the received history; the sent text
            // must appear in that same history.
            c.Wait(() => Chat.AppGlobal.frmChatting.txtReceiveMessage.Text.Contains("Manager"));
            Assert.Contains("hello desk", Chat.AppGlobal.frmChatting.txtReceiveMessage.Text);
        }
    }
}
