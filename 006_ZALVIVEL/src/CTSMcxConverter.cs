/*
 * Serializes marshaled packet structs into byte arrays that begin with a two-byte size prefix, and
 * defines the 16-bit transaction codes used in message headers. RequestLogin fills a
 * CTSMCXConvertAPI.LogonRequest with a header from GetHeader and a client id. It then frames the
 * struct with StructureToByte and keeps the bytes in the shared static LoginPack. CTSUtils, in the
 * same namespace, stamps these codes into the headers it builds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace ZALVIVEL
{
    /// <summary>
    /// CTS Methods
    /// </summary>
    public class CTSMACXConverUtils
    {
        public static byte[] LoginPack;
        public static short DietUniqueId;
        public static string LoginId;
        public static int ExchnageId;

        /// <summary>
        /// The size goes into a 16-bit field, so the cast keeps only the low 16 bits of length;
        /// callers pass the bare struct size, not including the two-byte prefix.
        /// </summary>
        public static CTSMCXConvertAPI.MessageHeader GetHeader(Int16 code, Int32 length)
        {
            return new CTSMCXConvertAPI.MessageHeader() { MessageSize = (Int16)length, TransCode = code };
        }

        /// <summary>
        /// The header size is the bare struct size, while the returned array is two bytes longer:
        /// for a 40-byte struct the header says 40 and the prefix says 42. The result also replaces
        /// LoginPack, so that field holds the last login built.
        /// </summary>
        public static byte[] RequestLogin(string userId)
        {
            CTSMCXConvertAPI.LogonRequest packet = new CTSMCXConvertAPI.LogonRequest();

            // Marshal.SizeOf measures the marshaled layout, which the struct definition fixes, so
            // taking it before the fields are set gives the same value.
            int length = Marshal.SizeOf(packet);
            packet.MsgHeader = GetHeader(CTSTransCode.LogonRequest, length);
            packet.ClientId = userId;
            LoginPack = StructureToByte(packet, length);
            return LoginPack;
        }

        /// <summary>
        /// Uses the same framing as the two-argument overload, but measures the struct itself, so
        /// the size cannot disagree with the struct.
        /// </summary>
        public static byte[] StructureToByte(object structurePacket)
        {
            int length = Marshal.SizeOf(structurePacket);
            byte[] packet = new byte[length + 2];
            // BitConverter yields four bytes for the int. The struct copy then overwrites bytes 2
            // and 3, so only the first two bytes of length + 2 remain as the prefix, in the
            // machine's byte order.
            System.BitConverter.GetBytes(length + 2).CopyTo(packet, 0);
            // Marshal.Copy reads from a pointer, so the struct is first marshaled into unmanaged
            // memory, which is freed once its bytes are in the array.
            IntPtr pointer = Marshal.AllocHGlobal(length);
            Marshal.StructureToPtr(structurePacket, pointer, true);
            Marshal.Copy(pointer, packet, 2, length);
            Marshal.FreeHGlobal(pointer);
            return packet;
        }


        /// <summary>
        /// length must equal the marshaled size of structurePacket, because both the allocation and
        /// the copy use it; RequestLogin passes the value it got from Marshal.SizeOf.
        /// </summary>
        public static byte[] StructureToByte(object structurePacket, int length)
        {
            byte[] packet = new byte[length + 2];
            System.BitConverter.GetBytes(length + 2).CopyTo(packet, 0);
            IntPtr pointer = Marshal.AllocHGlobal(length);
            Marshal.StructureToPtr(structurePacket, pointer, true);
            Marshal.Copy(pointer, packet, 2, length);
            Marshal.FreeHGlobal(pointer);
            return packet;
        }

    }

    /// <summary>
    /// CTS transaction codes
    /// </summary>
    public class CTSTransCode
    {
        #region connect
        public const short MarketStatusChange = 106;
        #endregion 

        #region login 
        /// <summary>
        /// Requests and responses in this group come in consecutive pairs, with the response one
        /// above the request: 118/119, 120/121, 122/123.
        /// </summary>
        public const short LogonRequestExchange = 118;
        public const short LogonResponseExchange = 119;
        public const short LogonRequest = 120;
        public const short LogonResponse = 121;
        public const short LogoffRequest = 122;
        public const short LogoffResponse = 123;
        public const short ManagerLogOnDetails = 125;
        #endregion 

        #region order
        /// <summary>
        /// Each order action uses three consecutive codes for request, confirm and error: 151-153
        /// for entry, 161-163 for modify, 166-168 for cancel, with OrderFreeze at 154.
        /// </summary>
        public const short OrderEntryRequest = 151;
        public const short OrderEntryConfirm = 152;
        public const short OrderEntryError = 153;
        public const short OrderFreeze = 154;
        public const short OrderModifyRequest = 161;
        public const short OrderModifyConfirm = 162;
        public const short OrderModifyError = 163;
        public const short OrderCancelRequest = 166;
        public const short OrderCancelConfirm = 167;
        public const short OrderCancelError = 168;
        #endregion 

        #region tradeSync
        public const short TradeConfirmation = 200;
        public const short TriggerStopLoss = 201;
        public const short TradeDetail = 202;
        #endregion 

        #region brodcast
        public const short MarketPicture = 300;
        public const short DprChangeNotification = 301;
        public const short StatusNotification = 302;
        #endregion 

        #region download

        public const short StartOfDownload = 132;
        public const short EndOfDownload = 134;
        public const short ContractDownload = 137;
        #endregion

        #region default
        public const short InvalidMessage = 100;
        public const short HeartBeat = 101;
        public const short GatewayMessage = 102;
        public const short ChatMessage = 108;
        public const short DownloadData = 133;
        #endregion

        #region master download
        /// <summary>
        /// Adding 50 to the first four download codes gives their master codes (500 to 550 through
        /// 503 to 553), and 504 maps to ParameterSetting 554 the same way. The contract and
        /// reference pairs break the pattern (507/555, 508/556).
        /// </summary>
        public const short AMembermasterDownLoad = 500;
        public const short AUserMasterDownLoad = 501;
        public const short AClientMasterDownLoad = 502;
        public const short AClientLimitDownLoad = 503;
        public const short AContractMasterDownLoad = 507;
        public const short ARefMasterDownload = 508;
        #endregion

        #region master
        public const short AMembermaster = 550;
        public const short AUserMaster = 551;
        public const short AClientMaster = 552;
        public const short AClientLimit = 553;
        public const short ParameterDownLoad = 504;
        public const short ParameterSetting = 554;
        public const short AContractMaster = 555;
        public const short ARefMaster = 556;
        #endregion

        #region online
        public const short OnlineOffLineClient = 601;
        public const short ADownLoadIntOrdNo = 602;
        public const short OnlineOffLineManager = 603;
        #endregion

        #region misc
        public const short AExchangeMsg = 557;
        public const short MappingDetails = 558;
        public const short AContractAllocation = 138;
        #endregion
    }
}
