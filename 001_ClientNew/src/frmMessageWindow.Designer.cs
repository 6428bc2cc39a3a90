namespace Client_New
{
    partial class frmMessageWindow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rtbMessage = new System.Windows.Forms.RichTextBox();
            this.MessageLogContextmenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.TlsiwrapText = new System.Windows.Forms.ToolStripMenuItem();
            this.TlsiclearLog = new System.Windows.Forms.ToolStripMenuItem();
            this.MessageLogContextmenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // rtbMessage
            // 
            this.rtbMessage.BackColor = System.Drawing.Color.White;
            this.rtbMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbMessage.Font = new System.Drawing.Font("Courier New", 9F);
            this.rtbMessage.Location = new System.Drawing.Point(0, 0);
            this.rtbMessage.Margin = new System.Windows.Forms.Padding(2);
            this.rtbMessage.Name = "rtbMessage";
            this.rtbMessage.ReadOnly = true;
            this.rtbMessage.Size = new System.Drawing.Size(785, 266);
            this.rtbMessage.TabIndex = 1;
            this.rtbMessage.Text = "";
            // 
            // MessageLogContextmenuStrip
            // 
            this.MessageLogContextmenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TlsiwrapText,
            this.TlsiclearLog});
            this.MessageLogContextmenuStrip.Name = "MessageLogContextmenuStrip";
            this.MessageLogContextmenuStrip.Size = new System.Drawing.Size(153, 70);
            // 
            // TlsiwrapText
            // 
            this.TlsiwrapText.Checked = true;
            this.TlsiwrapText.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TlsiwrapText.Name = "TlsiwrapText";
            this.TlsiwrapText.Size = new System.Drawing.Size(152, 22);
            this.TlsiwrapText.Text = "Wrap Text";
            // 
            // TlsiclearLog
            // 
            this.TlsiclearLog.Name = "TlsiclearLog";
            this.TlsiclearLog.Size = new System.Drawing.Size(152, 22);
            this.TlsiclearLog.Text = "Clear Log";
            // 
            // frmMessageWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(785, 266);
            this.Controls.Add(this.rtbMessage);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMessageWindow";
            this.KeyPreview = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Message Window";
            this.MessageLogContextmenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.RichTextBox rtbMessage;
        private System.Windows.Forms.ContextMenuStrip MessageLogContextmenuStrip;
        private System.Windows.Forms.ToolStripMenuItem TlsiwrapText;
        private System.Windows.Forms.ToolStripMenuItem TlsiclearLog;
    }
}
