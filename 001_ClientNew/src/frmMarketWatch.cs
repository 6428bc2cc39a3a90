/*
 * Shows a live market-watch grid of chosen contracts and keeps it in step with the shared array
 * AppGlobal.MarketWatchStruct, pairing array index i with grid row i throughout. On load the form
 * builds its columns by reflection over MarketWatchStructure, reads the saved profile, drops
 * tokens missing from the contract tables, adds a row per remaining entry and sends an add-token
 * request for each. Contracts are added through the contract panel and removed with the Delete
 * key; each change touches both the grid and the array and sends an add or delete token request.
 * Market-picture and price-band broadcasts arrive through CTSClient events, are marshalled to the
 * UI thread, matched by exchange and token, adjusted by reference offsets and VAT, and tagged so
 * cell painting can colour rises and falls. On closing, tokens with an exchange and a positive
 * number are released, the array is written back to the profile, and the events are unhooked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ClientInterface;
using Client_New.AppClass;
using TalvaVia.RalrevanGrid;
using ClientInterface.CTSCommon;
using System.Reflection;
using ClientInterface.ZALVIVEL;
using static ClientInterface.ZALVIVEL.CTSBcastPackets;
using System.Drawing;
using System.ComponentModel;

namespace Client_New
{
    /// <summary>
    /// A dockable window; AppGlobal.frmMarketWatch points at the open instance and is cleared in
    /// FormClosed, and the order entry, net position and preference windows are reached the same
    /// way through AppGlobal fields.
    /// </summary>
    public class frmMarketWatch : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        private System.Windows.Forms.ContextMenuStrip cntPortFolio;
        private System.Windows.Forms.ToolStripMenuItem tlsmiAvtiveDeactive;
        /// <summary>
        /// Supplies the exchange combo, the contract lookup table dtGetData and btnAdd.
        /// btnAdd_Click and contractPanel1_onComboChange read all three.
        /// </summary>
        private ContractPanel contractPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Shown at the mouse position on a right-click over a data cell; its single item opens the
        /// watch preference window.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsMWatch;
        private System.Windows.Forms.ToolStripMenuItem cmtlsPreference;
        /// <summary>
        /// Internal so other forms in the assembly can reach the grid. Row i shows the entry
        /// AppGlobal.MarketWatchStruct[i], and every handler below addresses cells by that shared
        /// index.
        /// </summary>
        internal TalvaVia.RalrevanGrid.RalrevanDataGridView dgvPortFolio;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Chosen from the selected exchange by contractPanel1_onComboChange. btnAdd_Click copies
        /// it into each new entry and uses it to pick the N2 or N4 format.
        /// </summary>
        private int PriceDivisor = 100;
        public int length = 0;

        /// <summary>
        /// Colour holders filled by applyGridUI. CellPainting copies the colours of
        /// PriceIncreaseStyle and PriceDecreaseStyle onto tagged cells, while cells tagged
        /// "defaultStyle" take their colours straight from the preferences.
        /// </summary>
        DataGridViewCellStyle defaultStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle PriceDecreaseStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle PriceIncreaseStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle SelectedRowStyle = new DataGridViewCellStyle();

        /// <summary>
        /// Numeric format for the fixed price cells written in btnAdd_Click. It is "N2" (two
        /// decimals) when the divisor is 100 and "N4" otherwise.
        /// </summary>
        private string _formatString = "N2";
        

        /// <summary>
        /// Row index of the current grid row, refreshed on each selection change.
        /// </summary>
        private int Index = 0;
        /// <summary>
        /// applyGridUI turns these names into the Tag strings of the style fields through ToString,
        /// for example "PriceIncrease".
        /// </summary>
        public enum GridCellStyleTag
        {
            Default,
            ActiveStyle,
            DeactiveStyle,
            PriceIncrease,
            PriceDecrease,
            SelectedRow
        }
        /// <summary>
        /// Handlers are attached here instead of in InitializeComponent, so they are live before
        /// Load runs. The broadcast events are hooked later, in frmMarketWatch_Load.
        /// </summary>
        public frmMarketWatch()
        {
            InitializeComponent();
            // Pressing Enter anywhere on the form clicks btnAdd, which adds the contract selected
            // in the panel.
            this.AcceptButton = this.contractPanel1.btnAdd;


            // FormClosing releases tokens and saves the profile first; FormClosed then only clears
            // the global reference so a new window can be created.
            this.FormClosed += new FormClosedEventHandler(frmMarketWatch_FormClosed);
            this.contractPanel1.onComboChange += new ContractPanel.ComboChange(contractPanel1_onComboChange);
            this.contractPanel1.btnAdd.Click += new EventHandler(btnAdd_Click);
            this.Load += new EventHandler(frmMarketWatch_Load);
            this.FormClosing += new FormClosingEventHandler(frmMarketWatch_FormClosing);
            this.dgvPortFolio.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvPortFolio_KeyDown);
            this.dgvPortFolio.SelectionChanged += new EventHandler(dgvPortFolio_SelectionChanged);
            this.dgvPortFolio.CellPainting += new DataGridViewCellPaintingEventHandler(dgvPortFolio_CellPainting);
            this.dgvPortFolio.CellMouseClick += new DataGridViewCellMouseEventHandler(dgvPortFolio_CellMouseClick);
            this.cmtlsPreference.Click += new EventHandler(cmtlsPreference_Click);
        }

        /// <summary>
        /// components owns both context menus, so disposing it frees them together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out a single-column table with the contract panel in an auto-sized first row and
        /// the grid filling the second. The grid is read-only, selects one full row at a time and
        /// hides row headers. It starts without columns; CreatePortFolioDatatable adds them on
        /// load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cntPortFolio = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tlsmiAvtiveDeactive = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.contractPanel1 = new ContractPanel();
            this.dgvPortFolio = new TalvaVia.RalrevanGrid.RalrevanDataGridView();
            this.cmsMWatch = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmtlsPreference = new System.Windows.Forms.ToolStripMenuItem();
            this.cntPortFolio.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPortFolio)).BeginInit();
            this.cmsMWatch.SuspendLayout();
            this.SuspendLayout();
            // 
            // cntPortFolio
            // 
            this.cntPortFolio.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsmiAvtiveDeactive});
            this.cntPortFolio.Name = "cntPortFolio";
            this.cntPortFolio.Size = new System.Drawing.Size(164, 26);
            // 
            // tlsmiAvtiveDeactive
            // 
            this.tlsmiAvtiveDeactive.Name = "tlsmiAvtiveDeactive";
            this.tlsmiAvtiveDeactive.Size = new System.Drawing.Size(163, 22);
            this.tlsmiAvtiveDeactive.Text = "Active / Deactive";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Gray;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.contractPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dgvPortFolio, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1111, 370);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // contractPanel1
            // 
            this.contractPanel1.BackColor = System.Drawing.Color.Transparent;
            this.contractPanel1.Location = new System.Drawing.Point(3, 3);
            this.contractPanel1.Name = "contractPanel1";
            this.contractPanel1.Size = new System.Drawing.Size(807, 29);
            this.contractPanel1.TabIndex = 1;
            // 
            // dgvPortFolio
            // 
            this.dgvPortFolio.AllowUserToAddRows = false;
            this.dgvPortFolio.AllowUserToDeleteRows = false;
            this.dgvPortFolio.AllowUserToOrderColumns = true;
            this.dgvPortFolio.AllowUserToResizeRows = false;
            this.dgvPortFolio.BackgroundColor = System.Drawing.Color.Silver;
            this.dgvPortFolio.BindSource = null;
            this.dgvPortFolio.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPortFolio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPortFolio.EnableHeadersVisualStyles = false;
            this.dgvPortFolio.GridColor = System.Drawing.Color.Silver;
            this.dgvPortFolio.Location = new System.Drawing.Point(3, 38);
            this.dgvPortFolio.MultiSelect = false;
            this.dgvPortFolio.Name = "dgvPortFolio";
            this.dgvPortFolio.ReadOnly = true;
            this.dgvPortFolio.RowHeadersVisible = false;
            this.dgvPortFolio.RowHeadersWidth = 11;
            this.dgvPortFolio.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPortFolio.Size = new System.Drawing.Size(1105, 329);
            this.dgvPortFolio.TabIndex = 0;
            this.dgvPortFolio.UniqueName = "";
            // 
            // cmsMWatch
            // 
            this.cmsMWatch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmtlsPreference});
            this.cmsMWatch.Name = "cmsMWatch";
            this.cmsMWatch.Size = new System.Drawing.Size(131, 26);
            // 
            // cmtlsPreference
            // 
            this.cmtlsPreference.Name = "cmtlsPreference";
            this.cmtlsPreference.Size = new System.Drawing.Size(130, 22);
            this.cmtlsPreference.Text = "Preference";
            // 
            // frmMarketWatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(1111, 370);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMarketWatch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Market Watch";
            this.cntPortFolio.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPortFolio)).EndInit();
            this.cmsMWatch.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Tags one price cell of row iIndex as rising, falling or unchanged by comparing the
        /// entry's current value with the Old* value saved after the previous packet. CellPainting
        /// later turns the tag into colours. The isbuy, isPrice and isLtp flags pick at most one of
        /// the BuyPrice, SellPrice and LTP cells. Separately, qty set to 1 also tags the SellQty
        /// cell.
        /// </summary>
        private void ChangeGridCellColor(bool isbuy, int iIndex, bool isPrice, bool isLtp, int qty)
        {
            try
            {
                // Only three flag combinations do anything: (true, true, false) tags BuyPrice,
                // (false, true, false) tags SellPrice and (false, false, true) tags LTP. Any other
                // combination leaves the price cells untouched.
                if (isbuy && isPrice == true && !isLtp)
                {
                    if (dgvPortFolio.Columns.Contains("BuyPrice"))
                    {
                        // With colouring on, a BuyPrice of 100.75 against an OldBuyPrice of 100.50
                        // gets "PriceIncreaseStyle", 100.25 gets "PriceDecreaseStyle", and an
                        // equal price gets "defaultStyle".
                        if (AppClass.AppGlobal.PS.BuyPriceColor)
                        {
                            if (Convert.ToDecimal(AppGlobal.MarketWatchStruct[iIndex].BuyPrice) > Convert.ToDecimal(AppGlobal.MarketWatchStruct[iIndex].OldBuyPrice))
                                dgvPortFolio[dgvPortFolio.Columns["BuyPrice"].Index, iIndex].Style.Tag = "PriceIncreaseStyle";
                            else if (Convert.ToDecimal(AppGlobal.MarketWatchStruct[iIndex].BuyPrice) < Convert.ToDecimal(AppGlobal.MarketWatchStruct[iIndex].OldBuyPrice))
                                dgvPortFolio[dgvPortFolio.Columns["BuyPrice"].Index, iIndex].Style.Tag = "PriceDecreaseStyle";
                            else
                                dgvPortFolio[dgvPortFolio.Columns["BuyPrice"].Index, iIndex].Style.Tag = "defaultStyle";
                        }
                        else
                        {
                            // With colouring off the tag is an empty string. No CellPainting
                            // branch matches it, so the cell paints with the grid's ordinary
                            // colours.
                            dgvPortFolio[dgvPortFolio.Columns["BuyPrice"].Index, iIndex].Style.Tag = "";
                        }
                    }
                }
                else if (!isbuy && isPrice == true && !isLtp)
                {
                    if (dgvPortFolio.Columns.Contains("SellPrice"))
                    {
                        if (AppClass.AppGlobal.PS.SellPriceColor)
                        {
                            if (Convert.ToDecimal(AppGlobal.MarketWatchStruct[iIndex].SellPrice) > Convert.ToDecimal(AppGlobal.MarketWatchStruct[iIndex].OldSellPrice))
                                dgvPortFolio[dgvPortFolio.Columns["SellPrice"].Index, iIndex].Style.Tag = "PriceIncreaseStyle";
                            else if (Convert.ToDecimal(AppGlobal.MarketWatchStruct[iIndex].SellPrice) < Convert.ToDecimal(AppGlobal.MarketWatchStruct[iIndex].OldSellPrice))
                                dgvPortFolio[dgvPortFolio.Columns["SellPrice"].Index, iIndex].Style.Tag = "PriceDecreaseStyle";
                            else
                                dgvPortFolio[dgvPortFolio.Columns["SellPrice"].Index, iIndex].Style.Tag = "defaultStyle";
                        }
                        else
                        {
                            dgvPortFolio[dgvPortFolio.Columns["SellPrice"].Index, iIndex].Style.Tag = "";
                        }
                    }
                }
                else if(!isbuy && !isPrice && isLtp)
                {
                    // Each branch checks that its column exists, because the user's saved grid
                    // settings may lack it and indexing a missing column name would throw.
                    if (dgvPortFolio.Columns.Contains("LTP"))
                    {
                        if (AppClass.AppGlobal.PS.LTPColor)
                        {
                            if (Convert.ToDecimal(AppGlobal.MarketWatchStruct[iIndex].LTP) > Convert.ToDecimal(AppGlobal.MarketWatchStruct[iIndex].OldLTP))
                                dgvPortFolio[dgvPortFolio.Columns["LTP"].Index, iIndex].Style.Tag = "PriceIncreaseStyle";
                            else if (Convert.ToDecimal(AppGlobal.MarketWatchStruct[iIndex].LTP) < Convert.ToDecimal(AppGlobal.MarketWatchStruct[iIndex].OldLTP))
                                dgvPortFolio[dgvPortFolio.Columns["LTP"].Index, iIndex].Style.Tag = "PriceDecreaseStyle";
                            else
                                dgvPortFolio[dgvPortFolio.Columns["LTP"].Index, iIndex].Style.Tag = "defaultStyle";
                        }
                        else
                        {
                            dgvPortFolio[dgvPortFolio.Columns["LTP"].Index, iIndex].Style.Tag = "";
                        }
                    }
                }
                // This test is independent of the price flags, and no preference switch gates it:
                // SellQty is compared against OldSQty whenever qty is 1. BCastMarketPicture passes
                // 1 only with the buy-side call, so the cell is judged once per packet.
                if (qty == 1)
                {
                    if (dgvPortFolio.Columns.Contains("SellQty"))
                    {
                        if (Convert.ToDecimal(AppGlobal.MarketWatchStruct[iIndex].SellQty) > Convert.ToDecimal(AppGlobal.MarketWatchStruct[iIndex].OldSQty))
                            dgvPortFolio[dgvPortFolio.Columns["SellQty"].Index, iIndex].Style.Tag = "PriceIncreaseStyle";
                        else if (Convert.ToDecimal(AppGlobal.MarketWatchStruct[iIndex].SellQty) < Convert.ToDecimal(AppGlobal.MarketWatchStruct[iIndex].OldSQty))
                            dgvPortFolio[dgvPortFolio.Columns["SellQty"].Index, iIndex].Style.Tag = "PriceDecreaseStyle";
                        else
                            dgvPortFolio[dgvPortFolio.Columns["SellQty"].Index, iIndex].Style.Tag = "defaultStyle";
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged rather than rethrown, so a failing row does not abort the
                // broadcast handler that called this.
                LogWriter.WriteLog(MethodBase.GetCurrentMethod().Name + " :Error: " + ex.Message + " : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// The order of steps matters. Columns must exist before the saved grid settings are
        /// applied, and the profile must be read before loadScript fills rows by column name and
        /// index. Alignment and visibility are set last, on whatever columns then exist.
        /// </summary>
        void frmMarketWatch_Load(object sender, EventArgs e)
        {
            try
            {
                //---Double Buffered True for Grid
                AppClass.DataGridViewExtensions.DoubleBuffered(dgvPortFolio, true);

                // Broadcasts can start arriving once these handlers are attached. Both handlers
                // call Invoke to run on the UI thread and check MarketWatchStruct for null.
                AppGlobal.CTSClient.OnMarketPictureReceive += new CTSClient.MarketPictureReceive(CTSClient_OnMarketPictureReceive);

                //On DPR Range
                AppGlobal.CTSClient.OnDprChange += new CTSClient.DprChange(CTSClient_OnDprChange);

                // The exchange combo is filled first, so the first entry can be selected further
                // down.
                GlobalFunctions.FillExchange(contractPanel1.cmbExchange);
                // The grid's UniqueName is built from CTSUtils.UniqueId plus "MW" before
                // LoadSaveSettings runs on the next lines.
                dgvPortFolio.UniqueName = Convert.ToString(CTSUtils.UniqueId) + "MW";
                // Adds the columns named after MarketWatchStructure fields and the Buy button
                // column. loadScript writes cells by these names, so this must come first.
                CreatePortFolioDatatable();
                dgvPortFolio.LoadSaveSettings();
                // Replaces the shared array with the saved profile; loadScript then prunes it and
                // adds the grid rows.
                AppGlobal.MarketWatchStruct = MarketWatchStructure.ReadXmlProfile();
                loadScript();

                // Sorting is disabled on every column, including any restored from saved settings.
                // Sorting would reorder rows and break the index pairing between grid rows and
                // MarketWatchStruct that every handler relies on.
                for (int i = 0; i < this.dgvPortFolio.Columns.Count; i++)
                {
                    dgvPortFolio.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                // Numeric columns are right-aligned; each is touched only if present, since saved
                // settings decide which columns exist.
                if (dgvPortFolio.Columns.Contains("LotSize") && dgvPortFolio.Columns["LotSize"] != null)
                    dgvPortFolio.Columns["LotSize"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                if (dgvPortFolio.Columns.Contains("TokenNo") && dgvPortFolio.Columns["TokenNo"] != null)
                {
                    dgvPortFolio.Columns["TokenNo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // TokenNo stays in the grid but hidden. Broadcast matching reads the token
                    // from the structure, not from this cell.
                    dgvPortFolio.Columns["TokenNo"].Visible = false;
                }
                if (dgvPortFolio.Columns.Contains("BuyPrice") && dgvPortFolio.Columns["BuyPrice"] != null)
                    dgvPortFolio.Columns["BuyPrice"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                if (dgvPortFolio.Columns.Contains("SellPrice") && dgvPortFolio.Columns["SellPrice"] != null)
                    dgvPortFolio.Columns["SellPrice"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                if (dgvPortFolio.Columns.Contains("TickSize") && dgvPortFolio.Columns["TickSize"] != null)
                    dgvPortFolio.Columns["TickSize"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                if (dgvPortFolio.Columns.Contains("StrikePrice") && dgvPortFolio.Columns["StrikePrice"] != null)
                    dgvPortFolio.Columns["StrikePrice"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                if (dgvPortFolio.Columns.Contains("LTP") && dgvPortFolio.Columns["LTP"] != null)
                    dgvPortFolio.Columns["LTP"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                if (dgvPortFolio.Columns.Contains("TradeHigh") && dgvPortFolio.Columns["TradeHigh"] != null)
                    dgvPortFolio.Columns["TradeHigh"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                if (dgvPortFolio.Columns.Contains("TradeLow") && dgvPortFolio.Columns["TradeLow"] != null)
                    dgvPortFolio.Columns["TradeLow"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                if (dgvPortFolio.Columns.Contains("ScriptId") && dgvPortFolio.Columns["ScriptId"] != null)
                    dgvPortFolio.Columns["ScriptId"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                if(dgvPortFolio.Columns.Contains("SecurityDescription") && dgvPortFolio.Columns["SecurityDescription"] != null)
                    dgvPortFolio.Columns["SecurityDescription"].Visible = false;
                // ExpiryDate is hidden but keeps a day-month-year format. The first exchange is
                // selected inside this block, so that happens only when the ExpiryDate column
                // exists and the combo has items.
                if (dgvPortFolio.Columns.Contains("ExpiryDate") && dgvPortFolio.Columns["ExpiryDate"] != null)
                {
                    dgvPortFolio.Columns["ExpiryDate"].Visible = false;
                    dgvPortFolio.Columns["ExpiryDate"].DefaultCellStyle.Format = "ddMMMyyyy";
                    if (contractPanel1.cmbExchange.Items.Count > 0)
                    {
                        contractPanel1.cmbExchange.SelectedIndex = 0;
                    }
                }
                // Runs after the columns exist, loading the rise and fall colours from the
                // preferences before any broadcast is painted.
                applyGridUI();
                AppClass.AppGlobal.PrefSettings.FormStyle(AppClass.AppGlobal.frmMarketWatch, AppClass.AppGlobal.PrefSettings);
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// Clears the global reference so the next request for a market watch creates a new form
        /// instead of using a disposed one.
        /// </summary>
        private void frmMarketWatch_FormClosed(object sender, FormClosedEventArgs e)
        {
            AppGlobal.frmMarketWatch = null;
        }

        /// <summary>
        /// Releases every watched token, writes the array to the XML profile, unhooks both
        /// broadcast events and clears the shared array, in that order. The profile must be written
        /// before the array is set to null.
        /// </summary>
        void frmMarketWatch_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (AppGlobal.MarketWatchStruct != null)
                {
                    for (int i = 0; i < AppGlobal.MarketWatchStruct.Length; i++)
                    {
                        // Entries without an exchange or with a token of 0 or less were never
                        // subscribed, so no delete request is sent for them.
                        if (AppGlobal.MarketWatchStruct[i].Exchange != null && AppGlobal.MarketWatchStruct[i].TokenNo > 0)
                        {
                            GlobalFunctions.SendDeleteTokenRequest(Convert.ToString(AppGlobal.MarketWatchStruct[i].TokenNo), Convert.ToString(AppGlobal.MarketWatchStruct[i].Exchange));
                        }
                    }
                }

                //---Save into XML File
                if (AppGlobal.MarketWatchStruct != null && AppGlobal.MarketWatchStruct.Length > 0)
                {
                    // The profile is written only when at least one entry exists, so an empty
                    // watch does not write an empty array.
                    MarketWatchStructure.WriteXmlProfile(ref AppGlobal.MarketWatchStruct);
                }
                // Removing a newly made delegate works because delegates compare equal when they
                // share the same target object and method.
                AppGlobal.CTSClient.OnMarketPictureReceive -= new CTSClient.MarketPictureReceive(CTSClient_OnMarketPictureReceive);
                AppGlobal.CTSClient.OnDprChange -= new CTSClient.DprChange(CTSClient_OnDprChange);
                // Both broadcast handlers and btnAdd_Click test this field for null. Nulling it
                // makes a packet that arrives late find nothing to update.
                AppGlobal.MarketWatchStruct = null;
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }

        }

        /// <summary>
        /// Keeps Index in step with the current row; the row count check avoids reading CurrentRow
        /// on an empty grid.
        /// </summary>
        void dgvPortFolio_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgvPortFolio.Rows.Count > 0)
                {
                    Index = dgvPortFolio.CurrentRow.Index;
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// Keyboard shortcuts for the grid: Add or F1 opens order entry, F6 opens net position, and
        /// Delete removes the selected contract. All of them require a current cell on a valid row.
        /// </summary>
        private void dgvPortFolio_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                #region===========Add(+) F1 , View Order Details (Single Script)===========
                if (dgvPortFolio.CurrentCell != null)
                {
                    int iRowIndex = dgvPortFolio.CurrentCell.RowIndex;
                    int iColIndex = dgvPortFolio.CurrentCell.ColumnIndex;
                    string sColName = dgvPortFolio.CurrentCell.OwningColumn.Name.Trim();

                    // Guards against a current cell that belongs to no valid row, such as during
                    // row removal.
                    if (iRowIndex >= 0 && iRowIndex < dgvPortFolio.Rows.Count)
                    {

                        // Order entry is a single shared window. It is created and shown the first
                        // time; later it is brought to the front, and its Activated handler is run
                        // again with bOrdEntryActivate set so it can pick up the newly selected
                        // row.
                        if (e.KeyCode == Keys.Add || e.KeyCode == Keys.F1)
                        {
                            if (AppGlobal.frmOrderEntry == null)
                            {
                                AppGlobal.frmOrderEntry = new frmOrderEntry();
                                AppGlobal.frmOrderEntry.ShowInTaskbar = false;
                                AppGlobal.frmOrderEntry.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                                AppGlobal.frmOrderEntry.BackColor = System.Drawing.Color.LightSkyBlue;
                                AppGlobal.frmOrderEntry.Show();
                            }
                            else
                            {
                                AppGlobal.frmOrderEntry.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                                AppGlobal.frmOrderEntry.BackColor = System.Drawing.Color.LightSkyBlue;
                                AppGlobal.frmOrderEntry.BringToFront();                               
                                AppGlobal.frmOrderEntry.bOrdEntryActivate = true;
                                AppGlobal.frmOrderEntry.frmOrderEntry_Activated(sender, e);
                                AppGlobal.frmOrderEntry.Activate();
                            }
                        }
                        // Net position is opened through the main form's menu handler when no
                        // window exists, so it is built the same way as from the menu; an existing
                        // window is only activated.
                        if (e.KeyCode == Keys.F6)
                        {
                            if (AppGlobal.frmNetPosition == null)
                            {
                                AppGlobal.frmMain.TlsmiNetPosition_Click(new object(), new EventArgs());
                            }
                            else
                            {
                                AppGlobal.frmNetPosition.Activate();
                            }
                        }  
                        // Delete asks for confirmation, sends a delete-token request for the
                        // entry, removes the grid row, and then closes the gap in the array so row
                        // i and entry i stay paired.
                        if (e.KeyCode == Keys.Delete)
                        {
                            if (dgvPortFolio.SelectedRows.Count > 0)
                            {
                                // MultiSelect is false, so at most one row is selected and the
                                // first selected row is the one to remove.
                                int iRIndex = dgvPortFolio.SelectedRows[0].Index;
                                DialogResult dlgRemore = MessageBox.Show(this, "Are you sure want to delete this script ?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dlgRemore == DialogResult.Yes)
                                {
                                    GlobalFunctions.SendDeleteTokenRequest(AppGlobal.MarketWatchStruct[iRIndex].TokenNo.ToString(), AppGlobal.MarketWatchStruct[iRIndex].Exchange);
                                    dgvPortFolio.Rows.RemoveAt(iRIndex);
                                    // Shifts later entries down by one. For example, with 4
                                    // entries and row 1 deleted, entries 2 and 3 move to 1 and 2,
                                    // and the resize drops the now duplicate last slot, leaving 3.
                                    for (int iCounter = iRIndex; iCounter < AppGlobal.MarketWatchStruct.Length - 1; iCounter++)
                                    {
                                        AppGlobal.MarketWatchStruct[iCounter] = AppGlobal.MarketWatchStruct[iCounter + 1];
                                    }
                                    Array.Resize(ref AppGlobal.MarketWatchStruct, AppGlobal.MarketWatchStruct.Length - 1);
                                }
                            }
                        }
                    }

                    #endregion
                }

            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }

        }

        /// <summary>
        /// Turns the string tags set by ChangeGridCellColor into colours at paint time. Changing
        /// the colours here, rather than in the stored cell style, lets a later applyGridUI call
        /// recolour cells on their next paint.
        /// </summary>
        void dgvPortFolio_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Cells with no tag, or with a tag that matches no branch (such as the empty string),
            // keep their normal colours.
            if (e.CellStyle.Tag != null)
            {
                if (e.CellStyle.Tag.ToString() == "defaultStyle")
                {
                    // Selection colours are set to the same values as the normal colours, so the
                    // highlight of the selected row does not hide the neutral, rise or fall
                    // colouring.
                    e.CellStyle.ForeColor=e.CellStyle.SelectionForeColor =AppClass.AppGlobal.PrefSettings.GrideForeColor;
                    e.CellStyle.BackColor=e.CellStyle.SelectionBackColor = AppClass.AppGlobal.PrefSettings.GrideRowColor;
                }
                else if (e.CellStyle.Tag.ToString() == "PriceIncreaseStyle")
                {
                    e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = PriceIncreaseStyle.ForeColor;
                    e.CellStyle.BackColor = e.CellStyle.SelectionBackColor = PriceIncreaseStyle.BackColor;
                }
                else if (e.CellStyle.Tag.ToString() == "PriceDecreaseStyle")
                {
                    e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = PriceDecreaseStyle.ForeColor;
                    e.CellStyle.BackColor = e.CellStyle.SelectionBackColor = PriceDecreaseStyle.BackColor;
                }
            }
        }
        #region=============MW-TOUCH===============
        /// <summary>
        /// Right-click anywhere on a data cell opens the preference menu. Left-click on the Buy
        /// button column opens order entry for that row, the same way as Add or F1.
        /// </summary>
        void dgvPortFolio_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Header clicks report an index of -1 and are ignored.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        DataGridView.HitTestInfo Hti = dgvPortFolio.HitTest(e.X, e.Y);
                        // Moves the current cell to the clicked cell, so the row under the mouse
                        // becomes the row the menu applies to.
                        if (dgvPortFolio.SelectedRows.Count == 1) dgvPortFolio.CurrentCell = dgvPortFolio.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        cmsMWatch.Show(System.Windows.Forms.Control.MousePosition);
                    }
                    if (e.Button == MouseButtons.Left)
                    {
                        // Looking up the "Buy" column by name throws if it is missing; the
                        // exception ends in the catch below.
                        if (e.ColumnIndex == dgvPortFolio.Columns["Buy"].Index)
                        {
                            // The row is selected before order entry opens or reactivates, so the
                            // order entry window can find the clicked contract as the selected
                            // row.
                            dgvPortFolio.Rows[e.RowIndex].Selected = true;
                            if (AppGlobal.frmOrderEntry == null)
                            {
                                AppGlobal.frmOrderEntry = new frmOrderEntry();
                                AppGlobal.frmOrderEntry.ShowInTaskbar = false;
                                AppGlobal.frmOrderEntry.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                                AppGlobal.frmOrderEntry.BackColor = System.Drawing.Color.LightSkyBlue;
                                AppGlobal.frmOrderEntry.Show();
                            }
                            else
                            {
                                AppGlobal.frmOrderEntry.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                                AppGlobal.frmOrderEntry.BackColor = System.Drawing.Color.LightSkyBlue;
                                AppGlobal.frmOrderEntry.BringToFront();                               
                                AppGlobal.frmOrderEntry.bOrdEntryActivate = true;
                                AppGlobal.frmOrderEntry.frmOrderEntry_Activated(sender, e);
                                AppGlobal.frmOrderEntry.Activate();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// Opens the preference window only when none exists; a second click while it is open does
        /// nothing.
        /// </summary>
        void cmtlsPreference_Click(object sender, EventArgs e)
        {
            if (AppGlobal.frmWatchPreference == null)
            {
                AppGlobal.frmWatchPreference = new frmWatchPreference();
                AppGlobal.frmWatchPreference.Show();
            }
        }

        /// <summary>
        /// Adds the contract chosen in the panel as a new row and entry, unless the same exchange
        /// and token pair is already watched. Each field is copied from the first row of dtGetData
        /// into the grid when the grid has a matching column and the value is not DBNull. Most
        /// fields are also stored in the structure.
        /// </summary>
        void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an unambiguous single-row lookup is added; any other count is only logged.
                if (contractPanel1.dtGetData.Rows.Count == 1)
                {                   
                    bool iflag = false;
                    int iTokennoCount=0;
                    int i;
                    string sExchange;
                    if (AppGlobal.MarketWatchStruct != null)
                    {
                        // Every entry is scanned. On a match, iflag stops the add and the current
                        // cell moves to the Symbol cell of the existing row.
                        for (i = 0; i < AppGlobal.MarketWatchStruct.Length; i++)
                        {
                            if (AppGlobal.MarketWatchStruct[i] != null)
                            {
                                // If the token is already watched on this exchange, its row becomes
                                // current and no duplicate is added.
                                if (AppGlobal.MarketWatchStruct[i].Exchange == contractPanel1.cmbExchange.Text && AppGlobal.MarketWatchStruct[i].TokenNo == Convert.ToInt32(contractPanel1.dtGetData.Rows[0]["TokenNo"]))
                                {
                                    iflag = true;
                                    dgvPortFolio.CurrentCell = dgvPortFolio.Rows[i].Cells["Symbol"];
                                }
                            }
                        }
                    }
                    // New rows go at the end. The grid row index and the new array slot must
                    // coincide, because i comes from the grid's row count and is used to index the
                    // array.
                    if (iflag == false)
                    {
                        dgvPortFolio.Rows.Add();
                        i = dgvPortFolio.Rows.Count - 1;
                        // Grows the array by one; the new last slot is index i, matching the row
                        // just added.
                        Array.Resize(ref AppGlobal.MarketWatchStruct, AppGlobal.MarketWatchStruct.Length + 1);
                        AppGlobal.MarketWatchStruct[i] = new MarketWatchStructure();
                        // For example, a divisor of 10000 (as set for IDXDRV or IDXOPT) gives
                        // "N4", so a tick size of 0.05 shows as 0.0500.
                        if (PriceDivisor == 100)
                        {
                            _formatString = "N2";
                        }
                        else
                        {
                            _formatString = "N4";
                        }
                        AppGlobal.MarketWatchStruct[i].PriceDivisor = this.PriceDivisor;
                        // ScriptId is 1-based: with two entries already present, the new row is at
                        // i = 2 and gets ScriptId 3.
                        AppGlobal.MarketWatchStruct[i].ScriptId = i + 1;
                        if (dgvPortFolio.Columns.Contains("ScriptId"))
                        {
                            dgvPortFolio["ScriptId", i].Value = AppGlobal.MarketWatchStruct[i].ScriptId;
                        }

                        if (dgvPortFolio.Columns.Contains("Exchange"))
                        {
                            if (!string.IsNullOrEmpty(contractPanel1.cmbExchange.Text))
                                dgvPortFolio["Exchange", i].Value = AppGlobal.MarketWatchStruct[i].Exchange = sExchange= contractPanel1.cmbExchange.Text;
                        }
                        if (dgvPortFolio.Columns.Contains("TokenNo") && contractPanel1.dtGetData.Columns.Contains("TokenNo") && contractPanel1.dtGetData.Rows[0]["TokenNo"] != DBNull.Value)
                        {
                            dgvPortFolio["TokenNo", i].Value = AppGlobal.MarketWatchStruct[i].TokenNo = iTokennoCount = Convert.ToInt32(contractPanel1.dtGetData.Rows[0]["TokenNo"]);
                        }
                        // The structure receives the token even when no grid column shows it; this
                        // value is what broadcast matching compares.
                        AppGlobal.MarketWatchStruct[i].TokenNo = Convert.ToInt32(contractPanel1.dtGetData.Rows[0]["TokenNo"]);
                        if (dgvPortFolio.Columns.Contains("InstrumentName") && contractPanel1.dtGetData.Columns.Contains("InstrumentName") && contractPanel1.dtGetData.Rows[0]["InstrumentName"] != DBNull.Value)
                        {
                            dgvPortFolio["InstrumentName", i].Value = AppGlobal.MarketWatchStruct[i].InstrumentName = sExchange = Convert.ToString(contractPanel1.dtGetData.Rows[0]["InstrumentName"]);
                        }
                        AppGlobal.MarketWatchStruct[i].InstrumentName = Convert.ToString(contractPanel1.dtGetData.Rows[0]["InstrumentName"]);
                        if (dgvPortFolio.Columns.Contains("Symbol") && contractPanel1.dtGetData.Columns.Contains("Symbol") && contractPanel1.dtGetData.Rows[0]["Symbol"] != DBNull.Value)
                        {
                            dgvPortFolio["Symbol", i].Value = AppGlobal.MarketWatchStruct[i].Symbol = sExchange = Convert.ToString(contractPanel1.dtGetData.Rows[0]["Symbol"]);
                        }
                        AppGlobal.MarketWatchStruct[i].Symbol = Convert.ToString(contractPanel1.dtGetData.Rows[0]["Symbol"]);
                        // The expiry is shown only if the grid has the column, but it is stored in
                        // the structure whenever the source value is not DBNull.
                        if (dgvPortFolio.Columns.Contains("ExpiryDate") && contractPanel1.dtGetData.Columns.Contains("ExpiryDate") && contractPanel1.dtGetData.Rows[0]["ExpiryDate"] != DBNull.Value)
                            dgvPortFolio["ExpiryDate", i].Value = AppGlobal.MarketWatchStruct[i].ExpiryDate = Convert.ToDateTime(contractPanel1.dtGetData.Rows[0]["ExpiryDate"]);
                        if (contractPanel1.dtGetData.Rows[0]["ExpiryDate"] != DBNull.Value)
                            AppGlobal.MarketWatchStruct[i].ExpiryDate = Convert.ToDateTime(contractPanel1.dtGetData.Rows[0]["ExpiryDate"]);
                        // A strike of 0 is left blank in the grid, though the structure still
                        // receives it on the next lines.
                        if (dgvPortFolio.Columns.Contains("StrikePrice") && contractPanel1.dtGetData.Columns.Contains("StrikePrice") && contractPanel1.dtGetData.Rows[0]["StrikePrice"] != DBNull.Value && Convert.ToInt32(contractPanel1.dtGetData.Rows[0]["StrikePrice"]) != 0)
                        {
                            dgvPortFolio["StrikePrice", i].Value = Convert.ToInt32(contractPanel1.dtGetData.Rows[0]["StrikePrice"]);
                            AppGlobal.MarketWatchStruct[i].StrikePrice = Convert.ToInt32(contractPanel1.dtGetData.Rows[0]["StrikePrice"]);
                        }
                        if (contractPanel1.dtGetData.Rows[0]["StrikePrice"] != DBNull.Value)
                            AppGlobal.MarketWatchStruct[i].StrikePrice = Convert.ToInt32(contractPanel1.dtGetData.Rows[0]["StrikePrice"]);
                        // Band and tick values go to the grid as formatted strings using
                        // _formatString, while the structure keeps the decimal value.
                        if (dgvPortFolio.Columns.Contains("DprHigh") && contractPanel1.dtGetData.Columns.Contains("DprHigh") && contractPanel1.dtGetData.Rows[0]["DprHigh"] != DBNull.Value)
                        {
                            dgvPortFolio["DprHigh", i].Value = Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["DprHigh"]).ToString(_formatString);
                            AppGlobal.MarketWatchStruct[i].DprHigh = Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["DprHigh"]);
                        }
                        if (dgvPortFolio.Columns.Contains("DprLow") && contractPanel1.dtGetData.Columns.Contains("DprLow") && contractPanel1.dtGetData.Rows[0]["DprLow"] != DBNull.Value)
                        {
                            dgvPortFolio["DprLow", i].Value = Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["DprLow"]).ToString(_formatString);
                            AppGlobal.MarketWatchStruct[i].DprLow = Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["DprLow"]);
                        }
                        if (dgvPortFolio.Columns.Contains("TickSize") && contractPanel1.dtGetData.Columns.Contains("TickSize") && contractPanel1.dtGetData.Rows[0]["TickSize"] != DBNull.Value)
                        {
                            dgvPortFolio["TickSize", i].Value = Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["TickSize"]).ToString(_formatString);
                            AppGlobal.MarketWatchStruct[i].TickSize = Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["TickSize"]);
                        }
                        AppGlobal.MarketWatchStruct[i].TickSize = Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["TickSize"]);
                        // Lot size is shown and stored as an integer.
                        if (dgvPortFolio.Columns.Contains("LotSize") && contractPanel1.dtGetData.Columns.Contains("LotSize") && contractPanel1.dtGetData.Rows[0]["LotSize"] != DBNull.Value)
                        {
                            dgvPortFolio["LotSize", i].Value = AppGlobal.MarketWatchStruct[i].LotSize = iTokennoCount = Convert.ToInt32(contractPanel1.dtGetData.Rows[0]["LotSize"]);
                        }
                        AppGlobal.MarketWatchStruct[i].LotSize = Convert.ToInt32(contractPanel1.dtGetData.Rows[0]["LotSize"]);
                        // Average price is shown only; it is not stored in the structure.
                        if (dgvPortFolio.Columns.Contains("AvgPrice") && contractPanel1.dtGetData.Columns.Contains("AvgPrice") && contractPanel1.dtGetData.Rows[0]["AvgPrice"] != DBNull.Value)
                        {
                            dgvPortFolio["AvgPrice", i].Value = Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["AvgPrice"]).ToString(_formatString);
                        }
                        if (dgvPortFolio.Columns.Contains("ClosePrice") && contractPanel1.dtGetData.Columns.Contains("ClosePrice") && contractPanel1.dtGetData.Rows[0]["ClosePrice"] != DBNull.Value)
                        {
                            dgvPortFolio["ClosePrice", i].Value = Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["ClosePrice"]).ToString(_formatString);
                            AppGlobal.MarketWatchStruct[i].ClosePrice = Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["ClosePrice"]);
                        }
                        if (dgvPortFolio.Columns.Contains("HighPrice") && contractPanel1.dtGetData.Columns.Contains("HighPrice") && contractPanel1.dtGetData.Rows[0]["HighPrice"] != DBNull.Value)
                        {
                            dgvPortFolio["HighPrice", i].Value = AppGlobal.MarketWatchStruct[i].HighPrice = Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["HighPrice"]);
                        }
                        if (dgvPortFolio.Columns.Contains("LowPrice") && contractPanel1.dtGetData.Columns.Contains("LowPrice") && contractPanel1.dtGetData.Rows[0]["LowPrice"] != DBNull.Value)
                        {
                            dgvPortFolio["LowPrice", i].Value = AppGlobal.MarketWatchStruct[i].LowPrice = Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["LowPrice"]);
                        }

                        // The exchange is stored unconditionally here, because broadcast matching
                        // compares it with the exchange name taken from each packet.
                        AppGlobal.MarketWatchStruct[i].Exchange = contractPanel1.cmbExchange.Text;
                        // The add-token request is sent only when an exchange and a token are
                        // present; until it is sent, no prices arrive for the row.
                        if (!string.IsNullOrEmpty(contractPanel1.cmbExchange.Text) && contractPanel1.dtGetData.Columns.Contains("TokenNo")&&contractPanel1.dtGetData.Rows[0]["TokenNo"] != DBNull.Value)
                            GlobalFunctions.SendAddTokenRequest(contractPanel1.dtGetData.Rows[0]["TokenNo"].ToString(), contractPanel1.cmbExchange.Text);
                    }
                }
                else
                {
                    // Zero or several matching contracts leave the grid unchanged.
                    LogWriter.WriteLog("Selected  Script  Count : " + contractPanel1.dtGetData.Rows.Count);
                }

            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        #endregion

        /// <summary>
        /// Picks the price divisor from the exchange combo text when the panel has exactly one
        /// contract. The text must equal an ExchangeId member name: IDXDRV or IDXOPT give 10000,
        /// INDVIX gives 10000000, and anything else gives 100.
        /// </summary>
        void contractPanel1_onComboChange()
        {
            if (contractPanel1.dtGetData.Rows.Count == 1)
            {
                if (contractPanel1.cmbExchange.Text == Convert.ToString(ClientInterface.CTSCommon.CTSEnums.ExchangeId.IDXDRV) || contractPanel1.cmbExchange.Text == Convert.ToString(ClientInterface.CTSCommon.CTSEnums.ExchangeId.IDXOPT))
                {
                    PriceDivisor = 10000;
                }
                else if (contractPanel1.cmbExchange.Text == Convert.ToString(ClientInterface.CTSCommon.CTSEnums.ExchangeId.INDVIX))
                {
                    PriceDivisor = 10000000;
                }
                else
                {
                    PriceDivisor = 100;
                }
            }
        }
        #region User Define  Method

        /// <summary>
        /// Creates one text column for each public MarketWatchStructure field whose name is in the
        /// list below, using the field name as both column name and header. It then appends the Buy
        /// button column.
        /// </summary>
        private void CreatePortFolioDatatable()
        {
            try
            {
                MarketWatchStructure x = new MarketWatchStructure();
                FieldInfo[] fKey = x.GetType().GetFields();
                foreach (FieldInfo f in fKey)
                {
                    // Only these eight field names become columns. loadScript later writes five of
                    // them by name, so those columns exist whenever the fields do.
                    if (f.Name == "TokenNo" || f.Name == "Symbol" || f.Name == "ExpiryDate" || f.Name == "SecurityDescription"
                        || f.Name == "BuyQty" || f.Name == "BuyPrice" || f.Name == "SellPrice"
                        || f.Name == "SellQty")
                    {
                        dgvPortFolio.Columns.Add(f.Name, f.Name);
                        dgvPortFolio.Columns[f.Name].SortMode = DataGridViewColumnSortMode.NotSortable;
                        dgvPortFolio.Columns[f.Name].ReadOnly = true;
                        // Prices use two decimals and quantities use no decimals through the
                        // column's default format; the grid applies these formats when displaying
                        // the stored decimals and integers.
                        if (f.Name == "BuyPrice" || f.Name == "SellPrice" || f.Name == "LTP")
                            dgvPortFolio.Columns[f.Name].DefaultCellStyle.Format = "N2";
                        else if (f.Name == "BuyQty" || f.Name == "SellQty" || f.Name == "LTQ")
                            dgvPortFolio.Columns[f.Name].DefaultCellStyle.Format = "N0";
                    }
                }
                // A button column that shows the text "Buy" on every row. CellMouseClick finds it
                // by the name "Buy".
                DataGridViewButtonColumn buttonCell = new DataGridViewButtonColumn();
                buttonCell.Text = "Buy";
                buttonCell.UseColumnTextForButtonValue = true;
                buttonCell.Name = "Buy";
                buttonCell.HeaderText = "Buy";
                dgvPortFolio.Columns.Add(buttonCell);
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + Environment.NewLine + Environment.NewLine + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// Copies the grid colours and the neutral, rise and fall colours from the preference
        /// objects into the grid and the three style fields. CellPainting reads the rise and fall
        /// colours from these fields on every paint, so calling this again changes the colours of
        /// cells painted afterwards.
        /// </summary>
        public void applyGridUI()
        {
            dgvPortFolio.BackColor = AppGlobal.PrefSettings.GrideRowColor;
            dgvPortFolio.ForeColor = AppGlobal.PrefSettings.GrideForeColor;

            defaultStyle.Tag = frmMarketWatch.GridCellStyleTag.Default.ToString();
            defaultStyle.ForeColor = defaultStyle.SelectionForeColor = AppGlobal.PrefSettings.GrideForeColor;
            defaultStyle.BackColor = defaultStyle.SelectionBackColor = AppGlobal.PrefSettings.GrideRowColor;

            PriceDecreaseStyle.Tag = frmMarketWatch.GridCellStyleTag.PriceDecrease.ToString();
            PriceDecreaseStyle.ForeColor = PriceDecreaseStyle.SelectionForeColor =  AppGlobal.PS.PriceDecreaseForeColor;
            PriceDecreaseStyle.BackColor = PriceDecreaseStyle.SelectionBackColor =  AppGlobal.PS.PriceDecreaseBackColor;

            PriceIncreaseStyle.Tag = frmMarketWatch.GridCellStyleTag.PriceIncrease.ToString();
            PriceIncreaseStyle.ForeColor = PriceIncreaseStyle.SelectionForeColor = AppGlobal.PS.PriceIncreaseForeColor;
            PriceIncreaseStyle.BackColor = PriceIncreaseStyle.SelectionBackColor = AppGlobal.PS.PriceIncreaseBackColor;
        }

        /// <summary>
        /// Prepares the array read from the profile and fills the grid from it. First it drops
        /// entries whose token is missing from its exchange's contract table. Then it decides
        /// whether to load anything at all based on expiry. Finally it adds one row and one
        /// subscription per entry. Afterwards MarketWatchStruct is never null.
        /// </summary>
        public void loadScript()
        {
            if (AppGlobal.MarketWatchStruct != null && AppGlobal.MarketWatchStruct.Length >= 0)
            {
                for (int i = 0; i < AppGlobal.MarketWatchStruct.Length; i++)
                {
                    // Any saved token that no longer appears in its exchange's contract table is
                    // unsubscribed and dropped.
                    DataTable dtContractData = AppGlobal.CTSClient.DsContract.Tables[Convert.ToString(AppGlobal.MarketWatchStruct[i].Exchange)];
                    // The contract table is looked up by the exchange name. A missing table counts
                    // as no match, so the entry is dropped. The filter compares TokenNo as quoted
                    // text.
                    DataRow[] drr = dtContractData == null ? new DataRow[0] : dtContractData.Select("TokenNo='" + AppGlobal.MarketWatchStruct[i].TokenNo + "'");
                    if (drr.Length == 0)
                    {
                        GlobalFunctions.SendDeleteTokenRequest(AppGlobal.MarketWatchStruct[i].TokenNo.ToString(), AppGlobal.MarketWatchStruct[i].Exchange);
                        for (int iCounter = i; iCounter < AppGlobal.MarketWatchStruct.Length - 1; iCounter++)
                        {
                            AppGlobal.MarketWatchStruct[iCounter] = AppGlobal.MarketWatchStruct[iCounter + 1];
                        }
                        Array.Resize(ref AppGlobal.MarketWatchStruct, AppGlobal.MarketWatchStruct.Length - 1);
                        // Steps back so the entry just shifted into slot i is checked too. For
                        // example, with [A, B, C] and B missing, C moves to index 1 and is checked
                        // on the next pass.
                        i--;
                    }
                }
            }
            MarketWatchStructure objMarketWatchStructure = new MarketWatchStructure();
            FieldInfo[] fKey = objMarketWatchStructure.GetType().GetFields();
            // flg becomes true as soon as any entry has no expiry or an expiry of today or later.
            bool flg = false;
            if (AppGlobal.MarketWatchStruct != null && AppGlobal.MarketWatchStruct.Length >= 0)
            {
                for (int i = 0; i < AppGlobal.MarketWatchStruct.Length; i++)
                {
                    foreach (FieldInfo f in fKey)
                    {
                        if (f.Name == "ExpiryDate")
                        {
                            string str = Convert.ToString(AppGlobal.MarketWatchStruct[i].GetType().GetField(f.Name).GetValue(AppGlobal.MarketWatchStruct[i]));
                            // The expiry goes through Convert.ToString and back to a DateTime, so
                            // it round-trips through the current culture's date text.
                            DateTime dt = Convert.ToDateTime(str);
                            // An expiry of today or later, or DateTime.MinValue (no expiry),
                            // counts as live. One live entry is enough to stop both loops.
                            if (dt >= DateTime.Now.Date || dt == DateTime.MinValue)
                            {
                                flg = true;
                                break;
                            }
                        }
                    }
                    if (flg)
                    {
                        break;
                    }
                }
            }
            if (AppGlobal.MarketWatchStruct != null && AppGlobal.MarketWatchStruct.Length >= 0)
            {
                for (int i = 0; i < AppGlobal.MarketWatchStruct.Length; i++)
                {
                    // The expiry test decides between loading all entries and none: when flg is
                    // true, every entry gets a row, expired entries included.
                    if (flg)
                    {
                        dgvPortFolio.Rows.Add();
                        // A saved row is subscribed again so its prices move.
                        GlobalFunctions.SendAddTokenRequest(Convert.ToString(AppGlobal.MarketWatchStruct[i].TokenNo), AppGlobal.MarketWatchStruct[i].Exchange);
                        foreach (FieldInfo f in fKey)
                        {
                            // These five fields are copied into the row by reflection. SellPrice
                            // carries the value saved in the profile until the first broadcast
                            // replaces it.
                            if (f.Name == "TokenNo" || f.Name == "Symbol" || f.Name == "ExpiryDate" || f.Name == "SecurityDescription" || f.Name == "SellPrice")
                            {
                                dgvPortFolio[f.Name, i].Value = AppGlobal.MarketWatchStruct[i].GetType().GetField(f.Name).GetValue(AppGlobal.MarketWatchStruct[i]);
                            }
                        }
                    }
                }
            }
            // When no entry is live, or the profile gave nothing, the array becomes empty rather
            // than null. Later code can then read Length and Array.Resize can grow it.
            if (!flg)
            {
                AppGlobal.MarketWatchStruct = null;
                AppGlobal.MarketWatchStruct = new MarketWatchStructure[0];
            }
        }

        #region BroadCast Request for Receive CTS,DPRChange,DPRPrice MarketPicture

        /// <summary>
        /// Delegate used to re-enter the handler on the UI thread through Invoke.
        /// </summary>
        private delegate void dlCTSClient_OnMarketPictureReceive(MarketPicture marketPicture);
        /// <summary>
        /// Runs on the CTSClient's calling thread. If that is not the UI thread, the call is passed
        /// synchronously to the UI thread, so the worker waits until the grid has been updated.
        /// </summary>
        private void CTSClient_OnMarketPictureReceive(MarketPicture marketPicture)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dlCTSClient_OnMarketPictureReceive _dlCTSClient_OnReceive = CTSClient_OnMarketPictureReceive;
                    this.Invoke(_dlCTSClient_OnReceive, new object[] { marketPicture });
                }
                else
                {
                    BCastMarketPicture(marketPicture);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        private delegate void dlCTSClient_OnDprChange(ChangeOfDPRForBroadCast DprChange);
        /// <summary>
        /// Updates the price band of every entry whose exchange and token match the packet. The
        /// call is first moved to the UI thread, the same way as market pictures.
        /// </summary>
        private void CTSClient_OnDprChange(ChangeOfDPRForBroadCast DprChange)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dlCTSClient_OnDprChange _dlCTSClient_OnReceive = CTSClient_OnDprChange;
                    this.Invoke(_dlCTSClient_OnReceive, new object[] { DprChange });
                }
                else
                {
                    try
                    {
                        // Turns the packet's exchange id into its ExchangeId member name. Entries
                        // match only when their stored Exchange text equals that name.
                        string Exchange = Convert.ToString(Enum.Parse(typeof(ClientInterface.CTSCommon.CTSEnums.ExchangeId), DprChange.BcastHeader.ExchangeId.ToString()));
                        if (AppGlobal.MarketWatchStruct != null)
                        {
                            for (int i = 0; i < AppGlobal.MarketWatchStruct.Length; i++)
                            {
                                if (AppGlobal.MarketWatchStruct[i] != null && AppGlobal.MarketWatchStruct[i].Exchange == Exchange && AppGlobal.MarketWatchStruct[i].TokenNo == DprChange.TokenNo)
                                {
                                    // Band limits arrive as raw integers and are divided by the
                                    // packet's own Divisor. The grid has no band columns, so only
                                    // the structure (read by order entry) holds them.
                                    AppGlobal.MarketWatchStruct[i].DprHigh = (decimal)DprChange.HighPrice / DprChange.Divisor;
                                    AppGlobal.MarketWatchStruct[i].DprLow = (decimal)DprChange.LowPrice / DprChange.Divisor;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        private delegate void dlBCastMarketPicture(MarketPicture MarketPicture);
        /// <summary>
        /// Applies one market picture to every matching row. For each match it resolves reference
        /// offsets and VAT, writes prices and quantities to the grid and the structure, adjusts the
        /// five-level depth, tags the changed cells for colouring and saves the current values as
        /// the Old* values for the next comparison.
        /// </summary>
        public void BCastMarketPicture(MarketPicture MarketPicture)
        {
            try
            {
                // Checked again because this method is public and may be called directly from a
                // non-UI thread.
                if (this.InvokeRequired)
                {
                    dlBCastMarketPicture _dlBCastRN = BCastMarketPicture;
                    this.Invoke(_dlBCastRN, new object[] { MarketPicture });
                }
                else
                {
                    string Exchange = Convert.ToString(Enum.Parse(typeof(ClientInterface.CTSCommon.CTSEnums.ExchangeId), MarketPicture.BcastHeader.ExchangeId.ToString()));
                    if (AppGlobal.MarketWatchStruct != null)
                    {
                        for (int i = 0; i < AppGlobal.MarketWatchStruct.Length; i++)
                        {
                            // Matching is by exchange and token, because the same token number
                            // can exist on more than one exchange.
                            if (AppGlobal.MarketWatchStruct[i] != null && AppGlobal.MarketWatchStruct[i].Exchange == Exchange && AppGlobal.MarketWatchStruct[i].TokenNo == MarketPicture.TokenNo)
                            {
                                // Offsets and VAT default to zero, so with no matching parameter
                                // entry the prices are the raw price divided by the divisor.
                                decimal bPriceRef = 0;
                                decimal sPriceRef = 0;
                                decimal bVAT = 0;
                                // Only the field is updated here; this method writes decimals to
                                // the cells and does not format them.
                                if (MarketPicture.Divisor == 100)
                                    _formatString = "N2";
                                else
                                    _formatString = "N4";

                                #region "Getting References for broker,Customer & Group Level"

                                // Four keys, from most to least specific: member, CTCL and
                                // location; member and CTCL for any location; member only; and any
                                // member. Each key ends with the token.
                                string keyBrokerBranchCtcl = AppGlobal.CTSClient.MemberID.Trim() + "|" + AppGlobal.CTSClient.CtclID.Trim() + "|" + AppGlobal.CTSClient.LocationId.Trim() + "|" + AppGlobal.MarketWatchStruct[i].TokenNo;
                                string keyBrokerBranchAll = AppGlobal.CTSClient.MemberID.Trim() + "|" + AppGlobal.CTSClient.CtclID.Trim() + "|All|" + AppGlobal.MarketWatchStruct[i].TokenNo;
                                string keyBrokerAllCtcl = AppGlobal.CTSClient.MemberID.Trim() + "|All|All|" + AppGlobal.MarketWatchStruct[i].TokenNo;
                                string keyAllAllCtcl = "All|All|All|" + AppGlobal.MarketWatchStruct[i].TokenNo;

                                // The first key found wins, and its buy reference, sell reference
                                // and VAT are used together for every price in this packet.
                                if (AppGlobal.dctParametersRef.ContainsKey(keyBrokerBranchCtcl))
                                {
                                    bPriceRef = AppGlobal.dctParametersRef[keyBrokerBranchCtcl].BuyRefference;
                                    sPriceRef = AppGlobal.dctParametersRef[keyBrokerBranchCtcl].SellRefference;
                                    bVAT = AppGlobal.dctParametersRef[keyBrokerBranchCtcl].VAT;
                                }
                                else if (AppGlobal.dctParametersRef.ContainsKey(keyBrokerBranchAll))
                                {
                                    bPriceRef = AppGlobal.dctParametersRef[keyBrokerBranchAll].BuyRefference;
                                    sPriceRef = AppGlobal.dctParametersRef[keyBrokerBranchAll].SellRefference;
                                    bVAT = AppGlobal.dctParametersRef[keyBrokerBranchAll].VAT;
                                }
                                else if (AppGlobal.dctParametersRef.ContainsKey(keyBrokerAllCtcl))
                                {
                                    bPriceRef = AppGlobal.dctParametersRef[keyBrokerAllCtcl].BuyRefference;
                                    sPriceRef = AppGlobal.dctParametersRef[keyBrokerAllCtcl].SellRefference;
                                    bVAT = AppGlobal.dctParametersRef[keyBrokerAllCtcl].VAT;
                                }
                                else if (AppGlobal.dctParametersRef.ContainsKey(keyAllAllCtcl))
                                {
                                    bPriceRef = AppGlobal.dctParametersRef[keyAllAllCtcl].BuyRefference;
                                    sPriceRef = AppGlobal.dctParametersRef[keyAllAllCtcl].SellRefference;
                                    bVAT = AppGlobal.dctParametersRef[keyAllAllCtcl].VAT;
                                }
                                #endregion

                                #region "Buy/Sell/LTP/SellQty/BuyQty/High/Low Price & Quantity "

                                if(dgvPortFolio.Columns.Contains("SellPrice"))
                                {
                                    if(MarketPicture.Best5Sell[0].OrderPrice!=0)
                                    {
                                        // Raw price over divisor plus the sell reference, then VAT
                                        // rounded up to a whole unit. For example, 150025 / 100 =
                                        // 1500.25, plus a reference of 2 gives 1502.25; with VAT
                                        // 1, Ceiling(15.0225) = 16, giving 1518.25.
                                        dgvPortFolio["SellPrice", i].Value = AppGlobal.MarketWatchStruct[i].SellPrice = (decimal)MarketPicture.Best5Sell[0].OrderPrice / MarketPicture.Divisor + sPriceRef;
                                        if (bVAT != 0)
                                        {
                                            dgvPortFolio["SellPrice", i].Value = AppGlobal.MarketWatchStruct[i].SellPrice = AppGlobal.MarketWatchStruct[i].SellPrice + (Math.Ceiling(AppGlobal.MarketWatchStruct[i].SellPrice * bVAT / 100));
                                        }
                                    }
                                    else
                                    {
                                        // A zero best price shows as 0, with no reference or VAT
                                        // added, so an empty side of the book does not show a
                                        // made-up price.
                                        dgvPortFolio["SellPrice", i].Value = AppGlobal.MarketWatchStruct[i].SellPrice = (decimal)MarketPicture.Best5Sell[0].OrderPrice / MarketPicture.Divisor;
                                    }
                                }
                                if (dgvPortFolio.Columns.Contains("BuyPrice"))
                                {
                                    if (MarketPicture.Best5Buy[0].OrderPrice != 0)
                                    {
                                        // The buy side works the same way but adds the buy
                                        // reference, so both references affect displayed prices
                                        // through VAT.
                                        dgvPortFolio["BuyPrice", i].Value = AppGlobal.MarketWatchStruct[i].BuyPrice = (decimal)MarketPicture.Best5Buy[0].OrderPrice / MarketPicture.Divisor + bPriceRef;
                                        if (bVAT != 0)
                                        {
                                            dgvPortFolio["BuyPrice", i].Value = AppGlobal.MarketWatchStruct[i].BuyPrice = AppGlobal.MarketWatchStruct[i].BuyPrice + (Math.Ceiling(AppGlobal.MarketWatchStruct[i].BuyPrice * bVAT / 100));
                                        }
                                    }
                                    else
                                    {
                                        dgvPortFolio["BuyPrice", i].Value = AppGlobal.MarketWatchStruct[i].BuyPrice = (decimal)MarketPicture.Best5Buy[0].OrderPrice / MarketPicture.Divisor;
                                    }
                                }

                                if (dgvPortFolio.Columns.Contains("LTP"))
                                {
                                    if (MarketPicture.LastTradedPrice != 0)
                                    {
                                        // The last traded price gets the mean of both references.
                                        // For example, 150000 / 100 = 1500, plus (2 + 3) / 2 =
                                        // 2.5, gives 1502.5 before any VAT.
                                        dgvPortFolio["LTP", i].Value = AppGlobal.MarketWatchStruct[i].LTP = (decimal)MarketPicture.LastTradedPrice / MarketPicture.Divisor + (bPriceRef + sPriceRef) / 2;
                                        if (bVAT != 0)
                                        {
                                            dgvPortFolio["LTP", i].Value = AppGlobal.MarketWatchStruct[i].LTP = AppGlobal.MarketWatchStruct[i].LTP + (Math.Ceiling(AppGlobal.MarketWatchStruct[i].LTP * bVAT / 100));
                                        }
                                    }
                                    else
                                    {
                                        dgvPortFolio["LTP", i].Value = AppGlobal.MarketWatchStruct[i].LTP = (decimal)MarketPicture.LastTradedPrice / MarketPicture.Divisor;
                                    }
                                }

                                //-------We have ignore VAT for High/Low Price-------//
                                if (dgvPortFolio.Columns.Contains("TradeHigh"))
                                {
                                    // The day's high takes the sell reference and the day's low
                                    // takes the buy reference, with no VAT.
                                    dgvPortFolio["TradeHigh", i].Value = AppGlobal.MarketWatchStruct[i].TradeHigh = (decimal)MarketPicture.HighPrice / MarketPicture.Divisor + sPriceRef;
                                }

                                if(dgvPortFolio.Columns.Contains("TradeLow"))
                                {
                                    dgvPortFolio["TradeLow", i].Value = AppGlobal.MarketWatchStruct[i].TradeLow = (decimal)MarketPicture.LowPrice / MarketPicture.Divisor + bPriceRef;
                                }

                                if (dgvPortFolio.Columns.Contains("BuyQty"))
                                {
                                    // Quantities are copied from the top depth level as they
                                    // arrive, with no divisor.
                                    dgvPortFolio["BuyQty", i].Value = AppGlobal.MarketWatchStruct[i].BuyQty = MarketPicture.Best5Buy[0].Quantity;
                                }

                                if (dgvPortFolio.Columns.Contains("SellQty"))
                                {
                                    dgvPortFolio["SellQty", i].Value = AppGlobal.MarketWatchStruct[i].SellQty = MarketPicture.Best5Sell[0].Quantity;
                                }

                                if(dgvPortFolio.Columns.Contains("LTQ"))
                                {
                                    dgvPortFolio["LTQ", i].Value = AppGlobal.MarketWatchStruct[i].LTQ = MarketPicture.LastTradedQuantity;
                                }

                                if (dgvPortFolio.Columns.Contains("HighPrice"))
                                {
                                    dgvPortFolio["HighPrice", i].Value = AppGlobal.MarketWatchStruct[i].HighPrice = (decimal)MarketPicture.HighPrice / MarketPicture.Divisor + sPriceRef;
                                }
                                if (dgvPortFolio.Columns.Contains("LowPrice"))
                                {
                                    dgvPortFolio["LowPrice", i].Value = AppGlobal.MarketWatchStruct[i].LowPrice = (decimal)MarketPicture.LowPrice / MarketPicture.Divisor + bPriceRef;
                                }
                                #endregion

                                #region "Set Value to Best Five Buy/Sell arrays of MarketWatch Structure for All Exchange & Contract"

                                // The depth levels stay in raw integer units. The reference is
                                // scaled by the divisor and converted with Convert.ToInt32 (2 at
                                // divisor 100 adds 200). VAT is then rounded up in raw units:
                                // 150200 with VAT 1 gains Ceiling(1502) = 1502, or 15.02, while
                                // the top BuyPrice of 1502 gains Ceiling(15.02) = 16.
                                for (int iCounter = 0; iCounter < MarketPicture.Best5Buy.Length; iCounter++)
                                {
                                    if (MarketPicture.Best5Buy[iCounter].OrderPrice != 0)
                                    {
                                        if (bPriceRef != 0)
                                            MarketPicture.Best5Buy[iCounter].OrderPrice = MarketPicture.Best5Buy[iCounter].OrderPrice + Convert.ToInt32(bPriceRef * MarketPicture.Divisor);
                                        if (bVAT != 0)
                                            MarketPicture.Best5Buy[iCounter].OrderPrice = MarketPicture.Best5Buy[iCounter].OrderPrice + (int)Math.Ceiling((decimal)MarketPicture.Best5Buy[iCounter].OrderPrice * bVAT / 100);
                                    }
                                }
                                // The adjusted buy levels are stored on the entry; order entry and
                                // other readers of MarketWatchStruct see prices that already
                                // include the reference and VAT.
                                AppGlobal.MarketWatchStruct[i].BuyBestFive = MarketPicture.Best5Buy;
                                for (int iCounter = 0; iCounter < MarketPicture.Best5Sell.Length; iCounter++)
                                {
                                    if (MarketPicture.Best5Sell[iCounter].OrderPrice != 0)
                                    {
                                        if (sPriceRef != 0)
                                            MarketPicture.Best5Sell[iCounter].OrderPrice = MarketPicture.Best5Sell[iCounter].OrderPrice + Convert.ToInt32(sPriceRef * MarketPicture.Divisor);
                                        if (bVAT != 0)
                                            MarketPicture.Best5Sell[iCounter].OrderPrice = MarketPicture.Best5Sell[iCounter].OrderPrice + (int)Math.Ceiling((decimal)MarketPicture.Best5Sell[iCounter].OrderPrice * bVAT / 100);
                                    }
                                }
                                AppGlobal.MarketWatchStruct[i].SellBestFive = MarketPicture.Best5Sell;
                                #endregion

                                //---------------------------------Buy/Sell Price Color Set-------------

                                if (dgvPortFolio.Columns.Contains("BuyPrice"))
                                {
                                    // Cells are invalidated only when their colouring preference
                                    // is on. Painting runs later on this UI thread, after the tags
                                    // below have been set.
                                    if ((AppGlobal.PS != null) && AppGlobal.PS.BuyPriceColor) dgvPortFolio.InvalidateCell(dgvPortFolio.Rows[i].Cells["BuyPrice"].ColumnIndex, i);
                                }
                                if (dgvPortFolio.Columns.Contains("SellPrice"))
                                {
                                    if ((AppGlobal.PS != null) && AppGlobal.PS.SellPriceColor) dgvPortFolio.InvalidateCell(dgvPortFolio.Rows[i].Cells["SellPrice"].ColumnIndex, i);
                                }
                                if (dgvPortFolio.Columns.Contains("LTP"))
                                {
                                    if ((AppGlobal.PS != null) && AppGlobal.PS.LTPColor)dgvPortFolio.InvalidateCell(dgvPortFolio.Rows[i].Cells["LTP"].ColumnIndex, i);

                                }
                                if (dgvPortFolio.Columns.Contains("Trend"))
                                {
                                    dgvPortFolio.InvalidateCell(dgvPortFolio.Rows[i].Cells["Trend"].ColumnIndex, i);
                                }

                                if (dgvPortFolio.Columns.Contains("SellQty"))
                                {
                                    dgvPortFolio.InvalidateCell(dgvPortFolio.Rows[i].Cells["SellQty"].ColumnIndex, i);

                                }

                                // The sell price is tagged first, then the buy price together with
                                // SellQty. LTP is not tagged from here.
                                ChangeGridCellColor(false, i, true, false, 0);
                                ChangeGridCellColor(true, i, true, false, 1);
                                // The current values become the baseline the next packet is
                                // compared against. This must come after the tagging calls, or
                                // every cell would compare equal and get "defaultStyle".
                                AppGlobal.MarketWatchStruct[i].OldBuyPrice = AppGlobal.MarketWatchStruct[i].BuyPrice;
                                AppGlobal.MarketWatchStruct[i].OldSellPrice = AppGlobal.MarketWatchStruct[i].SellPrice;
                                AppGlobal.MarketWatchStruct[i].OldSQty = AppGlobal.MarketWatchStruct[i].SellQty;
                                AppGlobal.MarketWatchStruct[i].OldLTP = AppGlobal.MarketWatchStruct[i].LTP;
                                AppGlobal.MarketWatchStruct[i].OldBQty = AppGlobal.MarketWatchStruct[i].BuyQty;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        #endregion

        #endregion
    }
}
