/*
 * Wraps two compressed TCP links for a trading client. The interactive link logs in, sends
 * requests and receives order, trade, download and admin packets. The broadcast link carries token
 * subscriptions, market pictures, DPR changes and heartbeats. Incoming bytes on each socket are
 * split into frames by a five-character decimal length prefix, decompressed through objZipUnZip
 * and routed by transaction code to public events. A logon response resets the download counters
 * to expect four completed downloads; downloaded files are saved under Downloads and Bhavcopy
 * beside the executable and loaded into DataTables and DsContract, and ReadContractFile runs once
 * the count is reached. Callers set the connection properties or pass them to Connect, connect the
 * broadcast link separately with ConnectBcast, and status messages and caught exceptions go to a
 * dated log file in the dilog folder.
 */
using ClientInterface.Communication;
using System;
using System.Data;
using System.Runtime.InteropServices;
using ClientInterface.ZALVIVEL;
using System.IO;
using ClientInterface.CTSCommon;
using System.Text;
using System.Data.Common;
using System.Reflection;
using System.Windows.Forms;

namespace ClientInterface
{
    public class CTSClient
    {
        /// <summary>
        /// Compresses every outgoing packet and decompresses every incoming frame on both sockets.
        /// It stays null if the constructor fails to create it, and every later compress or
        /// decompress call then throws a NullReferenceException, which most callers catch and log.
        /// </summary>
        public ZipUnZip objZipUnZip;
        bool DownloadStart = false;

        #region "Property"

        /// <summary>
        /// Sent in the login request, then overwritten with the ClientId from a successful logon
        /// response; the broadcast disconnect log line also prints it.
        /// </summary>
        private string _UserID;
        /// <summary>
        /// ClientId
        /// </summary>
        public String UserID { set { _UserID = value; } get { return _UserID; } }

        /// <summary>
        /// Replaced by the NewPassword field of a successful logon response, so a later
        /// parameterless Connect sends that value as the current password.
        /// </summary>
        private string _PassWord;
        /// <summary>
        /// Password
        /// </summary>
        public String PassWord { set { _PassWord = value; } get { return _PassWord; } }

        /// <summary>
        /// Passed to CTSUtils.RequestLogin next to the current password when Connect builds the
        /// login request.
        /// </summary>
        private String _NewPwd;
        /// <summary>
        /// NewPassword
        /// </summary>
        public String NewPwd { set { _NewPwd = value; } get { return _NewPwd; } }

        /// <summary>
        /// Set from a successful logon response and again from each ManagerLogOnDetails packet;
        /// whichever arrives last is the value callers see.
        /// </summary>
        private short _UniqueID;
        /// <summary>
        /// Unique Client ID
        /// </summary>
        public short UniqueID { set { _UniqueID = value; } get { return _UniqueID; } }

        /// <summary>
        /// Sent in the login request, then replaced with the manager's major version from a
        /// successful logon response; MinorVersion below follows the same path.
        /// </summary>
        private short _MajorVersion;
        /// <summary>
        /// Manager Major Version
        /// </summary>
        public short MajorVersion { set { _MajorVersion = value; } get { return _MajorVersion; } }

        private short _MinorVersion;
        /// <summary>
        /// Manager Minor Version
        /// </summary>
        public short MinorVersion { set { _MinorVersion = value; } get { return _MinorVersion; } }

        /// <summary>
        /// Read only when Connect builds the login request through CTSUtils.RequestLogin.
        /// </summary>
        private short _TerminalInfo;
        /// <summary>
        /// TerminalInfo
        /// </summary>
        public short TerminalInfo { set { _TerminalInfo = value; } get { return _TerminalInfo; } }

        /// <summary>
        /// The loopback address and port 5535 stay in effect when the parameterless Connect is
        /// called without setting InterfaceIp and InterfacePort first.
        /// </summary>
        private string _InterfaceIp = "127.0.0.1";
        /// <summary>
        /// Interface Ip Address
        /// </summary>
        public string InterfaceIp { set { _InterfaceIp = value; } get { return _InterfaceIp; } }


        private int _InterfacePort = 5535;
        /// <summary>
        /// Interface Port 
        /// </summary>
        public int InterfacePort { set { _InterfacePort = value; } get { return _InterfacePort; } }

        /// <summary>
        /// Read by the parameterless ConnectBcast; with no caller value the broadcast link goes to
        /// the loopback address on port 5536.
        /// </summary>
        private string _BcastIp = "127.0.0.1";
        /// <summary>
        /// BroadCast Ip Address
        /// </summary>
        public string BcastIp { set { _BcastIp = value; } get { return _BcastIp; } }
        private int _BcastPort = 5536;

        /// <summary>
        ///BroadCast Port
        /// </summary>
        public int BcastPort { set { _BcastPort = value; } get { return _BcastPort; } }
        /// <summary>
        /// Created empty by the constructor. unZipFile and ReadContractFile keep at most one table
        /// per table name here, removing an older table of the same name before adding the new one.
        /// </summary>
        private DataSet _DsContract;

        public DataSet DsContract
        {
            get { return _DsContract; }
            set { _DsContract = value; }
        }

        /// <summary>
        /// Replaced with a new table each time an order book file finishes downloading; stays null
        /// until the first one arrives.
        /// </summary>
        private DataTable _DtOrderBook;
        /// <summary>
        /// Get Order Book Details 
        /// </summary>
        public DataTable DtOrderBook { set { _DtOrderBook = value; } get { return _DtOrderBook; } }

        /// <summary>
        /// Replaced with a new table each time a trade book file finishes downloading; null before
        /// that.
        /// </summary>
        private DataTable _DtTradeBook;
        /// <summary>
        /// Get Trade Book Details 
        /// </summary>
        public DataTable DtTradeBook { set { _DtTradeBook = value; } get { return _DtTradeBook; } }

        /// <summary>
        /// Replaced after each net position download, and that table also gets the computed average
        /// and mark-to-market columns set in DownloadNetPositionFile.
        /// </summary>
        private DataTable _DtNetPosition;
        /// <summary>
        /// Get Net Position Details 
        /// </summary>
        public DataTable DtNetPosition { set { _DtNetPosition = value; } get { return _DtNetPosition; } }

        /// <summary>
        /// Rebuilt from the XML copy in the Bhavcopy folder each time a Bhavcopy download
        /// completes.
        /// </summary>
        private DataTable _DtBhavCopy;
        /// <summary>
        /// Get BhavCopy Details 
        /// </summary>
        public DataTable DtBhavCopy { set { _DtBhavCopy = value; } get { return _DtBhavCopy; } }
        /// <summary>
        /// CTCL ID 
        /// </summary>
        private string _CtclID = "";
        /// <summary>
        /// Taken from the logon response and overwritten by ManagerLogOnDetails packets.
        /// </summary>
        public string CtclID { get { return _CtclID; } set { _CtclID = value; } }

        /// <summary>
        /// Member ID 
        /// </summary>
        private string _MemberID = "";
        public string MemberID { get { return _MemberID; } set { _MemberID = value; } }
        /// <summary>
        /// Location ID 
        /// </summary>
        private string _LocationId = "";
        public string LocationId { get { return _LocationId; } set { _LocationId = value; } }


        /// <summary>
        /// Set to the server's LastOrderNo plus one on a successful logon, so a response carrying
        /// 57 leaves 58 here as the next order number.
        /// </summary>
        private int _IntOrdNo;
        /// <summary>
        ///  It's used to get the LastOrderNo From server on Logon Response.
        /// </summary>
        public int IntOrdNo { set { _IntOrdNo = value; } get { return _IntOrdNo; } }

        /// <summary>
        /// Incremented once per finished download, either on its last part or on an error packet,
        /// and reset to 0 by every logon response.
        /// </summary>
        private int _CurrentDownloading = 0;
        public int CurrentDownloading { set { _CurrentDownloading = value; } get { return _CurrentDownloading; } }

        /// <summary>
        /// Set to 4 by every logon response; when CurrentDownloading reaches it, the DownloadData
        /// case calls ReadContractFile.
        /// </summary>
        private int _TotalDownloadRequest = 0;
        public int TotalDownloadRequest { set { _TotalDownloadRequest = value; } get { return _TotalDownloadRequest; } }

        /// <summary>
        /// MarketStatus and MarketType are overwritten by each MarketStatusChange packet just
        /// before OnMarketNotification is raised, and that event carries no arguments, so
        /// subscribers read these two properties.
        /// </summary>
        private short _MarketStatus = 0;
        public short MarketStatus { set { _MarketStatus = value; } get { return _MarketStatus; } }

        private short _MarketType = 0;
        public short MarketType { set { _MarketType = value; } get { return _MarketType; } }

        /// <summary>
        /// Copied from the Status field of a successful logon response.
        /// </summary>
        private char _TradingStatus;
        public char TradingStatus { set { _TradingStatus = value; } get { return _TradingStatus; } }
        /// <summary>
        /// Set from ExchangesAllowed in a successful logon response and bit-tested against each
        /// exchange name in ReadContractFile.
        /// </summary>
        private CTSCommon.CTSEnums.ExchangeId _ExchangeId;

        public CTSCommon.CTSEnums.ExchangeId ExchangeId { get => _ExchangeId; set => _ExchangeId = value; }

        #endregion

        #region ClientEventDataCarrier

        /// <summary>
        /// Every event below is raised synchronously by the packet dispatchers after a null check,
        /// so having no subscriber is allowed. An exception thrown by a subscriber ends that
        /// packet's case, is logged by the dispatcher's catch, and framing continues with the next
        /// frame.
        /// </summary>
        public delegate void OrderUpdate(CTSPackets.OrderRequest Order);
        /// <summary>
        /// It is used to update the New/Modify/Cacnel Order Details
        /// </summary>
        public event OrderUpdate OnOrderUpdate;

