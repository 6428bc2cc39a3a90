/*
 * UI tests of the market screens share one logged-in frmMain through MarketFixture, an xUnit class
 * fixture built once for all MarketTests and disposed after them. The fixture starts the test
 * Server, points the client's settings at its ports and logs in from an Application.Idle handler.
 * It then waits until contracts and net positions have arrived, and Dispose disconnects and
 * closes. Everything runs on the test thread, so Pump, WhenShown and Confirming keep the WinForms
 * message loop turning and act on modal windows from inside it. Field reaches private controls by
 * reflection. The tests drive menus, the market watch, the best-five picture, order entry and net
 * position as a user would, then check the grids and AppGlobal state.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Client_New;
using Client_New.AppClass;
using TradingServer;
using Xunit;

namespace Tests
{
    /// <summary>One logged-in frmMain against the stand-in, shared by the market tests.</summary>
    public class MarketFixture : IDisposable
    {
        public readonly Server Server;
        public readonly frmMain Main;

        public MarketFixture()
        {
            Server = new Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "server.xml"), 0, 0);
            Server.Start();
            // PS.MAS goes beside the tests, not into the shared test host folder.
            AppGlobal.PrefrencePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            // A message window of an earlier test's main window goes with it.
            if (AppGlobal.FrmMessage != null && AppGlobal.FrmMessage.IsDisposed)
                AppGlobal.FrmMessage = null;
            // The link settings are written after the constructor and before Show, whose Load
            // brings up the login that uses them.
            Main = new frmMain();
            AppGlobal.AppSettings.InteractiveIP = AppGlobal.AppSettings.TCPBroadcastIP = "127.0.0.1";
            AppGlobal.AppSettings.InteractivePort = Server.InteractivePort;
            AppGlobal.AppSettings.TCPBroadcastPort = Server.BroadcastPort;
            // The handler is declared first as null so the lambda can name itself and unsubscribe;
            // it removes itself before clicking, so it logs in once, when the dialog's modal loop
            // first goes idle while visible.
            EventHandler login = null;
            login = (s, e) =>
            {
                if (AppGlobal.FrmLogin == null || !AppGlobal.FrmLogin.Visible)
                    return;
                Application.Idle -= login;
                AppGlobal.FrmLogin.txtUserId.Text = "U1";
                AppGlobal.FrmLogin.txtPassword.Text = "pass1";
                AppGlobal.FrmLogin.btnLogin.PerformClick();
            };
            Application.Idle += login;
            Main.Show();
            // Login alone is not enough: the tests also need the Bse contract table and the net
            // position table, which come later in the download.
            Assert.True(Pump(() => AppGlobal.IsLogin && AppGlobal.CTSClient.DsContract.Tables["Bse"] != null && AppGlobal.CTSClient.DtNetPosition != null), "no login");
        }

        /// <summary>Logs out as the Logout menu does, so the next test's window starts clean.</summary>
        public void Dispose()
        {
            AppGlobal.CTSClient.Disconnect();
            // The result is ignored, so Dispose still closes and stops the server if logout takes
            // longer than 5 s.
            Pump(() => !AppGlobal.IsLogin && AppGlobal.FrmMessage == null, 5000);
            Main.Close();
            Server.Stop();
        }

        /// <summary>
        /// Polls the condition about every 20 ms while DoEvents runs queued messages, until it
        /// holds or the time runs out; done is checked once more at the end, so a condition met
        /// right at the deadline still counts. With ms 10000 that is at most about 500 rounds, and
        /// Pump(() =&gt; false, n) just lets n ms of messages run.
        /// </summary>
        public static bool Pump(Func<bool> done, int ms = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }

        public void Wait(Func<bool> done)
        {
            Assert.True(Pump(done, 15000));
        }

        /// <summary>Acts on a modal window once it is up, from inside its own message loop.</summary>
        public static void WhenShown<T>(Func<T> form, Action<T> act) where T : Form
        {
            // This is the WinForms timer, so Tick runs on the UI thread even inside a modal
            // dialog's loop. It polls every 200 ms, and form is a Func, so AppGlobal is read
            // afresh. Call it before the action that shows the dialog, since that action blocks
            // until the dialog closes.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                if (form() == null || !form().Visible) return;
                timer.Stop();
                act(form());
            };
            timer.Start();
        }

        /// <summary>Runs an action that asks Yes/No and answers Yes.</summary>
        public static void Confirming(Action act)
        {
            // While act runs, each idle moment clicks the AcceptButton of the first modal form
            // other than the login dialog, so every Yes/No box that opens during act is answered
            // Yes; the handler is removed once act returns.
            EventHandler yes = (s, e) => { Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && x != AppGlobal.FrmLogin); if (box != null) box.AcceptButton.PerformClick(); };
            Application.Idle += yes;
            act();
            Application.Idle -= yes;
        }

        /// <summary>The index of the first row whose column shows the value, or -1.</summary>
        public static int Row(DataGridView grid, string column, object value)
        {
            // Values are compared as strings, so a cell holding 22 matches the value "22";
            // DefaultIfEmpty gives -1 when no row matches.
            return grid.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells[column].Value) == Convert.ToString(value)).Select(r => r.Index).DefaultIfEmpty(-1).First();
        }

        public static T Field<T>(object o, string name)
        {
            // GetField searches the runtime type, so private fields declared on a base class are
            // not found.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public void Click(string item)
        {
            Field<ToolStripMenuItem>(Main, item).PerformClick();
            // The 300 ms pump lets the handlers behind the menu item run and the windows it opens
            // settle.
            Pump(() => false, 300);
        }
    }

    /// <summary>
    /// xUnit runs the tests of one class one after another, so they all share the single logged-in
    /// window and whatever each leaves in the watch.
    /// </summary>
    public class MarketTests : IClassFixture<MarketFixture>
    {
        private readonly MarketFixture f;

        public MarketTests(MarketFixture fixture)
        {
            f = fixture;
        }

        /// <summary>Opens the watch and adds the Bse contract with this symbol through its panel.</summary>
        private DataGridView Watch(string symbol)
        {
            f.Click("tlsmimarketWatch");
            frmMarketWatch mw = AppGlobal.frmMarketWatch;
            ContractPanel panel = MarketFixture.Field<ContractPanel>(mw, "contractPanel1");
            panel.cmbExchange.Text = "Bse";
            panel.cmbSymbol.Text = symbol;
            panel.btnAdd.PerformClick();
            return MarketFixture.Field<DataGridView>(mw, "dgvPortFolio");
        }

        private static int Row(DataGridView grid, string symbol)
        {
            return MarketFixture.Row(grid, "Symbol", symbol);
        }

        /// <summary>Deletes a watch row with the Delete key, answering Yes.</summary>
        private static void Delete(DataGridView grid, int row)
        {
            grid.CurrentCell = grid["Symbol", row];
            // The form's private KeyDown handler is invoked directly with Delete, inside
            // Confirming, so its Yes/No prompt is answered.
            MarketFixture.Confirming(() => typeof(frmMarketWatch).GetMethod("dgvPortFolio_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(AppGlobal.frmMarketWatch, new object[] { grid, new KeyEventArgs(Keys.Delete) }));
        }

        [Fact]
        public void AddedContractGetsLivePrices()
        {
            DataGridView grid = Watch("TCS");
            int row = Row(grid, "TCS");
            Assert.True(row >= 0, "no row");
            int rows = grid.Rows.Count;
            // Adding the same contract a second time must not add a row.
            Watch("TCS");
            Assert.Equal(rows, grid.Rows.Count);
            // A BuyPrice that is still null counts as 0, so the wait lasts until a broadcast sets
            // a positive price, or 10 s.
            Assert.True(MarketFixture.Pump(() => Convert.ToDecimal(grid["BuyPrice", row].Value ?? 0m) > 0), "no price");
        }

        [Fact]
        public void DeletedContractLeavesTheWatch()
        {
            DataGridView grid = Watch("INFY");
            int row = Row(grid, "INFY");
            Assert.True(row >= 0, "no row");
            Delete(grid, row);
            Assert.Equal(-1, Row(grid, "INFY"));
            // The contract must also leave AppGlobal.MarketWatchStruct, the list the watch is
            // rebuilt from, not just the grid.
            Assert.DoesNotContain(AppGlobal.MarketWatchStruct, m => m.Symbol == "INFY");
        }

        [Fact]
        public void WatchListComesBackAfterClose()
        {
            Watch("HDFCBANK");
            AppGlobal.frmMarketWatch.Close();
            // Closing clears AppGlobal.frmMarketWatch, so the menu below builds a new watch, which
            // must bring back HDFCBANK and subscribe it again.
            MarketFixture.Pump(() => AppGlobal.frmMarketWatch == null, 2000);
            Assert.Null(AppGlobal.frmMarketWatch);
            f.Click("tlsmimarketWatch");
            DataGridView grid = MarketFixture.Field<DataGridView>(AppGlobal.frmMarketWatch, "dgvPortFolio");
            int row = Row(grid, "HDFCBANK");
            Assert.True(row >= 0, "not restored");
            Assert.True(MarketFixture.Pump(() => Convert.ToDecimal(grid["BuyPrice", row].Value ?? 0m) > 0), "no price after reload");
        }

        [Fact]
        public void SavedWorkspaceAndColumnProfileComeBackAtTheNextLogin()
        {
            f.Click("tlsmimarketWatch");
            f.Click("TlsmiorderBook");
            // A column hidden and saved through the grid's header menu is named after the user's UniqueId.
            TalvaVia.RalrevanGrid.RalrevanDataGridView book = MarketFixture.Field<TalvaVia.RalrevanGrid.RalrevanDataGridView>(AppGlobal.frmOrderBook, "dgvOrderBook");
            book.Columns["ExchangeId"].Visible = false;
            // Confirming answers the prompt that saving the column layout asks.
            MarketFixture.Confirming(() => book.GetType().GetMethod("tsmSaveColum_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(book, new object[] { book, EventArgs.Empty }));
            f.Click("TlsmisaveWorkSpace");
            Assert.True(File.Exists(Path.Combine(Application.StartupPath, "WS.MAS")));
            // Logout asks for confirmation, and the wait below checks that it also closes the
            // watch and the order book.
            MarketFixture.Confirming(() => f.Click("tlsmlogout"));
            f.Wait(() => !AppGlobal.IsLogin && AppGlobal.frmMarketWatch == null && AppGlobal.frmOrderBook == null);
            // The timer is armed before the click because the login dialog is modal and Click does
            // not return until it closes.
            MarketFixture.WhenShown(() => AppGlobal.FrmLogin, login =>
            {
                login.txtUserId.Text = "U1";
                login.txtPassword.Text = "pass1";
                login.btnLogin.PerformClick();
            });
            f.Click("tlsmilogin");
            // At this login the saved workspace reopens both windows, and the order book takes the
            // saved column profile.
            f.Wait(() => AppGlobal.frmMarketWatch != null && AppGlobal.frmOrderBook != null);
            File.Delete(Path.Combine(Application.StartupPath, "WS.MAS"));
            // Both files go before the assert, so a failure does not carry the workspace or
            // profile into later tests.
            Directory.Delete(Path.Combine(Application.StartupPath, "CProfile"), true);
            Assert.False(MarketFixture.Field<DataGridView>(AppGlobal.frmOrderBook, "dgvOrderBook").Columns["ExchangeId"].Visible);
        }

        [Fact]
        public void ContractWithoutExpiryOrStrikeIsWatchedAndOnlyItsOwnExchangesPricesReachIt()
        {
            DataGridView grid = Watch("INFY");
            ContractPanel panel = MarketFixture.Field<ContractPanel>(AppGlobal.frmMarketWatch, "contractPanel1");
            // This copy of the panel's chosen contract, with expiry and strike nulled, looks like
            // an equity contract.
            DataTable equity = panel.dtGetData.Copy();
            equity.Rows[0]["ExpiryDate"] = DBNull.Value;
            equity.Rows[0]["StrikePrice"] = DBNull.Value;
            // The existing INFY row is deleted first, because adding a contract already in the
            // watch adds no row.
            Delete(grid, Row(grid, "INFY"));
            // Putting the edited table into dtGetData makes Add use the row without expiry or
            // strike.
            panel.dtGetData = equity;
            panel.btnAdd.PerformClick();
            int row = Row(grid, "INFY");
            Assert.True(row >= 0, "no row");
            Assert.True(MarketFixture.Pump(() => Convert.ToDecimal(grid["BuyPrice", row].Value ?? 0m) > 0), "not subscribed");

            // The same token number on another exchange leaves the row alone.
            ClientInterface.ZALVIVEL.CTSBcastPackets.MarketPicture other = new ClientInterface.ZALVIVEL.CTSBcastPackets.MarketPicture();
            // Only the exchange differs from the watched contract. With Divisor 100, a top buy
            // price of 1 would show as 0.01, so a row that took this packet would hold exactly
            // 0.01.
            other.BcastHeader.ExchangeId = (int)ClientInterface.CTSCommon.CTSEnums.ExchangeId.NseCM;
            other.TokenNo = Convert.ToInt32(equity.Rows[0]["TokenNo"]);
            other.Divisor = 100;
            other.Best5Buy = new ClientInterface.ZALVIVEL.CTSBcastPackets.BestFive[5];
            other.Best5Sell = new ClientInterface.ZALVIVEL.CTSBcastPackets.BestFive[5];
            other.Best5Buy[0].OrderPrice = 1;
            AppGlobal.frmMarketWatch.BCastMarketPicture(other);
            Assert.NotEqual(0.01m, Convert.ToDecimal(grid["BuyPrice", row].Value));
            Delete(grid, row);
        }

        [Fact]
        public void TokenOfASymbolsSecondSeriesStaysChosenOnNseCm()
        {
            // Clone copies the Bse table's columns without its rows; the table is named after the
            // NSECM value and removed again in the finally block.
            DataTable cm = AppGlobal.CTSClient.DsContract.Tables["Bse"].Clone();
            cm.TableName = Convert.ToString(ClientInterface.CTSCommon.CTSEnums.ExchangeId.NSECM);
            // RELIANCE has the single token 11; TCS has two series, EQ with token 21 and BE with
            // token 22.
            foreach (object[] r in new[] { new object[] { 11, "RELIANCE", "EQ" }, new object[] { 21, "TCS", "EQ" }, new object[] { 22, "TCS", "BE" } })
            {
                DataRow row = cm.NewRow();
                row["TokenNo"] = r[0];
                row["Symbol"] = r[1];
                row["Series"] = r[2];
                cm.Rows.Add(row);
            }
            AppGlobal.CTSClient.DsContract.Tables.Add(cm);
            Form form = new Form();
            ContractPanel panel = new ContractPanel();
            form.Controls.Add(panel);
            try
            {
                form.Show();
                GlobalFunctions.FillExchange(panel.cmbExchange);
                panel.cmbExchange.Text = cm.TableName;
                panel.cmbSymbol.Text = "RELIANCE";
                // Picking a symbol with one contract fills its token.
                Assert.Equal("11", panel.cmbToken.Text);
                panel.cmbToken.Text = "22";
                Assert.Equal("22", panel.cmbToken.Text);
                // The token typed in must stay, and the panel must select exactly the one contract
                // row with token 22.
                Assert.Equal(22, Convert.ToInt32(panel.dtGetData.Rows.Cast<DataRow>().Single()["TokenNo"]));
            }
            finally
            {
                form.Close();
                AppGlobal.CTSClient.DsContract.Tables.Remove(cm);
            }
        }

        [Fact]
        public void SquareOffOfALongPositionTurnsABuyOrderEntryToASell()
        {
            int token = Convert.ToInt32(OrderTests.Contract["TokenNo"]);
            // The buy must fill and show as a long position, a CFQuantity above 0 for the token,
            // before it can be squared off.
            OrderTests.Send(ClientInterface.CTSCommon.CTSEnums.BuySell.Buy, Convert.ToDecimal(OrderTests.Contract["DprHigh"]), 2);
            f.Wait(() => AppGlobal.CTSClient.DtNetPosition.Select("TokenNo = " + token).Any(r => Convert.ToInt32(r["CFQuantity"]) > 0));
            f.Click("tlsmibuy");
            // Buy opens order entry in LightSkyBlue; SquareOff of the long position must switch
            // the same window to LightCoral and a sell title.
            Assert.Equal(System.Drawing.Color.LightSkyBlue, AppGlobal.frmOrderEntry.BackColor);
            f.Click("TlsmiNetPosition");
            DataGridView net = AppGlobal.frmNetPosition.dgvNetPosition;
            f.Wait(() => net.Rows.Count > 0);
            // The current cell picks the net position row that SquareOff acts on.
            net.CurrentCell = net.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(r.Cells["TokenNo"].Value) == token).Cells["TokenNo"];
            AppGlobal.frmNetPosition.SquareOff();
            Assert.Equal(System.Drawing.Color.LightCoral, AppGlobal.frmOrderEntry.BackColor);
            Assert.Equal("SquareOff Sell Order", AppGlobal.frmOrderEntry.Text);
            AppGlobal.frmOrderEntry.Close();
            AppGlobal.frmNetPosition.Close();
        }

        /// <summary>Whether broadcasts of the token still come, waiting past one tick of the stand-in.</summary>
        private static bool Fed(int token)
        {
            // Messages are pumped for 500 ms first, so broadcasts queued before the change are
            // handled and not counted. Events for the token are then counted for up to 2 s, and
            // none in that time gives false.
            MarketFixture.Pump(() => false, 500);
            int seen = 0;
            ClientInterface.CTSClient.MarketPictureReceive count = mp => { if (mp.TokenNo == token) seen++; };
            AppGlobal.CTSClient.OnMarketPictureReceive += count;
            MarketFixture.Pump(() => seen > 0, 2000);
            AppGlobal.CTSClient.OnMarketPictureReceive -= count;
            return seen > 0;
        }

        private frmBestFive Picture(string symbol)
        {
            f.Click("tlsmimarketpicture");
            frmBestFive bf = AppGlobal.frmBestFive;
            bf.contractPanel1.cmbExchange.Text = "Bse";
            bf.contractPanel1.cmbSymbol.Text = symbol;
            bf.contractPanel1.btnAdd.PerformClick();
            return bf;
        }

        [Fact]
        public void BestFiveFillsFromTheBroadcastAndSharesTheWatchFeed()
        {
            int token = Convert.ToInt32(OrderTests.Contract["TokenNo"]);
            DataGridView grid = Watch("RELIANCE");
            frmBestFive bf = Picture("RELIANCE");
            // BestFiveCounter counts open pictures: 1 once one is open, 0 after it closes, and the
            // form reference is cleared with it.
            Assert.Equal(1, AppGlobal.BestFiveCounter);
            Assert.True(MarketFixture.Pump(() => Convert.ToDecimal(bf.dgvBestFive["BuyPrice", 0].Value ?? 0m) > 0), "no depth");
            // The last-trade label is expected to join quantity and price with "@".
            Assert.Contains("@", bf.lblLastTrdQty.Text);
            bf.Close();
            Assert.Equal(0, AppGlobal.BestFiveCounter);
            Assert.Null(AppGlobal.frmBestFive);
            // Closing the picture must not drop the token while the watch still shows it.
            Assert.True(Fed(token), "closing the picture cut the watch row");

            bf = Picture("RELIANCE");
            Delete(grid, Row(grid, "RELIANCE"));
            Assert.Equal(-1, Row(grid, "RELIANCE"));
            // The reverse case: removing the watch row must keep the token while the picture shows
            // it.
            Assert.True(Fed(token), "deleting the watch row cut the picture");
            bf.Close();
            // With neither window showing the token, its broadcasts must stop within the wait.
            Assert.False(Fed(token), "a token nothing shows stays subscribed");
        }
    }
}
