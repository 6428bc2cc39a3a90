/*
 * Declares delegate types nested in the main form's partial class. They are kept separate from the
 * form's logic. Each signature matches one kind of notification: status and login changes, order,
 * trade, turnover and mark-to-market figures, download progress, connection state, logon and
 * logoff responses, and live market pictures.
 */
using System;
using System.Windows.Forms;
using static ClientInterface.ZALVIVEL.CTSBcastPackets;
using static ClientInterface.ZALVIVEL.CTSPackets;
using Chat;
using SriClocks;
using Microsoft.VisualBasic;
using TalvaVia;


namespace Client_New
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Status change delegate
        /// </summary>
        /// <param name="isOnline">boolean</param>
        /// <returns>void</returns>
        public delegate void dlSetStatus(bool isOnline);

        /// <summary>
        /// Form Close  Delegate
        /// </summary>
        public delegate void dlCloseAllOpenForm();

        /// <summary>
        /// Public like the delegates above, so code outside the form can name it; it takes a single
        /// downloaded flag.
        /// </summary>
        public delegate void dlOpenFormOnlogin(bool isDownloaded);

        /// <summary>
        /// Called on logon.
        /// </summary>
        /// <param name="loggedOut">If set to <c>true</c> [logged out].</param>
        public delegate void dlChangeStatus(bool loggedOut);

         /// <summary>
         /// Takes no arguments and returns nothing, so any such method fits it.
         /// </summary>
         private delegate void dlgNoPara();
        #region WSEClient TableMethods delegate

        /// <summary>
        /// Four int values: buy before sell, with order counts before quantities.
        /// </summary>
        private delegate void dlOrderTableMethods_OnOrderCount(
            int BuyOrder, int SellOrder, int BuyQty, int SellOty);

        /// <summary>
        /// Turnover is passed as decimal, so these money amounts avoid binary floating-point
        /// rounding.
        /// </summary>
        private delegate void dlNetTableMethods_OnTurnOverNotification(
            decimal BuyTurnOver, decimal SellTurnOver);

        private delegate void dlTradeTableMethods_OnTradeCount(
            int BuyTrade, int SellTrade, int BuyTradeQty, int SellTradeOty);
        private delegate  void dlNetTableMethods_OnM2mNotification(decimal M2M);

        #endregion WSEClient TableMethods delegate

        #region WSEClient delegate

        private delegate void dlCTSClient_OnDownLoadNotification(
            DownLoadData objDownLoadData);

        private delegate void dlCTSClient_OnInteractiveConnectStatusChange(
            bool IsConnect);

        private delegate void dlCTSClient_OnLogOffResponse(
            LogoffResponse LogOffResponse);

        private delegate void dlCTSClient_OnLogOnResponse(
            LogonResponse LogOnResponse);


        /// <summary>
        /// Takes a whole MarketPicture rather than a single computed figure.
        /// </summary>
        private delegate void dlLiveM2M(MarketPicture mktpicture);
        private delegate void dlClearCounter();
        #endregion WSEClient delegate
    }
}
