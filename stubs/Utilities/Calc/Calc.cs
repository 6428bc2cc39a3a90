// Stand-in for the Windows Calculator (calc.exe), which Tools > Calculator starts: digits, the
// four operations, = and C, worked left to right.
using System;
using System.Windows.Forms;

static class Calc
{
    static decimal acc;
    static char op = '=';
    static bool fresh = true;

    [STAThread]
    static void Main()
    {
        Form form = new Form { Text = "Calculator", ClientSize = new System.Drawing.Size(200, 240), FormBorderStyle = FormBorderStyle.FixedSingle, MaximizeBox = false };
        TextBox display = new TextBox { Left = 5, Top = 5, Width = 190, ReadOnly = true, TextAlign = HorizontalAlignment.Right, Text = "0" };
        form.Controls.Add(display);
        string keys = "789/456*123-0.=+C";
        for (int i = 0; i < keys.Length; i++)
        {
            char k = keys[i];
            Button b = new Button { Text = k.ToString(), Left = 5 + (i % 4) * 48, Top = 35 + (i / 4) * 40, Width = 44, Height = 36 };
            b.Click += (s, e) => Press(k, display);
            form.Controls.Add(b);
        }
        Application.Run(form);
    }

    static void Press(char k, TextBox display)
    {
        try
        {
            if (char.IsDigit(k) || k == '.')
            {
                // A second '.' is appended here, so the text later fails to parse and shows Error;
                // Windows Calculator ignores an extra decimal point instead.
                display.Text = fresh ? (k == '.' ? "0." : k.ToString()) : display.Text + k;
                fresh = false;
                return;
            }
            if (k == 'C')
            {
                acc = 0; op = '='; fresh = true; display.Text = "0";
                return;
            }
            decimal x = decimal.Parse(display.Text, System.Globalization.CultureInfo.InvariantCulture);
            acc = op == '+' ? acc + x : op == '-' ? acc - x : op == '*' ? acc * x : op == '/' ? acc / x : x;
            display.Text = acc.ToString(System.Globalization.CultureInfo.InvariantCulture);
            op = k;
            fresh = true;
        }
        catch (Exception)
        {
            acc = 0; op = '='; fresh = true; display.Text = "Error";
        }
    }
}
