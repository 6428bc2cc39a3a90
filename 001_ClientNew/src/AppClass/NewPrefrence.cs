/*
 * Holds the user's trading-screen preferences and saves and loads them as XML. The fields carry
 * the defaults a fresh instance starts with. Category, Description and Browsable attributes shape
 * how a property grid shows each property, and hidden ones are still serialized. Colors are stored
 * through the nested SerializableColor struct: the Color properties are marked XmlIgnore and
 * convert on each get and set, while S-prefixed twins write the same fields under the plain color
 * names. WriteXml and ReadXml use a file under AppGlobal.PrefrencePath, and ReadXml also stores
 * its result in AppGlobal.PS.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using ClientInterface;
using ClientInterface.CTSCommon; 


namespace Client_New.AppClass
{
    public class NewPrefrence
    {
        #region Variables

        /// <summary>
        /// Default account type for new instances; ProClient is hidden from the grid but still
        /// written to XML.
        /// </summary>
        private CTSEnums.AccountType _ProClient = CTSEnums.AccountType.Client;
        private bool _FreshOrder = false;
        private bool _OrderModification = false;
        private bool _MarketOrder = false;
        private bool _SetFocusOnOrderEntryPrice = true;
        private bool _CloseOrderEntryOnSubmit = true;
        private int _DefaultButQty = 1;
        private bool _BuyPriceColor = true;
        private bool _SellPriceColor = true;
        private bool _LTPColor = true;
        /// <summary>
        /// Color backing fields are SerializableColor so the XML carries four integers per color;
        /// Color.Blue, for example, becomes A=255, R=0, G=0, B=255.
        /// </summary>
        private SerializableColor _PriceIncreaseBackColor = SerializableColor.FromColor(Color.Blue);
        private SerializableColor _PriceDecreaseBackColor = SerializableColor.FromColor(Color.Red);
        private SerializableColor _PriceIncreaseForeColor = SerializableColor.FromColor(Color.White);
        private SerializableColor _PriceDecreaseForeColor = SerializableColor.FromColor(Color.White);
        /// <summary>
        /// Entries are separated by # and each has four |-separated fields, as in Qty|Q-|True|11.
        /// Some leave the second field empty, as in ExchangeId||True|0. The | matches the default
        /// MessageSettingsSeperator below.
        /// </summary>
        private String _MessageSetting = "ExchangeId||True|0#EntryTime||True|1#TradeTime||True|2#Status||True|3#InstrumentName||True|4#Symbol||True|5#ExpiryDate||True|6#Series||True|7#StrikePrice||True|8#BuySell||True|9#BookType||True|10#Qty|Q-|True|11#QtyRemaining|QR-|True|12#QtyTraded|QT-|True|13#Price|P-|True|14#TriggerPrice|TP-|True|15#TradePrice|TP-|True|16#ValidityType||True|17#AccountType||True|18#ClientCode||True|19#IntOrderNo|InOrd-|True|20#ExchangeOrderNo|ExOrd-|True|21#TradeNo||True|22";
        private String _MessageSettingsSeperator = "|";
        /// <summary>
        /// The order book opens on Pending orders unless a saved file says otherwise.
        /// </summary>
        private CTSEnums.OrderStatus _OpenOrderBookWith = CTSEnums.OrderStatus.Pending;
        private bool _OrderCancellation = false;
        #endregion

        #region Prefrence Properties

        /// <summary>
        /// Each property is a plain get/set over a field above. Browsable(false) only hides a
        /// property from a property grid; XmlSerializer still writes every public read/write
        /// property not marked XmlIgnore.
        /// </summary>
        [Category("General")]
        [Description("CloseOrderEntryOnSubmit")]
        public bool CloseOrderEntryOnSubmit
        {
            get { return _CloseOrderEntryOnSubmit; }
            set { _CloseOrderEntryOnSubmit = value; }
        }

        [Category("General")]
        [Description("DefaultButQty")]
        public int DefaultButQty
        {
            get { return _DefaultButQty; }
            set { _DefaultButQty = value; }
        }

        [Category("General")]
        [Description("BuyPriceColor")]
        public bool BuyPriceColor
        {
            get { return _BuyPriceColor; }
            set { _BuyPriceColor = value; }
        }

        [Category("General")]
        [Description("SellPriceColor")]
        public bool SellPriceColor
        {
            get { return _SellPriceColor; }
            set { _SellPriceColor = value; }
        }

        [Category("General")]
        [Description("LTPColor")]
        public bool LTPColor
        {
            get { return _LTPColor; }
            set { _LTPColor = value; }
        }

        [Category("General")]
        [Description("ProClient")]
        [Browsable(false)]
        public CTSEnums.AccountType ProClient
        {
            get { return _ProClient; }
            set { _ProClient = value; }
        }

        [Category("Alerts")]
        [Description("Allow To Send FreshOrder")]
        [Browsable(false)]
        public bool FreshOrder
        {
            get { return _FreshOrder; }
            set { _FreshOrder = value; }
        }

        [Category("Alerts")]
        [Description("OrderModification")]
        [Browsable(false)]
        public bool OrderModification
        {
            get { return _OrderModification; }
            set { _OrderModification = value; }
        }

        [Category("Alerts")]
        [Description("Alow To send MarketOrder")]
        [Browsable(false)]
        public bool MarketOrder
        {
            get { return _MarketOrder; }
            set { _MarketOrder = value; }
        }

        [Category("Alerts")]
        [Description("OrderCancellation")]
        public bool OrderCancellation
        {
            get { return _OrderCancellation; }
            set { _OrderCancellation = value; }
        }

        [Category("General")]
        [Description("SetFocusOnOrderEntryPrice")]
        [Browsable(false)]
        public bool SetFocusOnOrderEntryPrice
        {
            get { return _SetFocusOnOrderEntryPrice; }
            set { _SetFocusOnOrderEntryPrice = value; }
        }

        #region "OrderBook"

        /// <summary>
        /// The S-prefixed properties exist for XML; XmlElement gives them the names of the Color
        /// properties below, which are marked XmlIgnore, so each color appears once in the file.
        /// </summary>
        [XmlElement("PriceDecreaseForeColor")]
        [Browsable(false)]
        public SerializableColor SPriceDecreaseForeColor
        {
            get { return _PriceDecreaseForeColor; }
            set { _PriceDecreaseForeColor = value; }
        }
        [Browsable(false)]
        [XmlElement("PriceIncreaseForeColor")]
        public SerializableColor SPriceIncreaseForeColor
        {
            get { return _PriceIncreaseForeColor; }
            set { _PriceIncreaseForeColor = value; }
        }

        [XmlElement("PriceDecreaseBackColor")]
        [Browsable(false)]
        public SerializableColor SPriceDecreaseBackColor
        {
            get { return _PriceDecreaseBackColor; }
            set { _PriceDecreaseBackColor = value; }
        }
        [XmlElement("PriceIncreaseBackColor")]
        [Browsable(false)]
        public SerializableColor SPriceIncreaseBackColor
        {
            get { return _PriceIncreaseBackColor; }
            set { _PriceIncreaseBackColor = value; }
        }

        /// <summary>
        /// Converts on every access, so changing the returned Color leaves the stored value alone;
        /// assign the property to change it.
        /// </summary>
        [XmlIgnore]
        [Category("OtherUI")]
        public Color PriceDecreaseForeColor
        {
            get { return _PriceDecreaseForeColor.ToColor(); }
            set { _PriceDecreaseForeColor = SerializableColor.FromColor(value); }
        }

        [XmlIgnore]
        [Category("OtherUI")]
        public Color PriceIncreaseForeColor
        {
            get { return _PriceIncreaseForeColor.ToColor(); }
            set { _PriceIncreaseForeColor = SerializableColor.FromColor(value); }
        }

        [XmlIgnore]
        [Category("OtherUI")]
        public Color PriceDecreaseBackColor
        {
            get { return _PriceDecreaseBackColor.ToColor(); }
            set { _PriceDecreaseBackColor = SerializableColor.FromColor(value); }
        }
        [XmlIgnore]
        [Category("OtherUI")]
        public Color PriceIncreaseBackColor
        {
            get { return _PriceIncreaseBackColor.ToColor(); }
            set { _PriceIncreaseBackColor = SerializableColor.FromColor(value); }
        }


        #endregion

        #region "Messages"
        /// <summary>
        /// Kept as one raw string; nothing in this class checks its format.
        /// </summary>
        [Category("MessageSettings")]
        [Description("MessageSettings")]
        [Browsable(false)]
        public String MessageSettings
        {
            get { return _MessageSetting; }
            set { _MessageSetting = value; }
        }
        [Category("MessageSettingsSeperator")]
        [Description("MessageSettingsSeperator")]
        [Browsable(false)]
        public String MessageSettingsSeperator
        {
            get { return _MessageSettingsSeperator; }
            set { _MessageSettingsSeperator = value; }
        }

        #endregion

        /// <summary>
        /// Has no attributes, so it shows in a property grid and is serialized like the other
        /// public properties.
        /// </summary>
        public CTSEnums.OrderStatus OpenOrderBookWith
        {
            get { return _OpenOrderBookWith; }
            set { _OpenOrderBookWith = value; }
        }


        #endregion

        #region Serialise Methods

        /// <summary>
        /// XmlSerializer writes the four public int fields; the constructor copies each component
        /// of a Color into them.
        /// </summary>
        public struct SerializableColor
        {
            public int A;
            public int R;
            public int G;
            public int B;
            public SerializableColor(Color color)
            {
                A = color.A;
                R = color.R;
                G = color.G;
                B = color.B;
            }
            public static SerializableColor FromColor(Color color)
            {
                return new SerializableColor(color);
            }
            /// <summary>
            /// Color.FromArgb throws ArgumentException if a value edited in the XML is outside 0 to
            /// 255.
            /// </summary>
            public Color ToColor()
            {
                return Color.FromArgb(A, R, G, B);
            }
        }

        /// <summary>
        /// The path is PrefrencePath plus a backslash plus FileName, and an existing file is
        /// overwritten. If Serialize throws, the writer is still closed and the error is only logged.
        /// </summary>
        public static void WriteXml(ref NewPrefrence PrefSettings, string FileName)
        {
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(NewPrefrence));
                using (StreamWriter writer = new StreamWriter(AppGlobal.PrefrencePath + "\\" + FileName))
                    ser.Serialize(writer, PrefSettings);
            }
            catch (Exception exp)
            {
                LogWriter.WriteErrorLog(exp.Message + Environment.NewLine + "Source :" + exp.Source + Environment.NewLine + Environment.NewLine + exp.TargetSite + Environment.NewLine + "     " + exp.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// Returns the preferences from FileName under AppGlobal.PrefrencePath and also stores them
        /// in AppGlobal.PS. A missing file yields a new instance with the field defaults. A file
        /// that fails to deserialize yields null, because PS is cleared first and the catch does
        /// not reset it.
        /// </summary>
        public static NewPrefrence ReadXml(String FileName)
        {
            AppGlobal.PS = null;
            if (File.Exists(AppGlobal.PrefrencePath + "\\" + FileName))
            {
                // The stream is opened before the try, so an open failure goes to the caller;
                // inside the try it is closed on both the success and the error path.
                System.IO.FileStream fileStream = new FileStream(AppGlobal.PrefrencePath + "\\" + FileName, FileMode.Open);
                try
                {
                    XmlSerializer SE = new XmlSerializer(typeof(NewPrefrence));
                    AppGlobal.PS = (NewPrefrence)SE.Deserialize(fileStream);
                    fileStream.Close();
                }
                catch (Exception exp)
                {
                    fileStream.Close();
                    LogWriter.WriteErrorLog(exp.Message + Environment.NewLine + "Source :" + exp.Source + Environment.NewLine + Environment.NewLine + exp.TargetSite + Environment.NewLine + "     " + exp.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
                }
            }
            else AppGlobal.PS = new NewPrefrence();

            return AppGlobal.PS;
        }
        #endregion


    }
}
