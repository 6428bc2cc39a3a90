/*
 * Builds the fixed binary messages of the client protocol from marshaled packet structs, caches
 * the ones that never change, turns error codes into user text, and moves files as numbered
 * 1024-byte parts. GetHeader stamps each header with a transaction code, the struct size and the
 * current time. StructureToByte copies a struct's raw layout with no prefix. GenerateDefaultPack
 * must run before the cached static packets are read, and both RequestLogin overloads overwrite
 * the shared LoginPack. UploadDownloadFile splits a file into DownLoadData parts, which
 * SaveReceivedFile rebuilds on disk when they arrive in part order.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using ClientInterface.CTSCommon;

namespace ZALVIVEL
{
    /// <summary>
    /// CTS Methods
    /// </summary>
    public class CTSUtils
    {
        public static byte[] LoginPack;
        public static byte[] HeartBeat;
        public static byte[] BcastHeartBeat;
        public static byte[] LogoffResponse;
        public static byte[] LogoffRequest;

        public static CTSPackets.InvalidMessage invalidResp;
        public static CTSPackets.GatewayMessage gatewayResp;

        /// <summary>
        /// The time is read at the call, so a header that is built once and cached keeps that
        /// moment; the size cast keeps only the low 16 bits of length.
        /// </summary>
        public static CTSPackets.MessageHeader GetHeader(Int16 code, Int32 length)
        {
            return new CTSPackets.MessageHeader() { MessageSize = (Int16)length, TransCode = code, MessageTime = CTSMethods.DateTimeToSecond(DateTime.Now) };
        }

        /// <summary>
        /// Unlike the converter's overload, this one adds no size prefix: the array is exactly
        /// length bytes, and length must be the struct's marshaled size because it sizes both the
        /// allocation and the copy.
        /// </summary>
        public static byte[] StructureToByte(object structurePacket, int length)
        {
            byte[] packet = new byte[length];
            IntPtr pointer = Marshal.AllocHGlobal(length);
            Marshal.StructureToPtr(structurePacket, pointer, true);
            Marshal.Copy(pointer, packet, 0, length);
            Marshal.FreeHGlobal(pointer);
            return packet;
        }

        /// <summary>
        /// Each byte array is a snapshot taken during serialization, so giving heartBeat a new
        /// header for the logoff packets leaves the HeartBeat bytes unchanged. The two logoff
        /// packets therefore share the heartbeat body and differ only in transaction code and
        /// header time.
        /// </summary>
        public static void GenerateDefaultPack()
        {
            CTSPackets.HeartBeat heartBeat = new CTSPackets.HeartBeat();
            int length = Marshal.SizeOf(heartBeat);
            heartBeat.MsgHeader = GetHeader(CTSTransCode.HeartBeat, length);
            HeartBeat = StructureToByte(heartBeat, length);

            CTSBcastPackets.HeartBeart brodcastHeartBeat = new CTSBcastPackets.HeartBeart();
            length = Marshal.SizeOf(brodcastHeartBeat);
            // Only the transaction code of the broadcast header is set; its other header fields
            // keep their defaults, unlike packets built through GetHeader.
            brodcastHeartBeat.BcastHeader.TransCode = CTSTransCode.HeartBeat;
            BcastHeartBeat = StructureToByte(brodcastHeartBeat, length);

            // The broadcast struct's size replaced length, so it is recomputed here for the
            // heartbeat struct that the logoff packets reuse.
            length = Marshal.SizeOf(heartBeat);
            heartBeat.MsgHeader = GetHeader(CTSTransCode.LogoffRequest, length);
            LogoffRequest = StructureToByte(heartBeat, length);

            heartBeat.MsgHeader = GetHeader(CTSTransCode.LogoffResponse, length);
            LogoffResponse = StructureToByte(heartBeat, length);

            // The invalid and gateway responses are stored as structs, not bytes; only their
            // headers are filled here, and their bodies keep default values.
            CTSPackets.InvalidMessage invalid = new CTSPackets.InvalidMessage();
            int size = Marshal.SizeOf(invalid);
            invalid.MsgHeader = GetHeader(CTSTransCode.InvalidMessage, size);
            invalidResp = invalid;

            CTSPackets.GatewayMessage gateway = new CTSPackets.GatewayMessage();
            size = Marshal.SizeOf(gateway);
            gateway.MsgHeader = GetHeader(CTSTransCode.GatewayMessage, size);
            gatewayResp = gateway;
        }

        /// <summary>
        /// Builds the exchange-level logon (code 118) from the member id, CtclID, passwords and
        /// client IP address. The result replaces LoginPack, which the other overload also writes,
        /// so the field holds whichever login was built last.
        /// </summary>
        public static byte[] RequestLogin(string MemberID, string CtclID, string password, string newPassword, int version, string ClientIPAddress)
        {
            CTSPackets.LogonRequestExchange packet = new CTSPackets.LogonRequestExchange();

            int length = Marshal.SizeOf(packet);
            packet.MsgHeader = GetHeader(CTSTransCode.LogonRequestExchange, length);
            packet.MemberID = MemberID;
            packet.CtclID = CtclID;
            packet.Password = password;
            packet.NewPassword = newPassword;
            packet.ClientIPAddress = ClientIPAddress;
            packet.MinorVersion = 0;
            packet.MajorVersion = 0;
            LoginPack = StructureToByte(packet, length);
            return LoginPack;
        }

        /// <summary>
        /// Client-level variant using code 120 with a client id and passwords; it both returns the
        /// bytes and stores them in LoginPack.
        /// </summary>
        public static byte[] RequestLogin(string ClientID, string password, string newPassword, int version)
        {
            CTSPackets.LogonRequest packet = new CTSPackets.LogonRequest();
            int length = Marshal.SizeOf(packet);
            packet.MsgHeader = CTSUtils.GetHeader(CTSTransCode.LogonRequest, length);
            packet.ClientId = ClientID;
            packet.Password = password;
            packet.NewPassword = newPassword;
            packet.MajorVersion = 0;
            packet.MinorVersion = 0;
            LoginPack = StructureToByte(packet, length);
            return LoginPack;
        }


        /// <summary>
        /// Codes that match no case return an empty string, the same as NoError, so the text alone
        /// cannot tell an unknown code from success.
        /// </summary>
        public static string ErrorMessage(short errorCode)
        {
            // Indents the second line of the two-line messages below.
            string blank = "                           ";
            string errMsg1 = string.Empty;

            switch (errorCode)
            {
                case (short)CTSEnums.ValidationErrorCode.NoError:
                    errMsg1 = "";
                    break;
                case (short)CTSEnums.ValidationErrorCode.InvalidMessage:
                    errMsg1 = "Invalid login process...";
                    break;
                case (short)CTSEnums.ValidationErrorCode.InvalidLogin:
                    errMsg1 = "Invalid User Details! Signon Not Allowed";
                    break;
                case (short)CTSEnums.ValidationErrorCode.ForceToChangePassword: errMsg1 = "Please Reset your password"; break;
                case (short)CTSEnums.ValidationErrorCode.SimultaneousLogin: errMsg1 = "User already signon"; break;
                case (short)CTSEnums.ValidationErrorCode.invalidStatus: errMsg1 = "Account is not activated! Please Contact to Provider"; break;
                case (short)CTSEnums.ValidationErrorCode.IPMismatch: errMsg1 = "IP not mapped in the system! Please contact provider"; break;
                case (short)CTSEnums.ValidationErrorCode.PasswordMissMatch: errMsg1 = "Please Enter Correct Password to Set New Password"; break;
                case (short)CTSEnums.ValidationErrorCode.ClientVersionMismatch: errMsg1 = "Client Version Mismatch...Please Download from http://www.tradingportal.example/"; break;
                case (short)CTSEnums.ValidationErrorCode.ChangePasswordError: errMsg1 = "Password Updation Error" + Environment.NewLine + blank + "Please Contect Your Service Provider"; break;
                case (short)CTSEnums.ValidationErrorCode.ChangePasswordSuccess: errMsg1 = "New Password Updated Successfully" + Environment.NewLine + blank + "Please Login With New Password"; break;
                case (short)CTSEnums.ValidationErrorCode.PasswordMismatch: errMsg1 = "Password Mismatch!!" + Environment.NewLine + blank + "Enter Correct UserID and Password"; break;
                case 310:
                    errMsg1 = "Managers Trading Status is deactivated..."; break;
            }
            return errMsg1;
        }         
        /// <summary>
        /// The part count is the byte count divided by 1024, rounded up: a 2500-byte file gives two
        /// full parts and a third holding 452 bytes, numbered 0, 1 and 2. An empty file gives a
        /// zero-length array. A missing file gives one part that holds only a header with error
        /// code 107.
        /// </summary>
        public static CTSPackets.DownLoadData[] UploadDownloadFile(string filePath)
        {
            CTSPackets.DownLoadData[] files;
            FileInfo fInfo = new FileInfo(filePath);

            if (fInfo.Exists)
            {
                byte[] data = File.ReadAllBytes(fInfo.FullName);
                Int16 parts = (short)(data.Length / 1024);
                if (data.Length % 1024 > 0) parts++;
                files = new CTSPackets.DownLoadData[parts];
                CTSPackets.DownLoadData msg = new CTSPackets.DownLoadData();
                // The size is measured before the fields are filled, and the header is built once,
                // so every part carries the same header size and time.
                msg.MsgHeader = CTSUtils.GetHeader(CTSTransCode.DownloadData, Marshal.SizeOf(msg));
                msg.NoOfParts = parts;
                // Starting at -1 lets the increment at the top of each pass number the first part
                // 0.
                msg.CurrPart = -1;
                msg.FileName = fInfo.Name;
                for (int a = 0; a < data.Length; )
                {
                    msg.CurrPart++;

                    // This branch handles only a short tail. With an exact multiple such as 2048
                    // bytes, both passes copy full blocks and the loop stops when a reaches
                    // data.Length, so no empty part is produced.
                    if ((a + 1024) > data.Length)
                    {
                        // Data is always a full 1024-byte buffer; the bytes past DataSize stay
                        // zero, and DataSize says how many are real.
                        msg.Data = new byte[1024];
                        msg.DataSize = (Int16)(data.Length - a);
                        Array.Copy(data, a, msg.Data, 0, data.Length - a);
                        files[msg.CurrPart] = msg;
                        break;
                    }
                    msg.Data = new byte[1024];
                    msg.DataSize = 1024;
                    Array.Copy(data, a, msg.Data, 0, 1024);
                    files[msg.CurrPart] = msg;
                    a += 1024;
                }
            }
            else
            {
                files = new CTSPackets.DownLoadData[1];
                CTSPackets.DownLoadData msg = new CTSPackets.DownLoadData();
                msg.MsgHeader = CTSUtils.GetHeader(CTSTransCode.DownloadData, Marshal.SizeOf(msg));
                msg.MsgHeader.ErrorCode = 107;
                files[0] = msg;
            }

            return files;

        }

        /// <summary>
        /// path is joined to the name by plain concatenation, so it must end with a directory
        /// separator. A part with CurrPart 0 deletes any existing file, so each new transfer starts
        /// empty, and every part is then appended. Parts must arrive in order and only once, since
        /// a repeated part is appended again.
        /// </summary>
        public static void SaveReceivedFile(CTSPackets.DownLoadData packet, short clientId, string path)
        {
            // Path.GetFileName keeps only the last component of the received name, so the file
            // lands directly in path; Trim removes the padding around the name.
            string fileName = Path.GetFileName(packet.FileName.Trim());
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            FileInfo file = new FileInfo(path + fileName);
            if (file.Exists)
            {
                if (packet.CurrPart == 0)
                    file.Delete();
            }
            BinaryWriter writer = new BinaryWriter(File.Open(path + fileName, FileMode.Append));
            // A full part writes all 1024 bytes; a shorter one writes only its first DataSize
            // bytes, which drops the zero padding added by UploadDownloadFile.
            if (packet.DataSize == 1024)
                writer.Write(packet.Data);
            else
                writer.Write(packet.Data, 0, packet.DataSize);

            writer.Close();
        }

        /// <summary>
        /// MCX Exchange ErrorMessage
        /// </summary>
        /// <returns>Message String</returns>
        public static string ExchErrorMessage(short ExchErrorCode)
        {

            // Codes that match no case return this empty string.
            string Echrmsg = "";
            switch (ExchErrorCode)
            {
                case (short)CTSEnums.ExchValidationErrorCode.MarketClosed: Echrmsg = "Market is Closed"; break;
                case (short)CTSEnums.ExchValidationErrorCode.OrderQtyLsThnZero: Echrmsg = "Qty Must be Greter then Zero"; break;
                case (short)CTSEnums.ExchValidationErrorCode.InvalidUniqueId: Echrmsg = "Invalid UniqueID"; break;
                case (short)CTSEnums.ExchValidationErrorCode.CtclIdNotAssign: Echrmsg = "CtclId is Not Assign"; break;
                case (short)CTSEnums.ExchValidationErrorCode.MemberIdNotAssign: Echrmsg = "MemberID is Not Assign"; break;
                case (short)CTSEnums.ExchValidationErrorCode.InvalidLoginId: Echrmsg = "Invalid LoginID"; break;
                case (short)CTSEnums.ExchValidationErrorCode.InvalidLocateId: Echrmsg = "Invalid LocationID"; break;
                case (short)CTSEnums.ExchValidationErrorCode.InvalidBookType: Echrmsg = "Invalid BookType"; break;
                case (short)CTSEnums.ExchValidationErrorCode.InvalidOrderType: Echrmsg = "Invalid OrderType"; break;
                case (short)CTSEnums.ExchValidationErrorCode.BuyOrSellNotAssign: Echrmsg = "Buy or Sell Not Assing"; break;
                case (short)CTSEnums.ExchValidationErrorCode.LocateIdNotRegitered: Echrmsg = "LocationID is Not Regiterd"; break;
                case (short)CTSEnums.ExchValidationErrorCode.PriceGrtThnHighPrice: Echrmsg = "Order price is Greater then high price"; break;
                case (short)CTSEnums.ExchValidationErrorCode.PriceLsThnLowPrice: Echrmsg = "Order price is less then low price"; break;
                case (short)CTSEnums.ExchValidationErrorCode.InvalidExpiryDate: Echrmsg = "Invalid Expiry date"; break;
                case (short)CTSEnums.ExchValidationErrorCode.InvalidSymbol: Echrmsg = "Invalid Symbol"; break;
                case (short)CTSEnums.ExchValidationErrorCode.InvalidInstrumnetName: Echrmsg = "Invalid InstrumnetName"; break;
                case (short)CTSEnums.ExchValidationErrorCode.InValidScriptCode: Echrmsg = "Probebly not in CotractMaster"; break;
                case (short)CTSEnums.ExchValidationErrorCode.TradingNotAllowed: Echrmsg = "Trading is not allowed for this script "; break;
                case (short)CTSEnums.ExchValidationErrorCode.OrderNotPresent: Echrmsg = "Order is not present..."; break;
                case (short)CTSEnums.ExchValidationErrorCode.InvalidQtyForMod: Echrmsg = "Invalid Order Qty for modification"; break;
                case (short)CTSEnums.ExchValidationErrorCode.OrderQtyExceeded: Echrmsg = "Single Order Qty is exceeded"; break;
                case (short)CTSEnums.ExchValidationErrorCode.OrderValueExceeded: Echrmsg = "Single Order value is exceeded"; break;
                case (short)CTSEnums.ExchValidationErrorCode.BuyTurnOverExceeded: Echrmsg = "Buy TurnOver is exceeded"; break;
                case (short)CTSEnums.ExchValidationErrorCode.SellTurnOverExceeded: Echrmsg = "Sell Turn Over is exceeded"; break;
                case (short)CTSEnums.ExchValidationErrorCode.TotalTurnOverExceeded: Echrmsg = "Total Turn Over is exceeded"; break;
                case (short)CTSEnums.ExchValidationErrorCode.UtilizeExpExceeded: Echrmsg = "Utilize Exposure is exceeded"; break;
                case (short)CTSEnums.ExchValidationErrorCode.UtilizeMarginExceeded: Echrmsg = "Utilize margine exceeded"; break;
                case (short)CTSEnums.ExchValidationErrorCode.GrossLimitExceeded: Echrmsg = "Gross Limit Quantity is exceeded"; break;
                case (short)CTSEnums.ExchValidationErrorCode.MTMLimitExceeded: Echrmsg = "M2MLimit Limit exceeded "; break;
                case (short)CTSEnums.ExchValidationErrorCode.RMSNotSet: Echrmsg = "RMS Not Set for the Client"; break;
            }
            return Echrmsg;
        }
    }
}
