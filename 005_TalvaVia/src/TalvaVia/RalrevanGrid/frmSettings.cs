/*
 * A small tool window edits the colors and font of one RalrevanDataGridView. Every choice is also
 * written into the static UniversalGrid.ColorFontSetting. The combo box picks the property.
 * Choosing one loads its stored color into the color button's background as a preview. The button
 * opens a color dialog seeded with that color. On OK it applies the color to the grid, the setting
 * and the button together. The font button does the same for the cells' default font and shows it
 * in the text box. ColorFontSetting is already read while the constructor runs, so it must hold a
 * value before this form is created.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace TalvaVia.RalrevanGrid
{
    public partial class frmSettings : Form
    {
        /// <summary>
        /// These strings serve as both the combo items and the switch labels, so they must match
        /// exactly. Inside this class, BackColor and ForeColor name these constants, not the form's
        /// properties; use base to reach those.
        /// </summary>
        const string BackColor = "BackColor";
        const string ForeColor = "ForeColor";
        const string SelectionBackColor = "SelectionBackColor";
        const string SelectionForeColor = "SelectionForeColor";
        const string HeaderBackColor = "HeaderBackColor";
        const string HeaderForeColor = "HeaderForeColor";
        const string GridBorderColor = "GridBorderColor";
        RalrevanDataGridView dgv;
        public frmSettings(RalrevanDataGridView dgvApply)
        {
            InitializeComponent();
            dgv = dgvApply;
            cb_Grid.Items.Add(BackColor);
            cb_Grid.Items.Add(ForeColor);
            cb_Grid.Items.Add(SelectionBackColor);
            cb_Grid.Items.Add(SelectionForeColor);
            cb_Grid.Items.Add(HeaderBackColor);
            cb_Grid.Items.Add(HeaderForeColor);
            cb_Grid.Items.Add(GridBorderColor);
            Load += new EventHandler(frmSettings_Load);
            // Lets the form see Escape before the focused child control handles it.
            KeyPreview = true;
            KeyDown += new KeyEventHandler(frmSettings_KeyDown);
            b_Font.Click += new EventHandler(b_Font_Click);
            b_Color.Click += new EventHandler(b_Color_Click);
            // The items must be added first, or index 0 is out of range. Setting it raises
            // SelectedIndexChanged at once, so the button shows the stored BackColor before the
            // form appears.
            cb_Grid.SelectedIndex = 0;
        }

        void frmSettings_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        void frmSettings_Load(object sender, EventArgs e)
        {
            t_Font.Text = UniversalGrid.ColorFontSetting.Font.ToString();
        }

        void b_Color_Click(object sender, EventArgs e)
        {
            // The button's color mirrors the stored value for the chosen property, so the dialog
            // opens on the current color.
            colorDialog1.Color = b_Color.BackColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                // DropDownList style keeps Text equal to one of the listed constants, so one case
                // always matches.
                switch (cb_Grid.Text)
                {
                    case BackColor:
                        // The chained assignment runs right to left, so the setting, the preview
                        // button and the cell style all get the same color.
                        dgv.DefaultCellStyle.BackColor = b_Color.BackColor = UniversalGrid.ColorFontSetting.BackColor = colorDialog1.Color;
                        // The empty area below the rows is colored to match the cells.
                        dgv.BackgroundColor = UniversalGrid.ColorFontSetting.BackColor;
                        break;
                    case ForeColor:
                        dgv.DefaultCellStyle.ForeColor = b_Color.BackColor = UniversalGrid.ColorFontSetting.ForeColor = colorDialog1.Color;
                        break;
                    case SelectionBackColor:
                        dgv.DefaultCellStyle.SelectionBackColor = b_Color.BackColor = UniversalGrid.ColorFontSetting.SelectedRowBackColor = colorDialog1.Color;
                        break;
                    case SelectionForeColor:
                        dgv.DefaultCellStyle.SelectionForeColor = b_Color.BackColor = UniversalGrid.ColorFontSetting.SelectedRowForeColor = colorDialog1.Color;
                        break;
                    case GridBorderColor:
                        dgv.GridColor = b_Color.BackColor = UniversalGrid.ColorFontSetting.GridBorderColor = colorDialog1.Color;
                        break;
                    case HeaderBackColor:
                        dgv.ColumnHeadersDefaultCellStyle.BackColor = b_Color.BackColor = UniversalGrid.ColorFontSetting.HeaderBackColor = colorDialog1.Color;
                        break;
                    case HeaderForeColor:
                        dgv.ColumnHeadersDefaultCellStyle.ForeColor = b_Color.BackColor = UniversalGrid.ColorFontSetting.HeaderForeColor = colorDialog1.Color;
                        break;
                }
            }
        }

        void b_Font_Click(object sender, EventArgs e)
        {
            fontDialog1.Font = UniversalGrid.ColorFontSetting.Font;
            if (fontDialog1.ShowDialog() == DialogResult.OK)
            {
                UniversalGrid.ColorFontSetting.Font = fontDialog1.Font;
                // Only the cell style takes the font; the column header style is left as it is.
                dgv.DefaultCellStyle.Font = UniversalGrid.ColorFontSetting.Font;
                t_Font.Text = UniversalGrid.ColorFontSetting.Font.ToString();
            }

        }

        /// <summary>
        /// Only refreshes the preview; nothing is applied until the color dialog is confirmed.
        /// </summary>
        private void cb_Grid_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cb_Grid.Text)
            {
                case BackColor:
                    b_Color.BackColor = UniversalGrid.ColorFontSetting.BackColor;
                    break;
                case ForeColor:
                    b_Color.BackColor = UniversalGrid.ColorFontSetting.ForeColor;
                    break;
                case SelectionBackColor:
                    b_Color.BackColor = UniversalGrid.ColorFontSetting.SelectedRowBackColor;
                    break;
                case SelectionForeColor:
                    b_Color.BackColor = UniversalGrid.ColorFontSetting.SelectedRowForeColor;
                    break;
                case HeaderBackColor:
                    b_Color.BackColor = UniversalGrid.ColorFontSetting.HeaderBackColor;
                    break;
                case HeaderForeColor:
                    b_Color.BackColor = UniversalGrid.ColorFontSetting.HeaderForeColor;
                    break;
                case GridBorderColor:
                    b_Color.BackColor = UniversalGrid.ColorFontSetting.GridBorderColor;
                    break;
            }
        }
    }

    /// <summary>
    /// Holds one static setting shared across the process. Any form that changes it changes what
    /// later readers see, and the instance constructor does nothing.
    /// </summary>
    public class UniversalGrid
    {
        public static ColorFontSetting ColorFontSetting;

        public UniversalGrid()
        {
        }
    }

}