        public delegate void TriggerNotification(CTSPackets.StopLossTriggerNotification OrderTriger);
        /// <summary>
        /// It is used to recive the Stop Loss Trigger Order details
        /// </summary>
        public event TriggerNotification OnTriggerNotification;

        public delegate void TradeUpdate(CTSPackets.TradeConfirmation Trade);
        /// <summary>
        /// It is used to update the Trade Details
        /// </summary>
        public event TradeUpdate OnTradeRecive;

        public delegate void LogOnResponse(CTSPackets.LogonResponse logOnResponse);
        /// <summary>
        /// It is used to recive the logon response details.
        /// </summary>
        public event LogOnResponse OnLogOnResponse;

        public delegate void LogOffResponse(CTSPackets.LogoffResponse logOffResponse);
        /// <summary>
        /// It is used to recive the logoff response details.
        /// </summary>
        public event LogOffResponse OnLogOffResponse;

        public delegate void DownLoadNotification(CTSPackets.DownLoadData downLoadData);
        /// <summary>
        /// It is used to recive the other details like ExchangeMsg,ClientMaster,Contract Details 
        /// </summary>
        public event DownLoadNotification OnDownLoadNotification;

        public delegate void InvalidMessage(CTSPackets.InvalidMessage message);
        /// <summary>
        /// It is used to recive the Invalid Message details.
        /// </summary>
        public event InvalidMessage OnInvalidMessage;

        /// <summary>
        /// Takes no arguments; handlers read MarketStatus and MarketType, which are set just before
        /// it fires.
        /// </summary>
        public delegate void marketNotification();
        /// <summary>
        /// It is used to recive MarketNotification code .
        /// </summary>
        public event marketNotification OnMarketNotification;

        public delegate void StatusNotifivcation(CTSPackets.StatusNotification status);
        /// <summary>
        /// It is used to recive Status Notification code .
        /// </summary>
        public event StatusNotifivcation OnStatusNotification;

        public delegate void ManagerLogOnNotification(CTSPackets.ManagerLogOnDetails objManagerLogOnDetails);
        /// <summary>
        /// It is used to recive ManagerLogOnDetails. 
        /// </summary>
        public event ManagerLogOnNotification OnManagerLogOnNotification;

        /// <summary>
        /// Raised with true when the interactive socket connects and with false from both its
        /// disconnect and error handlers.
        /// </summary>
        public delegate void IntravtiveConnectionStatus(bool isConnect);
        /// <summary>
        /// It is used to recive TCP Interface Onepoint 
        /// </summary>
        public event IntravtiveConnectionStatus OnInteractiveConnectStatusChange;

        /// <summary>
        /// Raised with true on broadcast connect and false on broadcast disconnect; broadcast
        /// socket errors do not raise it.
        /// </summary>
        public delegate void BcastConnectionStatus(bool isConnect);
        /// <summary>
        /// It is used to recive BroadCast Status 
        /// </summary>
        public event BcastConnectionStatus OnBcastConnectSatusChange;

        public delegate void MarketPictureReceive(CTSBcastPackets.MarketPicture marketPicture);
        /// <summary>
        /// It is used to recive the Market Picture Details. 
        /// </summary>
        public event MarketPictureReceive OnMarketPictureReceive;

        public delegate void DprChange(CTSBcastPackets.ChangeOfDPRForBroadCast dprChange);
        /// <summary>
        /// It is used to recive DPR Change Details. 
        /// </summary>
        public event DprChange OnDprChange;
        /// <summary>
        /// It is used to recive Administrator download Client Details. 
        /// </summary>
        public delegate void AClientMasterDownload(ZALVIVEL.CtsAdmin.AClientMaster aClientMaster);
        /// <summary>
        /// Raised for both the AClientMasterDownLoad and AClientMaster transaction codes; the other
        /// admin master events below also each cover a download code and a plain code.
        /// </summary>
        public event AClientMasterDownload OnAClientMasterDownload;
        /// <summary>
        /// It is used to recive Administrator download Member Details. 
        /// </summary>
        public delegate void AMemberMasterDownload(ZALVIVEL.CtsAdmin.AMemberMaster aClientMaster);
        public event AMemberMasterDownload OnAMemberMasterDownload;
        /// <summary>
        /// It is used to recive Administrator download Client Limit Details. 
        /// </summary>
        public delegate void AClientLimitDownLoad(CTSPackets.ClientLimit aClientLimit);
        public event AClientLimitDownLoad OnAClientLimitDownLoad;
        /// <summary>
        /// It is used to recive Administrator download Exchange Message Details. 
        /// </summary>
        public delegate void AExchangeMsg(CTSPackets.ExchangeMessage aExchangeMsg);
        public event AExchangeMsg OnAExchangeMsg;
        /// <summary>
        /// It is used to recive Administrator download User Master Details. 
        /// </summary>
        public delegate void AuserMasterDownload(ZALVIVEL.CtsAdmin.AUserMaster aUserMaster);
        public event AuserMasterDownload OnAUserMasterDownLoad;
        /// <summary>
        /// It is used to recive Administrator download Contract Master Details. 
        /// </summary>
        public delegate void AContractMasterDownload(ZALVIVEL.CtsAdmin.AContractMaster aContractMaster);
        public event AContractMasterDownload OnAContractMasterDownLoad;
        /// <summary>
        /// It is used to recive Administrator download Contract allocation Details. 
        /// </summary>
        public delegate void AcontractAllocated(ZALVIVEL.CtsAdmin.ContractAllocation aContractAllocated);
        public event AcontractAllocated OnAContractAllocated;
        /// <summary>
        /// It is used to recive Administrator download Online OffLine Client Details. 
        /// </summary>
        public delegate void AOnlineOfflineClient(ZALVIVEL.CtsAdmin.OnlineOffLineClient onlineOffLineClient);
        public event AOnlineOfflineClient OnAOnlineOfflineClient;
        /// <summary>
        /// It is used to recive Administrator download Online OffLine Manager Details. 
        /// </summary>
        public delegate void AOnlineOfflineManager(ZALVIVEL.CtsAdmin.OnlineOffLineManager onlineOffLineManager);
        public event AOnlineOfflineManager OnAOnlineOfflineManager;
        /// <summary>
        /// It is used to recive Administrator download Order Details.
        /// </summary>
        public delegate void AOrderEnteryUpCan(CTSPackets.OrderRequest orderEnteryUpCan);
        /// <summary>
        /// Raised for the order entry, modify and cancel request codes routed through
        /// DownloadAdminDataProcess; the server's confirmations and errors go to OnOrderUpdate
        /// instead.
        /// </summary>
        public event AOrderEnteryUpCan OnAOrderEnteryUpCan;
        /// <summary>
        /// It is used to recive Administrator download IntOrderNumberDetails. 
        /// </summary>
        public delegate void AIntOrderNoDetails(ZALVIVEL.CtsAdmin.AIntOrderNoDetail intOrderNoDetails);
        public event AIntOrderNoDetails OnAIntOrderNoDetails;
        /// <summary>
        /// It is used to recive Contract Parameters Details. 
        /// </summary>
        public delegate void ParameterSetting(CTSPackets.Parameter objParameter);
        /// <summary>
        /// Raised for both ParameterDownload and ParameterSetting packets, which share the
        /// Parameter layout.
        /// </summary>
        public event ParameterSetting OnParameterSetting;
        /// <summary>
        /// It is used to recive Administrator download  Reference Master Details. 
        /// </summary>
        public delegate void ARefMasterDownload(CTSPackets.Parameter aRefMaster);
        /// <summary>
        /// Reference master packets are decoded with the same Parameter layout that
        /// OnParameterSetting uses.
        /// </summary>
        public event ARefMasterDownload OnARefMasterDownLoad;
        /// <summary>
        /// It is used to Notify the user that, download data has been completed.
        /// </summary>
        public delegate void DownLoadEnd(bool isEndofDownload);
        /// <summary>
        /// Raised only with true, when an EndOfDownload packet arrives; StartOfDownload raises
        /// nothing.
        /// </summary>
        public event DownLoadEnd OnDownLoadEnd;
        /// <summary>
        /// It is used to recive the chat message from the manager side.
        /// </summary>
        public delegate void ChatMessageReceived(CTSPackets.ChatMessage chatmessage);
        public event ChatMessageReceived OnChatMessageReceived;
        /// <summary>
        /// It is used to recive the Trade Details of idividual order.
        /// </summary>
        public delegate void TradeDetailReceive(CTSPackets.TradeDetail tradedetail);
        public event TradeDetailReceive OnTradeDetailReceive;

        /// <summary>
        /// It is used to receieve the Interactive heartbeat details.
        /// </summary>
        public delegate void IntHeartbeatReceive(CTSPackets.HeartBeat heartbeat);
        /// <summary>
        /// Fed by heartbeat packets on the interactive socket; broadcast heartbeats go to
        /// OnBctHeartBeatReceived.
        /// </summary>
        public event IntHeartbeatReceive OnIntHeartBeatReceived;

        /// <summary>
        /// It is used to recive the broadcast heartbeat details.
        /// </summary>
        public delegate void BctHeartbeatReceive(CTSPackets.HeartBeat heartbeat);
        public event BctHeartbeatReceive OnBctHeartBeatReceived;

        #endregion "Client Event DataCarriers End"
        #region Private Data Property

