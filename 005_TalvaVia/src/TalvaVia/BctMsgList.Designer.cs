namespace TalvaVia
{
    partial class BctMsgList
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
            this.components = new System.ComponentModel.Container();
            this.lvMsgDetails = new System.Windows.Forms.ListView();
            this.tmrUpdateCounter = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lvMsgDetails
            // 
            this.lvMsgDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvMsgDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvMsgDetails.GridLines = true;
            this.lvMsgDetails.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvMsgDetails.LabelWrap = false;
            this.lvMsgDetails.Location = new System.Drawing.Point(0, 0);
            this.lvMsgDetails.MultiSelect = false;
            this.lvMsgDetails.Name = "lvMsgDetails";
            this.lvMsgDetails.Scrollable = false;
            this.lvMsgDetails.Size = new System.Drawing.Size(210, 233);
            this.lvMsgDetails.TabIndex = 2;
            this.lvMsgDetails.UseCompatibleStateImageBehavior = false;
            this.lvMsgDetails.View = System.Windows.Forms.View.Details;
            // 
            // tmrUpdateCounter
            // 
            this.tmrUpdateCounter.Enabled = true;
            this.tmrUpdateCounter.Interval = 10000;
            // 
            // BctMsgList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lvMsgDetails);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "BctMsgList";
            this.Size = new System.Drawing.Size(210, 233);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView lvMsgDetails;
        internal System.Windows.Forms.Timer tmrUpdateCounter;
    }
}
