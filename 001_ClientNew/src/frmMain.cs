/*
 * Main window of a trading client. It binds each menu item and its matching toolbar button to one
 * shared handler, loads the settings files, creates the connection client and subscribes to its
 * server events, and then opens the login dialog when the form loads. Most child windows are held
 * in AppGlobal fields and reused: a handler creates the window when its field is null and
 * otherwise activates the existing one. The market picture window is the exception and can be
 * opened several times, up to a limit. Closing is refused while the logout item is enabled.
 * Exceptions in handlers are caught and written to the error log, not shown to the user.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Reflection;

using WeifenLuo.WinFormsUI.Docking;

using ClientInterface;

using GaldeRia;

using SriClocks;
using Timer=System.Windows.Forms.Timer;

using Client_New.AppClass;

namespace Client_New
{
    /// <summary>
    /// Main application window
    /// </summary>
    public partial class frmMain : Form
    {
        #region Members
        /// <summary>
        /// Both converters are created near the end of the constructor's try block, so they stay
        /// null if any earlier setup step throws.
        /// </summary>
        public System.Drawing.PointConverter pointConverter;
        public System.Drawing.SizeConverter sizeConverter;
        #endregion
     #region Designer Instance Variables

        private MenuStrip menuStrip1;
        private ToolStripMenuItem tlsmiappsett;
        private ToolStripMenuItem loginToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripMenuItem loginToolStripMenuItem1;
        private ToolStripMenuItem tlsmappsett;
        private ToolStripMenuItem tlsmilogin;
        private ToolStripMenuItem tlsmlogout;
        private ToolStripMenuItem tlsmiexit;
        private ToolStripMenuItem settingToolStripMenuItem;
        private ToolStripMenuItem tlsmiconfigsett;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStrip toolStrip1;
        private ToolStripButton btnlOut;
        private ToolStripMenuItem utilityToolStripMenuItem;
        private ToolStripMenuItem tlsNotePade;
        private ToolStripMenuItem tlsCalculator;
        private ToolStripButton btnCalculator;
        private ToolStripButton btnNotePad;
        private ToolStripMenuItem tlsMenuTrading;
        private ToolStripMenuItem tlsMenuBook;
        private DigitalClockCtrl digitalClockCtrl1;
        private ToolStripMenuItem TlsmiPreference;
        private ToolStripMenuItem tlsmimarketWatch;
        private ToolStripButton tlsbtnMarkerWatch;
        private ToolStripButton btnSaveWorkspace;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tlsbtnOBook;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tlsbtnTBook;
        private ToolStripButton tlsbtnNPosition;
        private ToolStripMenuItem tlsmimarketpicture;
        private ToolStripMenuItem orderToolStripMenuItem;
        private ToolStripMenuItem tlsmibuy;
        private ToolStripMenuItem tlsmisell;
        private ToolStripMenuItem TlsmisaveWorkSpace;
        private ToolStripMenuItem TlsmiMessageSetting;
        private ToolStripMenuItem TlsmiMessageLog;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel tsbM2M;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripStatusLabel tsbTTO;
        private ToolStripStatusLabel toolStripStatusLabel20;
        private ToolStripStatusLabel tsbBTO;
        private ToolStripStatusLabel toolStripStatusLabel18;
        private ToolStripStatusLabel tsbSTO;
        private ToolStripStatusLabel toolStripStatusLabel22;
        private ToolStripStatusLabel tsbBTrd;
        private ToolStripStatusLabel toolStripStatusLabel24;
        private ToolStripStatusLabel tsbSTrd;
        private ToolStripStatusLabel toolStripStatusLabel26;
        private ToolStripStatusLabel tsbBTrdQty;
        private ToolStripStatusLabel toolStripStatusLabel28;
        private ToolStripStatusLabel tsbSTrdQty;
        private ToolStripStatusLabel toolStripStatusLabel16;
        private ToolStripStatusLabel tsbBOrd;
        private ToolStripStatusLabel toolStripStatusLabel14;
        private ToolStripStatusLabel tsbSOrd;
        private ToolStripStatusLabel toolStripStatusLabel12;
        private ToolStripStatusLabel tsbBOrdQty;
        private ToolStripStatusLabel toolStripStatusLabel10;
        private ToolStripStatusLabel tsbSOrdQty;
        private StatusStrip stsM2M;
        private Timer tmrBcast;
        private ToolStripMenuItem tlsMiTheam;
        private ToolStripLabel lblMkt;
        private ToolStripLabel lblBct;
        private ToolStripLabel lblInt;
        /// <summary>
        /// Internal, not private, so other classes in the same assembly can reach the login button.
        /// </summary>
        internal ToolStripButton btnlgn;
        private StatusStrip ssMargineWatch;
        private ToolStripStatusLabel tlslblMargine;
        internal ToolStripStatusLabel tlsTotalMargine;
        private ToolStripStatusLabel tlslblDeposit;
        internal ToolStripStatusLabel tlsDeposit;
        private ToolStripStatusLabel tlslblPercentage;
        internal ToolStripStatusLabel tlsPercentage;
        private ToolStripStatusLabel tlslblUtilizedMargine;
        internal ToolStripStatusLabel tlsUtilizedMargine;
        private ToolStripStatusLabel tlslblRemaningMargine;
        internal ToolStripStatusLabel tlsRemainingMargine;
        private ToolStripStatusLabel tlslblMarginPerLot;
        internal ToolStripStatusLabel tlsMarginPerLot;
        private ToolStripMenuItem tlsRMSWatch;
        private ToolStripButton btnExit;
        private ToolStripButton btnRMSWatch;
        private ToolStripButton btnMessageLog;
        private ToolStripMenuItem tlsmiCheckBox;
        public ToolStripMenuItem TlsmiorderBook;
        public ToolStripMenuItem TlsmitradeBook;
        public ToolStripMenuItem TlsmiNetPosition;
        private ToolStripStatusLabel toolStripStatusLabel2;
        internal ToolStripStatusLabel lblGrossLimit;
        private ToolStripStatusLabel toolStripStatusLabel3;
        internal ToolStripStatusLabel lblUsedGross;
        private ToolStripStatusLabel toolStripStatusLabel6;
        internal ToolStripStatusLabel lblRemGrossLimit;
        /// <summary>
        /// Internal so OpenOrderEntry can read its ActiveDocument through AppGlobal.frmMain.
        /// </summary>
        internal DockPanel dockMain;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem tlsmiVersion;

        private readonly object LockIUDParameter = new object();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region Construction

        /// <summary>
        /// Called when main application form is loading
        /// </summary>
        public frmMain()
        {
            // Must run first: the menu items, buttons and labels subscribed below are created
            // here, and subscribing before this call would throw a NullReferenceException.
            InitializeComponent();

            //For accessin From from other from using FormIntance.Form
            AppGlobal.frmMain = this;// Assigning current object to FrmMain for other classes to be used.
            // Called before any handler is attached and before the settings block, so every later
            // LogWriter call, including the catch below, has the log ready.
            LogWriter.Initialize();
            // The settings-dependent start-up work waits for Load, so the constructor only wires
            // things up and reads files.
            this.Load += new EventHandler(frmMain_Load);
            this.FormClosing += new FormClosingEventHandler(frmMain_FormClosing);
            this.KeyDown += new KeyEventHandler(frmMain_KeyDown);
            // Mainwindow Menu events
            tlsmilogin.Click += new EventHandler(tlsmilogin_Click);
            // Each menu item and its toolbar button share one handler, so an action behaves the
            // same from either control, and a change to it belongs in one place.
            btnlgn.Click += new EventHandler(tlsmilogin_Click);
            tlsmlogout.Click += new EventHandler(tlsmlogout_Click);
            btnlOut.Click += new EventHandler(tlsmlogout_Click);
            tlsmiexit.Click += new EventHandler(tlsmiexit_Click);
            btnExit.Click += new EventHandler(tlsmiexit_Click);
            
            tlsmimarketWatch.Click += new EventHandler(tlsmimarketWatch_Click);
            tlsbtnMarkerWatch.Click += new EventHandler(tlsmimarketWatch_Click);

            tlsmiconfigsett.Click += new EventHandler(tlsmiconfigsett_Click);
            tlsNotePade.Click += new EventHandler(tlsNotePade_Click);
            btnNotePad.Click += new EventHandler(tlsNotePade_Click);
            tlsCalculator.Click += new EventHandler(tlsCalculator_Click);
            btnCalculator.Click += new EventHandler(tlsCalculator_Click);
            TlsmiorderBook.Click += new EventHandler(TlsmiorderBook_Click);
            tlsbtnOBook.Click += new EventHandler(TlsmiorderBook_Click);
            TlsmiNetPosition.Click += new EventHandler(TlsmiNetPosition_Click);
            tlsbtnNPosition.Click += new EventHandler(TlsmiNetPosition_Click);
            TlsmitradeBook.Click += new EventHandler(TlsmitradeBook_Click);
            tlsbtnTBook.Click += new EventHandler(TlsmitradeBook_Click);
            TlsmisaveWorkSpace.Click += new EventHandler(TlsmisaveWorkSpace_Click);
            btnSaveWorkspace.Click += new EventHandler(TlsmisaveWorkSpace_Click);
            tlsmibuy.Click += new EventHandler(tlsmibuy_Click);
            tlsmisell.Click += new EventHandler(tlsmisell_Click);
            tlsmimarketpicture.Click += new EventHandler(tlsmimarketpicture_Click);
            TlsmiMessageSetting.Click += new EventHandler(TlsmiMessageSetting_Click);
            btnMessageLog.Click += new EventHandler(TlsmiMessageLog_Click);
            TlsmiMessageLog.Click += new EventHandler(TlsmiMessageLog_Click);
            TlsmiPreference.Click += new EventHandler(TlsmiPreference_Click);
            tlsMiTheam.Click += new EventHandler(tlsMiTheam_Click);
            tlsRMSWatch.Click += new EventHandler(tlsRMSWatch_Click);
            btnRMSWatch.Click += new EventHandler(tlsRMSWatch_Click);
            tlsmiCheckBox.Click += new EventHandler(tlsmiCheckBox_Click);
            // Activated keeps the login and order-entry windows above the main window when the
            // user clicks back onto it.
            Activated += new EventHandler(frmMain_Activated);

            // All setup shares one try block: if any step throws, every later step is skipped. For
            // example, a failure while reading settings leaves CTSClient unset, its events
            // unsubscribed and the converters null, and the failure is only logged.
            try
            {
                // Read Client Settings
                AppGlobal.AppSettings = new AppSettings();
                AppGlobal.AppSettings = AppSettings.ReadClientScriptFile("Setting.MAS");

                // If ReadClientScriptFile returns null, a default AppSettings replaces it, so
                // later code always finds a settings object.
                if (AppGlobal.AppSettings == null)
                {
                    AppGlobal.AppSettings = new AppSettings();
                }
                AppGlobal.PS = new NewPrefrence();
                // PS and PrefSettings keep whatever ReadXml returns; unlike AppSettings, no null
                // check follows.
                AppGlobal.PS = NewPrefrence.ReadXml("PS.MAS");

                AppGlobal.PrefSettings = new PrefrenceSettings();
                AppGlobal.PrefSettings = PrefrenceSettings.ReadXml("TPref.MAS");

                // The client is created and all its events are subscribed before frmMain_Load
                // opens the login dialog, so responses that arrive during login already have
                // handlers.
                AppGlobal.CTSClient = new CTSClient();
                AppGlobal.CTSClient.OnInteractiveConnectStatusChange += new CTSClient.IntravtiveConnectionStatus(CTSClient_OnInteractiveConnectStatusChange);
                AppGlobal.CTSClient.OnBcastConnectSatusChange += new CTSClient.BcastConnectionStatus(CTSClient_OnBcastConnectSatusChange);
                AppGlobal.CTSClient.OnLogOnResponse += new CTSClient.LogOnResponse(CTSClient_OnLogOnResponse);
                AppGlobal.CTSClient.OnLogOffResponse += new CTSClient.LogOffResponse(CTSClient_OnLogOffResponse);
                AppGlobal.CTSClient.OnDownLoadNotification += new CTSClient.DownLoadNotification(CTSClient_OnDownLoadNotification);
                AppGlobal.CTSClient.OnMarketNotification += new CTSClient.marketNotification(CTSClient_OnMarketNotification);
                AppGlobal.CTSClient.OnManagerLogOnNotification += new CTSClient.ManagerLogOnNotification(CTSClient_OnManagerLogOnNotification);
                AppGlobal.CTSClient.OnInvalidMessage += new CTSClient.InvalidMessage(CTSClient_OnInvalidMessage);
                AppGlobal.CTSClient.OnOrderUpdate += new CTSClient.OrderUpdate(CTSClient_OnOrderUpdate);
                AppGlobal.CTSClient.OnTradeRecive += new CTSClient.TradeUpdate(CTSClient_OnTradeRecive);
                AppGlobal.CTSClient.OnTriggerNotification += new CTSClient.TriggerNotification(CTSClient_OnTriggerNotification);
                AppGlobal.CTSClient.OnMarketPictureReceive += new CTSClient.MarketPictureReceive(CTSClient_OnMarketPictureReceive);
                AppGlobal.CTSClient.OnStatusNotification += new CTSClient.StatusNotifivcation(CTSClient_OnStatusNotification);
                AppGlobal.CTSClient.OnDprChange += new CTSClient.DprChange(CTSClient_OnDprChange);
                AppGlobal.CTSClient.OnParameterSetting += new CTSClient.ParameterSetting(CTSClient_OnParameterSetting);
                AppGlobal.CTSClient.OnAClientLimitDownLoad += new CTSClient.AClientLimitDownLoad(CTSClient_OnAClientLimitDownLoad);
                //-- Chat Messages--
                AppGlobal.CTSClient.OnChatMessageReceived += new CTSClient.ChatMessageReceived(CTSClient_OnChatMessageReceived);
                // -- Heart beats --
                AppGlobal.CTSClient.OnBctHeartBeatReceived += new CTSClient.BctHeartbeatReceive(CTSClient_OnBctHeartBeatReceived);
                AppGlobal.CTSClient.OnIntHeartBeatReceived += new CTSClient.IntHeartbeatReceive(CTSClient_OnIntHeartBeatReceived);

                // These shared caches start empty for each construction of the main form.
                AppGlobal.dctParametersRef = new System.Collections.Generic.Dictionary<string, ClientInterface.ZALVIVEL.CTSPackets.Parameter>();
                AppGlobal.dctClientLimit = new System.Collections.Generic.Dictionary<int, StrClientLimit>();
                // These are static events on the table-method classes, so the form subscribes here
                // once and receives M2M, turnover, order-count and trade-count updates from them.
                NetTableMethods.OnM2mNotification += new NetTableMethods.m2mNotification(NetTableMethods_OnM2mNotification);
                NetTableMethods.OnTurnOverNotification += new NetTableMethods.TurnOverNotification(NetTableMethods_OnTurnOverNotification);
                OrderTableMethods.OnOrderCount += new OrderTableMethods.OrderCount(OrderTableMethods_OnOrderCount);
                TradeTableMethods.OnTradeCount += new TradeTableMethods.TradeCount(TradeTableMethods_OnTradeCount);

                pointConverter = new System.Drawing.PointConverter();
                sizeConverter = new System.Drawing.SizeConverter();

                // The Version menu item shows the product name followed by the executing
                // assembly's file version in parentheses, for example "Name ( x.y.z.w )".
                tlsmiVersion.Text = Application.ProductName + " ( " + FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion + " )";
            }
            catch (Exception ex)
            {
                // Standard error record used across this form: message, exception source, target
                // site and stack trace, closed by a dashed separator line so separate entries are
                // easy to tell apart.
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :"
                                                                  + ex.Source + "     " + ex.TargetSite + Environment.NewLine
                                                                  + "     " + ex.StackTrace + Environment.NewLine
                                                                  + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// Interactive-channel heartbeats are only logged, and the heartbeat packet is not read.
        /// The empty catch keeps a logging failure from reaching the client that raised the event.
        /// </summary>
        void CTSClient_OnIntHeartBeatReceived(ClientInterface.ZALVIVEL.CTSPackets.HeartBeat heartbeat)
        {
            try
            {
                
                LogWriter.WriteLogOnly("Int Heartbeat received"); 

            }
            catch (Exception)
            {
                
                
            }
        }

        /// <summary>
        /// Broadcast-channel heartbeat handler; it works the same way as the interactive one above
        /// and also swallows its own exceptions.
        /// </summary>
        void CTSClient_OnBctHeartBeatReceived(ClientInterface.ZALVIVEL.CTSPackets.HeartBeat heartbeat)
        {

            try
            {                
                LogWriter.WriteLogOnly("BCT Heartbeat received");
            }           
            catch (Exception)
            {
                
                
            }
        }

     
        #endregion

        #region Methodes

        /// <summary>
        /// called when main application form is loading
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void frmMain_Load(object sender, EventArgs e)
        {
            // Load runs before the window is first shown, and Login opens a modal dialog, so the
            // login dialog appears and blocks here before the user sees the main window. Steps run
            // in order: apply client, set the title, ChangeStatus(true), read saved login details,
            // then log in.
            try
            {
                ApplyClient();

                this.Text = Application.ProductName;
                ChangeStatus(true);


                // Saved login details are read before Login is called, so they are already in
                // AppGlobal when the login dialog is created.
                AppGlobal.SavedLogInDetails = LogInSetting.ReadClientScriptFile("LG.MAS");
                Login();
            }
            catch (Exception ex)
            {
                
                
                
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :"+ex.Source+"     " + ex.TargetSite + Environment.NewLine
                                                                  + "     " + ex.StackTrace + Environment.NewLine
                                                                  + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
           
            }
        }

        void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Keypad plus or F1 goes to buy, and keypad minus or F2 goes to sell. Both take
                // the same path as the menu items, including the order-book check in
                // OpenOrderEntry.
                if (e.KeyCode == Keys.Add || e.KeyCode == Keys.F1)
                    tlsmibuy_Click(sender, e);
                else if (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.F2)
                    tlsmisell_Click(sender, e);
            }

            catch (Exception ex)
            {
                
                
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine
                                                                  + "     " + ex.StackTrace + Environment.NewLine
                                                                  + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// The login window is raised first and order entry second, so if both exist, order entry
        /// ends up on top.
        /// </summary>
        void frmMain_Activated(object sender, EventArgs e)
        {
            if (AppGlobal.FrmLogin != null)
                AppGlobal.FrmLogin.BringToFront();

            if (AppGlobal.frmOrderEntry != null)
                AppGlobal.frmOrderEntry.BringToFront();
        }
        /// <summary>
        /// The Exit menu item and the Exit button both end here through Close().
        /// </summary>
        void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The enabled state of the logout item acts as the logged-in flag: while it is
                // enabled, closing is cancelled and only a log line is written. Both branches
                // write the same line, whether or not a message window exists.
                if (tlsmlogout.Enabled)
                {
                    if (AppGlobal.FrmMessage != null)
                    {
                        LogWriter.WriteLog("Please logout properly ");
                    }
                    else
                    {
                        LogWriter.WriteLog("Please logout properly ");
                    }
                    e.Cancel = true;
                }
                
            }
            catch (Exception ex)
            {
                
                
                
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine
                                                                  + "     " + ex.StackTrace + Environment.NewLine
                                                                  + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// login to server
        /// </summary>
        void Login()
        {
            try
            {
                // Only one login dialog can exist. While AppGlobal.FrmLogin is non-null, Login
                // does nothing, so the login menu item and button have no effect.
                if (AppGlobal.FrmLogin == null)
                {
                    AppGlobal.FrmLogin = new FrmLogin();
                    AppGlobal.FrmLogin.ShowInTaskbar = false;
                    AppGlobal.FrmLogin.StartPosition = FormStartPosition.CenterScreen;

                    // The dialog is modal and is owned by this form's Owner, not by this form; the
                    // call blocks until the dialog closes.
                    AppGlobal.FrmLogin.ShowDialog(this.Owner);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine
                                                                  + "     " + ex.StackTrace + Environment.NewLine
                                                                  + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// Only one margin watch window is kept: the first click creates and shows it, and later
        /// clicks activate the same instance.
        /// </summary>
        void tlsRMSWatch_Click(object sender, EventArgs e)
        {
            try
            {
                if (AppGlobal.frmMargineWatch == null)
                {
                    AppGlobal.frmMargineWatch = new frmMargineWatch();

                    // Shown as an owned window: an MDI child stays hidden behind the DockPanel.
                    AppGlobal.frmMargineWatch.Show(AppGlobal.frmMain);
                }
                else
                {
                    AppGlobal.frmMargineWatch.Activate();
                }
            }
            catch (Exception ex)
            {
		
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine
                                                                  + "     " + ex.StackTrace + Environment.NewLine
                                                                  + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");

            }
            
        }
        /// <summary>
        /// Because ShowDialog blocks until the preference dialog closes, the Activate branch runs
        /// only if AppGlobal.frmPrefrence is still non-null after an earlier dialog has closed.
        /// </summary>
        void tlsMiTheam_Click(object sender, EventArgs e)
        {
            try
            {
                if (AppGlobal.frmPrefrence == null)
                {
                    AppGlobal.frmPrefrence = new frmPrefrence();
                    AppGlobal.frmPrefrence.ShowInTaskbar = false;
                    AppGlobal.frmPrefrence.BringToFront();
                    
                    AppGlobal.frmPrefrence.ShowDialog(AppGlobal.frmMain);
                }
                else
                {
                    AppGlobal.frmPrefrence.Activate();
                }
            }
            catch (Exception ex)
            {
                
                
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine
                                                                  + "     " + ex.StackTrace + Environment.NewLine
                                                                  + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// The watch preference window is modeless and owned by the main form, so the main form
        /// stays usable while it is open, and later clicks reuse the same instance.
        /// </summary>
        void TlsmiPreference_Click(object sender, EventArgs e)
        {
            try
            {

                if (AppGlobal.frmWatchPreference == null)
                {
                    AppGlobal.frmWatchPreference = new frmWatchPreference();
                    AppGlobal.frmWatchPreference.ShowInTaskbar = false;
                    AppGlobal.frmWatchPreference.BringToFront();                    
                    AppGlobal.frmWatchPreference.Show(AppGlobal.frmMain);
                }
                else
                {
                    AppGlobal.frmWatchPreference.Activate();
                }
            }
            catch (Exception ex)
            {
                
                
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine
                                                                  + "     " + ex.StackTrace + Environment.NewLine
                                                                  + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// This handler logs in a different format from the others: the method name from reflection
        /// (here "TlsmiMessageLog_Click"), the message and the stack trace, on one line.
        /// </summary>
        void TlsmiMessageLog_Click(object sender, EventArgs e)
        {
            try
            {
                OpenMessageLog();
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(MethodBase.GetCurrentMethod().Name + " : Error : " + ex.Message + " : " + ex.StackTrace);
            }
        }
        /// <summary>
        /// The message setting window is modal; a second click only activates it if the field is
        /// still set after the first dialog has closed.
        /// </summary>
        void TlsmiMessageSetting_Click(object sender, EventArgs e)
        {
            try
            {
                if (AppGlobal.frmMessageSetting == null)
                {
                    AppGlobal.frmMessageSetting = new frmMessageSetting();
                    AppGlobal.frmMessageSetting.ShowDialog(AppGlobal.frmMain);
                }
                else
                {
                    AppGlobal.frmMessageSetting.Activate();
                }
            }
            catch (Exception ex)
            {
                
                
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine
                                                                  + "     " + ex.StackTrace + Environment.NewLine
                                                                  + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// Each click below the limit creates a new market-picture window and overwrites
        /// AppGlobal.frmBestFive, so the field always points at the newest one. BestFiveCounter is
        /// only read here. At 5 or more, no new window opens and the newest one is activated
        /// instead.
        /// </summary>
        void tlsmimarketpicture_Click(object sender, EventArgs e)
        {
            try
            {
                if (AppGlobal.BestFiveCounter < 5)
                {
                    AppGlobal.frmBestFive = new frmBestFive();

                    AppGlobal.frmBestFive.ShowInTaskbar = false;
                    AppGlobal.frmBestFive.BringToFront();
                    AppGlobal.frmBestFive.Show(AppGlobal.frmMain);
                    AppGlobal.frmBestFive.Focus();

                }
                else
                {
                    AppGlobal.frmBestFive.StartPosition = FormStartPosition.CenterParent;
                    AppGlobal.frmBestFive.Activate();
                }
            }
            catch (Exception ex)
            {
                
                
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine
                                                                  + "     " + ex.StackTrace + Environment.NewLine
                                                                  + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

     
        /// <summary>
        /// click on mennu item Sell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tlsmisell_Click(object sender, EventArgs e)
        {
            // Sell uses LightCoral; it is reached from the Sell menu item, keypad minus and F2.
            OpenOrderEntry(sender, e, Color.LightCoral);
        }
        void tlsmibuy_Click(object sender, EventArgs e)
        {
            // Buy uses LightSkyBlue; it is reached from the Buy menu item, keypad plus and F1.
            OpenOrderEntry(sender, e, Color.LightSkyBlue);
        }
        /// <summary>
        /// Opens order entry for a buy (LightSkyBlue) or a sell (LightCoral): the window takes its
        /// side from its colour. squareOff fills it from the active net-position row.
        /// </summary>
        public void OpenOrderEntry(object sender, EventArgs e, Color side, bool squareOff = false)
        {
            // The order-entry window is created once and reused. On each later call, it is
            // recoloured and its square-off flag is set again for the new request.
            try
            {
                // Nothing opens while the order book is the active document.
                if (AppGlobal.frmMain.dockMain.ActiveDocument is frmOrderBook)
                    return;

                // First use: the colour and square-off flag are set before Show, so the window
                // already has both when it first appears. Show is called without an owner.
                if (AppGlobal.frmOrderEntry == null)
                {
                    AppGlobal.frmOrderEntry = new frmOrderEntry();
                    AppGlobal.frmOrderEntry.ShowInTaskbar = false;
                    AppGlobal.frmOrderEntry.StartPosition = FormStartPosition.CenterScreen;
                    AppGlobal.frmOrderEntry.BackColor = side;
                    AppGlobal.frmOrderEntry.IsSquareOff = squareOff;
                    AppGlobal.frmOrderEntry.Show();
                }
                else
                {
                    // Reuse path: BackColor and IsSquareOff are set before frmOrderEntry_Activated
                    // is called directly, so the handler sees the new side. For example, if the
                    // window is open as a buy and F2 is pressed, the colour becomes LightCoral,
                    // IsSquareOff becomes false and the handler runs again. Because squareOff
                    // defaults to false, a plain buy or sell after a square-off clears the flag.
                    AppGlobal.frmOrderEntry.StartPosition = FormStartPosition.CenterScreen;
                    AppGlobal.frmOrderEntry.BackColor = side;
                    AppGlobal.frmOrderEntry.IsSquareOff = squareOff;
                    AppGlobal.frmOrderEntry.BringToFront();
                    // The flag is set just before the Activated handler is called by hand, so that
                    // handler runs with it already true.
                    AppGlobal.frmOrderEntry.bOrdEntryActivate = true;
                    AppGlobal.frmOrderEntry.frmOrderEntry_Activated(sender, e);
                    AppGlobal.frmOrderEntry.Activate();
                }


            }
            catch (Exception ex)
            {
                
                
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine
                                                                  + "     " + ex.StackTrace + Environment.NewLine
                                                                  + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// Click on menu Login
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tlsmilogin_Click(object sender, EventArgs e)
        {
            try
            {
                // The menu item and the toolbar button both come here; see Login for why a second
                // click can do nothing.
                Login();
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine
                                                                  + "     " + ex.StackTrace + Environment.NewLine
                                                                  + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }

        }

        /// <summary>
        /// Click on menu item Logout
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tlsmlogout_Click(object sender, EventArgs e)
        {
            try
            {
                // Choosing No logs the choice and leaves the connection open. Choosing Yes
                // disconnects first and then logs. This method changes no menu state itself.
                if (MessageBox.Show(this, "Are you sure to Logout ?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    LogWriter.WriteLogOnly("User press No button for Logout");
                    return;
                }
                AppGlobal.CTSClient.Disconnect();

                LogWriter.WriteLogOnly("User press Yes button for Logout");
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine
                                                                  + "     " + ex.StackTrace + Environment.NewLine
                                                                  + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// Click on menu item Exit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tlsmiexit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which cancels the close while the logout item is still
            // enabled, so Exit works only after logout.
            this.Close();
        }
        #endregion
    }
}
