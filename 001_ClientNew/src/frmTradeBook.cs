namespace Client_New
{
    using ClientInterface.CTSCommon;
    using TalvaVia.RalrevanGrid;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;
    using AppGlobal = Client_New.AppClass.AppGlobal;

    /// <summary>
    /// Trade book grid bound to CTSClient.DtTradeBook, with buy and sell value and quantity totals
    /// in the status strip. On load it can narrow to the instrument selected in market watch or the
    /// order selected in the order book.
    /// </summary>
    public class frmTradeBook : DockContent
    {
        private FontDialog fdScript;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel tlsb_BuyTrade;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel tlsl_SellTrade;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel tlsl_BuyTradeQty;
        private ToolStripStatusLabel toolStripStatusLabel6;
        private ToolStripStatusLabel tlsl_SellTradeQty;
        public RalrevanDataGridView dgvTradeBook;
        private IContainer components = null;
        /// <summary>
        /// RowFilter text built by TradeBook_Load and ApplyFilter; empty means this form adds no
        /// filter of its own.
        /// </summary>
        private string _filter = string.Empty;

        public frmTradeBook()
        {
            this.InitializeComponent();
            base.FormClosed += new FormClosedEventHandler(this.TradeBook_FormClosed);
            base.Load += new EventHandler(this.TradeBook_Load);
            base.KeyDown += new KeyEventHandler(this.frmTradeBook_KeyDown);
            this.dgvTradeBook.KeyDown += new KeyEventHandler(this.dgvTradeBook_KeyDown);
            this.dgvTradeBook.MouseClick += new MouseEventHandler(this.dgvTradeBook_MouseClick);
            this.dgvTradeBook.DataError += new DataGridViewDataErrorEventHandler(this.dgvTradeBook_DataError);
            this.dgvTradeBook.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvTradeBook_RowsAdded);
            this.dgvTradeBook.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.dgvTradeBook_RowsRemoved);
            // Static event: it holds this form until TradeBook_FormClosed removes the handler.
            AppClass.TradeTableMethods.OnTradeCount += new AppClass.TradeTableMethods.TradeCount(this.TradeTableMethods_OnTradeCount);
        }

        /// <summary>
        /// Matches TradeTableMethods.TradeCount so the handler can marshal itself onto the UI
        /// thread.
        /// </summary>
        private delegate void dlTradeTableMethods_OnTradeCount(int BuyTrade, int SellTrade, int BuyTradeQty, int SellTradeOty);

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// An attached handler, even an empty one, suppresses the grid's default error dialog.
        /// </summary>
        private void dgvTradeBook_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvTradeBook_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Apps) && (this.dgvTradeBook.CurrentCell != null))
            {
                int columnIndex = this.dgvTradeBook.CurrentCell.ColumnIndex;
                int index = this.dgvTradeBook.CurrentCell.RowIndex;
                if (((columnIndex >= 0) && (index >= 0)) && (index >= 0))
                {
                    Point location = this.dgvTradeBook.GetCellDisplayRectangle(columnIndex, index, true).Location;
                    location.Offset(this.dgvTradeBook.GetCellDisplayRectangle(columnIndex, index, true).Width + base.Left + 10, 120 + base.Top);
                }
            }
            if ((e.KeyCode == Keys.F8))
            {
            }
        }

        private void dgvTradeBook_MouseClick(object sender, MouseEventArgs e)
        {
            if ((e.Button != MouseButtons.Right))
            {
                return;
            }
            DataGridView.HitTestInfo info = this.dgvTradeBook.HitTest(e.X, e.Y);
            // ColumnIndex > 0 leaves out the header row, the row headers and the first column.
            if (((info.ColumnIndex > 0) && (info.RowIndex >= 0)))
            {
                // Setting CurrentCell in full-row mode reselects to that row, so this only runs
                // with a single row selected and never drops a multi-row selection.
                if ((this.dgvTradeBook.SelectedRows.Count == 1))
                {
                    this.dgvTradeBook.CurrentCell = this.dgvTradeBook.Rows[info.RowIndex].Cells[info.ColumnIndex];
                }
            }
        }

        private void dgvTradeBook_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Each add or remove rescans every grid row, so the totals stay current at the cost of
            // a full pass per change.
            this.AssignCounter();
        }

        private void dgvTradeBook_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            this.AssignCounter();
        }

        private void AssignCounter()
        {
            // Invoke is synchronous: the calling thread waits until the UI thread has recounted.
            if (this.InvokeRequired)
            {
                base.Invoke(new MethodInvoker(() =>
                {
                    this.AssignCounter();
                }));
            }
            else
            {
                try
                {
                    // Totals come from grid rows, so only rows the current RowFilter shows are
                    // counted. Value is quantity × price × PriceDivisor, e.g. 10 × 101.50 × 1 =
                    // 1015.00. A DBNull side, quantity or price throws, and all four labels keep
                    // their previous text. Int sums are checked, so an overflow also lands in the
                    // catch.
                    int buyQty = this.dgvTradeBook.Rows.Cast<DataGridViewRow>().Where(r => (((CTSEnums.BuySell)r.Cells["BuyorSell"].Value) == CTSEnums.BuySell.Buy)).Sum(r => Convert.ToInt32(r.Cells["QtyTraded"].Value));
                    decimal buyValue = this.dgvTradeBook.Rows.Cast<DataGridViewRow>().Where(r => (((CTSEnums.BuySell)r.Cells["BuyorSell"].Value) == CTSEnums.BuySell.Buy)).Sum(r => Convert.ToInt32(r.Cells["QtyTraded"].Value) * Convert.ToDecimal(r.Cells["TradePrice"].Value) * Convert.ToInt32(r.Cells["PriceDivisor"].Value));
                    int sellQty = this.dgvTradeBook.Rows.Cast<DataGridViewRow>().Where(r => (((CTSEnums.BuySell)r.Cells["BuyorSell"].Value) == CTSEnums.BuySell.Sell)).Sum(r => Convert.ToInt32(r.Cells["QtyTraded"].Value));
                    decimal sellValue = this.dgvTradeBook.Rows.Cast<DataGridViewRow>().Where(r => (((CTSEnums.BuySell)r.Cells["BuyorSell"].Value) == CTSEnums.BuySell.Sell)).Sum(r => Convert.ToInt32(r.Cells["QtyTraded"].Value) * Convert.ToDecimal(r.Cells["TradePrice"].Value) * Convert.ToInt32(r.Cells["PriceDivisor"].Value));
                    // Values use F2 with no group separator while quantities use N0, e.g.
                    // "1015.00" beside "1,015".
                    this.tlsb_BuyTrade.Text = buyValue.ToString("F2");
                    this.tlsl_BuyTradeQty.Text = buyQty.ToString("N0");
                    this.tlsl_SellTrade.Text = sellValue.ToString("F2");
                    this.tlsl_SellTradeQty.Text = sellQty.ToString("N0");
                }
                catch (Exception exception)
                {
                    AppClass.LogWriter.WriteErrorLog(exception.Message + Environment.NewLine + "Source :" + exception.Source + Environment.NewLine + Environment.NewLine + exception.TargetSite + Environment.NewLine + "     " + exception.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
                }
            }
        }

        /// <summary>
        /// removeFilter true shows every trade. Otherwise it filters to the instrument selected in
        /// market watch; with no usable selection, _filter stays empty, so the view ends unfiltered
        /// and the title keeps its previous text.
        /// </summary>
        public void ApplyFilter(bool removeFilter)
        {
            try
            {
                this._filter = string.Empty;
                if (removeFilter)
                {
                    this._filter = string.Empty;
                    this.Text = "TradeBook : All Trades";
                }
                else
                {
                    string str;
                    if ((((AppGlobal.frmMarketWatch != null) && (AppGlobal.frmMarketWatch.dgvPortFolio.Rows.Count > 0)) && (AppGlobal.frmMarketWatch.dgvPortFolio.SelectedRows.Count > 0)) && ((AppGlobal.MarketWatchStruct != null) && (AppGlobal.MarketWatchStruct.Length > 0)))
                    {
                        // The selected row's position indexes MarketWatchStruct, so the grid and
                        // the array must keep the same order. An index past the array throws
                        // before RowFilter is touched.
                        int index = AppGlobal.frmMarketWatch.dgvPortFolio.SelectedRows[0].Index;
                        if (!string.IsNullOrEmpty(AppGlobal.MarketWatchStruct[index].Exchange) && (AppGlobal.MarketWatchStruct[index].TokenNo != 0))
                        {
                            // Gives e.g. " (TokenNo='12345'  AND ExchangeId='1' )": the exchange
                            // name is parsed to CTSEnums.ExchangeId and written as its integer,
                            // and DataView converts the quoted numbers to the column types.
                            this._filter = " (TokenNo='" + Convert.ToInt32(AppGlobal.MarketWatchStruct[index].TokenNo) + "'  AND ExchangeId='" + Convert.ToInt32(CTSEnums.StringToEnum<CTSEnums.ExchangeId>(Convert.ToString(AppGlobal.MarketWatchStruct[index].Exchange))) + "' )";
                            str = string.Empty;
                            // DateTime.MinValue marks no expiry, and the title then leaves out the
                            // date part.
                            if ((AppGlobal.MarketWatchStruct[index].ExpiryDate != DateTime.MinValue))
                            {
                                str = Convert.ToDateTime(AppGlobal.MarketWatchStruct[index].ExpiryDate).ToString("ddMMMyyyy");
                            }
                            this.Text = "TradeBook : " + AppGlobal.MarketWatchStruct[index].Exchange + " " + AppGlobal.MarketWatchStruct[index].Symbol.ToString();
                            if (!string.IsNullOrEmpty(str))
                            {
                                this.Text = this.Text + " : " + str;
                            }
                        }
                    }
                }
                // Setting RowFilter raises ListChanged on the view, which DtTradeBook_ListChanged
                // turns into a recount.
                AppGlobal.CTSClient.DtTradeBook.DefaultView.RowFilter = this._filter;
            }
            catch (Exception exception)
            {
                AppClass.LogWriter.WriteErrorLog(exception.Message + Environment.NewLine + "Source :" + exception.Source + "     " + exception.TargetSite + Environment.NewLine + "     " + exception.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        private void frmTradeBook_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Escape) && (AppGlobal.frmMarketWatch != null))
            {
                AppGlobal.frmMarketWatch.Activate();
            }
        }

        /// <summary>
        /// The grid is added before the status strip, so its Fill is laid out last and stops at the
        /// strip's top edge. Each status pair is a caption label followed by a value label that
        /// starts at "0".
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            this.fdScript = new FontDialog();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel4 = new ToolStripStatusLabel();
            this.tlsb_BuyTrade = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.tlsl_SellTrade = new ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.tlsl_BuyTradeQty = new ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new ToolStripStatusLabel();
            this.tlsl_SellTradeQty = new ToolStripStatusLabel();
            this.dgvTradeBook = new RalrevanDataGridView();
            this.statusStrip1.SuspendLayout();
            ((ISupportInitialize) this.dgvTradeBook).BeginInit();
            base.SuspendLayout();
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel4, this.tlsb_BuyTrade, this.toolStripStatusLabel2, this.tlsl_SellTrade, this.toolStripStatusLabel1, this.tlsl_BuyTradeQty, this.toolStripStatusLabel6, this.tlsl_SellTradeQty });
            this.statusStrip1.Location = new Point(0, 257);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new Padding(1, 0, 16, 0);
            this.statusStrip1.Size = new Size(868, 24);
            this.statusStrip1.TabIndex = 15;
            this.statusStrip1.Text = "statusStrip1";
            this.toolStripStatusLabel4.BorderSides = ToolStripStatusLabelBorderSides.Left | ToolStripStatusLabelBorderSides.Top | ToolStripStatusLabelBorderSides.Bottom;
            this.toolStripStatusLabel4.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.toolStripStatusLabel4.Margin = new Padding(5, 3, -1, 2);
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new Size(78, 19);
            this.toolStripStatusLabel4.Text = "Buy Trade :";
            this.tlsb_BuyTrade.BorderSides = ToolStripStatusLabelBorderSides.Right | ToolStripStatusLabelBorderSides.Top | ToolStripStatusLabelBorderSides.Bottom;
            this.tlsb_BuyTrade.Name = "tlsb_BuyTrade";
            this.tlsb_BuyTrade.Size = new Size(17, 19);
            this.tlsb_BuyTrade.Text = "0";
            this.toolStripStatusLabel2.BorderSides = ToolStripStatusLabelBorderSides.Left | ToolStripStatusLabelBorderSides.Top | ToolStripStatusLabelBorderSides.Bottom;
            this.toolStripStatusLabel2.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.toolStripStatusLabel2.Margin = new Padding(5, 3, -1, 2);
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(77, 19);
            this.toolStripStatusLabel2.Text = "Sell Trade :";
            this.tlsl_SellTrade.BorderSides = ToolStripStatusLabelBorderSides.Right | ToolStripStatusLabelBorderSides.Top | ToolStripStatusLabelBorderSides.Bottom;
            this.tlsl_SellTrade.Name = "tlsl_SellTrade";
            this.tlsl_SellTrade.Size = new Size(17, 19);
            this.tlsl_SellTrade.Text = "0";
            this.toolStripStatusLabel1.BorderSides = ToolStripStatusLabelBorderSides.Left | ToolStripStatusLabelBorderSides.Top | ToolStripStatusLabelBorderSides.Bottom;
            this.toolStripStatusLabel1.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.toolStripStatusLabel1.Margin = new Padding(5, 3, -1, 2);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(102, 19);
            this.toolStripStatusLabel1.Text = "Buy Trade Qty :";
            this.tlsl_BuyTradeQty.BorderSides = ToolStripStatusLabelBorderSides.Right | ToolStripStatusLabelBorderSides.Top | ToolStripStatusLabelBorderSides.Bottom;
            this.tlsl_BuyTradeQty.Name = "tlsl_BuyTradeQty";
            this.tlsl_BuyTradeQty.Size = new Size(17, 19);
            this.tlsl_BuyTradeQty.Text = "0";
            this.toolStripStatusLabel6.BorderSides = ToolStripStatusLabelBorderSides.Left | ToolStripStatusLabelBorderSides.Top | ToolStripStatusLabelBorderSides.Bottom;
            this.toolStripStatusLabel6.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.toolStripStatusLabel6.Margin = new Padding(5, 3, -1, 2);
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new Size(101, 19);
            this.toolStripStatusLabel6.Text = "Sell Trade Qty :";
            this.tlsl_SellTradeQty.BorderSides = ToolStripStatusLabelBorderSides.Right | ToolStripStatusLabelBorderSides.Top | ToolStripStatusLabelBorderSides.Bottom;
            this.tlsl_SellTradeQty.Name = "tlsl_SellTradeQty";
            this.tlsl_SellTradeQty.Size = new Size(17, 19);
            this.tlsl_SellTradeQty.Text = "0";
            this.dgvTradeBook.AllowUserToAddRows = false;
            this.dgvTradeBook.AllowUserToDeleteRows = false;
            this.dgvTradeBook.AllowUserToOrderColumns = true;
            this.dgvTradeBook.AllowUserToResizeRows = false;
            this.dgvTradeBook.BackgroundColor = Color.White;
            this.dgvTradeBook.BindSource = null;
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = SystemColors.Control;
            style.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style.ForeColor = SystemColors.WindowText;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.HighlightText;
            style.WrapMode = DataGridViewTriState.True;
            this.dgvTradeBook.ColumnHeadersDefaultCellStyle = style;
            this.dgvTradeBook.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style2.BackColor = SystemColors.Window;
            style2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style2.ForeColor = SystemColors.ControlText;
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.False;
            this.dgvTradeBook.DefaultCellStyle = style2;
            this.dgvTradeBook.Dock = DockStyle.Fill;
            this.dgvTradeBook.EnableHeadersVisualStyles = false;
            this.dgvTradeBook.GridColor = Color.Silver;
            this.dgvTradeBook.Location = new Point(0, 0);
            this.dgvTradeBook.Name = "dgvTradeBook";
            this.dgvTradeBook.ReadOnly = true;
            style3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style3.BackColor = SystemColors.Control;
            style3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style3.ForeColor = SystemColors.WindowText;
            style3.SelectionBackColor = SystemColors.Highlight;
            style3.SelectionForeColor = SystemColors.HighlightText;
            style3.WrapMode = DataGridViewTriState.True;
            this.dgvTradeBook.RowHeadersDefaultCellStyle = style3;
            this.dgvTradeBook.RowHeadersVisible = false;
            this.dgvTradeBook.RowHeadersWidth = 11;
            this.dgvTradeBook.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvTradeBook.Size = new Size(868, 257);
            this.dgvTradeBook.TabIndex = 17;
            this.dgvTradeBook.UniqueName = "";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(868, 281);
            base.Controls.Add(this.dgvTradeBook);
            base.Controls.Add(this.statusStrip1);
            this.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmTradeBook";
            this.Text = "TradeBook";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((ISupportInitialize) this.dgvTradeBook).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// DtTradeBook outlives this form, so both handlers are removed here; otherwise the table
        /// and the static event would keep calling a closed form.
        /// </summary>
        private void TradeBook_FormClosed(object sender, FormClosedEventArgs e)
        {
            AppGlobal.frmTradeBook = null;
            AppClass.TradeTableMethods.OnTradeCount -= this.TradeTableMethods_OnTradeCount;
            if (AppGlobal.CTSClient.DtTradeBook != null)
                AppGlobal.CTSClient.DtTradeBook.DefaultView.ListChanged -= this.DtTradeBook_ListChanged;
        }

        private void DtTradeBook_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Posted, so the totals are read once the grid has taken the change.
            base.BeginInvoke(new MethodInvoker(this.AssignCounter));
        }

        private void TradeBook_Load(object sender, EventArgs e)
        {
            try
            {
                this.dgvTradeBook.MultiSelect = true;
                this.dgvTradeBook.BindSource = AppGlobal.CTSClient.DtTradeBook;
                // The totals follow the rows a new filter shows.
                AppGlobal.CTSClient.DtTradeBook.DefaultView.ListChanged += this.DtTradeBook_ListChanged;
                this.dgvTradeBook.UniqueName = ClientInterface.ZALVIVEL.CTSUtils.UniqueId + "TB";
                // The casts below fail on a missing column or one that is not an auto-filter
                // column; the exception skips the rest of this Load, so no filter, formats or
                // styling are applied, and it is logged.
                this.dgvTradeBook.LoadSaveSettings();
                ((DataGridViewAutoFilterTextBoxColumn) this.dgvTradeBook.Columns["ExchangeId"]).FilteringEnabled = true;
                ((DataGridViewAutoFilterTextBoxColumn) this.dgvTradeBook.Columns["Symbol"]).FilteringEnabled = true;
                ((DataGridViewAutoFilterTextBoxColumn) this.dgvTradeBook.Columns["IntOrderNo"]).FilteringEnabled = true;
                ((DataGridViewAutoFilterTextBoxColumn) this.dgvTradeBook.Columns["ExpiryDate"]).FilteringEnabled = true;
                ((DataGridViewAutoFilterTextBoxColumn) this.dgvTradeBook.Columns["LoginId"]).FilteringEnabled = true;
                ((DataGridViewAutoFilterTextBoxColumn) this.dgvTradeBook.Columns["BookType"]).FilteringEnabled = true;
                ((DataGridViewAutoFilterTextBoxColumn) this.dgvTradeBook.Columns["BuyorSell"]).FilteringEnabled = true;
                ((DataGridViewAutoFilterTextBoxColumn) this.dgvTradeBook.Columns["ExchangeOrderNo"]).FilteringEnabled = true;
                // Unlike ApplyFilter, this applies only while market watch is the active MDI
                // child, and the instrument is appended to the existing title instead of replacing
                // it.
                if (((AppGlobal.frmMarketWatch != null) && (AppGlobal.frmMain.ActiveMdiChild == AppGlobal.frmMarketWatch)) && (((AppGlobal.frmMarketWatch.dgvPortFolio.Rows.Count > 0) && (AppGlobal.frmMarketWatch.dgvPortFolio.SelectedRows.Count > 0)) && ((AppGlobal.MarketWatchStruct != null) && (AppGlobal.MarketWatchStruct.Length > 0))))
                {
                    int index = AppGlobal.frmMarketWatch.dgvPortFolio.SelectedRows[0].Index;
                    if (!string.IsNullOrEmpty(AppGlobal.MarketWatchStruct[index].Exchange) && (AppGlobal.MarketWatchStruct[index].TokenNo != 0))
                    {
                        this._filter = " (TokenNo='" + Convert.ToInt32(AppGlobal.MarketWatchStruct[index].TokenNo) + "'  AND ExchangeId='" + Convert.ToInt32(CTSEnums.StringToEnum<CTSEnums.ExchangeId>(Convert.ToString(AppGlobal.MarketWatchStruct[index].Exchange))) + "' )";
                        string str = string.Empty;
                        if ((AppGlobal.MarketWatchStruct[index].ExpiryDate != DateTime.MinValue))
                        {
                            str = Convert.ToDateTime(AppGlobal.MarketWatchStruct[index].ExpiryDate).ToString("ddMMMyyyy");
                        }
                        this.Text = this.Text + "  " + AppGlobal.MarketWatchStruct[index].Exchange + " " + AppGlobal.MarketWatchStruct[index].Symbol.ToString();
                        if (!string.IsNullOrEmpty(str))
                        {
                            this.Text = this.Text + " : " + str;
                        }
                    }
                }
                // Built after the market-watch block, so a selected order overrides its filter and
                // title, e.g. "IntOrderNo = '42'". The order book need not be the active window.
                if ((((AppGlobal.frmOrderBook != null) && (AppGlobal.CTSClient.DtOrderBook != null)) && ((AppGlobal.CTSClient.DtOrderBook.Rows.Count > 0) && (AppGlobal.frmOrderBook.dgvOrderBook.SelectedRows.Count > 0))))
                {
                    this._filter = "IntOrderNo = '" + Convert.ToInt32(AppGlobal.frmOrderBook.dgvOrderBook.SelectedRows[0].Cells["IntOrderNo"].Value) + "'";
                    this.Text = "TradeBook : ";
                    if ((AppGlobal.frmOrderBook.dgvOrderBook.SelectedRows[0].Cells["ExchangeId"].Value != DBNull.Value))
                    {
                        this.Text = this.Text + Convert.ToString((CTSEnums.ExchangeId) Convert.ToInt32(AppGlobal.frmOrderBook.dgvOrderBook.SelectedRows[0].Cells["ExchangeId"].Value));
                    }
                    if ((AppGlobal.frmOrderBook.dgvOrderBook.SelectedRows[0].Cells["Symbol"].Value != DBNull.Value))
                    {
                        this.Text = this.Text + " " + AppGlobal.frmOrderBook.dgvOrderBook.SelectedRows[0].Cells["Symbol"].Value.ToString();
                    }
                    if ((AppGlobal.frmOrderBook.dgvOrderBook.SelectedRows[0].Cells["ExpiryDate"].Value != DBNull.Value))
                    {
                        this.Text = this.Text + " : " + Convert.ToDateTime(AppGlobal.frmOrderBook.dgvOrderBook.SelectedRows[0].Cells["ExpiryDate"].Value).ToString("ddMMMyyyy");
                    }
                    if ((AppGlobal.frmOrderBook.dgvOrderBook.SelectedRows[0].Cells["ExchangeOrderNo"].Value != DBNull.Value))
                    {
                        this.Text = this.Text + "Order No : " + AppGlobal.frmOrderBook.dgvOrderBook.SelectedRows[0].Cells["ExchangeOrderNo"].Value.ToString();
                    }
                }
                // An empty filter leaves the view's current RowFilter as it is; the view is shared
                // through CTSClient.DtTradeBook.
                if (!string.IsNullOrEmpty(this._filter))
                {
                    AppGlobal.CTSClient.DtTradeBook.DefaultView.RowFilter = this._filter;
                }
                if (this.dgvTradeBook.Columns.Contains("TradePrice"))
                {
                    this.dgvTradeBook.Columns["TradePrice"].DefaultCellStyle.Format = "N2";
                }
                if (this.dgvTradeBook.Columns.Contains("Price"))
                {
                    this.dgvTradeBook.Columns["Price"].DefaultCellStyle.Format = "N2";
                }
                if (this.dgvTradeBook.Columns.Contains("TriggerPrice"))
                {
                    this.dgvTradeBook.Columns["TriggerPrice"].DefaultCellStyle.Format = "N2";
                }
                if (this.dgvTradeBook.Columns.Contains("ExpiryDate"))
                {
                    this.dgvTradeBook.Columns["ExpiryDate"].DefaultCellStyle.Format = "ddMMMyyyy";
                }
                if (this.dgvTradeBook.Columns.Contains("TradeTime"))
                {
                    // hh with tt gives 12-hour time, with milliseconds.
                    this.dgvTradeBook.Columns["TradeTime"].DefaultCellStyle.Format = "dd/MM/yyyy hh:mm:ss.fff tt";
                }
                if (this.dgvTradeBook.Columns.Contains("GtdTime"))
                {
                    this.dgvTradeBook.Columns["GtdTime"].DefaultCellStyle.Format = "dd/MM/yyyy hh:mm:ss.fff tt";
                }
                // The token filter only applies when no order or instrument filter was built above.
                if (string.IsNullOrEmpty(this._filter) && ((AppGlobal.frmMarketWatch != null) && (AppGlobal.frmMarketWatch.dgvPortFolio.Rows.Count > 0)) && (AppGlobal.frmMarketWatch.dgvPortFolio.SelectedRows.Count > 0))
                {
                    this._filter = string.Empty;
                    // Filters on token alone, unquoted, e.g. "TokenNo= 12345", indexing
                    // MarketWatchStruct by the selected row as above; an out-of-range index or a
                    // null array throws into the catch.
                    this._filter = "TokenNo= " + Convert.ToString(AppGlobal.MarketWatchStruct[AppGlobal.frmMarketWatch.dgvPortFolio.SelectedRows[0].Index].TokenNo);
                    if (!string.IsNullOrEmpty(this._filter))
                    {
                        AppGlobal.CTSClient.DtTradeBook.DefaultView.RowFilter = this._filter;
                    }
                }
                AppClass.TradeTableMethods.TradeCounter();
                AppGlobal.PrefSettings.FormStyle(AppGlobal.frmTradeBook, AppGlobal.PrefSettings);
            }
            catch (Exception exception)
            {
                AppClass.LogWriter.WriteErrorLog(exception.Message + Environment.NewLine + "Source :" + exception.Source + Environment.NewLine + Environment.NewLine + exception.TargetSite + Environment.NewLine + "     " + exception.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// The counts passed in are not used; the grid is recounted instead, so the totals reflect
        /// only the visible rows.
        /// </summary>
        private void TradeTableMethods_OnTradeCount(int BuyTrade, int SellTrade, int BuyTradeQty, int SellTradeOty)
        {
            // Invoke blocks the raising thread until the UI thread has recounted.
            if (this.InvokeRequired)
            {
                dlTradeTableMethods_OnTradeCount method = new dlTradeTableMethods_OnTradeCount(this.TradeTableMethods_OnTradeCount);
                base.Invoke(method, new object[] { BuyTrade, SellTrade, BuyTradeQty, SellTradeOty });
            }
            else
            {
                this.AssignCounter();
            }
        }
    }
}
