/*
 * Preference editor that lets the user change a detached copy of AppGlobal.PS and commit it only
 * on Save. Save swaps the copy in as AppGlobal.PS, writes PS.MAS, reapplies the market-watch grid
 * look and closes. Cancel or closing the window drops the copy.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Client_New.AppClass;

namespace Client_New
{
    /// <summary>
    /// Market-watch and order-entry preferences: a property grid on a copy of AppGlobal.PS. Save
    /// replaces AppGlobal.PS, writes PS.MAS and restyles the open market watch.
    /// </summary>
    public class frmWatchPreference : Form
    {
        public PropertyGrid pgPrefs;
        public Button btnSave;

        public frmWatchPreference()
        {
            Text = "Preference";
            ClientSize = new System.Drawing.Size(380, 420);
            // Serializing to XML and reading it back builds a separate object, so property-grid
            // edits leave AppGlobal.PS untouched until Save; a null AppGlobal.PS starts the copy
            // from a new NewPrefrence.
            XmlSerializer ser = new XmlSerializer(typeof(NewPrefrence));
            StringWriter copy = new StringWriter();
            ser.Serialize(copy, AppGlobal.PS ?? new NewPrefrence());
            pgPrefs = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = ser.Deserialize(new StringReader(copy.ToString())) };
            btnSave = new Button { Text = "Save", Dock = DockStyle.Bottom };
            Button btnCancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            // The last-added button docks lowest, so Cancel sits under Save and the grid fills
            // above both.
            Controls.AddRange(new Control[] { pgPrefs, btnSave, btnCancel });
            CancelButton = btnCancel;
            btnCancel.Click += (s, e) => Close();
            btnSave.Click += btnSave_Click;
            FormClosed += (s, e) => AppGlobal.frmWatchPreference = null;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The edited copy itself becomes the shared preferences; the grid still points at
                // it until the window closes.
                AppGlobal.PS = (NewPrefrence)pgPrefs.SelectedObject;
                NewPrefrence.WriteXml(ref AppGlobal.PS, "PS.MAS");
                if (AppGlobal.frmMarketWatch != null)
                    AppGlobal.frmMarketWatch.applyGridUI();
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
