namespace TalvaVia.RalrevanGrid
{
    partial class frmSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.b_Color = new System.Windows.Forms.Button();
            this.t_Font = new System.Windows.Forms.TextBox();
            this.b_Font = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.cb_Grid = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(141, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select Grid Properties :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Font  :";
            // 
            // b_Color
            // 
            this.b_Color.Location = new System.Drawing.Point(298, 5);
            this.b_Color.Name = "b_Color";
            this.b_Color.Size = new System.Drawing.Size(32, 24);
            this.b_Color.TabIndex = 5;
            this.b_Color.Text = "...";
            this.b_Color.UseVisualStyleBackColor = true;
            // 
            // t_Font
            // 
            this.t_Font.BackColor = System.Drawing.Color.White;
            this.t_Font.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.t_Font.Location = new System.Drawing.Point(51, 34);
            this.t_Font.Multiline = true;
            this.t_Font.Name = "t_Font";
            this.t_Font.ReadOnly = true;
            this.t_Font.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.t_Font.Size = new System.Drawing.Size(245, 40);
            this.t_Font.TabIndex = 7;
            // 
            // b_Font
            // 
            this.b_Font.Location = new System.Drawing.Point(298, 33);
            this.b_Font.Name = "b_Font";
            this.b_Font.Size = new System.Drawing.Size(32, 26);
            this.b_Font.TabIndex = 8;
            this.b_Font.Text = "...";
            this.b_Font.UseVisualStyleBackColor = true;
            // 
            // cb_Grid
            // 
            this.cb_Grid.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cb_Grid.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cb_Grid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Grid.FormattingEnabled = true;
            this.cb_Grid.Location = new System.Drawing.Point(146, 6);
            this.cb_Grid.Name = "cb_Grid";
            this.cb_Grid.Size = new System.Drawing.Size(150, 21);
            this.cb_Grid.TabIndex = 13;
            this.cb_Grid.SelectedIndexChanged += new System.EventHandler(this.cb_Grid_SelectedIndexChanged);
            // 
            // frmSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 80);
            this.Controls.Add(this.cb_Grid);
            this.Controls.Add(this.b_Font);
            this.Controls.Add(this.t_Font);
            this.Controls.Add(this.b_Color);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Color and font";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button b_Color;
        private System.Windows.Forms.TextBox t_Font;
        private System.Windows.Forms.Button b_Font;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.ComboBox cb_Grid;
    }
}
