using System.Windows.Forms;

namespace Client_New
{
    /// <summary>
    /// Market picture: the five best buy and sell prices of one contract.
    /// </summary>
    public class frmBestFive : Form
    {
        public ContractPanel contractPanel1;
        public DataGridView dgvBestFive;
        public Label lblLastTrdQty;

        public frmBestFive()
        {
            Text = "Market Picture";
            contractPanel1 = new ContractPanel { Dock = DockStyle.Top };
            lblLastTrdQty = new Label { Dock = DockStyle.Bottom };
            dgvBestFive = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
            Controls.Add(dgvBestFive);
            Controls.Add(lblLastTrdQty);
            Controls.Add(contractPanel1);
        }
    }
}
