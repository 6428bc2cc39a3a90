/*
 * Theme editor working directly on the shared AppGlobal.PrefSettings instance, created here if
 * none exists yet. Choosing a predefined theme rewrites that object's flags and colours and
 * refreshes the grid, and edits in the property grid change the same object at once. Save writes
 * it to TPref.MAS, then restyles the open windows and closes.
 */
using System;
using System.Windows.Forms;
using Client_New.AppClass;
using GaldeRia;

namespace Client_New
{
    /// <summary>
    /// Theme dialog: a predefined-theme list and a property grid on AppGlobal.PrefSettings. Save
    /// writes TPref.MAS and restyles the open windows through frmMain.ApplyClient.
    /// </summary>
    public class frmPrefrence : Form
    {
        public ComboBox cmbTheam;
        public PropertyGrid pgTheam;
        public Button btnSave;

        public frmPrefrence()
        {
            Text = "Theme";
            ClientSize = new System.Drawing.Size(380, 460);
            if (AppGlobal.PrefSettings == null)
                AppGlobal.PrefSettings = new PrefrenceSettings();
            cmbTheam = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            cmbTheam.Items.AddRange(new object[] { "Default", "Pink", "Theme 3", "Black", "Polarized" });
            // The grid edits the shared settings object itself, not a copy, so changes stay in
            // memory after the window closes even without Save.
            pgTheam = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = AppGlobal.PrefSettings };
            btnSave = new Button { Text = "Save", Dock = DockStyle.Bottom };
            // Added first, the property grid is docked last and fills the space between the combo
            // box on top and the button below.
            Controls.AddRange(new Control[] { pgTheam, cmbTheam, btnSave });
            cmbTheam.SelectedIndexChanged += cmbTheam_SelectedIndexChanged;
            btnSave.Click += btnSave_Click;
            FormClosed += (s, e) => AppGlobal.frmPrefrence = null;
        }

        /// <summary>
        /// Picking a theme sets its flag alone and copies its colours into the settings.
        /// </summary>
        public void cmbTheam_SelectedIndexChanged(object sender, EventArgs e)
        {
            PrefrenceSettings p = AppGlobal.PrefSettings;
            // Each index 0 to 4 turns on exactly one flag; index 3, for instance, sets only
            // xBlack. All five flags are set before theamSelected is called.
            p.DefaultTheam = cmbTheam.SelectedIndex == 0;
            p.PinkTheam = cmbTheam.SelectedIndex == 1;
            p.xTheam3 = cmbTheam.SelectedIndex == 2;
            p.xBlack = cmbTheam.SelectedIndex == 3;
            p.xPolarized = cmbTheam.SelectedIndex == 4;
            p.ApplyPredefinedTheam = true;
            p.theamSelected();
            pgTheam.Refresh();
        }

        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // If writing throws, ApplyClient and Close are skipped and the window stays open
                // with the error logged.
                PrefrenceSettings.WriteXml(ref AppGlobal.PrefSettings, "TPref.MAS");
                AppGlobal.frmMain.ApplyClient();
                Close();
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine
                                                                  + "     " + ex.StackTrace + Environment.NewLine
                                                                  + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
    }
}
