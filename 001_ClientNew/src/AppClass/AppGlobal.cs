using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ClientInterface;
using ClientInterface.ZALVIVEL;

namespace Client_New.AppClass
{
    /// <summary>
    /// Process-wide state: settings, the trading client, the open forms and the packets kept for
    /// each open order.
    /// </summary>
    public static class AppGlobal
    {
        public static AppSettings AppSettings;
        public static NewPrefrence PS;
        public static GaldeRia.PrefrenceSettings PrefSettings;
        public static string PrefrencePath = Application.StartupPath + "\\Data";
        public static LogInSetting SavedLogInDetails;
        public static CTSClient CTSClient;
        public static bool IsLogin;
        public static char ClientTradingStatus;
        public static int BestFiveCounter;
        public static DataTable DtMapClient;
        public static MarketWatchStructure[] MarketWatchStruct;
        public static Dictionary<int, StrClientLimit> dctClientLimit;
        public static Dictionary<string, CTSPackets.Parameter> dctParametersRef;
        /// <summary>
        /// Fresh, modify and cancel packets of each open order, by IntOrderNo.
        /// </summary>
        public static Dictionary<long, OrderReference> dctOrdPacket = new Dictionary<long, OrderReference>();

        public static frmMain frmMain;
        public static FrmLogin FrmLogin;
        public static frmProgressGif frmProgressGif;
        public static frmMessageWindow FrmMessage;
        public static frmMarketWatch frmMarketWatch;
        public static frmOrderBook frmOrderBook;
        public static frmTradeBook frmTradeBook;
        public static frmNetPosition frmNetPosition;
        public static frmOrderEntry frmOrderEntry;
        public static frmBestFive frmBestFive;
        public static frmMargineWatch frmMargineWatch;
        public static frmMessageSetting frmMessageSetting;
        public static frmPrefrence frmPrefrence;
        public static frmWatchPreference frmWatchPreference;
        public static UI.frmApplicationSetting frmApplicationSetting;

        /// <summary>
        /// A confirmed order (152, 154, 162) becomes the base of its modify (161) and cancel (166)
        /// packets, as the downloaded open orders are at login.
        /// </summary>
        public static void OrderConfirm(CTSPackets.OrderRequest order)
        {
            OrderReference reference = dctOrdPacket[order.IntOrderNo];
            reference.OrderPacket = order;
            reference.OrderModifyPacket = order;
            reference.OrderCancelpacket = order;
            reference.OrderModifyPacket.MsgHeader = CTSUtils.GetHeader(WELVANIXTransCode.OrderModifyRequest, Marshal.SizeOf(order));
            reference.OrderCancelpacket.MsgHeader = CTSUtils.GetHeader(WELVANIXTransCode.OrderCancelRequest, Marshal.SizeOf(order));
        }

        /// <summary>
        /// A fill leaves the kept packets with the quantity still open.
        /// </summary>
        public static void OrderTrade(CTSPackets.TradeConfirmation trade)
        {
            OrderReference reference = dctOrdPacket[trade.IntOrderNo];
            reference.OrderPacket.QtyRemaining = reference.OrderModifyPacket.QtyRemaining = reference.OrderCancelpacket.QtyRemaining = trade.QtyRemaining;
            reference.OrderPacket.QtyTraded = reference.OrderModifyPacket.QtyTraded = reference.OrderCancelpacket.QtyTraded = trade.QtyTradedTotal;
        }

        /// <summary>
        /// A triggered stop-loss order keeps its trigger time in the kept packets.
        /// </summary>
        public static void OrderTrigger(CTSPackets.StopLossTriggerNotification trigger)
        {
            OrderReference reference = dctOrdPacket[trigger.IntOrderNo];
            reference.OrderPacket.TriggerTime = reference.OrderModifyPacket.TriggerTime = reference.OrderCancelpacket.TriggerTime = trigger.TriggerTime;
        }
    }
}