        /// <summary>
        /// Each socket gets its own connect, disconnect, error, data and heartbeat handlers in the
        /// constructor, and each keeps its own receive buffer in the SockState passed to those
        /// handlers.
        /// </summary>
        private TcpScoket TcpInteractive;
        private TcpScoket TcpClientBCast;
        /// <summary>
        /// Opened by the constructor and locked by WriteToErrorLogFile, so it must exist before any
        /// handler logs.
        /// </summary>
        private StreamWriter sw = null;

        /// <summary>
        /// Both folders end in a backslash so a file name can be appended directly, as in
        /// Downloads\X.xml; IsPathInFolder also checks incoming names against them.
        /// </summary>
        string ClientDownloadPath = Application.StartupPath + "\\Downloads\\";
        string ClientBhavCopyDownloadPath = Application.StartupPath + "\\Bhavcopy\\";
        /// <summary>
        /// Held for the whole of TcpInteractive_OnDataArrival, so two arrivals cannot interleave
        /// reading, dispatching and trimming the interactive buffer.
        /// </summary>
        private readonly object DataLock = new object();
        private static readonly object UnzipLock = new object();

        #endregion

        /// <summary>
        /// The log writer is opened first so every later step can log; the sockets are wired next;
        /// the compressor is created last in its own try, so a failure there is logged instead of
        /// thrown from the constructor.
        /// </summary>
        public CTSClient()
        {
            // Creates the dilog folder beside the executable on first use; the file name then adds
            // the current date, giving one log file per day.
            string sLogFolderName = Application.StartupPath + "\\dilog";
            if (!Directory.Exists(sLogFolderName)) Directory.CreateDirectory(sLogFolderName);
            // Shared so that a second CTSClient in the same process (a new login) can open the day's log too.
            sw = new StreamWriter(new FileStream(sLogFolderName + "\\dilog_log" + DateTime.Now.ToString("dd-MMM-yy") + ".txt", FileMode.Append, FileAccess.Write, FileShare.ReadWrite));
            // Each WriteLine reaches the file at once instead of waiting in the writer's buffer.
            sw.AutoFlush = true;
            // Must exist before any contract download, since unZipFile and ReadContractFile add
            // tables to it without a null check.
            DsContract = new DataSet();
            TcpInteractive = new TcpScoket();
            // Handlers are attached before any Connect call, so the first connect and data events
            // are not missed.
            TcpInteractive.OnConnect += TcpInteractive_OnConnect;
            TcpInteractive.OnDisconnect += TcpInteractive_OnDisconnect;
            TcpInteractive.OnError += TcpInteractive_OnError;
            TcpInteractive.OnDataArrival += TcpInteractive_OnDataArrival;
            TcpInteractive.OnHeartBeatDisconnect += TcpInteractive_OnHeartBeatDisconnect;

            TcpClientBCast = new TcpScoket();
            TcpClientBCast.OnConnect += TcpClientBCast_OnConnect;
            TcpClientBCast.OnDisconnect += TcpClientBCast_OnDisconnect;
            TcpClientBCast.OnError += TcpClientBCast_OnError;
            TcpClientBCast.OnDataArrival += TcpClientBCast_OnDataArrival;
            TcpClientBCast.OnHeartBeatDisconnect += TcpClientBCast_OnHeartBeatDisconnect;
            WriteToErrorLogFile("Dll Initialize Success...");
             
             try
             {
                  // Creating the compressor can fail; the catch leaves objZipUnZip null and
                  // records the full exception text followed by a separator line.
                  objZipUnZip = new ZipUnZip();
             }
             catch(Exception exCompresion)
             {
                 WriteToErrorLogFile("Compression Dll not found : " + exCompresion.ToString()+Environment.NewLine+"--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");

             }
        }

        /// <summary>
        /// Only logs the event; it raises no status event and does not reconnect. The interactive
        /// handler below does the same.
        /// </summary>
        private void TcpClientBCast_OnHeartBeatDisconnect(SockState state)
        {
            WriteToErrorLogFile("TcpClientBCast_OnHeartBeatDisconnect" );
        }

        private void TcpInteractive_OnHeartBeatDisconnect(SockState state)
        {
            WriteToErrorLogFile("TcpInteractive_OnHeartBeatDisconnect");
        }

