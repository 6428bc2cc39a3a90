/*
 * CSV export for the grid: builds the whole text in memory and writes it under a timestamped name,
 * reporting success or failure in a message box.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
namespace TalvaVia.RalrevanGrid
{
    public partial class RalrevanDataGridView
    {
        /// <summary>
        /// Writes the visible columns, in display order, and the visible rows to a CSV file that
        /// Excel opens, in the Export folder beside the program.
        /// </summary>
        private void ExportToExcel(DataGridView grid, string name)
        {
            try
            {
                string folder = Application.StartupPath + "\\Export\\";
                Directory.CreateDirectory(folder);
                string path = folder + name + "_" + DateTime.Now.ToString("ddMMMyyyy_HHmmss") + ".csv";
                // Columns are ordered by DisplayIndex but cells are read by Index, so each value
                // lands under its header after the user reorders columns.
                DataGridViewColumn[] columns = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToArray();
                StringBuilder csv = new StringBuilder();
                csv.AppendLine(string.Join(",", columns.Select(c => CsvField(c.HeaderText))));
                foreach (DataGridViewRow row in grid.Rows)
                    if (row.Visible && !row.IsNewRow)
                        csv.AppendLine(string.Join(",", columns.Select(c => CsvField(Convert.ToString(row.Cells[c.Index].FormattedValue)))));
                File.WriteAllText(path, csv.ToString(), Encoding.UTF8);
                MessageBox.Show("Grid exported to " + path, "Export Grid");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Export failed : " + ex.Message, "Export Grid");
            }
        }
        private static string CsvField(string value)
        {
            // Every field is quoted and inner quotes doubled: He said "hi" becomes "He said
            // ""hi"""; null becomes an empty quoted field.
            return "\"" + (value ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }
    }
}
