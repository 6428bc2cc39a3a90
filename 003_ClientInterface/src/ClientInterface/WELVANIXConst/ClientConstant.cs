/*
 * Holds string constants for building on-screen text, file names and date or time patterns. Many
 * values carry a leading or trailing space, so pieces can be joined with + and no extra
 * separators. Because each value is a const, it is copied into every assembly that uses it at
 * compile time, so a change reaches other assemblies only after they are rebuilt.
 */
namespace ClientInterface.WELVANIXConst
{
    public class ClientConstant
    {
        public const string Space = " ";
        public const string Order = "Order";
        public const string SquareOff = "SquareOff";
        public const string IS = "is";
        public const string immediately = "immediately";
        public const string Triggered = "Triggered";
        public const string Dot = ".";
        /// <summary>
        /// Are has no padding, but you, Sure, Want and To each start with a space. So Are + you +
        /// Sure + Question gives "Are You Sure ?", and dropping the space from any piece runs two
        /// words together.
        /// </summary>
        public const string Are = "Are";
        public const string you = " You";
        public const string Sure = " Sure";
        public const string To = " to";
        public const string Send = "Send";
        public const string Question = " ?";
        public const string Want = " Want";
        public const string Submit = "Submit";
        public const string Market = "Market";
        public const string Fresh = "Fresh";
        public const string Modify = "Modify";
        public const string Currently = "Currently";
        public const string Closed = "Closed";
        public const string Save = "Save";
        public const string Add = "Add";
        public const string MessageSetting = "MessageSetting";
        public const string System = "System";
        public const string Hash = "#";
        public const string Windows = "Windows";
        public const string Forms = "Forms";
        public const string TreeNode = "TreeNode";
        public const string Data = "Data";
        public const string Successfully = "Successfully";
        public const string click = "Click";
        public const string address = "address";
        public const string broadcast = "broadcast";
        public const string check = "check";
        public const string Columnseperater = "Columnseperater";
        /// <summary>
        /// AND, SingleColon and Equal are padded on both sides, unlike MemberConst.Equal, which is
        /// a bare "=". For example, "Qty" + Equal + "5" gives "Qty = 5".
        /// </summary>
        public const string AND = " AND ";
        public const string SingleQuote = "'";
        public const string SingleColon = " : ";
        public const string SingleForwardSlace = "/";
        public const string Equal = " = ";
        public const string Unzipping = " Unzipping ";
        public const string Wait = " Wait ";
        public const string please = " please ";
        public const string Now = " Now ";
        public const string Downloading = " Downloading ";
        public const string Minus = " Minus ";
        public const string Files = " Files ";
        public const string Log = "Log";
        public const string LOG = "LOG";
        public const string ErrorLog = "ErrorLog";
        public const string txt = "txt";
        public const string Greaterthan = ">";
        /// <summary>
        /// A .NET custom date pattern: two-digit day, abbreviated month name and two-digit year,
        /// separated by hyphens. The month name follows the current culture.
        /// </summary>
        public const string dateddMMMYY = "dd-MMM-yy";
        /// <summary>
        /// After escape processing "\\" is a single backslash character, so its Length is 1.
        /// </summary>
        public const string DoubleSlace = "\\";
        public const string Pipe = "|";
        /// <summary>
        /// hh, mm, ss, tt and fff are .NET custom time specifiers for the 12-hour hour, minutes,
        /// seconds, AM/PM designator and milliseconds. A pattern that uses hh without tt cannot
        /// tell morning from afternoon.
        /// </summary>
        public const string hh = "hh";
        public const string mm = "mm";
        public const string ss = "ss";
        public const string tt = "tt";
        public const string FFF = "fff";
        public const string DoubleGreaterthen = ">>";
        public const string Error = "Error";
        public const string AdminLog = "AdminLog";
        public const string AdminErrorLog = "AdminErrorLog";
        public const string DPRChange = " DPRChange ";
        public const string TokenNo = " TokenNo ";
        public const string Symbol = " Symbol ";
        public const string OldDPRHigh = " OldDPRHigh ";
        public const string NewDprHigh = " NewDprHigh ";
        public const string OldDPRLow = " OldDPRLow ";
        public const string NewDPRLow = " NewDPRLow ";
        public const string This = " this";
        public const string Cancel = " Cancel";
        /// <summary>
        /// Same pattern as MemberConst.DateFormatGrid, with no separators between the day, month
        /// name and year.
        /// </summary>
        public const string ddMMMyyyy = "ddMMMyyyy";
        /// <summary>
        /// Same text as MemberConst.MasExt, including the leading dot. Editing one does not change
        /// the other.
        /// </summary>
        public const string masExtension = ".MAS";
        public const string WorkSpace = "WorkSpace";
        public const string AppConfig = " AppConfig";
        /// <summary>
        /// Unlike its neighbours, this value is all lowercase, so a case-sensitive comparison
        /// against a differently cased name fails.
        /// </summary>
        public const string frmBestFive = "frmbestfive";
        public const string frmOrderBook = "frmOrderBook";
        public const string frmTradeBook = "frmTradeBook";
        public const string frmNetPosition = "frmNetPosition";
        public const string frmMarketWatch = "frmMarketWatch";
        public const string frmTradMessageWindow = "frmTradMessageWindow";
        public const string FrmMessage = "FrmMessage";
        public const string All = "All";
        public const string New = "New";
        public const string Update = "Update";
    }
}
