namespace Client_New
{
    partial class frmOrderBook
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.fdScript = new System.Windows.Forms.FontDialog();
            this.cntOrdBook = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tlsmiModify = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsmiCancelSelectedOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsmiCancelAllOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tlsb_BuyOrder_ = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlsb_BuyOrder = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlsl_SellOrder_ = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlsl_SellOrder = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlsl_BuyOrderQty_ = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlsl_BuyOrderQty = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlsl_SellOrderQty_ = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlsl_SellOrderQty = new System.Windows.Forms.ToolStripStatusLabel();
            this.dgvOrderBook = new TalvaVia.RalrevanGrid.RalrevanDataGridView();
            this.cntOrdBook.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderBook)).BeginInit();
            this.SuspendLayout();
            // 
            // cntOrdBook
            // 
            this.cntOrdBook.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsmiModify,
            this.tlsmiCancelSelectedOrder,
            this.tlsmiCancelAllOrder,
            this.toolStripSeparator1});
            this.cntOrdBook.Name = "cntPortFolio";
            this.cntOrdBook.Size = new System.Drawing.Size(191, 76);
            // 
            // tlsmiModify
            // 
            this.tlsmiModify.Name = "tlsmiModify";
            this.tlsmiModify.Size = new System.Drawing.Size(190, 22);
            this.tlsmiModify.Text = "Modify Order";
            // 
            // tlsmiCancelSelectedOrder
            // 
            this.tlsmiCancelSelectedOrder.Name = "tlsmiCancelSelectedOrder";
            this.tlsmiCancelSelectedOrder.Size = new System.Drawing.Size(190, 22);
            this.tlsmiCancelSelectedOrder.Text = "Cancel Selected Order";
            // 
            // tlsmiCancelAllOrder
            // 
            this.tlsmiCancelAllOrder.Name = "tlsmiCancelAllOrder";
            this.tlsmiCancelAllOrder.Size = new System.Drawing.Size(190, 22);
            this.tlsmiCancelAllOrder.Text = "Cancel All Order";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(187, 6);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsb_BuyOrder_,
            this.tlsb_BuyOrder,
            this.tlsl_SellOrder_,
            this.tlsl_SellOrder,
            this.tlsl_BuyOrderQty_,
            this.tlsl_BuyOrderQty,
            this.tlsl_SellOrderQty_,
            this.tlsl_SellOrderQty});
            this.statusStrip1.Location = new System.Drawing.Point(0, 363);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1163, 24);
            this.statusStrip1.TabIndex = 12;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tlsb_BuyOrder_
            // 
            this.tlsb_BuyOrder_.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tlsb_BuyOrder_.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tlsb_BuyOrder_.Margin = new System.Windows.Forms.Padding(5, 3, -1, 2);
            this.tlsb_BuyOrder_.Name = "tlsb_BuyOrder_";
            this.tlsb_BuyOrder_.Size = new System.Drawing.Size(79, 19);
            this.tlsb_BuyOrder_.Text = "Buy Order :";
            // 
            // tlsb_BuyOrder
            // 
            this.tlsb_BuyOrder.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tlsb_BuyOrder.Name = "tlsb_BuyOrder";
            this.tlsb_BuyOrder.Size = new System.Drawing.Size(17, 19);
            this.tlsb_BuyOrder.Text = "0";
            // 
            // tlsl_SellOrder_
            // 
            this.tlsl_SellOrder_.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tlsl_SellOrder_.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tlsl_SellOrder_.Margin = new System.Windows.Forms.Padding(5, 3, -1, 2);
            this.tlsl_SellOrder_.Name = "tlsl_SellOrder_";
            this.tlsl_SellOrder_.Size = new System.Drawing.Size(78, 19);
            this.tlsl_SellOrder_.Text = "Sell Order :";
            // 
            // tlsl_SellOrder
            // 
            this.tlsl_SellOrder.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tlsl_SellOrder.Name = "tlsl_SellOrder";
            this.tlsl_SellOrder.Size = new System.Drawing.Size(17, 19);
            this.tlsl_SellOrder.Text = "0";
            // 
            // tlsl_BuyOrderQty_
            // 
            this.tlsl_BuyOrderQty_.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tlsl_BuyOrderQty_.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tlsl_BuyOrderQty_.Margin = new System.Windows.Forms.Padding(5, 3, -1, 2);
            this.tlsl_BuyOrderQty_.Name = "tlsl_BuyOrderQty_";
            this.tlsl_BuyOrderQty_.Size = new System.Drawing.Size(66, 19);
            this.tlsl_BuyOrderQty_.Text = "Buy Qty :";
            // 
            // tlsl_BuyOrderQty
            // 
            this.tlsl_BuyOrderQty.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tlsl_BuyOrderQty.Name = "tlsl_BuyOrderQty";
            this.tlsl_BuyOrderQty.Size = new System.Drawing.Size(17, 19);
            this.tlsl_BuyOrderQty.Text = "0";
            // 
            // tlsl_SellOrderQty_
            // 
            this.tlsl_SellOrderQty_.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tlsl_SellOrderQty_.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tlsl_SellOrderQty_.Margin = new System.Windows.Forms.Padding(5, 3, -1, 2);
            this.tlsl_SellOrderQty_.Name = "tlsl_SellOrderQty_";
            this.tlsl_SellOrderQty_.Size = new System.Drawing.Size(65, 19);
            this.tlsl_SellOrderQty_.Text = "Sell Qty :";
            // 
            // tlsl_SellOrderQty
            // 
            this.tlsl_SellOrderQty.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tlsl_SellOrderQty.Name = "tlsl_SellOrderQty";
            this.tlsl_SellOrderQty.Size = new System.Drawing.Size(17, 19);
            this.tlsl_SellOrderQty.Text = "0";
            // 
            // dgvOrderBook
            // 
            this.dgvOrderBook.AllowUserToAddRows = false;
            this.dgvOrderBook.AllowUserToDeleteRows = false;
            this.dgvOrderBook.AllowUserToOrderColumns = true;
            this.dgvOrderBook.AllowUserToResizeRows = false;
            this.dgvOrderBook.BackgroundColor = System.Drawing.Color.White;
            this.dgvOrderBook.BindSource = null;
            this.dgvOrderBook.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvOrderBook.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvOrderBook.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOrderBook.EnableHeadersVisualStyles = false;
            this.dgvOrderBook.GridColor = System.Drawing.Color.Silver;
            this.dgvOrderBook.Location = new System.Drawing.Point(0, 0);
            this.dgvOrderBook.MultiSelect = false;
            this.dgvOrderBook.Name = "dgvOrderBook";
            this.dgvOrderBook.ReadOnly = true;
            this.dgvOrderBook.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvOrderBook.RowHeadersWidth = 11;
            this.dgvOrderBook.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrderBook.Size = new System.Drawing.Size(1163, 363);
            this.dgvOrderBook.TabIndex = 14;
            this.dgvOrderBook.UniqueName = "";
            // 
            // frmOrderBook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1163, 387);
            this.Controls.Add(this.dgvOrderBook);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOrderBook";
            this.ShowInTaskbar = false;
            this.Text = "OrderBook";
            this.cntOrdBook.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderBook)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FontDialog fdScript;
        private System.Windows.Forms.ContextMenuStrip cntOrdBook;
        private System.Windows.Forms.ToolStripMenuItem tlsmiModify;
        private System.Windows.Forms.ToolStripMenuItem tlsmiCancelSelectedOrder;
        private System.Windows.Forms.ToolStripMenuItem tlsmiCancelAllOrder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tlsb_BuyOrder_;
        private System.Windows.Forms.ToolStripStatusLabel tlsb_BuyOrder;
        private System.Windows.Forms.ToolStripStatusLabel tlsl_SellOrder_;
        private System.Windows.Forms.ToolStripStatusLabel tlsl_SellOrder;
        private System.Windows.Forms.ToolStripStatusLabel tlsl_BuyOrderQty_;
        private System.Windows.Forms.ToolStripStatusLabel tlsl_BuyOrderQty;
        private System.Windows.Forms.ToolStripStatusLabel tlsl_SellOrderQty_;
        private System.Windows.Forms.ToolStripStatusLabel tlsl_SellOrderQty;
        internal TalvaVia.RalrevanGrid.RalrevanDataGridView dgvOrderBook;
    }
}
