/*
 * Names Int16 message codes as constants, grouped by numeric range. The ranges are general
 * messages 100–108, logon and logoff 118–125 and downloads 132–138. Orders take 151–168, trades
 * and stop-loss triggers 200–202 and market data 300–302. Broadcast requests take 400–403, master
 * downloads 500–508, master records 550–557, and online/offline and order-number messages 601–603.
 * Being const, the values are compiled into the code that uses them.
 */
using System;

namespace ClientInterface.ZALVIVEL
{
    public class WELVANIXTransCode
    {
        /// <summary>
        /// 0x6A is 106, inside the general range; 0x76 and 0x77 below are 118 and 119.
        /// </summary>
        public const Int16 MarketStatusChange = 0x6A;

        public const Int16 LogonRequestExchange = 0x76;
        public const Int16 LogonResponseExchange = 0x77;

        public const Int16 LogonRequest = 0x78; // 120
        public const Int16 LogonResponse = 0x79; // 121
        public const Int16 LogoffRequest = 0x7A; // 122
        public const Int16 LogoffResponse = 0x7B; // 123

        public const Int16 ManagerLogOnDetails = 0x7D; // 125

        public const Int16 OrderEntryRequest = 0x97; // 151 Binary Form 0097    
        public const Int16 OrderEntryConfirm = 0x98; // 152    
        public const Int16 OrderEntryError = 0x99; // 153    
        public const Int16 OrderFreeze = 0x9A; // 154
        public const Int16 OrderModifyRequest = 0xA1; // 161    
        public const Int16 OrderModifyConfirm = 0xA2; // 162    
        public const Int16 OrderModifyError = 0xA3; // 163    
        public const Int16 OrderCancelRequest = 0xA6; // 166    
        public const Int16 OrderCancelConfirm = 0xA7; // 167    
        public const Int16 OrderCancelError = 0xA8; // 168    


        public const Int16 TradeConfirmation = 0xC8; // 200    
        public const Int16 TriggerStopLoss = 0xC9; // 201    
        public const Int16 TradeDetail = 0xCA; // 202    

        public const Int16 MarketPicture = 0x12C; // 300    
        public const Int16 DprChangeNotification = 0x12D; // 301    
        public const Int16 StatusNotification = 0x12E; // 302

        /// <summary>
        /// 0x84, 0x86, 0x89 and 0x8a are 132, 134, 137 and 138, with DownloadData (133) between
        /// start and end.
        /// </summary>
        public const Int16 StartOfDownload = 0x84;
        public const Int16 EndOfDownload = 0x86;
        public const Int16 ContractDownload = 0x89;
        public const Int16 AContractAllocation = 0x8a;

        public const Int16 InvalidMessage = 0x64; // 100
        public const Int16 HeartBeat = 0x65; // 101
        public const Int16 GatewayMessage = 0x66; // 102
        public const Int16 ChatMessage = 0x6C; // 108        

        public const Int16 DownloadData = 0x85; // 133        

        public const Int16 AMembermasterDownLoad = 0x01f4; // 500
        public const Int16 AUserMasterDownLoad = 0x01f5; // 501        
        public const Int16 AClientMasterDownLoad = 0x01f6; // 502
        public const Int16 AClientLimitDownLoad = 0x01f7; // 503
        public const Int16 ARefDownLoad = 0x01f8; // 504
        public const Int16 AGenRefDownLoad = 0x01f9; // 505        
        /// <summary>
        /// 0x01fa, 0x01fb and 0x01fc are 506, 507 and 508, continuing the download series.
        /// </summary>
        public const Int16 AParameterDownLoad = 0x01fa;
        public const Int16 AContractMasterDownLoad = 0x01fb;
        public const Int16 ARefMasterDownload = 0x01fc;

        public const Int16 AMemberMaster = 0x0226; // 550
        public const Int16 AUserMaster = 0x0227; // 551
        public const Int16 AClientMaster = 0x0228; // 552        
        public const Int16 AClientLimit = 0x0229; // 553
        /// <summary>
        /// Same value as ARefDownLoad (504), so both names stand for one code and cannot both be
        /// case labels in one switch.
        /// </summary>
        public const Int16 ParameterDownload = 0x01F8; //(ParameterDownload) 
        public const Int16 ParameterSetting = 0x22A;

        /// <summary>
        /// 0x22B and 0x22C are 555 and 556, and AExchangeMsg below is 557.
        /// </summary>
        public const Int16 AContractMaster = 0x22B; 
        public const Int16 ARefMaster = 0x22C; 


        public const Int16 BCastLogonRequest = 0x190;// 400 
        public const Int16 TokenAddRequest = 0x191;// 401 
        public const Int16 TokenDeleteRequest = 0x192;// 402 
        public const Int16 BCastLogOffRequest = 0x193; //403 

        public const Int16 OnlineOffLineClient = 0x259; //601
        public const Int16 ADownLoadIntOrdNo = 0x25A; //602
        public const Int16 OnlineOffLineManager = 0x25B; //603

        public const Int16 AExchangeMsg = 0x22D; 

    }
}
