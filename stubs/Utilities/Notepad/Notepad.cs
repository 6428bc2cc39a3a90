// Stand-in for Windows Notepad (notepad.exe), which Tools > Notepad starts: a plain text window
// with Open, Save As and Exit.
using System;
using System.IO;
using System.Windows.Forms;

static class Notepad
{
    [STAThread]
    static void Main()
    {
        Form form = new Form { Text = "Notepad", Width = 600, Height = 450 };
        TextBox text = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, AcceptsTab = true };
        MenuStrip menu = new MenuStrip();
        ToolStripMenuItem file = new ToolStripMenuItem("File");
        file.DropDownItems.Add("Open", null, (s, e) =>
        {
            OpenFileDialog dlg = new OpenFileDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
                text.Text = File.ReadAllText(dlg.FileName);
        });
        file.DropDownItems.Add("Save As", null, (s, e) =>
        {
            SaveFileDialog dlg = new SaveFileDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
                File.WriteAllText(dlg.FileName, text.Text);
        });
        // Exit closes at once, even with unsaved text, unlike Windows Notepad, which first offers
        // to save changes.
        file.DropDownItems.Add("Exit", null, (s, e) => form.Close());
        menu.Items.Add(file);
        form.Controls.Add(text);
        form.Controls.Add(menu);
        form.MainMenuStrip = menu;
        Application.Run(form);
    }
}
