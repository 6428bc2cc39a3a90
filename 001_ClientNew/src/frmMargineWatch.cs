/*
 * Shows every client-limit entry in a read-only grid. CalcClientLimit calls RetriveData after it
 * updates the figures, and that call may come from a thread other than the UI thread. The window
 * binds to a fresh list on each call, and closing it clears AppGlobal.frmMargineWatch so that
 * callers stop refreshing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Client_New.AppClass;

namespace Client_New
{
    public partial class frmMargineWatch : Form
    {
        /// <summary>
        /// Used to marshal RetriveData onto the UI thread.
        /// </summary>
        delegate void dlMargieUtilezation_OnChange();
        public frmMargineWatch()
        {
            InitializeComponent();
            Load += new EventHandler(frmMargineWatch_Load);
            FormClosing += new FormClosingEventHandler(frmMargineWatch_FormClosing);
            this.KeyDown += new KeyEventHandler(frmMargineWatch_KeyDown);
        }

        void frmMargineWatch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
            catch (Exception) { }
        }

        void frmMargineWatch_FormClosing(object sender, FormClosingEventArgs e)
        {
         // Clearing the reference lets CalcClientLimit's null checks skip the refresh.
         AppGlobal.frmMargineWatch = null;
        }

        void frmMargineWatch_Load(object sender, EventArgs e)
        {
            RetriveData();
            // Styling is applied through the global reference rather than this, so that reference
            // must already point at this form when Load runs.
            AppGlobal.PrefSettings.FormStyle(AppGlobal.frmMargineWatch, AppGlobal.PrefSettings);
        }

        public void RetriveData()
        {
            // Invoke is synchronous, so a background caller waits until the grid has been rebound.
            if (this.InvokeRequired)
            {
                dlMargieUtilezation_OnChange dl = new dlMargieUtilezation_OnChange(RetriveData);
                this.Invoke(dl);
                return;
            }
            try
            {
                // Each call builds a new list from the dictionary's current values and assigns it
                // as the DataSource, which rebuilds the grid rows.
                List<StrClientLimit> lstClientLimiteOnject = new List<StrClientLimit>(AppGlobal.dctClientLimit.Values);
                dgvMargineWatch.DataSource = lstClientLimiteOnject;
            }
            catch (Exception ex)
            {
                // A failure is logged with its message, source, method and stack trace, and the
                // grid keeps the data it had before.
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace);
            }
        }
    }
}
