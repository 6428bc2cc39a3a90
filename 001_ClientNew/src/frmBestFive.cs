/*
 * Market-depth window for one contract at a time, fed by CTSClient market-picture broadcasts. Load
 * counts the window in AppGlobal.BestFiveCounter, subscribes to the broadcast event and fills the
 * exchange list. The panel's Add button switches the shown token, moving the server subscription
 * from the old token to the new one. Each incoming picture is marshalled to the UI thread, dropped
 * unless its token equals Tag, and written into five fixed rows with prices divided by the
 * packet's divisor. Closing undoes the counter, the event handler and the token subscription.
 */
using System;
using System.Windows.Forms;
using ClientInterface;
using Client_New.AppClass;
using static ClientInterface.ZALVIVEL.CTSBcastPackets;

namespace Client_New
{
    /// <summary>
    /// Market picture: the five best buy and sell prices of one contract. Tag holds the token
    /// shown, which stays subscribed while the window is open.
    /// </summary>
    public class frmBestFive : Form
    {
        public ContractPanel contractPanel1;
        public DataGridView dgvBestFive;
        public Label lblLastTrdQty;

        public frmBestFive()
        {
            Text = "Market Picture";
            Width = 820;
            Height = 260;
            contractPanel1 = new ContractPanel { Dock = DockStyle.Top, Height = 30 };
            lblLastTrdQty = new Label { Dock = DockStyle.Bottom };
            dgvBestFive = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
            foreach (string col in new[] { "BuyOrders", "BuyQty", "BuyPrice", "SellPrice", "SellQty", "SellOrders" })
                dgvBestFive.Columns.Add(col, col);
            // Five rows are created once and only their cell values change afterwards; the update
            // loop writes rows 0 to 4 by index.
            dgvBestFive.Rows.Add(5);
            // Docking is laid out from the last-added control back, so the panel takes the top,
            // the label the bottom, and the grid, added first, fills what is left.
            Controls.Add(dgvBestFive);
            Controls.Add(lblLastTrdQty);
            Controls.Add(contractPanel1);
            AcceptButton = contractPanel1.btnAdd;
            contractPanel1.btnAdd.Click += new EventHandler(btnAdd_Click);
            Load += new EventHandler(frmBestFive_Load);
            FormClosed += new FormClosedEventHandler(frmBestFive_FormClosed);
        }

        void frmBestFive_Load(object sender, EventArgs e)
        {
            try
            {
                AppGlobal.BestFiveCounter++;
                // Subscribed here and removed in FormClosed with a new delegate of the same method
                // and target, which delegate equality treats as the same handler.
                AppGlobal.CTSClient.OnMarketPictureReceive += new CTSClient.MarketPictureReceive(CTSClient_OnMarketPictureReceive);
                GlobalFunctions.FillExchange(contractPanel1.cmbExchange);
                // Selecting index 0 only when the list has items avoids the exception
                // SelectedIndex throws on an empty list.
                if (contractPanel1.cmbExchange.Items.Count > 0)
                    contractPanel1.cmbExchange.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// Shows the one contract the panel matches: the previous token is unsubscribed, the new
        /// one subscribed and the depth cleared until its first broadcast.
        /// </summary>
        void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens unless the panel's lookup matched exactly one contract; zero or
                // several matches leave the current token and grid as they are.
                if (contractPanel1.dtGetData == null || contractPanel1.dtGetData.Rows.Count != 1)
                    return;
                if (Tag != null)
                    GlobalFunctions.SendDeleteTokenRequest(Convert.ToString(Tag), contractPanel1.cmbExchange.Text);
                // Stored as a boxed int, which the broadcast handler unboxes with (int)Tag.
                Tag = Convert.ToInt32(contractPanel1.dtGetData.Rows[0]["TokenNo"]);
                Text = "Market Picture - " + contractPanel1.dtGetData.Rows[0]["Symbol"];
                foreach (DataGridViewRow row in dgvBestFive.Rows)
                    foreach (DataGridViewCell cell in row.Cells)
                        cell.Value = null;
                lblLastTrdQty.Text = "";
                GlobalFunctions.SendAddTokenRequest(Convert.ToString(Tag), contractPanel1.cmbExchange.Text);
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        void CTSClient_OnMarketPictureReceive(MarketPicture marketPicture)
        {
            try
            {
                if (InvokeRequired)
                {
                    // Broadcasts arrive off the UI thread; BeginInvoke re-enters this method on
                    // the UI thread without blocking the receiver, and the return keeps the
                    // off-thread call from touching controls.
                    BeginInvoke(new CTSClient.MarketPictureReceive(CTSClient_OnMarketPictureReceive), marketPicture);
                    return;
                }
                // A picture posted just before the window closed arrives after its grid is gone.
                if (IsDisposed || Tag == null || (int)Tag != marketPicture.TokenNo)
                    return;
                // A zero divisor falls back to 100: an OrderPrice of 123450 then shows as 1234.5.
                decimal divisor = marketPicture.Divisor == 0 ? 100 : marketPicture.Divisor;
                for (int i = 0; i < 5; i++)
                {
                    // A side that is null or shorter than five levels leaves the remaining rows as
                    // they were, which after a token change is empty.
                    if (marketPicture.Best5Buy != null && i < marketPicture.Best5Buy.Length)
                    {
                        dgvBestFive["BuyOrders", i].Value = marketPicture.Best5Buy[i].TotalNumberOfOrders;
                        dgvBestFive["BuyQty", i].Value = marketPicture.Best5Buy[i].Quantity;
                        dgvBestFive["BuyPrice", i].Value = marketPicture.Best5Buy[i].OrderPrice / divisor;
                    }
                    if (marketPicture.Best5Sell != null && i < marketPicture.Best5Sell.Length)
                    {
                        dgvBestFive["SellPrice", i].Value = marketPicture.Best5Sell[i].OrderPrice / divisor;
                        dgvBestFive["SellQty", i].Value = marketPicture.Best5Sell[i].Quantity;
                        dgvBestFive["SellOrders", i].Value = marketPicture.Best5Sell[i].TotalNumberOfOrders;
                    }
                }
                lblLastTrdQty.Text = marketPicture.LastTradedQuantity + "@" + (marketPicture.LastTradedPrice / divisor);
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        void frmBestFive_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Pairs with the increment in Load.
                AppGlobal.BestFiveCounter--;
                // The global slot is cleared only if it points at this window, leaving another
                // open market picture registered.
                if (AppGlobal.frmBestFive == this)
                    AppGlobal.frmBestFive = null;
                AppGlobal.CTSClient.OnMarketPictureReceive -= new CTSClient.MarketPictureReceive(CTSClient_OnMarketPictureReceive);
                // A window that never showed a contract has a null Tag and sends no delete
                // request.
                if (Tag != null)
                    GlobalFunctions.SendDeleteTokenRequest(Convert.ToString(Tag), contractPanel1.cmbExchange.Text);
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
    }
}
