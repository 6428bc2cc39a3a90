/*
 * Saves and restores a grid's column layout (display order, header text, width, visibility) as an
 * XML file in a CProfile folder under the application's startup folder. SaveColumnProfile writes
 * one row per column in display order, and LoadColumnsProfile reads the rows back and gives row i
 * display position i. Both methods rebuild the shared static dtColProfile on each call. Every
 * exception is swallowed, so a failure leaves the grid or the file partly updated.
 */
using System;
using System.Linq;
using TalvaVia.RalrevanGrid;
using System.Data;
using System.Windows.Forms;
using System.IO;

public class ColumnProfile
{
    /// <summary>
    /// Holds the last profile loaded or saved; each call replaces it with a new four-column table.
    /// </summary>
    internal static DataTable dtColProfile;
    internal static frmColumnProfile frmColProfile;

    public static void OpenColumnProfile(RalrevanDataGridView dgvColProfile)
    {
        try
        {
            if (frmColProfile == null)
            {
                // The grid is passed by ref to the form; ShowDialog blocks until the form closes.
                frmColProfile = new frmColumnProfile(ref dgvColProfile);
                frmColProfile.StartPosition = FormStartPosition.CenterScreen;
                frmColProfile.ShowDialog();
            }
        }
        catch (Exception)
        {
        }
    }

    public static void LoadColumnsProfile(RalrevanDataGridView dgvColProfile, string UniqueName)
    {
        try {
            // The file is named after the grid, for example CProfile\dgvOrders, unless a non-empty
            // UniqueName replaces that name.
            string tblPath = (Application.StartupPath + "\\CProfile\\"), tblFile = (tblPath + dgvColProfile.Name);
            if (UniqueName != string.Empty)
                tblFile = (tblPath + UniqueName);

            dtColProfile = new DataTable("GridConfig");
            dtColProfile.Columns.Add("ColName");
            dtColProfile.Columns.Add("ColText");
            dtColProfile.Columns.Add("ColWidth");
            dtColProfile.Columns.Add("Visible");

            // With no saved file, the grid keeps its current layout.
            if (File.Exists(tblFile))
            {
                dtColProfile.Rows.Clear();
                dtColProfile.ReadXml(tblFile);

                for (int i = 0; i < dtColProfile.Rows.Count; i++)
                {
                    // If a saved name matches no grid column, the lookup yields null and the
                    // exception stops the loop, so later rows are not applied.
                    dgvColProfile.Columns[dtColProfile.Rows[i]["ColName"].ToString().Trim()].DisplayIndex = i;
                    // Mono sorts a DisplayIndex tie by column index instead of moving the column to
                    // i; then the column left at i is put behind it.
                    if (dgvColProfile.Columns[dtColProfile.Rows[i]["ColName"].ToString().Trim()].DisplayIndex != i)
                        dgvColProfile.Columns.Cast<DataGridViewColumn>().First(c => c.DisplayIndex == i).DisplayIndex = i + 2;
                    dgvColProfile.Columns[dtColProfile.Rows[i]["ColName"].ToString().Trim()].HeaderText = dtColProfile.Rows[i]["ColText"].ToString().Trim();
                    dgvColProfile.Columns[dtColProfile.Rows[i]["ColName"].ToString().Trim()].Width = Convert.ToInt32(dtColProfile.Rows[i]["ColWidth"].ToString().Trim());
                    // Only a stored 0 hides the column; any other number shows it, and non-numeric
                    // text throws.
                    if (Convert.ToInt16(dtColProfile.Rows[i]["Visible"].ToString().Trim()) == 0)
                        dgvColProfile.Columns[dtColProfile.Rows[i]["ColName"].ToString().Trim()].Visible = false;
                    else
                        dgvColProfile.Columns[dtColProfile.Rows[i]["ColName"].ToString().Trim()].Visible = true;
                }
            }
        }
        catch(Exception)
        { }
    }

    public static void SaveColumnProfile(RalrevanDataGridView dgvSaveColProfile, string UniqueName)
    {
        try
        {
            string tblPath = (Application.StartupPath + "\\CProfile\\"), tblFile = (tblPath + dgvSaveColProfile.Name);

            if (UniqueName != string.Empty) tblFile = (tblPath + UniqueName);
            if (!Directory.Exists(tblPath))
                Directory.CreateDirectory(tblPath);
            // The old file is removed so WriteXml starts fresh.
            if (File.Exists(tblFile))
                File.Delete(tblFile);

            dtColProfile = new DataTable("GridConfig");
            dtColProfile.Columns.Add("ColName");
            dtColProfile.Columns.Add("ColText");
            dtColProfile.Columns.Add("ColWidth");
            dtColProfile.Columns.Add("Visible");

            // Walks columns in display order, so saved row order matches what the user sees.
            foreach (DataGridViewColumn col in dgvSaveColProfile.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex))
            {
                DataRow row = dtColProfile.NewRow();
                row["ColName"] = col.Name;
                row["ColText"] = col.HeaderText;
                // Width is stored as text, and LoadColumnsProfile parses it back with
                // Convert.ToInt32.
                row["ColWidth"] = col.Width.ToString();
                if (col.Visible)
                    row["Visible"] = 1;
                else
                    row["Visible"] = 0;
                dtColProfile.Rows.Add(row);
            }
            // The written rows use the same four column names that LoadColumnsProfile reads with
            // ReadXml.
            dtColProfile.WriteXml(tblFile);
        }
        catch (Exception)
        { }
    }
}