        /// <summary>
        /// Stores every argument in its property, then runs the parameterless Connect, so the
        /// values stay available for later reconnects.
        /// </summary>
        public void Connect(string userId, string password, string newPassword, string intractiveIp, int intractivePort, short majorVer, short minorVer, short termInfo)
        {
            try
            {
                UserID = userId;
                PassWord = password;
                NewPwd = newPassword;
                InterfaceIp = intractiveIp;
                InterfacePort = intractivePort;
                MajorVersion = majorVer;
                MinorVersion = minorVer;
                TerminalInfo = termInfo;
                Connect();
            }
            catch (Exception exp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + exp.Message + " : " + exp.StackTrace);
            }
        }
        /// <summary>
        /// It is used to connect the interactive server.
        /// </summary>
        public void Connect()
        {
            try
            {
                // Both CTSUtils calls run before the socket opens, and TcpInteractive_OnConnect
                // sends CTSUtils.LoginPack as soon as the link is up.
                CTSUtils.GenerateDefaultPack();
                CTSUtils.RequestLogin(UserID, PassWord, NewPwd, MajorVersion, MinorVersion, TerminalInfo);
                // Connect failures are logged, not rethrown, so a caller learns the outcome only
                // through OnInteractiveConnectStatusChange or OnLogOnResponse.
                TcpInteractive.Connect(_InterfaceIp, _InterfacePort);
            }
            catch (Exception exp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + exp.Message + " : " + exp.StackTrace);
            }
        }

        /// <summary>
        /// It is used to Disconnect the Interactive server by sending LogOffRequest packet.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                // Only sends a LogoffRequest; the socket is not closed here. The LogoffResponse
                // case later resets the broadcast sockets.
                CTSPackets.LogoffRequest logoffrequest = new CTSPackets.LogoffRequest();
                // The size is measured before the header is built because the header carries the
                // packet length.
                int intSize = Marshal.SizeOf(logoffrequest);
                logoffrequest.MsgHeader = CTSUtils.GetHeader(WELVANIXTransCode.LogoffRequest, intSize);
                SendData(CTSUtils.StructureToByte(logoffrequest, intSize));
            }
            catch (Exception exp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + exp.Message + " : " + exp.StackTrace);
            }
        }

        /// <summary>
        /// It is used to Send the Encrypted Data on Interactive socket
        /// </summary>
        public void SendData(byte[] data)
        {
            try
            {
                // The packet is compressed before it is sent; errors are logged, not rethrown, so
                // the caller cannot tell that a send failed.
                TcpInteractive.Send(objZipUnZip.DataCompress(data));
            }
            catch (Exception exp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + exp.Message + " : " + exp.StackTrace);
            }
        }
        /// <summary>
        /// It is used to Save or Remove the Token number from Hashtable
        /// </summary>
        public void TokenRequest(bool isAdd, string tokenNo, string exchangeName)
        {
            try
            {
                // Only the add path checks that both values are present. On the delete path a null
                // token converts to 0, and empty or non-numeric text throws a FormatException that
                // the catch logs. Both requests go over the broadcast socket.
                if (isAdd)
                {
                    if (!string.IsNullOrEmpty(tokenNo) && !(string.IsNullOrEmpty(exchangeName)))
                    {
                        CTSPackets.TokenAddRequest tokenRequest = new CTSPackets.TokenAddRequest();
                        tokenRequest.MsgHeader = CTSUtils.GetHeader(WELVANIXTransCode.TokenAddRequest, Marshal.SizeOf(tokenRequest));
                        // The token text is parsed as a decimal integer, so "1234" is sent as
                        // 1234.
                        tokenRequest.TokenNo = Convert.ToInt32(tokenNo);
                        // The exchange name is turned into its ExchangeId value and narrowed to
                        // short for the request field.
                        tokenRequest.ExchangeId = (short)CTSCommon.CTSEnums.StringToEnum<CTSCommon.CTSEnums.ExchangeId>(exchangeName);
                        SendBcastData(CTSUtils.StructureToByte(tokenRequest, Marshal.SizeOf(tokenRequest)));
                    }
                }
                else
                {
                    CTSPackets.TokenAddRequest tokenRequest = new CTSPackets.TokenAddRequest();
                    tokenRequest.MsgHeader = CTSUtils.GetHeader(WELVANIXTransCode.TokenDeleteRequest, Marshal.SizeOf(tokenRequest));
                    tokenRequest.TokenNo = Convert.ToInt32(tokenNo);
                    tokenRequest.ExchangeId = (short)CTSCommon.CTSEnums.StringToEnum<CTSCommon.CTSEnums.ExchangeId>(exchangeName);
                    SendBcastData(CTSUtils.StructureToByte(tokenRequest, Marshal.SizeOf(tokenRequest)));

                }
            }
            catch (Exception exp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + exp.Message + " : " + exp.StackTrace);
            }
        }


        /// <summary>
        /// /It is used to Connect the BroadCast server.
        /// </summary>
        public void ConnectBcast(string BroadCastIp, int BroadCastPort)
        {
            try
            {
                BcastIp = BroadCastIp;
                BcastPort = BroadCastPort;
                ConnectBcast();
            }
            catch (Exception exp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + exp.Message + " : " + exp.StackTrace);
            }
        }

        public void ConnectBcast()
        {
            try
            {
                // An existing client in slot 0 is reset before the new connect, so calling
                // ConnectBcast again replaces the old connection.
                if (TcpClientBCast.IsClientExist(0))
                {
                    TcpClientBCast.ResetSocket(0, true);
                }

                TcpClientBCast.Connect(_BcastIp, _BcastPort);
            }
            catch (Exception exp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + exp.Message + " : " + exp.StackTrace);
            }

        }

        /// <summary>
        /// It is used to Send the Encrypted Data on BroadCast socket.
        /// </summary>
        /// <param name="data"></param>
        public void SendBcastData(byte[] data)
        {
            try
            {
                // Compressed like interactive sends; a null compressor or a send failure is logged
                // and swallowed.
                TcpClientBCast.Send(objZipUnZip.DataCompress(data));
            }
            catch (Exception exp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + exp.Message + " : " + exp.StackTrace);
            }
        }

        //add for Heart beat
        public void EnableIntTimer(int Interval)
        {
            try
            {
                // Calls the same method that a successful logon response uses with 180000, so the
                // latest call sets the check interval.
                TcpInteractive.StartHeartBeatCheck(Interval);
            }
            catch (Exception exp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + exp.Message + " : " + exp.StackTrace);
            }
        }
        public void EnableBctTimer(int Interval)
        {
            try
            {
                TcpClientBCast.StartHeartBeatCheck(Interval);
            }
            catch (Exception exp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + exp.Message + " : " + exp.StackTrace);
            }
        }
        #region TcpInteractive

        /// <summary>
        /// It is used to Nofity the connection is Established.
        /// </summary>
        private void TcpInteractive_OnConnect(SockState state)
        {
            try
            {
                // The status event is raised before the login packet goes out, so subscribers see
                // the connection before any logon response.
                if (OnInteractiveConnectStatusChange != null) OnInteractiveConnectStatusChange(true);
                // The login packet built by Connect is compressed and sent over the new link.
                TcpInteractive.Send(objZipUnZip.DataCompress(CTSUtils.LoginPack));
            }
            catch (Exception exp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + exp.Message + " : " + exp.StackTrace);
            }
        }

        /// <summary>
        /// It is used to Nofity the Client Recieves the response packets from the server.
        /// </summary>
        private void TcpInteractive_OnDataArrival(SockState state)
        {
            lock (DataLock)
            {
                try
                {
                    // Each frame is five ASCII decimal digits giving the compressed length,
                    // followed by that many bytes. A 60-byte buffer starting with "00042" holds
                    // one 42-byte frame plus 13 bytes of the next. The loop runs while more than
                    // five bytes remain.
                    while (state.DataBuffer.Length > 5)
                    {
                        
                        byte[] Packetlen = new byte[5];
                        Array.Copy(state.DataBuffer, Packetlen, 5);
                        // A prefix that is not a number throws a FormatException; the catch logs
                        // it and leaves the buffer as it was.
                        int i = Convert.ToInt32(Encoding.UTF8.GetString(Packetlen));
                        // An incomplete frame stops the loop, and its bytes stay in
                        // state.DataBuffer until more data arrives.
                        if (i <= state.DataBuffer.Length - 5)
                        {
                            Packetlen = new byte[i];
                            Array.Copy(state.DataBuffer, 5, Packetlen, 0, i);

                            byte[] bValidPacket = objZipUnZip.DataUncompress(Packetlen);
                            // Null or empty decompression output is skipped, but the frame's bytes
                            // are still removed below.
                            if (bValidPacket != null)
                            {
                                if (bValidPacket.Length > 0)
                                {
                                    ServerInteractiveDataProcess(bValidPacket, state);
                                }
                            }
                            // Whatever follows the frame becomes the new buffer; in the 60-byte
                            // example, 60 - (42 + 5) leaves 13 bytes, and when nothing is left the
                            // buffer becomes an empty array.
                            int remainingBytes = state.DataBuffer.Length - (i + 5);
                            Packetlen = new byte[remainingBytes];
                            if (remainingBytes != 0) Array.Copy(state.DataBuffer, i + 5, Packetlen, 0, remainingBytes);
                            state.DataBuffer = Packetlen;
                        }
                        else
                            break;
                    }
                }   
                catch (Exception exp)
                {
                    WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + exp.Message + " : " + exp.StackTrace);
                }
            }
        }

        /// <summary>
        /// It is used to Nofity the connection is Disconnected.
        /// </summary>
        private void TcpInteractive_OnDisconnect(SockState state)
        {
            try
            {
                if (OnInteractiveConnectStatusChange != null) OnInteractiveConnectStatusChange(false);
                // The download flag is cleared and the same status and log line are produced
                // whether the socket disconnects or reports an error.
                DownloadStart = false;
                WriteToErrorLogFile("Client Disconnected.");
            }
            catch (Exception exp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + exp.Message + " : " + exp.StackTrace);
            }
        }

        /// <summary>
        /// It is used to Nofity the Error On connection
        /// </summary>
        private void TcpInteractive_OnError(string error)
        {
            try
            {
                if (OnInteractiveConnectStatusChange != null) OnInteractiveConnectStatusChange(false);
                DownloadStart = false;
                WriteToErrorLogFile("Client Disconnected.");
            }
            catch (Exception exp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + exp.Message + " : " + exp.StackTrace);
            }
        }

        /// <summary>
        /// It is used to Nofity the ServerInteractiveDataProcess is occurred. 
        /// </summary>
        /// <seealso cref="TcpInteractive_OnDataArrival"/>
        private void ServerInteractiveDataProcess(byte[] Statepacket, SockState state)
        {
            try
            {
                // The transaction code is the first two bytes of the decompressed packet, read as
                // Int16 in the machine's byte order; broadcast packets are read at offset 4
                // instead.
                int transcode = BitConverter.ToInt16(Statepacket, 0);
                switch (transcode)
                {
                    case WELVANIXTransCode.LogonResponse:
                        CTSPackets.LogonResponse objLoginResponse = CTSMethods.RawDataToObject<CTSPackets.LogonResponse>(ref Statepacket);

                        // An error code of 0 means success. Only then are the session fields
                        // copied and heartbeats started; any other code is logged as text.
                        if (objLoginResponse.MsgHeader.ErrorCode == 0)
                        {
                            ExchangeId = (CTSCommon.CTSEnums.ExchangeId)(short)objLoginResponse.ExchangesAllowed;
                            IntOrdNo = objLoginResponse.LastOrderNo + 1;
                            LocationId = objLoginResponse.LocationId;
                            UniqueID = objLoginResponse.UniqueId;
                            CtclID = objLoginResponse.CtclId;
                            MemberID = objLoginResponse.MemberId;
                            UserID = objLoginResponse.ClientId;
                            MajorVersion = objLoginResponse.MgrMajorVersion;
                            MinorVersion = objLoginResponse.MgrMinorVersion;
                            TradingStatus = objLoginResponse.Status;
                            // The password returned by the server replaces the stored one, so
                            // later reconnects use it.
                            PassWord = objLoginResponse.NewPassword;
                            // Heartbeat checking and sending start only after a successful logon.
                            // The send interval of 120000 is shorter than the check interval of
                            // 180000, and the compressed heartbeat packet is built once and
                            // reused.
                            TcpInteractive.StartHeartBeatCheck(180000);
                            TcpInteractive.StartHeartBeatSend(120000, objZipUnZip.DataCompress(CTSUtils.HeartBeat));
                        }
                        else
                        {
                            WriteToErrorLogFile(CTSUtils.ErrorMessage(objLoginResponse.MsgHeader.ErrorCode));
                        }
                        // Raised for both successful and failed logons, after the properties above
                        // are updated.
                        if (OnLogOnResponse != null) OnLogOnResponse(objLoginResponse);
                        WriteToErrorLogFile(transcode.ToString() +"  Logon Response Case Completed.");
                        // Every logon response, failed or not, sets the expected download count to
                        // 4 and the completed count to 0.
                        TotalDownloadRequest = 0;
                        TotalDownloadRequest += 4;
                        CurrentDownloading = 0;
                        break;
                    case WELVANIXTransCode.DownloadData:

                        CTSPackets.DownLoadData objDownLoadData = CTSMethods.RawDataToObject<CTSPackets.DownLoadData>(ref Statepacket);
                        // A failed download still counts as finished, so the completion count can
                        // still reach TotalDownloadRequest and then rebuild the contract tables.
                        // Subscribers are notified, and the rest of the case is skipped.
                        if (objDownLoadData.MsgHeader.ErrorCode != 0)
                        {
                            string strError = CTSUtils.ErrorMessage(objDownLoadData.MsgHeader.ErrorCode);
                            WriteToErrorLogFile(((CTSCommon.CTSEnums.ExchangeId)(short)objDownLoadData.ExchangeId).ToString() + " : " + strError);
                            CurrentDownloading += 1;
                            if (OnDownLoadNotification != null) OnDownLoadNotification(objDownLoadData);
                            if (TotalDownloadRequest == CurrentDownloading) ReadContractFile();
                            return;
                        }
                        // The name must stay inside both download folders once combined with each
                        // of them. A plain name such as X.mst passes, while ..\X.mst or a rooted
                        // path fails. The break skips saving, counting and the notification for
                        // this packet.
                        if (!string.IsNullOrEmpty(objDownLoadData.FileName.Trim()) &&
                            (!IsPathInFolder(ClientDownloadPath, objDownLoadData.FileName) || !IsPathInFolder(ClientBhavCopyDownloadPath, objDownLoadData.FileName)))
                        {
                            WriteToErrorLogFile("Invalid download file name : " + objDownLoadData.FileName);
                            break;
                        }
                        if (!string.IsNullOrEmpty(objDownLoadData.FileName.Trim()))
                        {

                            // CreateDirectory does nothing when the folder already exists, so it
                            // is safe to call for every part.
                            Directory.CreateDirectory(ClientDownloadPath);
                            Directory.CreateDirectory(ClientBhavCopyDownloadPath);
                            // Each part is saved under Downloads; Bhavcopy parts are also saved
                            // under the Bhavcopy folder, which DownloadBhavCopyFile reads from.
                            CTSUtils.SaveReceivedFile(objDownLoadData, 0, ClientDownloadPath);
                            if (objDownLoadData.DataType == (int)CTSCommon.CTSEnums.FileId.BHAV_COPY_FILE) CTSUtils.SaveReceivedFile(objDownLoadData, 0, ClientBhavCopyDownloadPath);
                        }
                        // The download start is logged once, on part 0.
                        if (objDownLoadData.CurrPart == 0)
                        {
                            WriteToErrorLogFile("Now downloading " + objDownLoadData.FileName);
                        }
                        // A download counts as finished only on its last part, so with NoOfParts 3
                        // the count rises on part 2. A packet whose NoOfParts is 0 never matches
                        // and is never counted.
                        if (objDownLoadData.CurrPart == objDownLoadData.NoOfParts - 1)
                        {
                            CurrentDownloading += 1;
                            // Loading runs only if the file exists in Downloads, even for Bhavcopy
                            // files, whose handler then reads its copy from the Bhavcopy folder.
                            if (File.Exists(ClientDownloadPath + objDownLoadData.FileName))
                            {
                                // DataType picks the loader; a completed file of any other type is
                                // still counted but not loaded.
                                if (objDownLoadData.DataType == (int)CTSCommon.CTSEnums.FileId.CONTRACT_FILE)
                                {
                                    ContractDownload(objDownLoadData);
                                }
                                else if (objDownLoadData.DataType == (int)CTSCommon.CTSEnums.FileId.ORDER_BOOK_FILE)
                                {
                                    DownloadOrderFile(objDownLoadData);
                                }
                                else if (objDownLoadData.DataType == (int)CTSCommon.CTSEnums.FileId.TRADE_BOOK_FILE)
                                {
                                    DownloadTradeFile(objDownLoadData);
                                }
                                else if (objDownLoadData.DataType == (int)CTSCommon.CTSEnums.FileId.NETPOSITION_FILE)
                                {
                                    DownloadNetPositionFile(objDownLoadData);
                                }
                                else if (objDownLoadData.DataType == (int)CTSCommon.CTSEnums.FileId.BHAV_COPY_FILE)
                                {
                                    DownloadBhavCopyFile(objDownLoadData);
                                }
                            }
                        }
                        // Raised for every part after any final-part loading, so a subscriber
                        // seeing the last part can already read DtOrderBook, DtTradeBook,
                        // DtNetPosition or DtBhavCopy.
                        if (OnDownLoadNotification != null) OnDownLoadNotification(objDownLoadData);
                        // After the fourth final part or error packet since the last logon, the
                        // contract files are reloaded. If a loader above throws, the catch skips
                        // this step and the notification for that packet.
                        if (objDownLoadData.CurrPart == objDownLoadData.NoOfParts - 1 && TotalDownloadRequest == CurrentDownloading)
                        {
                            ReadContractFile();
                            WriteToErrorLogFile(transcode.ToString() + "  DownloadData Case Completed.");
                        }
                        break;
                    case WELVANIXTransCode.MarketStatusChange:

                        CTSPackets.MarketNotification objMarketNotification = CTSMethods.RawDataToObject<CTSPackets.MarketNotification>(ref Statepacket);
                        // Both values are stored before the event fires because
                        // OnMarketNotification passes nothing.
                        MarketStatus = objMarketNotification.MarketStatus;
                        MarketType = objMarketNotification.MarketType;
                        if (OnMarketNotification != null) OnMarketNotification();
                        break;

                    case WELVANIXTransCode.StatusNotification:

                        CTSPackets.StatusNotification objStatusNotification = CTSMethods.RawDataToObject<CTSPackets.StatusNotification>(ref Statepacket);
                        if (OnStatusNotification != null) OnStatusNotification(objStatusNotification);
                        break;

                    case WELVANIXTransCode.ManagerLogOnDetails:

                        CTSPackets.ManagerLogOnDetails objManagerLogOnDetails = CTSMethods.RawDataToObject<CTSPackets.ManagerLogOnDetails>(ref Statepacket);
                        // Manager details overwrite the identity values first set by the logon
                        // response.
                        UniqueID = objManagerLogOnDetails.UniqueId;
                        CtclID = objManagerLogOnDetails.CtclID;
                        MemberID = objManagerLogOnDetails.MemberID;
                        if (OnManagerLogOnNotification != null) OnManagerLogOnNotification(objManagerLogOnDetails);
                        break;

                    case WELVANIXTransCode.LogoffResponse:

                        CTSPackets.LogoffResponse objLogOffResponse = CTSMethods.RawDataToObject<CTSPackets.LogoffResponse>(ref Statepacket);
                        if (OnLogOffResponse != null) OnLogOffResponse(objLogOffResponse);
                        WriteToErrorLogFile("Client logged out successfully.");
                        // A logoff response resets every broadcast socket; the interactive socket
                        // is left to the server and the disconnect handler.
                        if (TcpClientBCast != null) TcpClientBCast.ResetAllSocketFinal();
                        break;

                    case WELVANIXTransCode.InvalidMessage:
                        CTSPackets.InvalidMessage objInvalidMessage = CTSMethods.RawDataToObject<CTSPackets.InvalidMessage>(ref Statepacket);
                        if (OnInvalidMessage != null) OnInvalidMessage(objInvalidMessage);
                        WriteToErrorLogFile("Invalid Message!");
                        break;

                    // All seven order responses share the OrderRequest layout and one event, so
                    // subscribers tell them apart by the header in the packet.
                    case WELVANIXTransCode.OrderEntryConfirm:
                    case WELVANIXTransCode.OrderEntryError:
                    case WELVANIXTransCode.OrderFreeze:
                    case WELVANIXTransCode.OrderModifyConfirm:
                    case WELVANIXTransCode.OrderModifyError:
                    case WELVANIXTransCode.OrderCancelConfirm:
                    case WELVANIXTransCode.OrderCancelError:
                        CTSPackets.OrderRequest objTempOrderRequest = CTSMethods.RawDataToObject<CTSPackets.OrderRequest>(ref Statepacket);
                        if (OnOrderUpdate != null) OnOrderUpdate(objTempOrderRequest);
                        break;

                    case WELVANIXTransCode.TriggerStopLoss:

                        CTSPackets.StopLossTriggerNotification objStopLossTriggerNotificationOld = CTSMethods.RawDataToObject<CTSPackets.StopLossTriggerNotification>(ref Statepacket);
                        if (OnTriggerNotification != null) OnTriggerNotification(objStopLossTriggerNotificationOld);
                        break;

                    case WELVANIXTransCode.TradeConfirmation:

                        CTSPackets.TradeConfirmation objTradeConfirmationOld = CTSMethods.RawDataToObject<CTSPackets.TradeConfirmation>(ref Statepacket);
                        if (OnTradeRecive != null) OnTradeRecive(objTradeConfirmationOld);
                        break;
                    case WELVANIXTransCode.ParameterDownload:
                    case WELVANIXTransCode.ParameterSetting:

                        CTSPackets.Parameter objParameter = CTSMethods.RawDataToObject<CTSPackets.Parameter>(ref Statepacket);
                        if (OnParameterSetting != null) OnParameterSetting(objParameter);
                        break;

                    // These codes are passed on to DownloadAdminDataProcess. StartOfDownload has
                    // no case there and is dropped without a log line.
                    case WELVANIXTransCode.StartOfDownload:
                    case WELVANIXTransCode.EndOfDownload:
                    case WELVANIXTransCode.AContractAllocation:
                    case WELVANIXTransCode.OrderEntryRequest:
                    case WELVANIXTransCode.OrderModifyRequest:
                    case WELVANIXTransCode.OrderCancelRequest:
                    case WELVANIXTransCode.AMembermasterDownLoad:
                    case WELVANIXTransCode.AUserMasterDownLoad:
                    case WELVANIXTransCode.AClientMasterDownLoad:
                    case WELVANIXTransCode.AClientLimitDownLoad:
                    case WELVANIXTransCode.AContractMasterDownLoad:
                    case WELVANIXTransCode.ARefMasterDownload:
                    case WELVANIXTransCode.AMemberMaster:
                    case WELVANIXTransCode.AUserMaster:
                    case WELVANIXTransCode.AClientMaster:
                    case WELVANIXTransCode.AClientLimit:
                    case WELVANIXTransCode.AContractMaster:
                    case WELVANIXTransCode.ARefMaster:
                    case WELVANIXTransCode.AExchangeMsg:
                    case WELVANIXTransCode.OnlineOffLineClient:
                    case WELVANIXTransCode.ADownLoadIntOrdNo:
                    case WELVANIXTransCode.OnlineOffLineManager:
                        DownloadAdminDataProcess(transcode, Statepacket);
                        break;
                    case WELVANIXTransCode.ChatMessage:
                        CTSPackets.ChatMessage chatMessage = CTSMethods.RawDataToObject<CTSPackets.ChatMessage>(ref Statepacket);
                        if (OnChatMessageReceived != null) OnChatMessageReceived(chatMessage);
                        break;
                    case WELVANIXTransCode.TradeDetail:
                        CTSPackets.TradeDetail tradeDetail = CTSMethods.RawDataToObject<CTSPackets.TradeDetail>(ref Statepacket);
                        if (OnTradeDetailReceive != null) OnTradeDetailReceive(tradeDetail);
                        break;
                    case WELVANIXTransCode.HeartBeat:
                        CTSPackets.HeartBeat heartBeat = CTSMethods.RawDataToObject<CTSPackets.HeartBeat>(ref Statepacket);
                        if (OnIntHeartBeatReceived != null) OnIntHeartBeatReceived(heartBeat);
                        break;
                    default:
                        // Any other code is logged with its number and otherwise ignored.
                        WriteToErrorLogFile("Unhandled Code : " + transcode); break;
    
                }
            }
            catch (Exception exp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + exp.Message + " : " + exp.StackTrace);
            }
        }



        /// <summary>
        /// It is used to Download the Bhav Copy.
        /// </summary>
        private void DownloadBhavCopyFile(CTSPackets.DownLoadData objDownLoadData)
        {
            // There is no try here; an exception reaches ServerInteractiveDataProcess's catch,
            // which skips the notification and completion check for that packet.
            DataTable dt = new DataTable();
            // The XML file name is the part before the first dot plus .xml, so BC.mst is read as
            // BC.xml and a.b.mst as a.xml.
            CTSMethods.DecompressFile(ClientBhavCopyDownloadPath + objDownLoadData.FileName, "xml");
            // If the XML file is missing, dt stays empty and DtBhavCopy becomes an empty table
            // with no columns.
            if (File.Exists(ClientBhavCopyDownloadPath + objDownLoadData.FileName.Split('.')[0] + ".xml"))
                dt.ReadXml(ClientBhavCopyDownloadPath + objDownLoadData.FileName.Split('.')[0] + ".xml");
            // The schema is cloned before rows are copied because a column's DataType cannot be
            // changed once the table holds data.
            DtBhavCopy = dt.Clone();
            if (DtBhavCopy.Columns.Contains("ExchangeId")) DtBhavCopy.Columns["ExchangeId"].DataType = typeof(CTSCommon.CTSEnums.ExchangeId);
            foreach (DataRow row in dt.Rows)
            {
                DtBhavCopy.ImportRow(row);
            }
        }

        /// <summary>
        /// Decompresses a contract file and puts its table into DsContract. Every ".mst" in the
        /// path is replaced, so X.mst is read back as X.xml. There is no try, so errors reach the
        /// dispatcher's catch.
        /// </summary>
        void unZipFile(string path)
        {
            CTSMethods.DecompressFile(path, "xml");
            DataTable dt = new DataTable();
            dt.ReadXml(path.Replace(".mst", ".xml"));
            // The expiry filter is set on the table's default view only when there are rows and an
            // ExpiryDate column.
            if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("ExpiryDate"))
            {
                dt.DefaultView.RowFilter = "ExpiryDate > '" + System.DateTime.Now + "' Or ExpiryDate = '" + System.DateTime.Now + "' ";
            }
            // DataSet table names must be unique, so a table of the same name is removed before
            // the new one is added.
            if (DsContract.Tables.Count == 0)
                DsContract.Tables.Add(dt);
            else
            {
                if (DsContract.Tables[dt.TableName] == null) //Add first time for manager only
                    DsContract.Tables.Add(dt);
                else
                {
                    DsContract.Tables.Remove(dt.TableName);
                    DsContract.Tables.Add(dt);
                }
            }
        }

        /// <summary>
        /// It is used to Nofity the connection is Established.
        /// </summary>
        private void TcpClientBCast_OnConnect(SockState state)
        {
            // Raises the status event, sends one heartbeat at once, then starts checking and
            // sending at the same intervals as the interactive link. There is no try here, so a
            // failure inside StartHeartBeatSend propagates to the socket.
            if (OnBcastConnectSatusChange != null) OnBcastConnectSatusChange(true);
            SendBcastData(CTSUtils.BcastHeartBeat);
            TcpClientBCast.StartHeartBeatCheck(180000);
            TcpClientBCast.StartHeartBeatSend(120000, objZipUnZip.DataCompress(CTSUtils.BcastHeartBeat));
            WriteToErrorLogFile("Broadcast interactive connected.");
        }

        /// <summary>
        /// It is used to Nofity the connection is Disconnected.
        /// </summary>
        private void TcpClientBCast_OnDisconnect(SockState state)
        {
            if (OnBcastConnectSatusChange != null) OnBcastConnectSatusChange(false);
            WriteToErrorLogFile("Broadcast interactive disconnected: " + UserID);
        }

        /// <summary>
        /// It is used to Nofity the Error On connection
        /// </summary>
        private void TcpClientBCast_OnError(string error)
        {
            try
            {
                // Errors whose text contains either phrase are not logged; all others are. No
                // status event is raised either way.
                if (error.Contains("An existing connection was") || error.Contains("An established"))
                {

                }
                else
                {
                    WriteToErrorLogFile("Error in Client Broadcast: " + error);
                }
            }
            catch (Exception exp)
            {
                WriteToErrorLogFile("Error in Client Broadcast write: " + exp.Message + "|" + error);
            }
        }

        /// <summary>
        /// It is used to Nofity the Client Recieves the packets from the broadcast server.
        /// </summary>
        /// <seealso cref="BroadCastDataProcess"/>
        private void TcpClientBCast_OnDataArrival(SockState state)
        {

            try
            {

                // Uses the same five-digit length framing and buffer trimming as
                // TcpInteractive_OnDataArrival, but runs outside DataLock.
                while (state.DataBuffer.Length > 5)
                {
                    byte[] Packetlen = new byte[5];
                    Array.Copy(state.DataBuffer, Packetlen, 5);
                    int i = Convert.ToInt32(Encoding.UTF8.GetString(Packetlen));
                    if (i <= state.DataBuffer.Length - 5)
                    {
                        Packetlen = new byte[i];
                        Array.Copy(state.DataBuffer, 5, Packetlen, 0, i);
                        byte[] bValidPacket = objZipUnZip.DataUncompress(Packetlen);
                        if (bValidPacket != null)
                        {
                            if (bValidPacket.Length > 0)
                            {
                                BroadCastDataProcess(bValidPacket, state);
                            }
                        }
                        int remainingBytes = state.DataBuffer.Length - (i + 5);
                        Packetlen = new byte[remainingBytes];
                        if (remainingBytes != 0) Array.Copy(state.DataBuffer, i + 5, Packetlen, 0, remainingBytes);
                        state.DataBuffer = Packetlen;
                    }
                    else
                        break;
                }
            }
            catch (Exception exp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " : Error :" + exp.Message + " StackTrace : " + exp.StackTrace);
            }
        }
        /// <summary>
        /// It is used to parse and dispatch the broadcast packets.
        /// </summary>
        private void BroadCastDataProcess(byte[] bValidPacket, SockState state)
        {
            try
            {
                // Broadcast packets carry the transaction code at byte offset 4, not 0 as on the
                // interactive link.
                int transcode = BitConverter.ToInt16(bValidPacket, 4);
                switch (transcode)
                {
                    // Codes other than the three below are ignored without a log line.
                    case WELVANIXTransCode.MarketPicture:

                        CTSBcastPackets.MarketPicture objMarketPicture = CTSMethods.RawDataToObject<CTSBcastPackets.MarketPicture>(ref bValidPacket);
                        if (OnMarketPictureReceive != null) OnMarketPictureReceive(objMarketPicture);
                        break;

                    case WELVANIXTransCode.DprChangeNotification:

                        CTSBcastPackets.ChangeOfDPRForBroadCast objChangeOfDPRForBroadCast = CTSMethods.RawDataToObject<CTSBcastPackets.ChangeOfDPRForBroadCast>(ref bValidPacket);
                        if (OnDprChange != null) OnDprChange(objChangeOfDPRForBroadCast);
                        break;

                    case WELVANIXTransCode.HeartBeat:

                        CTSPackets.HeartBeat heartbeat = CTSMethods.RawDataToObject<CTSPackets.HeartBeat>(ref bValidPacket);
                        if (OnBctHeartBeatReceived != null) OnBctHeartBeatReceived(heartbeat);
                        break;
                }
            }
            catch (Exception exp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().DeclaringType.Name + ":" + MethodBase.GetCurrentMethod().Name + ":" + exp.Message);
            }
        }

        /// <summary>
        /// Resolves both paths and checks that the file lies under the folder. With folder
        /// C:\App\Downloads\, X.mst resolves to C:\App\Downloads\X.mst and passes, while ..\X.mst
        /// resolves to C:\App\X.mst and fails.
        /// </summary>
        private static bool IsPathInFolder(string folder, string fileName)
        {
            string basePath = Path.GetFullPath(folder);
            // The trailing separator stops a sibling such as C:\App\Downloads2 from passing as a
            // prefix match of C:\App\Downloads.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString())) basePath += Path.DirectorySeparatorChar;
            // If fileName is rooted, Path.Combine returns it unchanged, so it fails unless it
            // already points inside the folder.
            string fullPath = Path.GetFullPath(Path.Combine(folder, fileName));
            // The comparison ignores case, as Windows paths do.
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Internal, so other types in the assembly can log through the same locked writer.
        /// </summary>
        internal void WriteToErrorLogFile(string Message)
        {
            // Timestamps use "hh", a 12-hour clock, with milliseconds. The interactive and
            // broadcast sockets log from their own threads, so writes take turns.
            lock (sw)
                sw.WriteLine(DateTime.Now.ToString("hh:mm:ss.fff") + " >> " + Message);
        }
        #endregion

        /// <summary>
        /// Reloads contract tables from XML files named after each exchange in CTSUtils.ExchangeId,
        /// filtering out expired rows. It runs when the download count completes, on the
        /// interactive data thread under DataLock.
        /// </summary>
        private void ReadContractFile()
        {
            // The enum's text is split into names with spaces removed, so "A, B" becomes A and B.
            string[] strExchangeId = CTSUtils.ExchangeId.ToString().Replace(" ", "").Split(',');
            for (int intExch = 0; intExch < strExchangeId.Length; intExch++)
            {
                // If the Downloads folder is missing it is created, and nothing is loaded for that
                // name.
                if (!Directory.Exists(ClientDownloadPath))
                    Directory.CreateDirectory(ClientDownloadPath);
                else
                {
                    DirectoryInfo info = new DirectoryInfo(ClientDownloadPath);
                    FileInfo[] fileInfos = info.GetFiles("*.xml");
                    if (fileInfos.Length > 0)
                    {
                        for (int intFile = 0; intFile < fileInfos.Length; intFile++)
                        {
                            if (fileInfos[intFile].Name == strExchangeId[intExch] + ".xml" && File.Exists(ClientDownloadPath + fileInfos[intFile].Name))
                            {
                                // An exchange whose value has all its bits set in ExchangeId is
                                // skipped. If ExchangeId were 3 and the name's value 1, 3 & 1
                                // equals 1 and the file is skipped; with ExchangeId 2 the result
                                // is 0 and the file is loaded.
                                if ((((short)ExchangeId) & ((short)CTSCommon.CTSEnums.StringToEnum<CTSCommon.CTSEnums.ExchangeId>((strExchangeId[intExch])))) == (short)CTSCommon.CTSEnums.StringToEnum<CTSCommon.CTSEnums.ExchangeId>((strExchangeId[intExch])))
                                    continue;
                                DataTable dt = new DataTable();
                                dt.ReadXml(ClientDownloadPath + strExchangeId[intExch] + ".xml");
                                if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("ExpiryDate"))
                                {
                                    // Keeps rows whose ExpiryDate is later than now, or equals the
                                    // 01Jan1970 value.
                                    dt.DefaultView.RowFilter = "ExpiryDate > '" + System.DateTime.Now + "' Or ExpiryDate = '01Jan1970' ";
                                }
                                // ToTable copies only the rows that pass the filter into a new
                                // table with the same name, which then replaces any table of that
                                // name in DsContract.
                                if (DsContract.Tables.Count == 0)
                                    DsContract.Tables.Add(dt.DefaultView.ToTable());
                                else
                                {
                                    if (DsContract.Tables[dt.TableName] == null) //Add first time for manager only
                                        DsContract.Tables.Add(dt.DefaultView.ToTable());
                                    else
                                    {
                                        DsContract.Tables.Remove(dt.TableName);
                                        DsContract.Tables.Add(dt.DefaultView.ToTable());
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void ContractDownload(CTSPackets.DownLoadData objDownLoadData)
        {
            // Passes the saved contract file to unZipFile; there is no try, so a failure reaches
            // the dispatcher's catch.
            unZipFile(ClientDownloadPath + objDownLoadData.FileName);
        }

        /// <summary>
        /// It is used to DownLoad the Order Book details.
        /// </summary>
        private void DownloadOrderFile(CTSPackets.DownLoadData objDownLoadData)
        {
            try
            {
                // The table takes the file's base name, and Clone below copies that name to
                // DtOrderBook.
                DataTable dt = new DataTable(objDownLoadData.FileName.Split('.')[0]);
                CTSMethods.DecompressFile(ClientDownloadPath + objDownLoadData.FileName, "xml");
                if (File.Exists(ClientDownloadPath + objDownLoadData.FileName.Split('.')[0] + ".xml"))

                    dt.ReadXml(ClientDownloadPath + objDownLoadData.FileName.Split('.')[0] + ".xml");
                // The schema is cloned while empty so the enum column types can be set before rows
                // are imported; afterwards the types could not be changed.
                DtOrderBook = dt.Clone();
                if (DtOrderBook.Columns.Contains("OrderStatus")) DtOrderBook.Columns["OrderStatus"].DataType = typeof(CTSCommon.CTSEnums.OrderStatus);
                if (DtOrderBook.Columns.Contains("BookType")) DtOrderBook.Columns["BookType"].DataType = typeof(CTSCommon.CTSEnums.BookType);
                if (DtOrderBook.Columns.Contains("ValidityType")) DtOrderBook.Columns["ValidityType"].DataType = typeof(CTSCommon.CTSEnums.Validity);
                if (DtOrderBook.Columns.Contains("BuyorSell")) DtOrderBook.Columns["BuyorSell"].DataType = typeof(CTSCommon.CTSEnums.BuySell);
                if (DtOrderBook.Columns.Contains("AccountType")) DtOrderBook.Columns["AccountType"].DataType = typeof(CTSCommon.CTSEnums.AccountType);
                if (DtOrderBook.Columns.Contains("ExchangeID")) DtOrderBook.Columns["ExchangeID"].DataType = typeof(CTSCommon.CTSEnums.ExchangeId);
                // Imported values are converted to the enum column types; a value that cannot be
                // converted throws, and the catch logs it and leaves DtOrderBook partly filled.
                foreach (DataRow row in dt.Rows)
                {
                    DtOrderBook.ImportRow(row);
                }
            }
            catch (Exception exp)
            {
                // Errors are logged here instead of propagating, so the download case still raises
                // its notification and runs its completion check.
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + exp.Message + " : " + exp.StackTrace);
            }
        }

        /// <summary>
        /// It is used to DownLoad the Trade Book details.
        /// </summary>
        private void DownloadTradeFile(CTSPackets.DownLoadData objDownLoadData)
        {
            try
            {
                DataTable dt = new DataTable(objDownLoadData.FileName.Split('.')[0]);
                CTSMethods.DecompressFile(ClientDownloadPath + objDownLoadData.FileName, "xml");
                if (File.Exists(ClientDownloadPath + objDownLoadData.FileName.Split('.')[0] + ".xml"))
                    dt.ReadXml(ClientDownloadPath + objDownLoadData.FileName.Split('.')[0] + ".xml");
                // Same steps as DownloadOrderFile, with the result in DtTradeBook.
                DtTradeBook = dt.Clone();//trade
                if (DtTradeBook.Columns.Contains("OrderStatus")) DtTradeBook.Columns["OrderStatus"].DataType = typeof(CTSCommon.CTSEnums.OrderStatus);
                if (DtTradeBook.Columns.Contains("BookType")) DtTradeBook.Columns["BookType"].DataType = typeof(CTSCommon.CTSEnums.BookType);
                if (DtTradeBook.Columns.Contains("ValidityType")) DtTradeBook.Columns["ValidityType"].DataType = typeof(CTSCommon.CTSEnums.Validity);
                if (DtTradeBook.Columns.Contains("BuyorSell")) DtTradeBook.Columns["BuyorSell"].DataType = typeof(CTSCommon.CTSEnums.BuySell);
                if (DtTradeBook.Columns.Contains("AccountType")) DtTradeBook.Columns["AccountType"].DataType = typeof(CTSCommon.CTSEnums.AccountType);
                if (DtTradeBook.Columns.Contains("ExchangeID")) DtTradeBook.Columns["ExchangeID"].DataType = typeof(CTSCommon.CTSEnums.ExchangeId);
                foreach (DataRow row in dt.Rows)
                {
                    DtTradeBook.ImportRow(row);
                }
            }
            catch (Exception exp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + exp.Message + " : " + exp.StackTrace);
            }
        }

        /// <summary>
        /// It is used to DownLoad the Net Position details.
        /// </summary>
        private void DownloadNetPositionFile(CTSPackets.DownLoadData objDownLoadData)
        {
            try
            {
                DataTable dt = new DataTable(objDownLoadData.FileName.Split('.')[0]);
                CTSMethods.DecompressFile(ClientDownloadPath + objDownLoadData.FileName, "xml");
                if (File.Exists(ClientDownloadPath + objDownLoadData.FileName.Split('.')[0] + ".xml"))
                    dt.ReadXml(ClientDownloadPath + objDownLoadData.FileName.Split('.')[0] + ".xml");
                // Only the ExchangeId and AccountType columns get enum types here; note that the
                // order book uses the spelling ExchangeID.
                DtNetPosition = dt.Clone();//position
                if (DtNetPosition.Columns.Contains("ExchangeId")) DtNetPosition.Columns["ExchangeId"].DataType = typeof(CTSCommon.CTSEnums.ExchangeId);
                if (DtNetPosition.Columns.Contains("AccountType")) DtNetPosition.Columns["AccountType"].DataType = typeof(CTSCommon.CTSEnums.AccountType);
                // Rows are imported before the expressions below are set, and setting an
                // expression replaces those columns' values with computed ones.
                foreach (DataRow row in dt.Rows)
                {
                    DtNetPosition.ImportRow(row);
                }

                // Every column named below must already exist in the XML; a missing one returns
                // null, the resulting NullReferenceException is logged, and the columns after it
                // stay unset.
                DtNetPosition.Columns["BuyQuantity"].DefaultValue = 0;
                DtNetPosition.Columns["BuyAmount"].DefaultValue = 0;
                // Average buy price per unit: BuyAmount 50000, BuyQuantity 10 and Multiplier 100
                // give 50000 / 1000 = 50; a zero quantity gives 0.
                DtNetPosition.Columns["BuyAvg"].Expression = "IIF(BuyQuantity<>0,(BuyAmount/(BuyQuantity * Multiplier)),0)";
                DtNetPosition.Columns["SellQuantity"].DefaultValue = 0;
                DtNetPosition.Columns["SellAmount"].DefaultValue = 0;
                DtNetPosition.Columns["SellAvg"].DefaultValue = 0;
                DtNetPosition.Columns["SellAvg"].Expression = "IIF(SellQuantity<>0,(SellAmount/(SellQuantity * Multiplier)),0)";
                DtNetPosition.Columns["NetQuantity"].DefaultValue = 0;
                // Net quantity is buys minus sells, so 10 bought and 4 sold gives 6.
                DtNetPosition.Columns["NetQuantity"].Expression = "BuyQuantity-SellQuantity";
                DtNetPosition.Columns["NetAmount"].DefaultValue = 0;
                DtNetPosition.Columns["NetAmount"].Expression = "BuyAmount-SellAmount";
                DtNetPosition.Columns["NetAvg"].DefaultValue = 0;
                // The sign of the result changes with the position: NetQuantity 6, NetAmount 30000
                // and Multiplier 100 give 50. NetQuantity -2, NetAmount -3000 and Multiplier 100
                // give an inner quotient of 15 and a result of -15. Zero gives 0.
                DtNetPosition.Columns["NetAvg"].Expression = "IIF(NetQuantity>0,(NetAmount/(NetQuantity * Multiplier)),IIF(NetQuantity<0,-(NetAmount/(NetQuantity * Multiplier)),0))";
                DtNetPosition.Columns["CurrMarketPrice"].DefaultValue = 0;
                DtNetPosition.Columns["M2MPosition"].DefaultValue = 0;
                // Mark-to-market value of the net position: NetQuantity 6, CurrMarketPrice 52 and
                // Multiplier 100 give 31200.
                DtNetPosition.Columns["M2MPosition"].Expression = "IIF(NetQuantity<>0,(NetQuantity*CurrMarketPrice*Multiplier),0)";
                DtNetPosition.Columns["M2MGain"].DefaultValue = 0;
                // Commission is charged on the smaller of BuyQuantity and SellQuantity: buying 10
                // and selling 4 at Commision 2 subtracts 8, so M2MPosition 31200 and NetAmount
                // 30000 give 1192.
                DtNetPosition.Columns["M2MGain"].Expression = "M2MPosition-NetAmount- IIF(BuyQuantity<SellQuantity,(BuyQuantity * Commision),(SellQuantity * Commision))";
                DtNetPosition.Columns["BFQuantity"].DefaultValue = 0;
                DtNetPosition.Columns["BFAmount"].DefaultValue = 0;
                DtNetPosition.Columns["BFAvg"].DefaultValue = 0;
                DtNetPosition.Columns["BFAvg"].Expression = "IIF(BFQuantity<>0,(BFAmount/(BFQuantity * Multiplier)),0)";
                DtNetPosition.Columns["CFQuantity"].DefaultValue = 0;
                // Carried-forward quantity adds the brought-forward quantity: BFQuantity 5, buys
                // 10 and sells 4 give 11.
                DtNetPosition.Columns["CFQuantity"].Expression = "BFQuantity+BuyQuantity-SellQuantity";
                DtNetPosition.Columns["CFAmount"].DefaultValue = 0;
                DtNetPosition.Columns["CFAmount"].Expression = "BFAmount+BuyAmount-SellAmount";
                DtNetPosition.Columns["CFAvg"].DefaultValue = 0;
                // Both CFQuantity and Multiplier are tested, so either one being zero gives 0
                // instead of a division by zero.
                DtNetPosition.Columns["CFAvg"].Expression = "IIF(CFQuantity<>0 AND Multiplier<>0,(CFAmount/(CFQuantity * Multiplier)),0)";
                DtNetPosition.Columns["CFM2MPosition"].DefaultValue = 0;
                // CFQuantity 11, Multiplier 100 and CurrMarketPrice 52 give 57200; CFM2MGain below
                // subtracts CFAmount and the same commission term as M2MGain.
                DtNetPosition.Columns["CFM2MPosition"].Expression = "CFQuantity*Multiplier*CurrMarketPrice";
                DtNetPosition.Columns["CFM2MGain"].DefaultValue = 0;
                DtNetPosition.Columns["CFM2MGain"].Expression = "CFM2MPosition-CFAmount- IIF(BuyQuantity<SellQuantity,(BuyQuantity * Commision),(SellQuantity * Commision))";
            }
            catch (Exception exp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + exp.Message + " : " + exp.StackTrace);
            }
        }
        /// <summary>
        /// It is used to parse and assigns the Download admin data packets.
        /// </summary>
        /// <param name="TransCode"></param>
        /// <param name="Statepacket"></param>
        private void DownloadAdminDataProcess(int TransCode, byte[] Statepacket)
        {
            try
            {
                switch (TransCode)
                {
                    case WELVANIXTransCode.ADownLoadIntOrdNo:

                        // The next internal order number details are passed to subscribers as they
                        // are; IntOrdNo is not changed here.
                        ZALVIVEL.CtsAdmin.AIntOrderNoDetail objAIntOrderNoDetail = CTSMethods.RawDataToObject<ZALVIVEL.CtsAdmin.AIntOrderNoDetail>(ref Statepacket);
                        if (OnAIntOrderNoDetails != null) OnAIntOrderNoDetails(objAIntOrderNoDetail);

                        break;

                    case WELVANIXTransCode.AClientMasterDownLoad:
                    case WELVANIXTransCode.AClientMaster:

                        ZALVIVEL.CtsAdmin.AClientMaster objAClientMaster = CTSMethods.RawDataToObject<ZALVIVEL.CtsAdmin.AClientMaster>(ref Statepacket);
                        if (OnAClientMasterDownload != null) OnAClientMasterDownload(objAClientMaster);
                        break;

                    case WELVANIXTransCode.AMembermasterDownLoad:
                    case WELVANIXTransCode.AMemberMaster:

                        ZALVIVEL.CtsAdmin.AMemberMaster objAMemberMaster = CTSMethods.RawDataToObject<ZALVIVEL.CtsAdmin.AMemberMaster>(ref Statepacket);
                        if (OnAMemberMasterDownload != null) OnAMemberMasterDownload(objAMemberMaster);
                        break;

                    case WELVANIXTransCode.AUserMasterDownLoad:
                    case WELVANIXTransCode.AUserMaster:

                        ZALVIVEL.CtsAdmin.AUserMaster objAUserMaster = CTSMethods.RawDataToObject<ZALVIVEL.CtsAdmin.AUserMaster>(ref Statepacket);
                        if (OnAUserMasterDownLoad != null) OnAUserMasterDownLoad(objAUserMaster);
                        break;

                    case WELVANIXTransCode.AContractMasterDownLoad:
                    case WELVANIXTransCode.AContractMaster:

                        ZALVIVEL.CtsAdmin.AContractMaster objAContractMaster = CTSMethods.RawDataToObject<ZALVIVEL.CtsAdmin.AContractMaster>(ref Statepacket);
                        if (OnAContractMasterDownLoad != null) OnAContractMasterDownLoad(objAContractMaster);
                        break;

                    case WELVANIXTransCode.AContractAllocation:
                        ZALVIVEL.CtsAdmin.ContractAllocation objContractAllocation = CTSMethods.RawDataToObject<ZALVIVEL.CtsAdmin.ContractAllocation>(ref Statepacket);
                        if (OnAContractAllocated != null) OnAContractAllocated(objContractAllocation);
                        break;

                    // No packet body is decoded; the event just signals that the download has
                    // ended.
                    case WELVANIXTransCode.EndOfDownload:
                        if (OnDownLoadEnd != null) OnDownLoadEnd(true);
                        break;
                    case WELVANIXTransCode.OnlineOffLineClient:
                        ZALVIVEL.CtsAdmin.OnlineOffLineClient objOnlineOfflineClient = CTSMethods.RawDataToObject<ZALVIVEL.CtsAdmin.OnlineOffLineClient>(ref Statepacket);
                        if (OnAOnlineOfflineClient != null) OnAOnlineOfflineClient(objOnlineOfflineClient);
                        break;
                    case WELVANIXTransCode.OnlineOffLineManager:
                        ZALVIVEL.CtsAdmin.OnlineOffLineManager objOnlineOfflineManager = CTSMethods.RawDataToObject<ZALVIVEL.CtsAdmin.OnlineOffLineManager>(ref Statepacket);
                        if (OnAOnlineOfflineManager != null) OnAOnlineOfflineManager(objOnlineOfflineManager);
                        break;

                    case WELVANIXTransCode.AClientLimitDownLoad:
                    case WELVANIXTransCode.AClientLimit:
                        // Both client limit codes decode into the ClientLimit layout.
                        CTSPackets.ClientLimit aClientLimit = CTSMethods.RawDataToObject<CTSPackets.ClientLimit>(ref Statepacket);
                        if (OnAClientLimitDownLoad != null) OnAClientLimitDownLoad(aClientLimit);
                        break;
                    case WELVANIXTransCode.AExchangeMsg:
                        CTSPackets.ExchangeMessage aExchangeMsg = CTSMethods.RawDataToObject<CTSPackets.ExchangeMessage>(ref Statepacket);
                        if (OnAExchangeMsg != null) OnAExchangeMsg(aExchangeMsg);
                        break;
                    case WELVANIXTransCode.ARefMasterDownload:
                    case WELVANIXTransCode.ARefMaster:
                        CTSPackets.Parameter aRefMaster = CTSMethods.RawDataToObject<CTSPackets.Parameter>(ref Statepacket);
                        if (OnARefMasterDownLoad != null) OnARefMasterDownLoad(aRefMaster);
                        break;
                    case WELVANIXTransCode.OrderEntryRequest:
                    case WELVANIXTransCode.OrderModifyRequest:
                    case WELVANIXTransCode.OrderCancelRequest:
                        // Request packets echoed to this client are decoded with the same
                        // OrderRequest layout as the server's order responses.
                        CTSPackets.OrderRequest aOrderEnteryUpCan = CTSMethods.RawDataToObject<CTSPackets.OrderRequest>(ref Statepacket);
                        if (OnAOrderEnteryUpCan != null) OnAOrderEnteryUpCan(aOrderEnteryUpCan);
                        break;
                }


            }
            catch (Exception exp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + exp.Message + " : " + exp.StackTrace);
            }
        }

    }
}
