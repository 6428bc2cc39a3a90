namespace Client_New {
    partial class frmOrderEntry {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.lblPro = new System.Windows.Forms.Label();
            this.tbTriggPrice = new System.Windows.Forms.TextBox();
            this.cmbClientCode = new System.Windows.Forms.ComboBox();
            this.cmbPro = new System.Windows.Forms.ComboBox();
            this.lblClientCode = new System.Windows.Forms.Label();
            this.lblTrigPrice = new System.Windows.Forms.Label();
            this.lblGTD = new System.Windows.Forms.Label();
            this.dtpGTD = new System.Windows.Forms.DateTimePicker();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.tbRemarks = new System.Windows.Forms.TextBox();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.lblQty = new System.Windows.Forms.Label();
            this.tbQty = new System.Windows.Forms.TextBox();
            this.lblPrice = new System.Windows.Forms.Label();
            this.tbPrice = new System.Windows.Forms.TextBox();
            this.lblType = new System.Windows.Forms.Label();
            this.lblValidity = new System.Windows.Forms.Label();
            this.cmbValidity = new System.Windows.Forms.ComboBox();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.tbpnlOrderEntry = new System.Windows.Forms.TableLayoutPanel();
            this.pnlControlPanelHolder = new System.Windows.Forms.Panel();
            this.tbpnlOrderEntry.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPro
            // 
            this.lblPro.AutoSize = true;
            this.lblPro.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPro.Location = new System.Drawing.Point(123, 40);
            this.lblPro.Name = "lblPro";
            this.lblPro.Size = new System.Drawing.Size(56, 12);
            this.lblPro.TabIndex = 21;
            this.lblPro.Text = "Pro/Client";
            this.lblPro.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbTriggPrice
            // 
            this.tbTriggPrice.Location = new System.Drawing.Point(275, 57);
            this.tbTriggPrice.Name = "tbTriggPrice";
            this.tbTriggPrice.Size = new System.Drawing.Size(71, 20);
            this.tbTriggPrice.TabIndex = 7;
            // 
            // cmbClientCode
            // 
            this.cmbClientCode.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbClientCode.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbClientCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClientCode.FormattingEnabled = true;
            this.cmbClientCode.Location = new System.Drawing.Point(196, 57);
            this.cmbClientCode.Name = "cmbClientCode";
            this.cmbClientCode.Size = new System.Drawing.Size(70, 21);
            this.cmbClientCode.TabIndex = 6;
            // 
            // cmbPro
            // 
            this.cmbPro.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbPro.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbPro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPro.FormattingEnabled = true;
            this.cmbPro.Location = new System.Drawing.Point(123, 57);
            this.cmbPro.Name = "cmbPro";
            this.cmbPro.Size = new System.Drawing.Size(64, 21);
            this.cmbPro.TabIndex = 5;
            // 
            // lblClientCode
            // 
            this.lblClientCode.AutoSize = true;
            this.lblClientCode.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClientCode.Location = new System.Drawing.Point(196, 40);
            this.lblClientCode.Name = "lblClientCode";
            this.lblClientCode.Size = new System.Drawing.Size(61, 12);
            this.lblClientCode.TabIndex = 22;
            this.lblClientCode.Text = "ClientCode";
            this.lblClientCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTrigPrice
            // 
            this.lblTrigPrice.AutoSize = true;
            this.lblTrigPrice.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrigPrice.Location = new System.Drawing.Point(275, 40);
            this.lblTrigPrice.Name = "lblTrigPrice";
            this.lblTrigPrice.Size = new System.Drawing.Size(54, 12);
            this.lblTrigPrice.TabIndex = 15;
            this.lblTrigPrice.Text = "Trig.Price";
            this.lblTrigPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGTD
            // 
            this.lblGTD.AutoSize = true;
            this.lblGTD.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGTD.Location = new System.Drawing.Point(355, 40);
            this.lblGTD.Name = "lblGTD";
            this.lblGTD.Size = new System.Drawing.Size(28, 12);
            this.lblGTD.TabIndex = 23;
            this.lblGTD.Text = "GTD";
            this.lblGTD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dtpGTD
            // 
            this.dtpGTD.CustomFormat = "ddMMMyyyy";
            this.dtpGTD.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpGTD.Location = new System.Drawing.Point(355, 57);
            this.dtpGTD.Name = "dtpGTD";
            this.dtpGTD.Size = new System.Drawing.Size(91, 20);
            this.dtpGTD.TabIndex = 8;
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.tbpnlOrderEntry.SetColumnSpan(this.lblRemarks, 2);
            this.lblRemarks.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRemarks.Location = new System.Drawing.Point(454, 40);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 12);
            this.lblRemarks.TabIndex = 20;
            this.lblRemarks.Text = "Remarks";
            this.lblRemarks.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbRemarks
            // 
            this.tbRemarks.Location = new System.Drawing.Point(454, 57);
            this.tbRemarks.MaxLength = 26;
            this.tbRemarks.Name = "tbRemarks";
            this.tbRemarks.Size = new System.Drawing.Size(92, 20);
            this.tbRemarks.TabIndex = 9;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSubmit.Location = new System.Drawing.Point(611, 50);
            this.btnSubmit.Name = "btnSubmit";
            this.tbpnlOrderEntry.SetRowSpan(this.btnSubmit, 2);
            this.btnSubmit.Size = new System.Drawing.Size(76, 27);
            this.btnSubmit.TabIndex = 10;
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.UseVisualStyleBackColor = true;
            // 
            // lblQty
            // 
            this.lblQty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblQty.AutoSize = true;
            this.lblQty.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQty.Location = new System.Drawing.Point(552, 4);
            this.lblQty.Name = "lblQty";
            this.lblQty.Size = new System.Drawing.Size(24, 12);
            this.lblQty.TabIndex = 10;
            this.lblQty.Text = "Qty";
            this.lblQty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbQty
            // 
            this.tbQty.AcceptsTab = true;
            this.tbQty.Location = new System.Drawing.Point(552, 19);
            this.tbQty.MaxLength = 8;
            this.tbQty.Name = "tbQty";
            this.tbQty.Size = new System.Drawing.Size(53, 20);
            this.tbQty.TabIndex = 1;
            // 
            // lblPrice
            // 
            this.lblPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPrice.AutoSize = true;
            this.lblPrice.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrice.Location = new System.Drawing.Point(611, 4);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(31, 12);
            this.lblPrice.TabIndex = 11;
            this.lblPrice.Text = "Price";
            this.lblPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbPrice
            // 
            this.tbPrice.AcceptsTab = true;
            this.tbPrice.Location = new System.Drawing.Point(611, 19);
            this.tbPrice.Name = "tbPrice";
            this.tbPrice.Size = new System.Drawing.Size(76, 20);
            this.tbPrice.TabIndex = 2;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblType.Location = new System.Drawing.Point(3, 40);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(30, 12);
            this.lblType.TabIndex = 13;
            this.lblType.Text = "Type";
            this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblValidity
            // 
            this.lblValidity.AutoSize = true;
            this.lblValidity.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValidity.Location = new System.Drawing.Point(60, 40);
            this.lblValidity.Name = "lblValidity";
            this.lblValidity.Size = new System.Drawing.Size(44, 12);
            this.lblValidity.TabIndex = 14;
            this.lblValidity.Text = "Validity";
            this.lblValidity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbValidity
            // 
            this.cmbValidity.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbValidity.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbValidity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbValidity.FormattingEnabled = true;
            this.cmbValidity.Location = new System.Drawing.Point(60, 57);
            this.cmbValidity.Name = "cmbValidity";
            this.cmbValidity.Size = new System.Drawing.Size(56, 21);
            this.cmbValidity.TabIndex = 4;
            // 
            // cmbType
            // 
            this.cmbType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(3, 57);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(45, 21);
            this.cmbType.TabIndex = 3;
            // 
            // tbpnlOrderEntry
            // 
            this.tbpnlOrderEntry.ColumnCount = 9;
            this.tbpnlOrderEntry.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.296921F));
            this.tbpnlOrderEntry.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.248946F));
            this.tbpnlOrderEntry.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.59153F));
            this.tbpnlOrderEntry.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.4866F));
            this.tbpnlOrderEntry.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.63577F));
            this.tbpnlOrderEntry.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.47013F));
            this.tbpnlOrderEntry.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.32095F));
            this.tbpnlOrderEntry.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.692122F));
            this.tbpnlOrderEntry.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.25702F));
            this.tbpnlOrderEntry.Controls.Add(this.lblPro, 2, 2);
            this.tbpnlOrderEntry.Controls.Add(this.tbTriggPrice, 4, 3);
            this.tbpnlOrderEntry.Controls.Add(this.cmbClientCode, 3, 3);
            this.tbpnlOrderEntry.Controls.Add(this.cmbPro, 2, 3);
            this.tbpnlOrderEntry.Controls.Add(this.lblTrigPrice, 4, 2);
            this.tbpnlOrderEntry.Controls.Add(this.lblGTD, 5, 2);
            this.tbpnlOrderEntry.Controls.Add(this.dtpGTD, 5, 3);
            this.tbpnlOrderEntry.Controls.Add(this.lblRemarks, 6, 2);
            this.tbpnlOrderEntry.Controls.Add(this.tbRemarks, 6, 3);
            this.tbpnlOrderEntry.Controls.Add(this.lblQty, 7, 0);
            this.tbpnlOrderEntry.Controls.Add(this.tbQty, 7, 1);
            this.tbpnlOrderEntry.Controls.Add(this.lblPrice, 8, 0);
            this.tbpnlOrderEntry.Controls.Add(this.tbPrice, 8, 1);
            this.tbpnlOrderEntry.Controls.Add(this.lblType, 0, 2);
            this.tbpnlOrderEntry.Controls.Add(this.lblValidity, 1, 2);
            this.tbpnlOrderEntry.Controls.Add(this.cmbType, 0, 3);
            this.tbpnlOrderEntry.Controls.Add(this.cmbValidity, 1, 3);
            this.tbpnlOrderEntry.Controls.Add(this.pnlControlPanelHolder, 0, 0);
            this.tbpnlOrderEntry.Controls.Add(this.lblClientCode, 3, 2);
            this.tbpnlOrderEntry.Controls.Add(this.btnSubmit, 8, 2);
            this.tbpnlOrderEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbpnlOrderEntry.Location = new System.Drawing.Point(0, 0);
            this.tbpnlOrderEntry.Name = "tbpnlOrderEntry";
            this.tbpnlOrderEntry.RowCount = 4;
            this.tbpnlOrderEntry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tbpnlOrderEntry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tbpnlOrderEntry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tbpnlOrderEntry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbpnlOrderEntry.Size = new System.Drawing.Size(690, 80);
            this.tbpnlOrderEntry.TabIndex = 2;
            // 
            // pnlControlPanelHolder
            // 
            this.pnlControlPanelHolder.BackColor = System.Drawing.Color.Transparent;
            this.tbpnlOrderEntry.SetColumnSpan(this.pnlControlPanelHolder, 7);
            this.pnlControlPanelHolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControlPanelHolder.Location = new System.Drawing.Point(3, 3);
            this.pnlControlPanelHolder.Name = "pnlControlPanelHolder";
            this.tbpnlOrderEntry.SetRowSpan(this.pnlControlPanelHolder, 2);
            this.pnlControlPanelHolder.Size = new System.Drawing.Size(543, 34);
            this.pnlControlPanelHolder.TabIndex = 0;
            // 
            // frmOrderEntry
            // 
            this.AcceptButton = this.btnSubmit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(690, 80);
            this.Controls.Add(this.tbpnlOrderEntry);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmOrderEntry";
            this.Text = "OrderEntry";
            this.tbpnlOrderEntry.ResumeLayout(false);
            this.tbpnlOrderEntry.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


        private ContractPanel contractPanel1 = new ContractPanel();
        private int LotSize = 0;
        private int QtyDisc = 0;
        private decimal AvgPrice = 0;
        private decimal LTP = 0;
        private decimal ClosePrice = 0;
        private int PriceDivisor = 100;
        private string FormatString = "N2";
        private System.Data.DataRow drSystem = null;
        public bool IsSquareOff = false;
        int ModifyIntOrdNo = 0;

        private System.Windows.Forms.Label lblPro;
        private System.Windows.Forms.TextBox tbTriggPrice;
        private System.Windows.Forms.ComboBox cmbClientCode;
        private System.Windows.Forms.ComboBox cmbPro;
        private System.Windows.Forms.Label lblClientCode;
        private System.Windows.Forms.Label lblTrigPrice;
        public bool bOrdEntryActivate;
        private System.Data.DataRow[] drModify;
        private int OldQty;
        private System.Windows.Forms.Label lblGTD;
        private System.Windows.Forms.DateTimePicker dtpGTD;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.TextBox tbRemarks;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Label lblQty;
        private System.Windows.Forms.TextBox tbQty;
        private System.Windows.Forms.Label lblPrice;
        private System.Windows.Forms.TextBox tbPrice;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblValidity;
        private System.Windows.Forms.ComboBox cmbValidity;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.TableLayoutPanel tbpnlOrderEntry;
        private System.Windows.Forms.Panel pnlControlPanelHolder;

    }
}
