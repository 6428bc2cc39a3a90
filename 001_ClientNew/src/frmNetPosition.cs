using System.Windows.Forms;
using TalvaVia.RalrevanGrid;

namespace Client_New
{
    /// <summary>
    /// Net position: one row per contract traded today, with live M2M.
    /// </summary>
    public class frmNetPosition : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public RalrevanDataGridView dgvNetPosition;

        public frmNetPosition()
        {
            Text = "Net Position";
            dgvNetPosition = new RalrevanDataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true };
            Controls.Add(dgvNetPosition);
        }
    }
}
