namespace Client_New
{
    using TalvaVia;
    using SriClocks;
    using WeifenLuo.WinFormsUI.Docking;

    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Designer-built layout; margin strip starts hidden, logout disabled until login.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            this.tlsmiappsett = new System.Windows.Forms.ToolStripMenuItem();
            this.loginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.loginToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsbM2M = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsbTTO = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel20 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsbBTO = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel18 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsbSTO = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel22 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsbBTrd = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel24 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsbSTrd = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel26 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsbBTrdQty = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel28 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsbSTrdQty = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel16 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsbBOrd = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel14 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsbSOrd = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel12 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsbBOrdQty = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel10 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsbSOrdQty = new System.Windows.Forms.ToolStripStatusLabel();
            this.stsM2M = new System.Windows.Forms.StatusStrip();
            this.tmrBcast = new System.Windows.Forms.Timer(this.components);
            this.ssMargineWatch = new System.Windows.Forms.StatusStrip();
            this.tlslblDeposit = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlsDeposit = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlslblPercentage = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlsPercentage = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlslblMarginPerLot = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlsMarginPerLot = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlslblUtilizedMargine = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlsUtilizedMargine = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlslblRemaningMargine = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlsRemainingMargine = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlslblMargine = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlsTotalMargine = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblGrossLimit = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblUsedGross = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblRemGrossLimit = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnlgn = new System.Windows.Forms.ToolStripButton();
            this.btnlOut = new System.Windows.Forms.ToolStripButton();
            this.btnMessageLog = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tlsbtnMarkerWatch = new System.Windows.Forms.ToolStripButton();
            this.btnRMSWatch = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tlsbtnOBook = new System.Windows.Forms.ToolStripButton();
            this.tlsbtnTBook = new System.Windows.Forms.ToolStripButton();
            this.tlsbtnNPosition = new System.Windows.Forms.ToolStripButton();
            this.btnSaveWorkspace = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCalculator = new System.Windows.Forms.ToolStripButton();
            this.btnNotePad = new System.Windows.Forms.ToolStripButton();
            this.lblMkt = new System.Windows.Forms.ToolStripLabel();
            this.lblBct = new System.Windows.Forms.ToolStripLabel();
            this.lblInt = new System.Windows.Forms.ToolStripLabel();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tlsmappsett = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsmilogin = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsmlogout = new System.Windows.Forms.ToolStripMenuItem();
            this.TlsmisaveWorkSpace = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsmiexit = new System.Windows.Forms.ToolStripMenuItem();
            this.orderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsmibuy = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsmisell = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsMenuTrading = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsmimarketWatch = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsmimarketpicture = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsRMSWatch = new System.Windows.Forms.ToolStripMenuItem();
            this.TlsmiMessageLog = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsmiCheckBox = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsMenuBook = new System.Windows.Forms.ToolStripMenuItem();
            this.TlsmiorderBook = new System.Windows.Forms.ToolStripMenuItem();
            this.TlsmitradeBook = new System.Windows.Forms.ToolStripMenuItem();
            this.TlsmiNetPosition = new System.Windows.Forms.ToolStripMenuItem();
            this.settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsmiconfigsett = new System.Windows.Forms.ToolStripMenuItem();
            this.TlsmiPreference = new System.Windows.Forms.ToolStripMenuItem();
            this.TlsmiMessageSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsMiTheam = new System.Windows.Forms.ToolStripMenuItem();
            this.utilityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsNotePade = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsCalculator = new System.Windows.Forms.ToolStripMenuItem();
            this.dockMain = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsmiVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.stsM2M.SuspendLayout();
            this.ssMargineWatch.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlsmiappsett
            // 
            this.tlsmiappsett.Name = "tlsmiappsett";
            this.tlsmiappsett.Size = new System.Drawing.Size(108, 20);
            this.tlsmiappsett.Text = "Application Setting";
            // 
            // loginToolStripMenuItem
            // 
            this.loginToolStripMenuItem.Name = "loginToolStripMenuItem";
            this.loginToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.loginToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.loginToolStripMenuItem.Text = "Login";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(38, 17);
            this.toolStripStatusLabel1.Text = "Status";
            // 
            // loginToolStripMenuItem1
            // 
            this.loginToolStripMenuItem1.Name = "loginToolStripMenuItem1";
            this.loginToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.loginToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.loginToolStripMenuItem1.Text = "Login ";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel4.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel4.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.toolStripStatusLabel4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripStatusLabel4.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(46, 19);
            this.toolStripStatusLabel4.Text = "M2M :";
            // 
            // tsbM2M
            // 
            this.tsbM2M.BackColor = System.Drawing.Color.Transparent;
            this.tsbM2M.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tsbM2M.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tsbM2M.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsbM2M.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.tsbM2M.Name = "tsbM2M";
            this.tsbM2M.Size = new System.Drawing.Size(18, 19);
            this.tsbM2M.Text = "0";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel5.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel5.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.toolStripStatusLabel5.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(40, 19);
            this.toolStripStatusLabel5.Text = "TTO :";
            // 
            // tsbTTO
            // 
            this.tsbTTO.BackColor = System.Drawing.Color.Transparent;
            this.tsbTTO.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tsbTTO.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tsbTTO.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.tsbTTO.Name = "tsbTTO";
            this.tsbTTO.Size = new System.Drawing.Size(17, 19);
            this.tsbTTO.Text = "0";
            // 
            // toolStripStatusLabel20
            // 
            this.toolStripStatusLabel20.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel20.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel20.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.toolStripStatusLabel20.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.toolStripStatusLabel20.Name = "toolStripStatusLabel20";
            this.toolStripStatusLabel20.Size = new System.Drawing.Size(40, 19);
            this.toolStripStatusLabel20.Text = "BTO :";
            // 
            // tsbBTO
            // 
            this.tsbBTO.BackColor = System.Drawing.Color.Transparent;
            this.tsbBTO.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tsbBTO.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tsbBTO.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.tsbBTO.Name = "tsbBTO";
            this.tsbBTO.Size = new System.Drawing.Size(17, 19);
            this.tsbBTO.Text = "0";
            // 
            // toolStripStatusLabel18
            // 
            this.toolStripStatusLabel18.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel18.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel18.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.toolStripStatusLabel18.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.toolStripStatusLabel18.Name = "toolStripStatusLabel18";
            this.toolStripStatusLabel18.Size = new System.Drawing.Size(39, 19);
            this.toolStripStatusLabel18.Text = "STO :";
            // 
            // tsbSTO
            // 
            this.tsbSTO.BackColor = System.Drawing.Color.Transparent;
            this.tsbSTO.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tsbSTO.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tsbSTO.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.tsbSTO.Name = "tsbSTO";
            this.tsbSTO.Size = new System.Drawing.Size(17, 19);
            this.tsbSTO.Text = "0";
            // 
            // toolStripStatusLabel22
            // 
            this.toolStripStatusLabel22.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel22.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel22.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.toolStripStatusLabel22.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.toolStripStatusLabel22.Name = "toolStripStatusLabel22";
            this.toolStripStatusLabel22.Size = new System.Drawing.Size(45, 19);
            this.toolStripStatusLabel22.Text = "B Trd :";
            // 
            // tsbBTrd
            // 
            this.tsbBTrd.BackColor = System.Drawing.Color.Transparent;
            this.tsbBTrd.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tsbBTrd.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tsbBTrd.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.tsbBTrd.Name = "tsbBTrd";
            this.tsbBTrd.Size = new System.Drawing.Size(17, 19);
            this.tsbBTrd.Text = "0";
            // 
            // toolStripStatusLabel24
            // 
            this.toolStripStatusLabel24.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel24.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel24.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.toolStripStatusLabel24.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.toolStripStatusLabel24.Name = "toolStripStatusLabel24";
            this.toolStripStatusLabel24.Size = new System.Drawing.Size(44, 19);
            this.toolStripStatusLabel24.Text = "S Trd :";
            // 
            // tsbSTrd
            // 
            this.tsbSTrd.BackColor = System.Drawing.Color.Transparent;
            this.tsbSTrd.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tsbSTrd.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tsbSTrd.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.tsbSTrd.Name = "tsbSTrd";
            this.tsbSTrd.Size = new System.Drawing.Size(17, 19);
            this.tsbSTrd.Text = "0";
            // 
            // toolStripStatusLabel26
            // 
            this.toolStripStatusLabel26.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel26.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel26.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.toolStripStatusLabel26.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.toolStripStatusLabel26.Name = "toolStripStatusLabel26";
            this.toolStripStatusLabel26.Size = new System.Drawing.Size(64, 19);
            this.toolStripStatusLabel26.Text = "B TrdQty :";
            // 
            // tsbBTrdQty
            // 
            this.tsbBTrdQty.BackColor = System.Drawing.Color.Transparent;
            this.tsbBTrdQty.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tsbBTrdQty.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tsbBTrdQty.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.tsbBTrdQty.Name = "tsbBTrdQty";
            this.tsbBTrdQty.Size = new System.Drawing.Size(17, 19);
            this.tsbBTrdQty.Text = "0";
            // 
            // toolStripStatusLabel28
            // 
            this.toolStripStatusLabel28.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel28.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel28.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.toolStripStatusLabel28.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.toolStripStatusLabel28.Name = "toolStripStatusLabel28";
            this.toolStripStatusLabel28.Size = new System.Drawing.Size(63, 19);
            this.toolStripStatusLabel28.Text = "S TrdQty :";
            this.toolStripStatusLabel28.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            // 
            // tsbSTrdQty
            // 
            this.tsbSTrdQty.BackColor = System.Drawing.Color.Transparent;
            this.tsbSTrdQty.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tsbSTrdQty.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tsbSTrdQty.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.tsbSTrdQty.Name = "tsbSTrdQty";
            this.tsbSTrdQty.Size = new System.Drawing.Size(17, 19);
            this.tsbSTrdQty.Text = "0";
            // 
            // toolStripStatusLabel16
            // 
            this.toolStripStatusLabel16.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel16.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel16.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.toolStripStatusLabel16.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.toolStripStatusLabel16.Name = "toolStripStatusLabel16";
            this.toolStripStatusLabel16.Size = new System.Drawing.Size(47, 19);
            this.toolStripStatusLabel16.Text = "B Ord :";
            // 
            // tsbBOrd
            // 
            this.tsbBOrd.BackColor = System.Drawing.Color.Transparent;
            this.tsbBOrd.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tsbBOrd.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tsbBOrd.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.tsbBOrd.Name = "tsbBOrd";
            this.tsbBOrd.Size = new System.Drawing.Size(17, 19);
            this.tsbBOrd.Text = "0";
            // 
            // toolStripStatusLabel14
            // 
            this.toolStripStatusLabel14.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel14.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel14.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.toolStripStatusLabel14.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.toolStripStatusLabel14.Name = "toolStripStatusLabel14";
            this.toolStripStatusLabel14.Size = new System.Drawing.Size(46, 19);
            this.toolStripStatusLabel14.Text = "S Ord :";
            // 
            // tsbSOrd
            // 
            this.tsbSOrd.BackColor = System.Drawing.Color.Transparent;
            this.tsbSOrd.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tsbSOrd.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tsbSOrd.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.tsbSOrd.Name = "tsbSOrd";
            this.tsbSOrd.Size = new System.Drawing.Size(17, 19);
            this.tsbSOrd.Text = "0";
            // 
            // toolStripStatusLabel12
            // 
            this.toolStripStatusLabel12.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel12.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel12.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.toolStripStatusLabel12.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.toolStripStatusLabel12.Name = "toolStripStatusLabel12";
            this.toolStripStatusLabel12.Size = new System.Drawing.Size(66, 19);
            this.toolStripStatusLabel12.Text = "B OrdQty :";
            // 
            // tsbBOrdQty
            // 
            this.tsbBOrdQty.BackColor = System.Drawing.Color.Transparent;
            this.tsbBOrdQty.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tsbBOrdQty.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tsbBOrdQty.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.tsbBOrdQty.Name = "tsbBOrdQty";
            this.tsbBOrdQty.Size = new System.Drawing.Size(17, 19);
            this.tsbBOrdQty.Text = "0";
            // 
            // toolStripStatusLabel10
            // 
            this.toolStripStatusLabel10.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel10.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel10.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.toolStripStatusLabel10.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.toolStripStatusLabel10.Name = "toolStripStatusLabel10";
            this.toolStripStatusLabel10.Size = new System.Drawing.Size(65, 19);
            this.toolStripStatusLabel10.Text = "S OrdQty :";
            // 
            // tsbSOrdQty
            // 
            this.tsbSOrdQty.BackColor = System.Drawing.Color.Transparent;
            this.tsbSOrdQty.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tsbSOrdQty.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tsbSOrdQty.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.tsbSOrdQty.Name = "tsbSOrdQty";
            this.tsbSOrdQty.Size = new System.Drawing.Size(17, 19);
            this.tsbSOrdQty.Text = "0";
            // 
            // stsM2M
            // 
            this.stsM2M.BackColor = System.Drawing.Color.White;
            this.stsM2M.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel4,
            this.tsbM2M,
            this.toolStripStatusLabel5,
            this.tsbTTO,
            this.toolStripStatusLabel20,
            this.tsbBTO,
            this.toolStripStatusLabel18,
            this.tsbSTO,
            this.toolStripStatusLabel22,
            this.tsbBTrd,
            this.toolStripStatusLabel24,
            this.tsbSTrd,
            this.toolStripStatusLabel26,
            this.tsbBTrdQty,
            this.toolStripStatusLabel28,
            this.tsbSTrdQty,
            this.toolStripStatusLabel16,
            this.tsbBOrd,
            this.toolStripStatusLabel14,
            this.tsbSOrd,
            this.toolStripStatusLabel12,
            this.tsbBOrdQty,
            this.toolStripStatusLabel10,
            this.tsbSOrdQty});
            this.stsM2M.Location = new System.Drawing.Point(0, 449);
            this.stsM2M.Name = "stsM2M";
            this.stsM2M.Size = new System.Drawing.Size(1056, 22);
            this.stsM2M.TabIndex = 87;
            this.stsM2M.Text = "statusStrip2";
            // 
            // ssMargineWatch
            // 
            this.ssMargineWatch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlslblDeposit,
            this.tlsDeposit,
            this.tlslblPercentage,
            this.tlsPercentage,
            this.tlslblMarginPerLot,
            this.tlsMarginPerLot,
            this.tlslblUtilizedMargine,
            this.tlsUtilizedMargine,
            this.tlslblRemaningMargine,
            this.tlsRemainingMargine,
            this.tlslblMargine,
            this.tlsTotalMargine,
            this.toolStripStatusLabel2,
            this.lblGrossLimit,
            this.toolStripStatusLabel3,
            this.lblUsedGross,
            this.toolStripStatusLabel6,
            this.lblRemGrossLimit});
            this.ssMargineWatch.Location = new System.Drawing.Point(0, 427);
            this.ssMargineWatch.Name = "ssMargineWatch";
            this.ssMargineWatch.Size = new System.Drawing.Size(1056, 22);
            this.ssMargineWatch.TabIndex = 91;
            this.ssMargineWatch.Text = "statusStrip1";
            this.ssMargineWatch.Visible = false;
            // 
            // tlslblDeposit
            // 
            this.tlslblDeposit.BackColor = System.Drawing.Color.Transparent;
            this.tlslblDeposit.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tlslblDeposit.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tlslblDeposit.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.tlslblDeposit.Name = "tlslblDeposit";
            this.tlslblDeposit.Size = new System.Drawing.Size(57, 19);
            this.tlslblDeposit.Text = "Deposit :";
            // 
            // tlsDeposit
            // 
            this.tlsDeposit.BackColor = System.Drawing.Color.Transparent;
            this.tlsDeposit.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tlsDeposit.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tlsDeposit.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.tlsDeposit.Name = "tlsDeposit";
            this.tlsDeposit.Size = new System.Drawing.Size(17, 19);
            this.tlsDeposit.Text = "0";
            // 
            // tlslblPercentage
            // 
            this.tlslblPercentage.BackColor = System.Drawing.Color.Transparent;
            this.tlslblPercentage.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tlslblPercentage.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tlslblPercentage.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.tlslblPercentage.Name = "tlslblPercentage";
            this.tlslblPercentage.Size = new System.Drawing.Size(76, 19);
            this.tlslblPercentage.Text = "Percentage :";
            // 
            // tlsPercentage
            // 
            this.tlsPercentage.BackColor = System.Drawing.Color.Transparent;
            this.tlsPercentage.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tlsPercentage.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tlsPercentage.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.tlsPercentage.Name = "tlsPercentage";
            this.tlsPercentage.Size = new System.Drawing.Size(17, 19);
            this.tlsPercentage.Text = "0";
            // 
            // tlslblMarginPerLot
            // 
            this.tlslblMarginPerLot.BackColor = System.Drawing.Color.Transparent;
            this.tlslblMarginPerLot.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tlslblMarginPerLot.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tlslblMarginPerLot.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.tlslblMarginPerLot.Name = "tlslblMarginPerLot";
            this.tlslblMarginPerLot.Size = new System.Drawing.Size(95, 19);
            this.tlslblMarginPerLot.Text = "Margine PerLot:";
            // 
            // tlsMarginPerLot
            // 
            this.tlsMarginPerLot.BackColor = System.Drawing.Color.Transparent;
            this.tlsMarginPerLot.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tlsMarginPerLot.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tlsMarginPerLot.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.tlsMarginPerLot.Name = "tlsMarginPerLot";
            this.tlsMarginPerLot.Size = new System.Drawing.Size(17, 19);
            this.tlsMarginPerLot.Text = "0";
            // 
            // tlslblUtilizedMargine
            // 
            this.tlslblUtilizedMargine.BackColor = System.Drawing.Color.Transparent;
            this.tlslblUtilizedMargine.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tlslblUtilizedMargine.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tlslblUtilizedMargine.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.tlslblUtilizedMargine.Name = "tlslblUtilizedMargine";
            this.tlslblUtilizedMargine.Size = new System.Drawing.Size(103, 19);
            this.tlslblUtilizedMargine.Text = "Utilized Margine :";
            // 
            // tlsUtilizedMargine
            // 
            this.tlsUtilizedMargine.BackColor = System.Drawing.Color.Transparent;
            this.tlsUtilizedMargine.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tlsUtilizedMargine.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tlsUtilizedMargine.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.tlsUtilizedMargine.Name = "tlsUtilizedMargine";
            this.tlsUtilizedMargine.Size = new System.Drawing.Size(17, 19);
            this.tlsUtilizedMargine.Text = "0";
            // 
            // tlslblRemaningMargine
            // 
            this.tlslblRemaningMargine.BackColor = System.Drawing.Color.Transparent;
            this.tlslblRemaningMargine.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tlslblRemaningMargine.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tlslblRemaningMargine.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.tlslblRemaningMargine.Name = "tlslblRemaningMargine";
            this.tlslblRemaningMargine.Size = new System.Drawing.Size(121, 19);
            this.tlslblRemaningMargine.Text = "Remaining Margine :";
            // 
            // tlsRemainingMargine
            // 
            this.tlsRemainingMargine.BackColor = System.Drawing.Color.Transparent;
            this.tlsRemainingMargine.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tlsRemainingMargine.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tlsRemainingMargine.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.tlsRemainingMargine.Name = "tlsRemainingMargine";
            this.tlsRemainingMargine.Size = new System.Drawing.Size(17, 19);
            this.tlsRemainingMargine.Text = "0";
            // 
            // tlslblMargine
            // 
            this.tlslblMargine.BackColor = System.Drawing.Color.Transparent;
            this.tlslblMargine.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tlslblMargine.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tlslblMargine.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.tlslblMargine.Name = "tlslblMargine";
            this.tlslblMargine.Size = new System.Drawing.Size(91, 19);
            this.tlslblMargine.Text = "Total Margine :";
            // 
            // tlsTotalMargine
            // 
            this.tlsTotalMargine.BackColor = System.Drawing.Color.Transparent;
            this.tlsTotalMargine.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tlsTotalMargine.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.tlsTotalMargine.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.tlsTotalMargine.Name = "tlsTotalMargine";
            this.tlsTotalMargine.Size = new System.Drawing.Size(17, 19);
            this.tlsTotalMargine.Text = "0";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel2.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel2.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.toolStripStatusLabel2.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(76, 19);
            this.toolStripStatusLabel2.Text = "Gross Limit :";
            // 
            // lblGrossLimit
            // 
            this.lblGrossLimit.BackColor = System.Drawing.Color.Transparent;
            this.lblGrossLimit.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.lblGrossLimit.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.lblGrossLimit.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.lblGrossLimit.Name = "lblGrossLimit";
            this.lblGrossLimit.Size = new System.Drawing.Size(17, 19);
            this.lblGrossLimit.Text = "0";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel3.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel3.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.toolStripStatusLabel3.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(105, 19);
            this.toolStripStatusLabel3.Text = "Used Gross Limit :";
            // 
            // lblUsedGross
            // 
            this.lblUsedGross.BackColor = System.Drawing.Color.Transparent;
            this.lblUsedGross.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.lblUsedGross.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.lblUsedGross.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.lblUsedGross.Name = "lblUsedGross";
            this.lblUsedGross.Size = new System.Drawing.Size(17, 19);
            this.lblUsedGross.Text = "0";
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel6.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel6.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.toolStripStatusLabel6.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new System.Drawing.Size(136, 19);
            this.toolStripStatusLabel6.Text = "Remaining Gross Limit :";
            // 
            // lblRemGrossLimit
            // 
            this.lblRemGrossLimit.BackColor = System.Drawing.Color.Transparent;
            this.lblRemGrossLimit.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Right | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.lblRemGrossLimit.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.lblRemGrossLimit.Margin = new System.Windows.Forms.Padding(-1, 2, 0, 1);
            this.lblRemGrossLimit.Name = "lblRemGrossLimit";
            this.lblRemGrossLimit.Size = new System.Drawing.Size(17, 19);
            this.lblRemGrossLimit.Text = "0";
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStrip1.BackgroundImage")));
            this.toolStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnlgn,
            this.btnlOut,
            this.btnMessageLog,
            this.toolStripSeparator2,
            this.tlsbtnMarkerWatch,
            this.btnRMSWatch,
            this.toolStripSeparator1,
            this.tlsbtnOBook,
            this.tlsbtnTBook,
            this.tlsbtnNPosition,
            this.btnSaveWorkspace,
            this.toolStripSeparator3,
            this.btnCalculator,
            this.btnNotePad,
            this.lblMkt,
            this.lblBct,
            this.lblInt,
            this.btnExit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1056, 35);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnlgn
            // 
            this.btnlgn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnlgn.Image = ((System.Drawing.Image)(resources.GetObject("btnlgn.Image")));
            this.btnlgn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnlgn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnlgn.Name = "btnlgn";
            this.btnlgn.Size = new System.Drawing.Size(27, 32);
            this.btnlgn.Text = "Login";
            // 
            // btnlOut
            // 
            this.btnlOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnlOut.Image = ((System.Drawing.Image)(resources.GetObject("btnlOut.Image")));
            this.btnlOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnlOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnlOut.Name = "btnlOut";
            this.btnlOut.Size = new System.Drawing.Size(27, 32);
            this.btnlOut.Text = "Log Out";
            this.btnlOut.Visible = false;
            // 
            // btnMessageLog
            // 
            this.btnMessageLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMessageLog.Image = global::SelteLor.Properties.Resources.catalog;
            this.btnMessageLog.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnMessageLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMessageLog.Name = "btnMessageLog";
            this.btnMessageLog.Size = new System.Drawing.Size(24, 32);
            this.btnMessageLog.Text = "Message Log";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 35);
            // 
            // tlsbtnMarkerWatch
            // 
            this.tlsbtnMarkerWatch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsbtnMarkerWatch.Image = ((System.Drawing.Image)(resources.GetObject("tlsbtnMarkerWatch.Image")));
            this.tlsbtnMarkerWatch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlsbtnMarkerWatch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsbtnMarkerWatch.Name = "tlsbtnMarkerWatch";
            this.tlsbtnMarkerWatch.Size = new System.Drawing.Size(36, 32);
            this.tlsbtnMarkerWatch.Text = "Market Watch";
            this.tlsbtnMarkerWatch.Visible = false;
            // 
            // btnRMSWatch
            // 
            this.btnRMSWatch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRMSWatch.Image = global::SelteLor.Properties.Resources.watching;
            this.btnRMSWatch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnRMSWatch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRMSWatch.Name = "btnRMSWatch";
            this.btnRMSWatch.Size = new System.Drawing.Size(29, 32);
            this.btnRMSWatch.Text = "RMS Watch";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
            this.toolStripSeparator1.Visible = false;
            // 
            // tlsbtnOBook
            // 
            this.tlsbtnOBook.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsbtnOBook.Image = global::SelteLor.Properties.Resources.OrderBook;
            this.tlsbtnOBook.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlsbtnOBook.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsbtnOBook.Name = "tlsbtnOBook";
            this.tlsbtnOBook.Size = new System.Drawing.Size(29, 32);
            this.tlsbtnOBook.Text = "Order Book";
            this.tlsbtnOBook.Visible = false;
            // 
            // tlsbtnTBook
            // 
            this.tlsbtnTBook.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsbtnTBook.Image = global::SelteLor.Properties.Resources.TradeBook;
            this.tlsbtnTBook.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlsbtnTBook.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsbtnTBook.Name = "tlsbtnTBook";
            this.tlsbtnTBook.Size = new System.Drawing.Size(30, 32);
            this.tlsbtnTBook.Text = "Trade book";
            this.tlsbtnTBook.Visible = false;
            // 
            // tlsbtnNPosition
            // 
            this.tlsbtnNPosition.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsbtnNPosition.Image = global::SelteLor.Properties.Resources.NetPosition;
            this.tlsbtnNPosition.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlsbtnNPosition.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsbtnNPosition.Name = "tlsbtnNPosition";
            this.tlsbtnNPosition.Size = new System.Drawing.Size(30, 32);
            this.tlsbtnNPosition.Text = "Net Position";
            this.tlsbtnNPosition.Visible = false;
            // 
            // btnSaveWorkspace
            // 
            this.btnSaveWorkspace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveWorkspace.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveWorkspace.Image")));
            this.btnSaveWorkspace.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSaveWorkspace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveWorkspace.Name = "btnSaveWorkspace";
            this.btnSaveWorkspace.Size = new System.Drawing.Size(36, 32);
            this.btnSaveWorkspace.Text = "Save Workspace";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 35);
            // 
            // btnCalculator
            // 
            this.btnCalculator.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCalculator.Image = global::SelteLor.Properties.Resources.Calculator_icon;
            this.btnCalculator.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCalculator.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCalculator.Name = "btnCalculator";
            this.btnCalculator.Size = new System.Drawing.Size(27, 32);
            this.btnCalculator.Text = "Calculator";
            // 
            // btnNotePad
            // 
            this.btnNotePad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNotePad.Image = ((System.Drawing.Image)(resources.GetObject("btnNotePad.Image")));
            this.btnNotePad.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnNotePad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNotePad.Name = "btnNotePad";
            this.btnNotePad.Size = new System.Drawing.Size(27, 32);
            this.btnNotePad.Text = "NotePad";
            // 
            // lblMkt
            // 
            this.lblMkt.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblMkt.BackColor = System.Drawing.Color.Transparent;
            this.lblMkt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblMkt.BackgroundImage")));
            this.lblMkt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblMkt.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMkt.ForeColor = System.Drawing.Color.White;
            this.lblMkt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.lblMkt.Name = "lblMkt";
            this.lblMkt.Size = new System.Drawing.Size(74, 32);
            this.lblMkt.Text = "    MKT    ";
            // 
            // lblBct
            // 
            this.lblBct.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblBct.BackColor = System.Drawing.Color.Transparent;
            this.lblBct.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblBct.BackgroundImage")));
            this.lblBct.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblBct.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBct.ForeColor = System.Drawing.Color.White;
            this.lblBct.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.lblBct.Name = "lblBct";
            this.lblBct.Size = new System.Drawing.Size(69, 32);
            this.lblBct.Text = "    BCT    ";
            // 
            // lblInt
            // 
            this.lblInt.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblInt.BackColor = System.Drawing.Color.Transparent;
            this.lblInt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblInt.BackgroundImage")));
            this.lblInt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblInt.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInt.ForeColor = System.Drawing.Color.White;
            this.lblInt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.lblInt.Name = "lblInt";
            this.lblInt.Size = new System.Drawing.Size(67, 32);
            this.lblInt.Text = "    INT    ";
            // 
            // btnExit
            // 
            this.btnExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnExit.Image = global::SelteLor.Properties.Resources.ApplicationExit;
            this.btnExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(36, 32);
            this.btnExit.Text = "ApplicationExit";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("menuStrip1.BackgroundImage")));
            this.menuStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsmappsett,
            this.orderToolStripMenuItem,
            this.tlsMenuTrading,
            this.tlsMenuBook,
            this.settingToolStripMenuItem,
            this.utilityToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(1056, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tlsmappsett
            // 
            this.tlsmappsett.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsmilogin,
            this.tlsmlogout,
            this.TlsmisaveWorkSpace,
            this.tlsmiexit});
            this.tlsmappsett.Name = "tlsmappsett";
            this.tlsmappsett.Size = new System.Drawing.Size(42, 20);
            this.tlsmappsett.Text = "Files";
            // 
            // tlsmilogin
            // 
            this.tlsmilogin.AutoSize = false;
            this.tlsmilogin.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tlsmilogin.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlsmilogin.Name = "tlsmilogin";
            this.tlsmilogin.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.tlsmilogin.Size = new System.Drawing.Size(185, 30);
            this.tlsmilogin.Text = "Login";
            // 
            // tlsmlogout
            // 
            this.tlsmlogout.Enabled = false;
            this.tlsmlogout.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tlsmlogout.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlsmlogout.Name = "tlsmlogout";
            this.tlsmlogout.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.tlsmlogout.Size = new System.Drawing.Size(200, 22);
            this.tlsmlogout.Text = "Logout";
            // 
            // TlsmisaveWorkSpace
            // 
            this.TlsmisaveWorkSpace.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TlsmisaveWorkSpace.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TlsmisaveWorkSpace.Name = "TlsmisaveWorkSpace";
            this.TlsmisaveWorkSpace.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.TlsmisaveWorkSpace.Size = new System.Drawing.Size(200, 22);
            this.TlsmisaveWorkSpace.Text = "Save WorkSpace";
            // 
            // tlsmiexit
            // 
            this.tlsmiexit.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tlsmiexit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlsmiexit.Name = "tlsmiexit";
            this.tlsmiexit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.tlsmiexit.Size = new System.Drawing.Size(200, 22);
            this.tlsmiexit.Text = "Exit ";
            // 
            // orderToolStripMenuItem
            // 
            this.orderToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsmibuy,
            this.tlsmisell});
            this.orderToolStripMenuItem.Name = "orderToolStripMenuItem";
            this.orderToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
            this.orderToolStripMenuItem.Text = "Order";
            this.orderToolStripMenuItem.Visible = false;
            // 
            // tlsmibuy
            // 
            this.tlsmibuy.Enabled = false;
            this.tlsmibuy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlsmibuy.Name = "tlsmibuy";
            this.tlsmibuy.Size = new System.Drawing.Size(152, 22);
            this.tlsmibuy.Text = "Buy";
            this.tlsmibuy.Visible = false;
            // 
            // tlsmisell
            // 
            this.tlsmisell.Enabled = false;
            this.tlsmisell.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlsmisell.Name = "tlsmisell";
            this.tlsmisell.Size = new System.Drawing.Size(152, 22);
            this.tlsmisell.Text = "Sell";
            this.tlsmisell.Visible = false;
            // 
            // tlsMenuTrading
            // 
            this.tlsMenuTrading.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsmimarketWatch,
            this.tlsmimarketpicture,
            this.tlsRMSWatch,
            this.TlsmiMessageLog,
            this.tlsmiCheckBox});
            this.tlsMenuTrading.Name = "tlsMenuTrading";
            this.tlsMenuTrading.Size = new System.Drawing.Size(56, 20);
            this.tlsMenuTrading.Text = "Market";
            this.tlsMenuTrading.Visible = false;
            // 
            // tlsmimarketWatch
            // 
            this.tlsmimarketWatch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlsmimarketWatch.Name = "tlsmimarketWatch";
            this.tlsmimarketWatch.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.tlsmimarketWatch.Size = new System.Drawing.Size(170, 22);
            this.tlsmimarketWatch.Text = "Market Watch";
            // 
            // tlsmimarketpicture
            // 
            this.tlsmimarketpicture.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlsmimarketpicture.Name = "tlsmimarketpicture";
            this.tlsmimarketpicture.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.tlsmimarketpicture.Size = new System.Drawing.Size(170, 22);
            this.tlsmimarketpicture.Text = "Market Picture";
            // 
            // tlsRMSWatch
            // 
            this.tlsRMSWatch.Name = "tlsRMSWatch";
            this.tlsRMSWatch.Size = new System.Drawing.Size(170, 22);
            this.tlsRMSWatch.Text = "RMS Watch";
            this.tlsRMSWatch.Visible = false;
            // 
            // TlsmiMessageLog
            // 
            this.TlsmiMessageLog.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.TlsmiMessageLog.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TlsmiMessageLog.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.TlsmiMessageLog.Name = "TlsmiMessageLog";
            this.TlsmiMessageLog.Size = new System.Drawing.Size(170, 22);
            this.TlsmiMessageLog.Text = "Message Log";
            // 
            // tlsmiCheckBox
            // 
            this.tlsmiCheckBox.Name = "tlsmiCheckBox";
            this.tlsmiCheckBox.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C)));
            this.tlsmiCheckBox.Size = new System.Drawing.Size(170, 22);
            this.tlsmiCheckBox.Text = "ChatBox";
            // 
            // tlsMenuBook
            // 
            this.tlsMenuBook.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TlsmiorderBook,
            this.TlsmitradeBook,
            this.TlsmiNetPosition});
            this.tlsMenuBook.Name = "tlsMenuBook";
            this.tlsMenuBook.Size = new System.Drawing.Size(51, 20);
            this.tlsMenuBook.Text = "Books";
            this.tlsMenuBook.Visible = false;
            // 
            // TlsmiorderBook
            // 
            this.TlsmiorderBook.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TlsmiorderBook.Name = "TlsmiorderBook";
            this.TlsmiorderBook.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.TlsmiorderBook.Size = new System.Drawing.Size(158, 22);
            this.TlsmiorderBook.Text = "Order Book";
            // 
            // TlsmitradeBook
            // 
            this.TlsmitradeBook.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TlsmitradeBook.Name = "TlsmitradeBook";
            this.TlsmitradeBook.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.TlsmitradeBook.Size = new System.Drawing.Size(158, 22);
            this.TlsmitradeBook.Text = "Trade Book";
            // 
            // TlsmiNetPosition
            // 
            this.TlsmiNetPosition.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TlsmiNetPosition.Name = "TlsmiNetPosition";
            this.TlsmiNetPosition.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.TlsmiNetPosition.Size = new System.Drawing.Size(158, 22);
            this.TlsmiNetPosition.Text = "Net Position";
            // 
            // settingToolStripMenuItem
            // 
            this.settingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsmiconfigsett,
            this.TlsmiPreference,
            this.TlsmiMessageSetting,
            this.tlsMiTheam});
            this.settingToolStripMenuItem.Name = "settingToolStripMenuItem";
            this.settingToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.settingToolStripMenuItem.Text = "Tools";
            // 
            // tlsmiconfigsett
            // 
            this.tlsmiconfigsett.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlsmiconfigsett.Name = "tlsmiconfigsett";
            this.tlsmiconfigsett.Size = new System.Drawing.Size(175, 22);
            this.tlsmiconfigsett.Text = "Application Setting";
            // 
            // TlsmiPreference
            // 
            this.TlsmiPreference.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TlsmiPreference.Name = "TlsmiPreference";
            this.TlsmiPreference.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.TlsmiPreference.Size = new System.Drawing.Size(175, 22);
            this.TlsmiPreference.Text = "Preference";
            // 
            // TlsmiMessageSetting
            // 
            this.TlsmiMessageSetting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TlsmiMessageSetting.Name = "TlsmiMessageSetting";
            this.TlsmiMessageSetting.Size = new System.Drawing.Size(175, 22);
            this.TlsmiMessageSetting.Text = "Message Setting";
            // 
            // tlsMiTheam
            // 
            this.tlsMiTheam.Name = "tlsMiTheam";
            this.tlsMiTheam.Size = new System.Drawing.Size(175, 22);
            this.tlsMiTheam.Text = "Theme";
            // 
            // utilityToolStripMenuItem
            // 
            this.utilityToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsNotePade,
            this.tlsCalculator});
            this.utilityToolStripMenuItem.Name = "utilityToolStripMenuItem";
            this.utilityToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.utilityToolStripMenuItem.Text = "Utility";
            // 
            // tlsNotePade
            // 
            this.tlsNotePade.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tlsNotePade.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlsNotePade.Name = "tlsNotePade";
            this.tlsNotePade.Size = new System.Drawing.Size(152, 22);
            this.tlsNotePade.Text = "NotePad";
            // 
            // tlsCalculator
            // 
            this.tlsCalculator.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tlsCalculator.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tlsCalculator.Name = "tlsCalculator";
            this.tlsCalculator.Size = new System.Drawing.Size(152, 22);
            this.tlsCalculator.Text = "Calculator";
            // 
            // dockMain
            // 
            this.dockMain.ActiveAutoHideContent = null;
            this.dockMain.BackColor = System.Drawing.Color.Silver;
            this.dockMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockMain.DockBackColor = System.Drawing.Color.Transparent;
            this.dockMain.Location = new System.Drawing.Point(0, 59);
            this.dockMain.Name = "dockMain";
            this.dockMain.Size = new System.Drawing.Size(1056, 390);
            dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = System.Drawing.SystemColors.Control;
            tabGradient1.StartColor = System.Drawing.SystemColors.Control;
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            autoHideStripSkin1.TextFont = new System.Drawing.Font("Segoe UI", 9F);
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            dockPaneStripSkin1.TextFont = new System.Drawing.Font("Segoe UI", 9F);
            tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = System.Drawing.SystemColors.Control;
            tabGradient5.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient5.StartColor = System.Drawing.SystemColors.Control;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = System.Drawing.SystemColors.InactiveCaption;
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.TextColor = System.Drawing.SystemColors.InactiveCaptionText;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.Color.Transparent;
            tabGradient7.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient7.StartColor = System.Drawing.Color.Transparent;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            this.dockMain.Theme = new Stubs.SkinTheme(dockPanelSkin1);
            this.dockMain.TabIndex = 94;
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsmiVersion});
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.aboutToolStripMenuItem.Text = "About";
            // 
            // tlsmiVersion
            // 
            this.tlsmiVersion.Name = "tlsmiVersion";
            this.tlsmiVersion.Size = new System.Drawing.Size(152, 22);
            this.tlsmiVersion.Text = "Version";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1056, 471);
            this.Controls.Add(this.dockMain);
            this.Controls.Add(this.ssMargineWatch);
            this.Controls.Add(this.stsM2M);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmMain";
            this.Text = "Melviro Client";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.stsM2M.ResumeLayout(false);
            this.stsM2M.PerformLayout();
            this.ssMargineWatch.ResumeLayout(false);
            this.ssMargineWatch.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
