/*
 * Gathers the constant string keys for the application's windows, together with one static message
 * text shared across the whole process.
 */
namespace Client_New.AppClass
{
    public class FormConst
    {
        #region Constants
        /// <summary>
        /// Every value is lowercase with an frm prefix, even where the constant's own name drops
        /// that prefix or spells the window differently.
        /// </summary>
        public const string frmBestFive = "frmbestfive";
        public const string frmMarketWatch = "frmmarketwatch";
        public const string Orderbook = "frmorderbook";
        public const string Tradebook = "frmtradebook";
        public const string NetPosition = "frmnetposition";
        /// <summary>
        /// The value reads tradmessagewindow, not the tradingmessagewindow the name suggests.
        /// </summary>
        public const string TradingMessagewindow = "frmtradmessagewindow"; 
        public const string frmOrderEntry = "frmorderentry";
        public const string MessageLog = "frmmessagelog";
        public const string frmAppSetting = "frmappsetting";
        public const string frmBhavCopy = "frmbhavcopy";
        public const string frmContractInformation = "frmcontractinformation";
        public const string frmExchInfo = "frmexchinfo";
        public const string frmIndex = "frmindex";
        public const string frmMostActiveContract = "frmmostactivecontract";
        public const string frmSnapQuote = "frmsnapquote";
        public const string frmSurveillanceWatch = "frmsurveillancewatch";
        public const string frmTopGainerLoser = "frmtopgainerloser";
        public const string frmTradingWindow = "frmtradingwindow";
        public const string frmSpreadBook = "frmspreadbook";
        
        #endregion

        #region MessageWindow & DelaerWindow
        /// <summary>
        /// Static backing field, so there is a single value for the whole process; it stays null
        /// until something assigns it.
        /// </summary>
        private static string _tradMessage;
        /// <summary>
        /// Plain pass-through property with no validation, so any string, including null, is stored
        /// as given.
        /// </summary>
        public static string TradMessage
        {
            get { return FormConst._tradMessage; }
            set { FormConst._tradMessage = value; }
        }
        #endregion
    }
}
