/*
 * Fixed dialog without title-bar buttons, holding four labelled bars for net position, orders,
 * trades and contracts. Callers set each bar's maximum with setProgress, which also resets it to
 * zero, then report counts through setProgressvalue. Only the contract bar can show extra text and
 * switch style.
 */
using System.Windows.Forms;
using Client_New.AppClass;

namespace Client_New
{
    /// <summary>
    /// Shows the four downloads after logon, one bar each; the main window fills and closes it.
    /// </summary>
    public class frmProgressGif : Form
    {
        public ProgressBar pbNetposition;
        public ProgressBar pbOrder;
        public ProgressBar pbTrade;
        public ProgressBar pbContract;
        public Label lblNetPosition;
        public Label lblOrder;
        public Label lblTrade;
        public Label lblContract;

        public frmProgressGif()
        {
            Text = "Downloading";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ClientSize = new System.Drawing.Size(380, 180);
            // Rows sit 40 pixels apart, each bar 18 pixels under its label.
            AddRow("Net Position", 10, out lblNetPosition, out pbNetposition);
            AddRow("Orders", 50, out lblOrder, out pbOrder);
            AddRow("Trades", 90, out lblTrade, out pbTrade);
            AddRow("Contracts", 130, out lblContract, out pbContract);
            Load += (sender, e) =>
            {
                if (AppGlobal.PrefSettings != null)
                    AppGlobal.PrefSettings.FormStyle(this, AppGlobal.PrefSettings);
            };
        }

        private void AddRow(string caption, int top, out Label label, out ProgressBar bar)
        {
            label = new Label { Text = caption, Left = 12, Top = top, Width = 356 };
            bar = new ProgressBar { Left = 12, Top = top + 18, Width = 356, Height = 14 };
            Controls.Add(label);
            Controls.Add(bar);
        }

        public void setProgress(ProgressBar bar, int maximum)
        {
            // Maximum is set before Value is reset to 0, so the new range holds for the next
            // setProgressvalue call.
            bar.Maximum = maximum;
            bar.Value = 0;
        }

        public void setProgress(ProgressBar bar, int maximum, string text)
        {
            setProgress(bar, maximum);
            if (bar == pbContract)
                lblContract.Text = text;
        }

        public void setProgressvalue(ProgressBar bar, int value, string fileName, Label label)
        {
            // Values past Maximum are clamped on the bar but shown raw in the text: value 150 with
            // Maximum 100 fills the bar and reads "name : 150 / 100".
            bar.Value = System.Math.Min(value, bar.Maximum);
            label.Text = fileName + " : " + value + " / " + bar.Maximum;
        }

        public void ChangePBStyle(ProgressBarStyle style)
        {
            pbContract.Style = style;
        }
    }
}
