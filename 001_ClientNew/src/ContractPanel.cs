/*
 * Picks one contract through a cascade of combo boxes. Choosing an exchange loads that exchange's
 * table from AppGlobal.CTSClient.DsContract into a DataView. Each later choice (instrument,
 * symbol, expiry, series, strike, or token for NSECM and BSE) rewrites the view's RowFilter and
 * fills the next combo with the distinct values of the next column. The layout code shows only the
 * combos that matter for the current exchange and instrument, and moves the others to the
 * right-hand columns hidden. When a choice is complete, ChangeData copies the filtered rows into
 * dtGetData and raises onComboChange. Every filter is built from the text of the earlier combos,
 * so cmbExchange must be chosen first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ClientInterface.CTSCommon;
using WeifenLuo.WinFormsUI.Docking;
using System.Linq;
using Client_New.AppClass;
using System.Resources;

namespace Client_New
{
    /// <summary>
    /// A single-row layout of seven combos and an Add button. The state shared between the handlers
    /// is the DataView, dtGetData and the bFirstCM gate.
    /// </summary>
    public class ContractPanel : UserControl
    {
        /// <summary>
        /// Has no arguments. A listener reads the result from dtGetData after the event fires.
        /// </summary>
        public delegate void ComboChange();
        /// <summary>
        /// Raised only by ChangeData, right after dtGetData has been replaced. Because of that
        /// order, a listener never sees rows from the previous selection.
        /// </summary>
        public event ComboChange onComboChange;
        /// <summary>
        /// Views the table of the currently selected exchange. It is null until an exchange with a
        /// non-empty table is chosen, which is why every handler checks for null. Each handler
        /// overwrites RowFilter completely, so the rows it exposes always match the last filter
        /// that was written.
        /// </summary>
        private DataView _dvcontractFilter;
        /// <summary>
        /// A separate copy made by DataView.ToTable, so later RowFilter changes do not alter it. It
        /// holds all columns of every matching row, which can be zero, one or many rows.
        /// </summary>
        public DataTable dtGetData;
        /// <summary>
        /// Every exchange load sets both flags to true. The NSECM load clears bFirstCM only after
        /// its combos are bound, so the NSECM token and symbol handlers ignore the binding and
        /// react only to later selections.
        /// </summary>
        bool bFirstCM = true; bool bFirstBse = true;
        /// <summary>
        /// The handlers are attached after InitializeComponent because the combos do not exist
        /// until that call has run.
        /// </summary>
        public ContractPanel()
        {
            InitializeComponent();
            cmbExchange.SelectedIndexChanged += new EventHandler(cmbExchange_SelectedIndexChanged);
            cmbExpiry.SelectedIndexChanged += new EventHandler(cmbExpiry_SelectedIndexChanged);
            cmbInstrument.SelectedIndexChanged += new EventHandler(cmbInstrument_SelectedIndexChanged);
            cmbOption.SelectedIndexChanged += new EventHandler(cmbOption_SelectedIndexChanged);
            cmbStrikePrice.SelectedIndexChanged += new EventHandler(cmbStrikePrice_SelectedIndexChanged);
            cmbSymbol.SelectedIndexChanged += new EventHandler(cmbSymbol_SelectedIndexChanged);
            cmbToken.SelectedIndexChanged += new EventHandler(cmbToken_SelectedIndexChanged);
            // Format changes only what the expiry combo displays. SelectedValue keeps the raw
            // ExpiryDate, and the filters use that raw value.
            cmbExpiry.Format += new ListControlConvertEventHandler(cmbExpiry_Format);
        }

        /// <summary>
        /// Doubles each single quote so that a value can sit inside a quoted RowFilter literal. For
        /// example, A'B becomes A''B and the filter reads Symbol='A''B'. A null input returns null,
        /// and concatenation then adds nothing between the quotes.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Called at the end of each branch once the selection identifies the wanted rows. If
        /// _dvcontractFilter is null, ToTable throws. The exception is logged, dtGetData is not
        /// replaced and listeners are not told.
        /// </summary>
        public void ChangeData()
        {
            try
            {
                // ToTable() without arguments copies every column of the rows that currently pass
                // RowFilter.
                dtGetData = _dvcontractFilter.ToTable();

                // The null check covers the case where nothing has subscribed yet, which would
                // otherwise throw before any host attaches.
                if (onComboChange != null) onComboChange();
            }
            catch (Exception e)
            {
                // Writes the message, source, failing method and stack trace, followed by a
                // separator line. Every catch in this class logs in this same format and then
                // swallows the exception.
                AppClass.LogWriter.WriteErrorLog(e.Message + Environment.NewLine + "Source :" + e.Source + "     " + e.TargetSite + Environment.NewLine + "     " +

                                                  e.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// Moves a control into column Pos of the single-row table and shows it. The table has
        /// eight columns (0 to 7). A Pos outside that range makes SetColumn throw, and the
        /// exception is logged here.
        /// </summary>
        internal static void SetPosition(ComboBox cmb, int Pos, TableLayoutPanel tbpnlContract)
        {
            try
            {
                tbpnlContract.SetColumn(cmb, Pos);
                cmb.Visible = true;
            }
            catch (Exception e)
            {
                AppClass.LogWriter.WriteErrorLog(e.Message + Environment.NewLine + "Source :" + e.Source + "     " + e.TargetSite + Environment.NewLine + "     " +

                                                  e.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// Used for combos that do not apply. They are moved to the tail columns (ColumnCount - 1 =
        /// 7, then 6, 5, 4), which keeps them out of columns 1 to 6 where the visible combos go.
        /// </summary>
        internal static void SetPositionAndHide(ComboBox cmb, int Pos, TableLayoutPanel tbpnlContract)
        {
            try
            {
                tbpnlContract.SetColumn(cmb, Pos);
                cmb.Visible = false;
            }
            catch (Exception e)
            {
                AppClass.LogWriter.WriteErrorLog(e.Message + Environment.NewLine + "Source :" + e.Source + "     " + e.TargetSite + Environment.NewLine + "     " +

                                                  e.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// Moves the Add button but leaves its visibility alone, so the button stays visible in
        /// every layout.
        /// </summary>
        internal static void SetButtonPosition(Button btn, int Pos, TableLayoutPanel tbpnlContract)
        {
            try
            {
                tbpnlContract.SetColumn(btn, Pos);
            }
            catch (Exception e)
            {
                AppClass.LogWriter.WriteErrorLog(e.Message + Environment.NewLine + "Source :" + e.Source + "     " + e.TargetSite + Environment.NewLine + "     " +

                                                  e.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        #region Combo Event
        /// <summary>
        /// Rebuilds the whole cascade for the newly chosen exchange. The exchanges fall into five
        /// groups, and each group binds its first combo and sets its own column layout.
        /// </summary>
        private void cmbExchange_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                // Unbinding every downstream combo first means no list from the previous exchange
                // survives. The handlers that unbinding may raise see empty text and return at
                // their guards.
                cmbInstrument.DataSource = null; cmbSymbol.DataSource = null; cmbExpiry.DataSource = null; cmbOption.DataSource = null; cmbStrikePrice.DataSource = null; cmbToken.DataSource = null;
                // The DataRowView check skips the text a bound item can show before its
                // DisplayMember takes effect. Without it, that text would be used as a filter
                // value.
                if (!String.IsNullOrEmpty(cmbExchange.Text) && !cmbExchange.Text.Contains("System.Data.DataRowView"))
                {
                    // Re-enables the series combo for every exchange. Only the NSECM branch
                    // disables it again.
                    cmbOption.Enabled = true;                  
                    // Commodity exchanges: instrument, symbol and expiry go in columns 1 to 3 and
                    // Add goes in column 4. Series, strike and token are hidden in columns 7, 6
                    // and 5. If the table is missing or empty, nothing is rebound and no event is
                    // raised.
                    if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NCDEX) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NMCE) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.ICEX) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.MCX))
                    {
                        if (AppGlobal.CTSClient.DsContract.Tables[cmbExchange.Text.Trim()] != null && AppGlobal.CTSClient.DsContract.Tables[cmbExchange.Text.Trim()].Rows.Count > 0)
                        {
                            // A fresh view with no RowFilter, so the instrument list is built from
                            // the whole exchange table.
                            _dvcontractFilter = new DataView(AppGlobal.CTSClient.DsContract.Tables[cmbExchange.Text.Trim()]);
                            cmbInstrument.DataSource = null;
                            // DisplayMember and ValueMember are set before DataSource so that
                            // items show their column value from the start. ToTable(true,
                            // "InstrumentName") yields one row per distinct instrument name.
                            cmbInstrument.DisplayMember = "InstrumentName";
                            cmbInstrument.ValueMember = "InstrumentName";
                            // Binding selects the first instrument. That raises the instrument
                            // handler, which fills symbols, and the symbol handler then fills
                            // expiries. ChangeData below therefore publishes whatever filter that
                            // cascade leaves behind.
                            cmbInstrument.DataSource = _dvcontractFilter.ToTable(true, "InstrumentName");
                            SetPosition(cmbInstrument, 1, tbpnlContract);
                            SetPosition(cmbSymbol, 2, tbpnlContract);
                            SetPosition(cmbExpiry, 3, tbpnlContract);
                            SetButtonPosition(btnAdd, 4, tbpnlContract);
                            SetPositionAndHide(cmbOption, tbpnlContract.ColumnCount - 1, tbpnlContract);
                            SetPositionAndHide(cmbStrikePrice, tbpnlContract.ColumnCount - 2, tbpnlContract);
                            SetPositionAndHide(cmbToken, tbpnlContract.ColumnCount - 3, tbpnlContract);
                            // Called after the layout has been set, so a listener sees the new
                            // exchange's rows only when the panel already has its final
                            // arrangement.
                            ChangeData();
                            bFirstCM = true; bFirstBse = true;
                        }
                    }
                    else if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NSEFO) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NSECDS) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.MCXSX))
                    {
                        // Futures and options exchanges use the same binding as the commodity
                        // branch. The layout then depends on the text of the first instrument that
                        // binding selected.
                        if (AppGlobal.CTSClient.DsContract.Tables[cmbExchange.Text.Trim()] != null && AppGlobal.CTSClient.DsContract.Tables[cmbExchange.Text.Trim()].Rows.Count > 0)
                        {
                            _dvcontractFilter = new DataView(AppGlobal.CTSClient.DsContract.Tables[cmbExchange.Text.Trim()]);
                            cmbInstrument.DataSource = null;
                            cmbInstrument.DisplayMember = "InstrumentName";
                            cmbInstrument.ValueMember = "InstrumentName";
                            cmbInstrument.DataSource = _dvcontractFilter.ToTable(true, "InstrumentName");
                            SetPosition(cmbInstrument, 1, tbpnlContract);
                            SetPosition(cmbSymbol, 2, tbpnlContract);
                            SetPosition(cmbExpiry, 3, tbpnlContract);
                            SetPositionAndHide(cmbToken, tbpnlContract.ColumnCount - 1, tbpnlContract);
                            // A substring match. An instrument named OPTIDX contains "OPT", so
                            // series and strike are shown in columns 4 and 5 and Add goes to
                            // column 6. A name such as FUTIDX matches none of the three markers,
                            // so series and strike are hidden in columns 6 and 5 and Add goes to
                            // column 4.
                            if (cmbInstrument.Text.Contains("OPT") || cmbInstrument.Text.Contains("CO") || cmbInstrument.Text.Contains("RO"))
                            {
                                SetPosition(cmbOption, 4, tbpnlContract);
                                SetPosition(cmbStrikePrice, 5, tbpnlContract);
                                SetButtonPosition(btnAdd, 6, tbpnlContract);
                            }
                            else
                            {
                                SetPositionAndHide(cmbOption, tbpnlContract.ColumnCount - 2, tbpnlContract);
                                SetPositionAndHide(cmbStrikePrice, tbpnlContract.ColumnCount - 3, tbpnlContract);
                                SetButtonPosition(btnAdd, 4, tbpnlContract);
                            }
                            ChangeData();
                            bFirstCM = true; bFirstBse = true;
                        }
                    }
                    else if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.ACE))
                    {
                        // ACE always uses the futures-style layout: series and strike stay hidden
                        // whatever the instrument, and Add is in column 4.
                        if (AppGlobal.CTSClient.DsContract.Tables[cmbExchange.Text.Trim()] != null && AppGlobal.CTSClient.DsContract.Tables[cmbExchange.Text.Trim()].Rows.Count > 0)
                        {
                            _dvcontractFilter = new DataView(AppGlobal.CTSClient.DsContract.Tables[cmbExchange.Text.Trim()]);
                            cmbInstrument.DataSource = null;
                            cmbInstrument.DisplayMember = "InstrumentName";
                            cmbInstrument.ValueMember = "InstrumentName";
                            cmbInstrument.DataSource = _dvcontractFilter.ToTable(true, "InstrumentName");
                            SetPosition(cmbInstrument, 1, tbpnlContract);
                            SetPosition(cmbSymbol, 2, tbpnlContract);
                            SetPosition(cmbExpiry, 3, tbpnlContract);
                            SetPositionAndHide(cmbToken, tbpnlContract.ColumnCount - 1, tbpnlContract);
                            SetPositionAndHide(cmbOption, tbpnlContract.ColumnCount - 2, tbpnlContract);
                            SetPositionAndHide(cmbStrikePrice, tbpnlContract.ColumnCount - 3, tbpnlContract);
                            SetButtonPosition(btnAdd, 4, tbpnlContract);
                            ChangeData();
                            bFirstCM = true; bFirstBse = true;
                        }
                    }
                    else if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NSECM))
                    {
                        // Equity cash segment: there is no instrument, expiry or strike. Token,
                        // symbol and series are each bound to the whole table, and the handlers
                        // keep the three in step.
                        if (AppGlobal.CTSClient.DsContract.Tables[cmbExchange.Text.Trim()] != null && AppGlobal.CTSClient.DsContract.Tables[cmbExchange.Text.Trim()].Rows.Count > 0)
                        {
                            // Set before binding so that the NSECM token and symbol branches skip
                            // any events raised while the lists load.
                            bFirstBse = true; bFirstCM = true;
                            _dvcontractFilter = new DataView(AppGlobal.CTSClient.DsContract.Tables[cmbExchange.Text.Trim()]);
                            // The handlers are detached during binding as a second guard. The
                            // series handler is not detached, so binding cmbOption can run its
                            // NSECM branch with the first row's values.
                            cmbSymbol.SelectedIndexChanged -= cmbSymbol_SelectedIndexChanged;
                            cmbToken.SelectedIndexChanged -= cmbToken_SelectedIndexChanged;
                            cmbSymbol.DisplayMember = "Symbol";
                            cmbSymbol.ValueMember = "Symbol";
                            // Each combo gets its own copy from ToTable, so the three do not share
                            // a position. Choosing a token does not move the symbol list by
                            // itself; the handlers copy the matching text across.
                            cmbSymbol.DataSource = _dvcontractFilter.ToTable();
                            cmbToken.DisplayMember = "TokenNo";
                            cmbToken.ValueMember = "TokenNo";
                            cmbToken.DataSource = _dvcontractFilter.ToTable();
                            cmbOption.DisplayMember = "Series";
                            cmbOption.ValueMember = "Series";
                            cmbOption.DataSource = _dvcontractFilter.ToTable();
                            cmbSymbol.SelectedIndexChanged += new EventHandler(cmbSymbol_SelectedIndexChanged);
                            cmbToken.SelectedIndexChanged += new EventHandler(cmbToken_SelectedIndexChanged);
                            // The unused combos go to columns 7, 6 and 5. Token, symbol and series
                            // fill columns 1 to 3, and Add goes to column 4.
                            SetPositionAndHide(cmbInstrument, tbpnlContract.ColumnCount - 1, tbpnlContract);
                            SetPositionAndHide(cmbExpiry, tbpnlContract.ColumnCount - 2, tbpnlContract);
                            SetPositionAndHide(cmbStrikePrice, tbpnlContract.ColumnCount - 3, tbpnlContract);
                            SetPosition(cmbSymbol, 2, tbpnlContract);
                            SetPosition(cmbToken, 1, tbpnlContract);
                            SetPosition(cmbOption, 3, tbpnlContract);
                            SetButtonPosition(btnAdd, 4, tbpnlContract);
                            ChangeData();
                            // Cleared only now, so token and symbol selections made from here on
                            // run their NSECM branches.
                            bFirstCM = false;
                            // The user cannot pick a series here. Its value is set from the row
                            // found by token or symbol.
                            cmbOption.Enabled = false;
                        }
                    }
                    else if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.BSE))
                    {
                        // BSE layout depends on the first instrument. A name containing "CM" hides
                        // expiry, series and strike and puts Add in column 3. A name containing
                        // "SO", "IO" or "EO" shows expiry, series and strike in columns 3 to 5 and
                        // puts Add in column 6. Any other name shows expiry in column 3 and puts
                        // Add in column 4.
                        if (AppGlobal.CTSClient.DsContract.Tables[cmbExchange.Text.Trim()] != null && AppGlobal.CTSClient.DsContract.Tables[cmbExchange.Text.Trim()].Rows.Count > 0)
                        {
                            _dvcontractFilter = new DataView(AppGlobal.CTSClient.DsContract.Tables[cmbExchange.Text.Trim()]);
                            cmbInstrument.DataSource = null;
                            cmbInstrument.DisplayMember = "InstrumentName";
                            cmbInstrument.ValueMember = "InstrumentName";
                            cmbInstrument.DataSource = _dvcontractFilter.ToTable(true,"InstrumentName");
                            SetPosition(cmbInstrument, 1, tbpnlContract);
                            SetPosition(cmbSymbol, 2, tbpnlContract);
                            SetPositionAndHide(cmbToken, tbpnlContract.ColumnCount - 1, tbpnlContract);
                            if (cmbInstrument.Text.Contains("CM"))
                            {
                                SetPositionAndHide(cmbExpiry, tbpnlContract.ColumnCount - 2, tbpnlContract);
                                SetPositionAndHide(cmbOption, tbpnlContract.ColumnCount - 3, tbpnlContract);
                                SetPositionAndHide(cmbStrikePrice, tbpnlContract.ColumnCount - 4, tbpnlContract);
                                SetButtonPosition(btnAdd, 3, tbpnlContract);
                            }
                            else if (cmbInstrument.Text.Contains("SO") || cmbInstrument.Text.Contains("IO") || cmbInstrument.Text.Contains("EO"))
                            {
                                SetPosition(cmbExpiry, 3, tbpnlContract);
                                SetPosition(cmbOption, 4, tbpnlContract);
                                SetPosition(cmbStrikePrice, 5, tbpnlContract);
                                SetButtonPosition(btnAdd, 6, tbpnlContract);
                            }
                            else
                            {
                                SetPosition(cmbExpiry, 3, tbpnlContract);
                                SetPositionAndHide(cmbOption, tbpnlContract.ColumnCount - 2, tbpnlContract);
                                SetPositionAndHide(cmbStrikePrice, tbpnlContract.ColumnCount - 3, tbpnlContract);
                                SetButtonPosition(btnAdd, 4, tbpnlContract);
                            }
                            ChangeData();
                            bFirstCM = true; bFirstBse = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                AppClass.LogWriter.WriteErrorLog(exception.Message + Environment.NewLine + "Source :" + exception.Source + "     " + exception.TargetSite + Environment.NewLine + "     " +

                                                  exception.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }

        }
        /// <summary>
        /// Acts only for NSECM and BSE. It finds the row for the chosen token, copies that row's
        /// symbol and series into the other combos, then narrows the view to the single token. The
        /// token text must parse as an Int32; otherwise a FormatException is thrown and logged.
        /// </summary>
        private void cmbToken_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(cmbToken.Text) && !cmbToken.Text.Contains("System.Data.DataRowView"))
                {
                    if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NSECM))
                    {
                        // bFirstCM is false only after an NSECM load has finished, so this branch
                        // skips the events raised while the combos were being bound.
                        if (_dvcontractFilter != null && !bFirstCM)
                        {
                            // The token is parsed and then quoted, so the text 2885 produces
                            // TokenNo = '2885'.
                            _dvcontractFilter.RowFilter = "TokenNo = '" + Convert.ToInt32(cmbToken.Text) + "' ";
                            // Rows[0] assumes the token matches at least one row. An unknown token
                            // throws IndexOutOfRange, which is logged, and the view is left
                            // filtered to no rows.
                            // The symbol handler is detached while the symbol is set, else it
                            // would put the symbol's first token back in place of the one chosen.
                            cmbSymbol.SelectedIndexChanged -= cmbSymbol_SelectedIndexChanged;
                            cmbSymbol.Text = Convert.ToString(_dvcontractFilter.ToTable().Rows[0]["Symbol"]);
                            cmbSymbol.SelectedIndexChanged += new EventHandler(cmbSymbol_SelectedIndexChanged);
                            cmbOption.Text = Convert.ToString(_dvcontractFilter.ToTable().Rows[0]["Series"]);
                            // Setting cmbOption.Text can raise its own handler. Its filter is then
                            // replaced here by the full series, symbol and token filter before
                            // listeners are told.
                            if (!String.IsNullOrEmpty(cmbOption.Text) && !String.IsNullOrEmpty(cmbSymbol.Text) && !String.IsNullOrEmpty(cmbToken.Text))
                            {
                                // With token 2885, series EQ and symbol ABC, the filter reads
                                // Series='EQ' AND Symbol='ABC' AND TokenNo='2885', leaving only
                                // that row for ChangeData.
                                _dvcontractFilter.RowFilter = "Series='" + EscapeFilterValue(cmbOption.Text) + "'  AND Symbol='" + EscapeFilterValue(cmbSymbol.Text) + "'  AND TokenNo='" + Convert.ToInt32(cmbToken.Text) + "' ";
                                ChangeData();
                            }
                        }
                    }                    
                    else if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.BSE))
                    {
                        // The BSE branch runs only while bFirstBse is false.
                        if (_dvcontractFilter != null && !bFirstBse)
                        {
                            _dvcontractFilter.RowFilter = "TokenNo = '" + Convert.ToInt32(cmbToken.Text) + "' ";
                            cmbSymbol.Text = Convert.ToString(_dvcontractFilter.ToTable().Rows[0]["Symbol"]);
                            cmbOption.Text = Convert.ToString(_dvcontractFilter.ToTable().Rows[0]["Series"]);
                            if (!String.IsNullOrEmpty(cmbOption.Text) && !String.IsNullOrEmpty(cmbSymbol.Text) && !String.IsNullOrEmpty(cmbToken.Text))
                            {
                                _dvcontractFilter.RowFilter = "Series='" + EscapeFilterValue(cmbOption.Text) + "'  AND Symbol='" + EscapeFilterValue(cmbSymbol.Text) + "'  AND TokenNo='" + Convert.ToInt32(cmbToken.Text) + "' ";
                                ChangeData();
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                AppClass.LogWriter.WriteErrorLog(exception.Message + Environment.NewLine + "Source :" + exception.Source + "     " + exception.TargetSite + Environment.NewLine + "     " +

                                                  exception.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// Filters the view to the chosen instrument and refills the symbols from it. Binding the
        /// symbols raises the symbol handler, which continues the cascade. For futures and options
        /// exchanges and for BSE, the layout is worked out again here because the user may switch
        /// between futures and options without changing exchange.
        /// </summary>
        private void cmbInstrument_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(cmbInstrument.Text) && !cmbInstrument.Text.Contains("System.Data.DataRowView"))
                {
                    if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NCDEX) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NMCE) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.ICEX) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.MCX))
                    {
                        if (_dvcontractFilter != null)
                        {
                            // Commodity exchanges keep their fixed layout, so only the symbol list
                            // is rebuilt.
                            _dvcontractFilter.RowFilter = "InstrumentName = '" + EscapeFilterValue(cmbInstrument.Text) + "' ";
                            cmbSymbol.DataSource = null;
                            cmbSymbol.DisplayMember = "Symbol";
                            cmbSymbol.ValueMember = "Symbol";
                            // One row per distinct symbol of the filtered instrument. An
                            // instrument with no rows yields an empty list and the cascade stops.
                            cmbSymbol.DataSource = _dvcontractFilter.ToTable(true, "Symbol");
                        }
                    }
                    else if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NSEFO) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NSECDS) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.MCXSX))
                    {
                        if (_dvcontractFilter != null)
                        {
                            _dvcontractFilter.RowFilter = "InstrumentName = '" + EscapeFilterValue(cmbInstrument.Text) + "' ";
                            cmbSymbol.DataSource = null;
                            cmbSymbol.DisplayMember = "Symbol";
                            cmbSymbol.ValueMember = "Symbol";
                            cmbSymbol.DataSource = _dvcontractFilter.ToTable(true, "Symbol");
                            // Repeats the exchange handler's rules for the instrument the user has
                            // now picked: option names show series and strike, and others hide
                            // them.
                            SetPositionAndHide(cmbToken, tbpnlContract.ColumnCount - 1, tbpnlContract);
                            if (cmbInstrument.Text.Contains("OPT") || cmbInstrument.Text.Contains("RO") || cmbInstrument.Text.Contains("CO"))
                            {
                                SetPosition(cmbOption, 4, tbpnlContract);
                                SetPosition(cmbStrikePrice, 5, tbpnlContract);
                                SetButtonPosition(btnAdd, 6, tbpnlContract);
                            }
                            else
                            {
                                SetPositionAndHide(cmbOption, tbpnlContract.ColumnCount - 2, tbpnlContract);
                                SetPositionAndHide(cmbStrikePrice, tbpnlContract.ColumnCount - 3, tbpnlContract);
                                SetButtonPosition(btnAdd, 4, tbpnlContract);
                            }
                        }
                    }
                    else if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.ACE))
                    {
                        if (_dvcontractFilter != null)
                        {
                            // ACE keeps series and strike hidden whatever instrument is chosen.
                            _dvcontractFilter.RowFilter = "InstrumentName = '" + EscapeFilterValue(cmbInstrument.Text) + "' ";
                            cmbSymbol.DataSource = null;
                            cmbSymbol.DisplayMember = "Symbol";
                            cmbSymbol.ValueMember = "Symbol";
                            cmbSymbol.DataSource = _dvcontractFilter.ToTable(true, "Symbol");
                            SetPositionAndHide(cmbToken, tbpnlContract.ColumnCount - 1, tbpnlContract);
                            SetPositionAndHide(cmbOption, tbpnlContract.ColumnCount - 2, tbpnlContract);
                            SetPositionAndHide(cmbStrikePrice, tbpnlContract.ColumnCount - 3, tbpnlContract);
                            SetButtonPosition(btnAdd, 4, tbpnlContract);
                        }
                    }
                    else if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.BSE))
                    {
                        if (_dvcontractFilter != null)
                        {
                            _dvcontractFilter.RowFilter = "InstrumentName = '" + EscapeFilterValue(cmbInstrument.Text) + "' ";
                            cmbSymbol.DataSource = null;
                            cmbSymbol.DisplayMember = "Symbol";
                            cmbSymbol.ValueMember = "Symbol";
                            cmbSymbol.DataSource = _dvcontractFilter.ToTable(true, "Symbol");
                            SetPositionAndHide(cmbToken, tbpnlContract.ColumnCount - 1, tbpnlContract);
                            // The same three cases as the BSE exchange load: CM instruments,
                            // option instruments (SO, IO, EO) and all others.
                            if (cmbInstrument.Text.Contains("CM"))
                            {
                                SetPositionAndHide(cmbExpiry, tbpnlContract.ColumnCount - 2, tbpnlContract);
                                SetPositionAndHide(cmbOption, tbpnlContract.ColumnCount - 3, tbpnlContract);
                                SetPositionAndHide(cmbStrikePrice, tbpnlContract.ColumnCount - 4, tbpnlContract);
                                SetButtonPosition(btnAdd, 3, tbpnlContract);
                            }
                            else if (cmbInstrument.Text.Contains("SO") || cmbInstrument.Text.Contains("IO") || cmbInstrument.Text.Contains("EO"))
                            {
                                SetPosition(cmbExpiry, 3, tbpnlContract);
                                SetPosition(cmbOption, 4, tbpnlContract);
                                SetPosition(cmbStrikePrice, 5, tbpnlContract);
                                SetButtonPosition(btnAdd, 6, tbpnlContract);
                            }
                            else
                            {
                                SetPosition(cmbExpiry, 3, tbpnlContract);
                                SetPositionAndHide(cmbOption, tbpnlContract.ColumnCount - 2, tbpnlContract);
                                SetPositionAndHide(cmbStrikePrice, tbpnlContract.ColumnCount - 3, tbpnlContract);
                                SetButtonPosition(btnAdd, 4, tbpnlContract);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                AppClass.LogWriter.WriteErrorLog(exception.Message + Environment.NewLine + "Source :" + exception.Source + "     " + exception.TargetSite + Environment.NewLine + "     " +

                                                  exception.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// For most exchanges, narrows the view to symbol and instrument and lists that symbol's
        /// expiries. For NSECM it looks up the symbol's row, copies that row's token and series,
        /// and publishes.
        /// </summary>
        private void cmbSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(cmbSymbol.Text) && !cmbSymbol.Text.Contains("System.Data.DataRowView"))
                {
                    if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NCDEX) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NMCE) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.ICEX) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.MCX))
                    {
                        if (_dvcontractFilter != null)
                        {
                            // Distinct over both ExpiryDate and TokenNo. If two tokens share a
                            // date, the date is listed twice, once for each pair; ValueMember is
                            // still ExpiryDate.
                            _dvcontractFilter.RowFilter = "Symbol='" + EscapeFilterValue(cmbSymbol.Text) + "'  AND InstrumentName='" + EscapeFilterValue(cmbInstrument.Text) + "' ";
                            cmbExpiry.DataSource = null;
                            cmbExpiry.DisplayMember = "ExpiryDate";
                            cmbExpiry.ValueMember = "ExpiryDate";
                            cmbExpiry.DataSource = _dvcontractFilter.ToTable(true, "ExpiryDate", "TokenNo");
                        }
                    }
                    else if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NSEFO) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NSECDS) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.MCXSX))
                    {
                        if (_dvcontractFilter != null)
                        {
                            _dvcontractFilter.RowFilter = "Symbol='" + EscapeFilterValue(cmbSymbol.Text) + "'  AND InstrumentName='" + EscapeFilterValue(cmbInstrument.Text) + "' ";
                            cmbExpiry.DataSource = null;
                            cmbExpiry.DisplayMember = "ExpiryDate";
                            cmbExpiry.ValueMember = "ExpiryDate";
                            cmbExpiry.DataSource = _dvcontractFilter.ToTable(true, "ExpiryDate", "TokenNo");
                        }
                    }
                    else if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.ACE))
                    {
                        if (_dvcontractFilter != null)
                        {
                            _dvcontractFilter.RowFilter = "Symbol='" + EscapeFilterValue(cmbSymbol.Text) + "'  AND InstrumentName='" + EscapeFilterValue(cmbInstrument.Text) + "' ";
                            cmbExpiry.DataSource = null;
                            cmbExpiry.DisplayMember = "ExpiryDate";
                            cmbExpiry.ValueMember = "ExpiryDate";
                            cmbExpiry.DataSource = _dvcontractFilter.ToTable(true, "ExpiryDate", "TokenNo");
                        }
                    }
                    else if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NSECM))
                    {
                        // NSECM symbols carry no instrument, so the filter is on Symbol alone.
                        if (_dvcontractFilter != null && !bFirstCM)
                        {
                            _dvcontractFilter.RowFilter = "Symbol = '" + EscapeFilterValue(cmbSymbol.Text) + "' ";                            
                            // Takes the first matching row. Setting the token text can raise the
                            // token handler, which runs its own lookup while the symbol handler is
                            // detached. The filter is then set again at 453.
                            cmbToken.Text = (Convert.ToString(_dvcontractFilter.ToTable().Rows[0]["TokenNo"]));
                            // If a symbol has several rows, for example two series, the first row
                            // decides both the token and the series.
                            cmbOption.Text = (Convert.ToString(_dvcontractFilter.ToTable().Rows[0]["Series"]));
                            if (!String.IsNullOrEmpty(cmbOption.Text) && !String.IsNullOrEmpty(cmbSymbol.Text) && !String.IsNullOrEmpty(cmbToken.Text))
                            {
                                _dvcontractFilter.RowFilter = "Series='" + EscapeFilterValue(cmbOption.Text) + "'  AND Symbol='" + EscapeFilterValue(cmbSymbol.Text) + "'  AND TokenNo='" + Convert.ToInt32(cmbToken.Text) + "' ";
                                ChangeData();
                            }
                        }
                    }
                    else if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.BSE))
                    {
                        // BSE CM instruments have no expiry, so picking the symbol completes the
                        // choice and ChangeData publishes. Other BSE instruments go on to the
                        // expiry list.
                        if (_dvcontractFilter != null)
                        {
                            _dvcontractFilter.RowFilter = "Symbol='" + EscapeFilterValue(cmbSymbol.Text) + "'  AND InstrumentName='" + EscapeFilterValue(cmbInstrument.Text) + "' ";
                            if (cmbInstrument.Text.Contains("CM"))
                                ChangeData();
                            else
                            {
                                cmbExpiry.DataSource = null;
                                cmbExpiry.DisplayMember = "ExpiryDate";
                                cmbExpiry.ValueMember = "ExpiryDate";
                                cmbExpiry.DataSource = _dvcontractFilter.ToTable(true, "ExpiryDate", "TokenNo");
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                AppClass.LogWriter.WriteErrorLog(exception.Message + Environment.NewLine + "Source :" + exception.Source + "     " + exception.TargetSite + Environment.NewLine + "     " +

                                                  exception.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// Uses SelectedValue, the raw ExpiryDate, rather than Text, because Text carries the
        /// display form that Format produces. The filter repeats symbol and instrument because
        /// RowFilter replaces the earlier condition rather than adding to it.
        /// </summary>
        private void cmbExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedValue is null while the combo has no list, for example right after it is
                // unbound.
                if (cmbExpiry.SelectedValue != null && !String.IsNullOrEmpty(cmbExpiry.SelectedValue.ToString()) && !cmbExpiry.SelectedValue.ToString().Contains("System.Data.DataRowView"))
                {
                    if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NCDEX) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NMCE) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.ICEX) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.MCX))
                    {
                        if (_dvcontractFilter != null)
                        {
                            // For commodity exchanges the expiry is the last choice, so the rows
                            // are published here.
                            _dvcontractFilter.RowFilter = "Symbol='" + EscapeFilterValue(cmbSymbol.Text.Trim()) + "'  AND InstrumentName='" + EscapeFilterValue(cmbInstrument.Text) + "'  AND ExpiryDate='" + cmbExpiry.SelectedValue + "'";
                            ChangeData();
                        }
                    }
                    else if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NSEFO) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NSECDS) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.MCXSX))
                    {
                        if (_dvcontractFilter != null)
                        {
                            // Options go on to the series list built from this date's rows;
                            // futures publish straight away.
                            _dvcontractFilter.RowFilter = "Symbol='" + EscapeFilterValue(cmbSymbol.Text.Trim()) + "'  AND InstrumentName='" + EscapeFilterValue(cmbInstrument.Text) + "'  AND ExpiryDate='" + cmbExpiry.SelectedValue + "'";
                            if (cmbInstrument.Text.Contains("OPT") || cmbInstrument.Text.Contains("RO") || cmbInstrument.Text.Contains("CO"))
                            {
                                cmbOption.DataSource = null;
                                cmbOption.DisplayMember = "Series";
                                cmbOption.ValueMember = "Series";
                                cmbOption.DataSource = _dvcontractFilter.ToTable(true, "Series");
                            }
                            else
                            {
                                ChangeData();
                            }
                        }
                    }
                    else if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.ACE))
                    {
                        if (_dvcontractFilter != null)
                        {
                            // For ACE, both branches publish, because series and strike are never
                            // shown.
                            _dvcontractFilter.RowFilter = "Symbol='" + EscapeFilterValue(cmbSymbol.Text.Trim()) + "'  AND InstrumentName='" + EscapeFilterValue(cmbInstrument.Text) + "'  AND ExpiryDate='" + cmbExpiry.SelectedValue + "'";
                            if (cmbInstrument.Text.Contains("OPT") || cmbInstrument.Text.Contains("RO") || cmbInstrument.Text.Contains("CO"))
                            {
                                ChangeData();
                            }
                            else
                            {
                                ChangeData();
                            }
                        }
                    }
                    else if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.BSE))
                    {
                        if (_dvcontractFilter != null)
                        {
                            // BSE options (SO, IO, EO) go on to the series list; other BSE
                            // instruments publish.
                            _dvcontractFilter.RowFilter = "Symbol='" + EscapeFilterValue(cmbSymbol.Text.Trim()) + "'  AND InstrumentName='" + EscapeFilterValue(cmbInstrument.Text) + "'  AND ExpiryDate='" + cmbExpiry.SelectedValue + "'";
                            if (cmbInstrument.Text.Contains("SO") || cmbInstrument.Text.Contains("IO") || cmbInstrument.Text.Contains("EO"))
                            {
                                cmbOption.DataSource = null;
                                cmbOption.DisplayMember = "Series";
                                cmbOption.ValueMember = "Series";
                                cmbOption.DataSource = _dvcontractFilter.ToTable(true, "Series");
                            }
                            else
                            {
                                ChangeData();
                            }
                        }
                    }                    
                }
            }
            catch (Exception exception)
            {
                AppClass.LogWriter.WriteErrorLog(exception.Message + Environment.NewLine + "Source :" + exception.Source + "     " + exception.TargetSite + Environment.NewLine + "     " +

                                                  exception.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }

        }
        /// <summary>
        /// For futures and options exchanges, ACE and BSE, adds the series to the filter and lists
        /// strikes. For NSECM it publishes the series, symbol and token filter. This handler also
        /// fires when binding or text changes set the series.
        /// </summary>
        private void cmbOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(cmbOption.Text) && !cmbOption.Text.Contains("System.Data.DataRowView"))
                {
                    if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.ACE) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NSEFO) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NSECDS) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.MCXSX))
                    {
                        if (_dvcontractFilter != null)
                        {
                            // Four conditions, because RowFilter is rebuilt from scratch on every
                            // selection. The strike list holds the distinct strikes for this
                            // symbol, instrument, expiry and series.
                            _dvcontractFilter.RowFilter = "Symbol='" + EscapeFilterValue(cmbSymbol.Text.Trim()) + "'  AND InstrumentName='" + EscapeFilterValue(cmbInstrument.Text) + "'  AND ExpiryDate='" + cmbExpiry.SelectedValue + "'  AND Series='" + EscapeFilterValue(cmbOption.Text) + "' ";
                            cmbStrikePrice.DataSource = null;
                            cmbStrikePrice.DisplayMember = "StrikePrice";
                            cmbStrikePrice.ValueMember = "StrikePrice";
                            cmbStrikePrice.DataSource = _dvcontractFilter.ToTable(true, "StrikePrice");
                        }
                    }
                    else if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NSECM))
                    {
                        // Runs on the NSECM load and whenever the token or symbol handlers set the
                        // series. It needs all three texts before it filters.
                        if (_dvcontractFilter != null && !cmbToken.Text.Contains("System.Data.DataRowView"))                            
                        {
                            if (!String.IsNullOrEmpty(cmbOption.Text) && !String.IsNullOrEmpty(cmbSymbol.Text) && !String.IsNullOrEmpty(cmbToken.Text))
                            {
                                _dvcontractFilter.RowFilter = "Series='" + EscapeFilterValue(cmbOption.Text) + "'  AND Symbol='" + EscapeFilterValue(cmbSymbol.Text) + "'  AND TokenNo='" + Convert.ToInt32(cmbToken.Text) + "' ";
                                ChangeData();
                            }
                        }
                    }
                    // A separate if rather than else-if. The exchange text equals at most one
                    // value, so only one branch takes effect.
                    if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.BSE))
                    {
                        if (_dvcontractFilter != null)
                        {
                            _dvcontractFilter.RowFilter = "Symbol='" + EscapeFilterValue(cmbSymbol.Text.Trim()) + "'  AND InstrumentName='" + EscapeFilterValue(cmbInstrument.Text) + "'  AND ExpiryDate='" + cmbExpiry.SelectedValue + "'  AND Series='" + EscapeFilterValue(cmbOption.Text) + "' ";
                            cmbStrikePrice.DataSource = null;
                            cmbStrikePrice.DisplayMember = "StrikePrice";
                            cmbStrikePrice.ValueMember = "StrikePrice";
                            cmbStrikePrice.DataSource = _dvcontractFilter.ToTable(true, "StrikePrice");
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                AppClass.LogWriter.WriteErrorLog(exception.Message + Environment.NewLine + "Source :" + exception.Source + "     " + exception.TargetSite + Environment.NewLine + "     " +

                                                  exception.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// The last step for options. It filters on five columns and publishes the resulting row or
        /// rows. The strike is compared as a quoted string built from the displayed text.
        /// </summary>
        private void cmbStrikePrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(cmbStrikePrice.Text) && !cmbStrikePrice.Text.Contains("System.Data.DataRowView"))
                {
                    if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.ACE) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NSEFO) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.NSECDS) || cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.MCXSX))
                    {
                        // Only option instruments reach this filter. For futures, the strike combo
                        // is hidden and any strike event is ignored.
                        if (cmbInstrument.Text.Contains("OPT") || cmbInstrument.Text.Contains("RO") || cmbInstrument.Text.Contains("CO"))
                        {
                            if (_dvcontractFilter != null)
                            {
                                _dvcontractFilter.RowFilter = "Symbol='" + EscapeFilterValue(cmbSymbol.Text.Trim()) + "'  AND Series='" + EscapeFilterValue(cmbOption.Text) + "'  AND InstrumentName='" + EscapeFilterValue(cmbInstrument.Text) + "'  AND ExpiryDate='" + cmbExpiry.SelectedValue + "'  AND StrikePrice='" + EscapeFilterValue(cmbStrikePrice.Text) + "'";
                                ChangeData();
                            }
                        }


                    }
                    // For BSE, only option instruments (SO, IO, EO) are filtered by strike.
                    if (cmbExchange.Text == Convert.ToString(CTSEnums.ExchangeId.BSE))
                    {
                        if (cmbInstrument.Text.Contains("SO") || cmbInstrument.Text.Contains("IO") || cmbInstrument.Text.Contains("EO"))
                        {
                            if (_dvcontractFilter != null)
                            {
                                _dvcontractFilter.RowFilter = "Symbol='" + EscapeFilterValue(cmbSymbol.Text.Trim()) + "'  AND Series='" + EscapeFilterValue(cmbOption.Text) + "'  AND InstrumentName='" + EscapeFilterValue(cmbInstrument.Text) + "'  AND ExpiryDate='" + cmbExpiry.SelectedValue + "'  AND StrikePrice='" + EscapeFilterValue(cmbStrikePrice.Text) + "'";
                                ChangeData();
                            }
                        }


                    }
                }
            }
            catch (Exception exception)
            {
                AppClass.LogWriter.WriteErrorLog(exception.Message + Environment.NewLine + "Source :" + exception.Source + "     " + exception.TargetSite + Environment.NewLine + "     " +

                                                  exception.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// Displays each expiry as a two-digit day, an abbreviated month name and a four-digit
        /// year, with no separators. The month text follows the current culture. Any formatted
        /// value containing "1970" is shown blank. A null value or a value that cannot be converted
        /// to a date throws; the exception is logged and the item keeps its unformatted text.
        /// </summary>
        private void cmbExpiry_Format(object sender, ListControlConvertEventArgs e)
        {
            try
            {
                // The count check skips formatting while the list is empty, and the DataRowView
                // check skips items whose display member has not yet taken effect.
                if (cmbExpiry.Items.Count != 0 && !e.Value.ToString().Contains("System.Data.DataRowView"))
                    e.Value = Convert.ToDateTime(e.Value).ToString("ddMMMyyyy");
                if (e.Value.ToString().Contains("1970"))
                    e.Value = String.Empty;
            }
            catch (Exception exception)
            {
                AppClass.LogWriter.WriteErrorLog(exception.Message + Environment.NewLine + "Source :" + exception.Source + "     " + exception.TargetSite + Environment.NewLine + "     " +

                                                  exception.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        #endregion

        /// <summary>
        /// Releases designer-created components, then lets the base class dispose the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractPanel));
            this.cmbExchange = new System.Windows.Forms.ComboBox();
            this.cmbExpiry = new System.Windows.Forms.ComboBox();
            this.cmbSymbol = new System.Windows.Forms.ComboBox();
            this.cmbInstrument = new System.Windows.Forms.ComboBox();
            this.tbpnlContract = new System.Windows.Forms.TableLayoutPanel();
            this.cmbToken = new System.Windows.Forms.ComboBox();
            this.cmbStrikePrice = new System.Windows.Forms.ComboBox();
            this.cmbOption = new System.Windows.Forms.ComboBox();
            this.btnAdd = new IxleRix.IxleRix();
            this.tbpnlContract.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbExchange
            // 
            this.cmbExchange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbExchange.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbExchange.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbExchange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExchange.Font = new System.Drawing.Font("Verdana", 8F);
            this.cmbExchange.FormattingEnabled = true;
            this.cmbExchange.Location = new System.Drawing.Point(389, 4);
            this.cmbExchange.Margin = new System.Windows.Forms.Padding(1);
            this.cmbExchange.Name = "cmbExchange";
            this.cmbExchange.Size = new System.Drawing.Size(95, 21);
            this.cmbExchange.TabIndex = 0;
            // 
            // cmbExpiry
            // 
            this.cmbExpiry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbExpiry.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbExpiry.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbExpiry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExpiry.Font = new System.Drawing.Font("Verdana", 8F);
            this.cmbExpiry.FormattingEnabled = true;
            this.cmbExpiry.Location = new System.Drawing.Point(486, 4);
            this.cmbExpiry.Margin = new System.Windows.Forms.Padding(1);
            this.cmbExpiry.Name = "cmbExpiry";
            this.cmbExpiry.Size = new System.Drawing.Size(95, 21);
            this.cmbExpiry.TabIndex = 3;
            // 
            // cmbSymbol
            // 
            this.cmbSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbSymbol.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbSymbol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSymbol.Font = new System.Drawing.Font("Verdana", 8F);
            this.cmbSymbol.FormattingEnabled = true;
            this.cmbSymbol.Location = new System.Drawing.Point(583, 4);
            this.cmbSymbol.Margin = new System.Windows.Forms.Padding(1);
            this.cmbSymbol.Name = "cmbSymbol";
            this.cmbSymbol.Size = new System.Drawing.Size(132, 21);
            this.cmbSymbol.TabIndex = 2;
            // 
            // cmbInstrument
            // 
            this.cmbInstrument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbInstrument.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbInstrument.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbInstrument.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInstrument.Font = new System.Drawing.Font("Verdana", 8F);
            this.cmbInstrument.FormattingEnabled = true;
            this.cmbInstrument.Location = new System.Drawing.Point(292, 4);
            this.cmbInstrument.Margin = new System.Windows.Forms.Padding(1);
            this.cmbInstrument.Name = "cmbInstrument";
            this.cmbInstrument.Size = new System.Drawing.Size(95, 21);
            this.cmbInstrument.TabIndex = 1;
            // 
            // tbpnlContract
            // 
            this.tbpnlContract.BackColor = System.Drawing.Color.Transparent;
            this.tbpnlContract.ColumnCount = 8;
            this.tbpnlContract.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tbpnlContract.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tbpnlContract.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tbpnlContract.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tbpnlContract.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tbpnlContract.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tbpnlContract.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tbpnlContract.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tbpnlContract.Controls.Add(this.cmbExchange, 0, 0);
            this.tbpnlContract.Controls.Add(this.cmbExpiry, 0, 0);
            this.tbpnlContract.Controls.Add(this.cmbSymbol, 0, 0);
            this.tbpnlContract.Controls.Add(this.cmbInstrument, 0, 0);
            this.tbpnlContract.Controls.Add(this.cmbToken, 0, 0);
            this.tbpnlContract.Controls.Add(this.cmbStrikePrice, 0, 0);
            this.tbpnlContract.Controls.Add(this.cmbOption, 0, 0);
            this.tbpnlContract.Controls.Add(this.btnAdd, 7, 0);
            this.tbpnlContract.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbpnlContract.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbpnlContract.Location = new System.Drawing.Point(0, 0);
            this.tbpnlContract.Margin = new System.Windows.Forms.Padding(0);
            this.tbpnlContract.Name = "tbpnlContract";
            this.tbpnlContract.RowCount = 1;
            this.tbpnlContract.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbpnlContract.Size = new System.Drawing.Size(820, 30);
            this.tbpnlContract.TabIndex = 1;
            // 
            // cmbToken
            // 
            this.cmbToken.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbToken.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbToken.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbToken.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbToken.Font = new System.Drawing.Font("Verdana", 8F);
            this.cmbToken.FormattingEnabled = true;
            this.cmbToken.Location = new System.Drawing.Point(1, 4);
            this.cmbToken.Margin = new System.Windows.Forms.Padding(1);
            this.cmbToken.Name = "cmbToken";
            this.cmbToken.Size = new System.Drawing.Size(95, 21);
            this.cmbToken.TabIndex = 0;
            // 
            // cmbStrikePrice
            // 
            this.cmbStrikePrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbStrikePrice.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbStrikePrice.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbStrikePrice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStrikePrice.Font = new System.Drawing.Font("Verdana", 8F);
            this.cmbStrikePrice.FormattingEnabled = true;
            this.cmbStrikePrice.Location = new System.Drawing.Point(98, 4);
            this.cmbStrikePrice.Margin = new System.Windows.Forms.Padding(1);
            this.cmbStrikePrice.Name = "cmbStrikePrice";
            this.cmbStrikePrice.Size = new System.Drawing.Size(95, 21);
            this.cmbStrikePrice.TabIndex = 1;
            // 
            // cmbOption
            // 
            this.cmbOption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbOption.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbOption.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOption.Font = new System.Drawing.Font("Verdana", 8F);
            this.cmbOption.FormattingEnabled = true;
            this.cmbOption.Location = new System.Drawing.Point(195, 4);
            this.cmbOption.Margin = new System.Windows.Forms.Padding(1);
            this.cmbOption.Name = "cmbOption";
            this.cmbOption.Size = new System.Drawing.Size(95, 21);
            this.cmbOption.TabIndex = 2;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAdd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAdd.BackgroundImage")));
            this.btnAdd.ButtonImage = IxleRix.BackImage.overview;
            this.btnAdd.ButtonTheamClickImage = IxleRix.TheameClickImage.overview;
            this.btnAdd.Location = new System.Drawing.Point(730, 4);
            this.btnAdd.MouseHoverColor = IxleRix.HoverColor.Theame;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 22);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            // 
            // ContractPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tbpnlContract);
            this.Name = "ContractPanel";
            this.Size = new System.Drawing.Size(820, 30);
            this.tbpnlContract.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        /// <summary>
        /// The combos are public, so code outside the panel can read the selected values. The
        /// cascade here depends only on their Text and SelectedValue.
        /// </summary>
        public ComboBox cmbExchange;
        public ComboBox cmbExpiry;
        public ComboBox cmbSymbol;
        public ComboBox cmbInstrument;
        /// <summary>
        /// Eight columns in one row. The last column is fixed at 100 pixels and the rest size to
        /// their content. SetPosition and SetPositionAndHide move controls between these columns.
        /// </summary>
        private TableLayoutPanel tbpnlContract;
        public ComboBox cmbToken;
        public ComboBox cmbStrikePrice;
        public ComboBox cmbOption;
        /// <summary>
        /// Holds designer components. Dispose releases it only when disposing is true and it is not
        /// null.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// The layout code moves it between columns 3, 4 and 6 but never hides it.
        /// </summary>
        public IxleRix.IxleRix btnAdd;
        #endregion
    }
}
