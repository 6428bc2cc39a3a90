/*
 * Holds per-client trading limits with derived margin and turnover figures, and the client's
 * connection settings that are saved to and loaded from XML. StrClientLimit keeps raw limits and
 * running buy and sell counters, and its read-only properties recompute used and remaining amounts
 * on each read, passing -1 in a limit straight through as a marker. AppSettings carries
 * interactive and broadcast endpoints. SaveProfile and ReadClientScriptFile write and read a named
 * file under the Data folder beside the executable, while ReadXml loads AppConfig.MAS from the
 * startup folder into AppGlobal.AppSettings. Deserialization failures are logged through LogWriter
 * rather than thrown.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.ComponentModel;

namespace Client_New.AppClass
{

    /// <summary>
    /// Limit record for one client: fields hold configured caps and live counters, and the
    /// properties derive margin and limit usage from them. A value of -1 in GrossLimitQuantity,
    /// MaxBuyTurnOver, MaxSellTurnOver or MaxTotalTurnOver makes the matching Used and Remaining
    /// properties return -1 instead of a computed value.
    /// </summary>
    public class StrClientLimit
    {
        public long OrderValue;
        public short ContractCriteria;
        public int TokenNo;
        public string MemberID;
        public string ClientID;
        public string LocationID;
        public string ExpiryDate;
        public int SingleOrderQuantity;
        public decimal SingleOrderValue;
        public decimal MaxBuyTurnOver;
        public decimal MaxSellTurnOver;
        public decimal MaxTotalTurnOver;
        public int GrossLimitQuantity;
        public decimal M2MLimit;
        public decimal Exposer;
        public int LTP;
        public decimal Multiplier;

        private string _symbol;
        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        private decimal _marginPerLot;
        public decimal MarginPerLot
        {
            get { return _marginPerLot; }
            set { _marginPerLot = value; }
        }
        private decimal _deposit;
        public decimal Deposit
        {
            get { return _deposit; }
            set { _deposit = value; }
        }

        private int _percentage;
        public int Percentage
        {
            get { return _percentage; }
            set { _percentage = value; }
        }
        public decimal PreBuy = 0;
        public decimal PreSell = 0;
        public decimal BuyOpen = 0;
        public decimal SellOpen = 0;

        /// <summary>
        /// Margin tied up by the net traded position, never negative because of Math.Abs:
        /// MarginPerLot 500 with 10 bought and 4 sold gives 500 * 6 = 3000, and a net of -6 gives
        /// the same.
        /// </summary>
        public decimal UtilizeMargin
        {
            get { return Math.Abs(MarginPerLot * NetTradedQuantity); }
        }
        /// <summary>
        /// This is total less used margin, so it is negative when used margin is larger than
        /// total margin.
        /// </summary>
        public decimal RemainingMargin
        {
            // Deposit 100000 at 20 percent gives a total of 20000, and subtracting 3000 used
            // leaves 17000.
            get { return TotalMargine - UtilizeMargin; }
        }
        public decimal TotalMargine
        {
            // Percentage is a whole number of percent, multiplied before dividing by 100, so
            // decimal arithmetic keeps any fraction.
            get { return Math.Abs((Deposit * Percentage) / 100); }
        }

        private decimal _m2mGain;
        public decimal M2MGain
        {
            get { return _m2mGain; }
            set { _m2mGain = value; }
        }

        public int BuyPendingQuantity = 0;
        public int SellPendingQuantity = 0;
        public int BuyTradedQuantity = 0;
        public int SellTradedQuantity = 0;

        public decimal BuyTurnOver = 0;
        public decimal SellTurnOver = 0;

        /// <summary>
        /// Signed net position, positive when more was bought than sold; feeds UtilizeMargin and
        /// UsedGrossLimit.
        /// </summary>
        private int NetTradedQuantity
        {
            get { return BuyTradedQuantity - SellTradedQuantity; }
        }
        public int TotalTradedQuantity
        {
            get { return Math.Abs(BuyTradedQuantity + SellTradedQuantity); }
        }
        public int TotalPendingQuantity
        {
            get { return BuyPendingQuantity + SellPendingQuantity; }
        }
        public int NetPendingQuantity
        {
            get { return BuyPendingQuantity - SellPendingQuantity; }
        }
        public decimal TotalTurnOver
        {
            get { return BuyTurnOver + SellTurnOver; }
        }

        public decimal UsedGrossLimit
        {
            get
            {
                // Signed open exposure across pending and traded orders. Pending buy 5 and sell 2
                // plus traded buy 10 and sell 4 gives 3 + 6 = 9. A -1 limit returns -1 unchanged.
                return (GrossLimitQuantity != -1) ? NetPendingQuantity + NetTradedQuantity : GrossLimitQuantity;
            }
        }
        public decimal UsedMaxBuyTurnOver
        {
            get { return (MaxBuyTurnOver != -1) ? BuyTurnOver : MaxBuyTurnOver; }
        }
        public decimal UsedMaxSellTurnOver
        {
            get { return (MaxSellTurnOver != -1) ? SellTurnOver : MaxSellTurnOver; }
        }
        public decimal UsedMaxTotalTurnOver
        {
            get { return (MaxTotalTurnOver != -1) ? BuyTurnOver + SellTurnOver : MaxTotalTurnOver; }
        }

        public decimal RemainingGrossLimit
        {
            // Uses the magnitude of the used gross limit, so a net short position consumes the
            // limit just as a long one does: a limit of 50 with usage 9 or -9 leaves 41. The
            // result goes negative once usage passes the limit.
            get { return ((GrossLimitQuantity != -1) ? GrossLimitQuantity - Math.Abs(UsedGrossLimit) : GrossLimitQuantity); }
        }
        public decimal RemainingMaxBuyTurnOver
        {
            // MaxBuyTurnOver 100000 with BuyTurnOver 35000 leaves 65000. The result goes negative
            // when turnover exceeds the cap.
            get { return (MaxBuyTurnOver != -1) ? MaxBuyTurnOver - BuyTurnOver : MaxBuyTurnOver; }
        }
        public decimal RemainingMaxSellTurnOver
        {
            get { return (MaxSellTurnOver != -1) ? MaxSellTurnOver - SellTurnOver : MaxSellTurnOver; }
        }
        public decimal RemainingMaxTotalTurnOver
        {
            // Caps the sum of both sides, so buy 35000 and sell 20000 against a cap of 80000 leave
            // 25000.
            get { return (MaxTotalTurnOver != -1) ? MaxTotalTurnOver - (BuyTurnOver + SellTurnOver) : MaxTotalTurnOver; }
        }
    }

    /// <summary>
    /// Connection profile serialized with XmlSerializer, which writes each public read-write
    /// property here. The field initializers are the values every fresh instance carries, including
    /// the fallbacks returned by the readers below. Category and Description group and label
    /// properties in a Windows Forms PropertyGrid, and Browsable(false) hides the name and version
    /// there.
    /// </summary>
    public class AppSettings
    {
        private string _applicationName = "CTSClient";
        private string _applicationVersion = string.Empty;
        private string _InteractiveIP = "203.0.113.10";
        private int _InteractivePort = 1000;
        private bool _TCP = true;
        private string _TCPBroadcastIP = "203.0.113.10";
        private int _TCPBroadcastPort = 28000;
        private bool _UDP = false;
        private string _UDPBroadcastIP = "127.0.0.1";
        private int _UDPBroadcastPort = 0;
        private string _UDPLanIP = "127.0.0.1";

        [System.ComponentModel.Browsable(false)]
        public string ApplicationName
        {
            get { return _applicationName; }
            set { _applicationName = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public string ApplicationVersion
        {
            get { return _applicationVersion; }
            set { _applicationVersion = value; }
        }

        [Category("Client Interactive Setting"), Description("Interactive IP")]
        public string InteractiveIP
        {
            get { return _InteractiveIP; }
            set { _InteractiveIP = value; }
        }

        [Category("Client Interactive Setting"), Description("Interactive Port")]
        public int InteractivePort
        {
            get { return _InteractivePort; }
            set { _InteractivePort = value; }
        }

        [Category("TCP Connection Profile Setting"), Description("TCP Connection Profile")]
        public bool TCP
        {
            get { return _TCP; }
            set { _TCP = value; }
        }

        [Category("TCP Connection Profile Setting"), Description("TCP Broadcast IP")]
        public string TCPBroadcastIP
        {
            get { return _TCPBroadcastIP; }
            set { _TCPBroadcastIP = value; }
        }

        [Category("TCP Connection Profile Setting"), Description("Client Interactive Port")]
        public int TCPBroadcastPort
        {
            get { return _TCPBroadcastPort; }
            set { _TCPBroadcastPort = value; }
        }

        [Category("UDP Connection Profile Setting"), Description("UDP Connection Profile")]
        public bool UDP
        {
            get { return _UDP; }
            set { _UDP = value; }
        }

        [Category("UDP Connection Profile Setting"), Description("UDP Broadcast IP")]
        public string UDPBroadcastIP
        {
            get { return _UDPBroadcastIP; }
            set { _UDPBroadcastIP = value; }
        }

        [Category("UDP Connection Profile Setting"), Description("Client Interactive Port")]
        public int UDPBroadcastPort
        {
            get { return _UDPBroadcastPort; }
            set { _UDPBroadcastPort = value; }
        }

        [Category("UDP Connection Profile Setting"), Description("UDP Local Lan IP")]
        public string UDPLanIP
        {
            get { return _UDPLanIP; }
            set { _UDPLanIP = value; }
        }

        /// <summary>
        /// Builds the reader that both loaders deserialize through. With DtdProcessing.Prohibit, a
        /// document containing a DOCTYPE makes reading throw, and with a null resolver no external
        /// resources are fetched.
        /// </summary>
        private static XmlReader CreateSafeReader(Stream stream)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            return XmlReader.Create(stream, settings);
        }

        /// <summary>
        /// The Data folder is created on demand so the StreamWriter does not fail on a missing
        /// directory, and an existing file with the same name is overwritten. The ref parameter is
        /// only read here.
        /// </summary>
        public static void SaveProfile(ref AppSettings AppSettings, string FileName)
        {
            try
            {
                if (!Directory.Exists(Application.StartupPath + @"\Data")) Directory.CreateDirectory(Application.StartupPath + @"\Data");
                XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
                TextWriter writer = new StreamWriter(Application.StartupPath + @"\Data\" + FileName);
                serializer.Serialize(writer, AppSettings);
                writer.Close();
            }
            catch (Exception ex)
            {
                // Any failure, from creating the directory to serializing, is logged with its
                // message, source, target method and stack trace, followed by a separator line,
                // and the caller gets no signal.
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite +
                             System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------" +
                             "------------------------------------------------------------------------------------------------------" +
                             "------------------------------------");
            }
        }

        /// <summary>
        /// Returns a default instance on every failure path: no file, an error opening it, or a
        /// deserialize error. In the last case the default created first is still returned. Only
        /// deserialize errors are logged; the outer catch discards the exception.
        /// </summary>
        public static AppSettings ReadClientScriptFile(string FileName)
        {
            AppSettings AppSettings = new AppSettings();
            try
            {
                if (!Directory.Exists(Application.StartupPath + @"\Data")) Directory.CreateDirectory(Application.StartupPath + @"\Data");
                if (File.Exists(Application.StartupPath + @"\Data\" + FileName))
                {
                    FileStream fs = new FileStream(Application.StartupPath + @"\Data\" + FileName, FileMode.Open);
                    try
                    {
                        XmlSerializer Serializer = new XmlSerializer(typeof(AppSettings));
                        AppSettings = (AppSettings)Serializer.Deserialize(CreateSafeReader(fs));
                    }
                    catch (Exception ex)
                    {
                        LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite +
                                 System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------" +
                                 "------------------------------------------------------------------------------------------------------" +
                                 "------------------------------------");
                    }
                    finally
                    {
                        // Closed in finally so the file handle is released whether or not
                        // deserialization succeeded, before the result is returned.
                        fs.Close();
                    }

                    return AppSettings;
                }
                else
                {
                    return new AppSettings();
                }
            }
            catch (Exception)
            {
                return new AppSettings();
            }
        }

        /// <summary>
        /// Unlike ReadClientScriptFile, this stores its result in AppGlobal.AppSettings and returns
        /// that same object. Because the global is cleared first, a deserialize error leaves it
        /// null and null is returned, while a missing file yields defaults. Opening the file
        /// happens outside the try, so an error there propagates to the caller.
        /// </summary>
        internal static AppSettings ReadXml()
        {
            AppGlobal.AppSettings = null;

            if (File.Exists(Application.StartupPath + @"\AppConfig.MAS"))
            {
                // Shows the full config path in a modal message box each time the file exists, so
                // loading waits until the user dismisses it.
                MessageBox.Show(Application.StartupPath + @"\AppConfig.MAS");
                FileStream fs = new FileStream(Application.StartupPath + @"\AppConfig.MAS", FileMode.Open);
                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(AppSettings));
                    AppGlobal.AppSettings = (AppSettings)ser.Deserialize(CreateSafeReader(fs));
                    fs.Close();
                }
                catch (Exception ex)
                {
                    // Closed here as well as on the success path because there is no finally
                    // block.
                    fs.Close();
                    LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite +
                                 System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------" +
                                 "------------------------------------------------------------------------------------------------------" +
                                 "------------------------------------");
                }
            }
            else
            {
                AppGlobal.AppSettings = new AppSettings();
            }

            return AppGlobal.AppSettings;

        }

    }
}
