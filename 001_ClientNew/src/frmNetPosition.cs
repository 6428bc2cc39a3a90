/*
 * Dockable net-position window whose grid is bound to the client's shared net-position table, so
 * rows and M2M change as that table changes. Load binds the grid and restores its saved layout
 * under a name built from CTSUtils.UniqueId. It also turns on header filters for four text
 * columns, formats decimals and expiry, and hides UniqueId. Escape returns focus to the market
 * watch; double-click and Enter both go through SquareOff, which hands the row to the main
 * window's order entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Client_New.AppClass;
using ClientInterface.ZALVIVEL;
using TalvaVia.RalrevanGrid;
using WeifenLuo.WinFormsUI.Docking;

namespace Client_New
{
    /// <summary>
    /// Net position: one row per contract traded today, with live M2M, bound to
    /// CTSClient.DtNetPosition. A double-click or Enter on a row squares it off: order entry opens
    /// on the opposite side for the open quantity.
    /// </summary>
    public class frmNetPosition : DockContent
    {
        public RalrevanDataGridView dgvNetPosition;

        public frmNetPosition()
        {
            Name = "frmNetPosition";
            Text = "Net Position";
            // KeyPreview lets the form's KeyDown see Escape before the focused grid handles it.
            KeyPreview = true;
            ShowInTaskbar = false;
            dgvNetPosition = new RalrevanDataGridView
            {
                Name = "dgvNetPosition",
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToOrderColumns = true,
                ReadOnly = true,
                MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                RowHeadersWidth = 11,
                BackgroundColor = Color.White,
            };
            Controls.Add(dgvNetPosition);
            Load += new EventHandler(frmNetPosition_Load);
            FormClosed += delegate { AppGlobal.frmNetPosition = null; };
            KeyDown += new KeyEventHandler(frmNetPosition_KeyDown);
            // An empty handler stops the grid from showing its default error dialog when a bound
            // value cannot be displayed or parsed.
            dgvNetPosition.DataError += delegate { };
            // RowIndex is -1 for a header double-click, which must not trigger a square-off.
            dgvNetPosition.CellDoubleClick += delegate (object sender, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) SquareOff(); };
        }

        private void frmNetPosition_Load(object sender, EventArgs e)
        {
            try
            {
                dgvNetPosition.BindSource = AppGlobal.CTSClient.DtNetPosition;
                // The NP suffix gives this grid its own name beside CTSUtils.UniqueId; it is set
                // before LoadSaveSettings is called.
                dgvNetPosition.UniqueName = CTSUtils.UniqueId + "NP";
                dgvNetPosition.LoadSaveSettings();
                // Only columns of the auto-filter type get filtering; a missing column or any
                // other column type fails the is check and is skipped.
                foreach (string name in new[] { "Symbol", "ExchangeId", "ExpiryDate", "InstrumentName" })
                    if (dgvNetPosition.Columns[name] is DataGridViewAutoFilterTextBoxColumn)
                        ((DataGridViewAutoFilterTextBoxColumn)dgvNetPosition.Columns[name]).FilteringEnabled = true;
                foreach (DataGridViewColumn column in dgvNetPosition.Columns)
                    if (column.ValueType == typeof(decimal))
                        column.DefaultCellStyle.Format = "N2";
                if (dgvNetPosition.Columns.Contains("ExpiryDate")) dgvNetPosition.Columns["ExpiryDate"].DefaultCellStyle.Format = "ddMMMyyyy";
                if (dgvNetPosition.Columns.Contains("UniqueId")) dgvNetPosition.Columns["UniqueId"].Visible = false;
                if (AppGlobal.PrefSettings != null)
                    AppGlobal.PrefSettings.FormStyle(this, AppGlobal.PrefSettings);
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace);
            }
        }

        private void frmNetPosition_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (AppGlobal.frmMarketWatch != null) AppGlobal.frmMarketWatch.Activate();
            }
        }

        /// <summary>
        /// Enter squares off the selected row; taken here because the grid would move down a row.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only when the grid has focus; Enter elsewhere goes through the normal processing.
            if (keyData == Keys.Enter && dgvNetPosition.Focused)
            {
                SquareOff();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Opens order entry to square off the selected row: a long carry-forward quantity is sold,
        /// a short one bought. A flat row opens nothing.
        /// </summary>
        public void SquareOff()
        {
            try
            {
                if (dgvNetPosition.SelectedRows.Count == 0)
                    return;
                // A null cell converts to 0 and is treated as flat.
                int cfQuantity = Convert.ToInt32(dgvNetPosition.SelectedRows[0].Cells["CFQuantity"].Value);
                if (cfQuantity == 0)
                {
                    LogWriter.WriteLog("No open position to square off.");
                    return;
                }
                // Only the colour varies with the position's sign: LightCoral for a positive
                // quantity, LightSkyBlue for a negative one.
                AppGlobal.frmMain.OpenOrderEntry(this, EventArgs.Empty, cfQuantity > 0 ? Color.LightCoral : Color.LightSkyBlue, true);
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace);
            }
        }
    }
}
