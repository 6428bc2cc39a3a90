/*
 * Exercises preference persistence and the preference-driven UI. One test saves through
 * frmWatchPreference and reads PS.MAS back, and one recovers from a truncated PS.MAS. One checks
 * that a theme picked in frmPrefrence restyles a form, and one drives the TalvaVia list counters
 * and PelraNor focus colours. These tests share static AppGlobal fields, so each test sets the
 * fields it relies on before building a dialog.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Client_New;
using Client_New.AppClass;
using GaldeRia;
using Xunit;

namespace Tests
{
    public class PrefsTests
    {
        [Fact]
        public void WatchPreferenceSaveIsReadBackFromPsMas()
        {
            // Each run gets a fresh temporary folder, so a PS.MAS left by another run is never
            // read back.
            AppGlobal.PrefrencePath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "prefs" + Path.GetRandomFileName())).FullName;
            AppGlobal.PS = new NewPrefrence();
            frmWatchPreference dlg = new frmWatchPreference();
            ((NewPrefrence)dlg.pgPrefs.SelectedObject).DefaultButQty = 25;
            // The grid edits the dialog's own object, so the global PS still holds 1 until Save is
            // clicked.
            Assert.Equal(1, AppGlobal.PS.DefaultButQty);
            // Button.PerformClick does nothing unless the button can be selected, so the dialog is
            // shown first.
            dlg.Show();
            dlg.btnSave.PerformClick();
            Assert.Equal(25, NewPrefrence.ReadXml("PS.MAS").DefaultButQty);
        }

        [Fact]
        public void CorruptPsMasIsReleasedSoTheNextSaveWrites()
        {
            AppGlobal.PrefrencePath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "prefs" + Path.GetRandomFileName())).FullName;
            // ReadXml is expected to return null for this truncated XML rather than throw. The
            // write below must still open the same file afterwards.
            File.WriteAllText(Path.Combine(AppGlobal.PrefrencePath, "PS.MAS"), "<NewPrefrence><DefaultButQty>");
            Assert.Null(NewPrefrence.ReadXml("PS.MAS"));
            NewPrefrence prefs = new NewPrefrence { DefaultButQty = 25 };
            NewPrefrence.WriteXml(ref prefs, "PS.MAS");
            Assert.Equal(25, NewPrefrence.ReadXml("PS.MAS").DefaultButQty);
        }

        [Fact]
        public void ThemeChoiceRecoloursStrips()
        {
            AppGlobal.PrefSettings = new PrefrenceSettings();
            using (frmPrefrence dlg = new frmPrefrence())
            using (Form form = new Form())
            {
                StatusStrip strip = new StatusStrip();
                form.Controls.Add(strip);
                // Setting the combo index is expected to change the shared PrefSettings directly,
                // because the dialog is never saved before FormStyle reads them.
                dlg.cmbTheam.SelectedIndex = 0;
                AppGlobal.PrefSettings.FormStyle(form, AppGlobal.PrefSettings);
                Color before = form.BackColor;
                dlg.cmbTheam.SelectedIndex = 3;
                AppGlobal.PrefSettings.FormStyle(form, AppGlobal.PrefSettings);
                Assert.NotEqual(before, form.BackColor);
                // The colours are compared as ARGB integers because Color equality also compares
                // how a colour was created, not only its channels.
                Assert.Equal(Color.FromArgb(69, 69, 73).ToArgb(), form.BackColor.ToArgb());
                Assert.Equal(PrefrenceSettings.ToolStripStyle.MmBlackshade, AppGlobal.PrefSettings.ToolStripImage);
            }
        }

        [Fact]
        public void MessageListsCountAndPelraNorShowsFocus()
        {
            using (Form form = new Form())
            {
                TalvaVia.BctMsgList bct = new TalvaVia.BctMsgList();
                TalvaVia.DbMsgList db = new TalvaVia.DbMsgList();
                TalvaVia.IntMsgList intl = new TalvaVia.IntMsgList();
                PelraNor.PelraNor first = new PelraNor.PelraNor(), second = new PelraNor.PelraNor();
                FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
                panel.Controls.AddRange(new Control[] { bct, db, intl, first, second });
                form.Controls.Add(panel);
                // Counted, and the 10 s tick run, while the lists are not shown yet.
                bct.UpdateCounter(TalvaVia.BctMsgList.Errors);
                // The private tick handler is run through reflection instead of waiting for the
                // timer. It takes a sender and EventArgs.
                typeof(TalvaVia.BctMsgList).GetMethod("tmrUpdateCounter_Tick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bct, new object[] { null, EventArgs.Empty });
                db.UpdateCounter("Order Trigger");
                intl.UpdateCounter(TalvaVia.IntMsgList.Trade);
                form.Show();
                Application.DoEvents();
                // After this second update IntMsgList should show 2: one update counted while the
                // form was hidden, plus this one.
                intl.UpdateCounter(TalvaVia.IntMsgList.Trade);
                Assert.Equal("1", ((ListView)bct.Controls[0]).Items[TalvaVia.BctMsgList.Errors].SubItems["Counter"].Text);
                Assert.Equal("1", ((ListView)db.Controls[0]).Items["Order Trigger"].SubItems["Counter"].Text);
                Assert.Equal("2", ((ListView)intl.Controls[0]).Items[TalvaVia.IntMsgList.Trade].SubItems["Counter"].Text);
                first.Focus();
                Application.DoEvents();
                // The focused PelraNor turns LightBlue. When focus moves away it turns LightYellow
                // and the newly focused one turns LightBlue.
                Assert.Equal(Color.LightBlue, first.BackColor);
                second.Focus();
                Application.DoEvents();
                Assert.Equal(Color.LightYellow, first.BackColor);
                Assert.Equal(Color.LightBlue, second.BackColor);
            }
        }
    }
}
