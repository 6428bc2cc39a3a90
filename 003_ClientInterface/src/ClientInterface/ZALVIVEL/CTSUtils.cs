/*
 * Builds and reads the byte packets for login, heartbeat, logoff and file transfer, all through
 * static members that every caller in the process shares. Each packet is a CTSPackets or
 * CTSBcastPackets structure. GetHeader stamps it with its marshalled size, a transaction code and
 * the current time, and StructureToByte copies its marshalled bytes into an array.
 * GenerateDefaultPack must run before the fixed packets and the two response templates are read,
 * because they stay unset until then. UploadDownloadFile splits a file into chunk packets,
 * SaveReceivedFile appends them back together, and the two error methods turn codes into display
 * text.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using ClientInterface.CTSCommon;

namespace ClientInterface.ZALVIVEL
{
    public class CTSUtils
    {
        /// <summary>
        /// Holds the last login packet built by either RequestLogin overload; each call replaces
        /// it.
        /// </summary>
        public static byte[] LoginPack;
        /// <summary>
        /// These fixed packets are filled by GenerateDefaultPack and are null until it runs.
        /// </summary>
        public static byte[] HeartBeat;
        public static byte[] BcastHeartBeat;
        public static byte[] LogoffResponse;
        public static byte[] LogoffRequest;

        /// <summary>
        /// GenerateDefaultPack sets only the header of these response templates; they are stored as
        /// structures rather than bytes.
        /// </summary>
        public static CTSPackets.InvalidMessage invalidResp;
        public static CTSPackets.GatewayMessage gatewayResp;

        /// <summary>
        /// Backing field for ExchangeId; since it is static, one value serves the whole process.
        /// </summary>
        private static CTSEnums.ExchangeId _eExchId;
        /// <summary>
        /// Starts at 0 and changes here only through the UniqueId setter.
        /// </summary>
        private static int _iUniqueID = 0;

        public static CTSEnums.ExchangeId ExchangeId
        {
            get
            {
                return _eExchId;
            }
            set
            {
                _eExchId = value;
            }
        }

        public static int UniqueId
        {
            get
            {
                return _iUniqueID;
            }
            set
            {
                _iUniqueID = value;
            }
        }

        /// <summary>
        /// Builds a header from the caller's code and byte length, casting the length to short.
        /// MessageTime comes from CTSMethods.DateTimeToSecond of the local clock at call time, so a
        /// packet built once and sent later keeps its build time. For example, a structure whose
        /// Marshal.SizeOf is 120 gets MessageSize 120.
        /// </summary>
        public static CTSPackets.MessageHeader GetHeader(short code, int length)
        {
            CTSPackets.MessageHeader header = new CTSPackets.MessageHeader
            {
                MessageSize = (short)length,
                TransCode = code,
                MessageTime = CTSMethods.DateTimeToSecond(DateTime.Now)
            };
            return header;
        }

        /// <summary>
        /// Marshals the structure into an unmanaged block of length bytes, copies that block into a
        /// new managed array and frees the block. StructureToPtr writes the whole marshalled
        /// layout, so length must be at least Marshal.SizeOf of the structure; every caller here
        /// passes exactly that.
        /// </summary>
        public static byte[] StructureToByte(Object structurePacket, int length)
        {
            byte[] packet = new byte[length];
            IntPtr pointerPacket = Marshal.AllocHGlobal(length);
            Marshal.StructureToPtr(structurePacket, pointerPacket, true);
            Marshal.Copy(pointerPacket, packet, 0, length);
            Marshal.FreeHGlobal(pointerPacket);
            return packet;
        }

        /// <summary>
        /// Builds each fixed packet once, so every header's MessageTime is the time of this call.
        /// </summary>
        public static void GenerateDefaultPack()
        {
            var logreq = new CTSPackets.HeartBeat();
            int iLen = Marshal.SizeOf(logreq);
            logreq.MsgHeader = GetHeader(WELVANIXTransCode.HeartBeat, iLen);
            HeartBeat = StructureToByte(logreq, iLen);
            // Only TransCode is set on the broadcast heartbeat; its other header fields keep their
            // default values.
            var log = new CTSBcastPackets.HeartBeart();
            iLen = Marshal.SizeOf(log);
            log.BcastHeader.TransCode = WELVANIXTransCode.HeartBeat;
            BcastHeartBeat = StructureToByte(log, iLen);

            // The logoff packets are heartbeat packets with another code, so they take its size.
            iLen = Marshal.SizeOf(logreq);
            // logreq is reused: each new header is marshalled right away, so LogoffRequest and
            // LogoffResponse each keep their own code.
            logreq.MsgHeader = GetHeader(WELVANIXTransCode.LogoffRequest, iLen);
            LogoffRequest = StructureToByte(logreq, iLen);
            logreq.MsgHeader = GetHeader(WELVANIXTransCode.LogoffResponse, iLen);
            LogoffResponse = StructureToByte(logreq, iLen);

            // Only the header is set here, and the structures are stored as they are instead of
            // being marshalled.
            var invalidMsg = new CTSPackets.InvalidMessage();
            iLen = Marshal.SizeOf(invalidMsg);
            invalidMsg.MsgHeader = GetHeader(WELVANIXTransCode.InvalidMessage, iLen);
            invalidResp = invalidMsg;
            
            var GatewayMsg = new CTSPackets.GatewayMessage();
            iLen = Marshal.SizeOf(GatewayMsg);
            GatewayMsg.MsgHeader = GetHeader(WELVANIXTransCode.GatewayMessage, iLen);
            gatewayResp = GatewayMsg;
        }

        #region Login

        /// <summary>
        /// Builds the exchange logon packet from the member, CTCL and client IP values with
        /// MajorVersion and MinorVersion set to 0. It stores the bytes in LoginPack and returns
        /// that same array.
        /// </summary>
        public static byte[] RequestLogin(string MemberID, string CtclID, string password, string newPassword,int version,string ClientIPAddress)
        {
            var logreq = new CTSPackets.LogonRequestExchange();
            int iLen = Marshal.SizeOf(logreq);
            logreq.MsgHeader = GetHeader(WELVANIXTransCode.LogonRequestExchange,iLen);
            logreq.MemberID = MemberID;
            logreq.CtclID = CtclID;
            logreq.Password = password;
            logreq.NewPassword = newPassword;
            logreq.ClientIPAddress = ClientIPAddress;
            logreq.MinorVersion = 0;
            logreq.MajorVersion = 0;
            LoginPack = StructureToByte(logreq, Marshal.SizeOf(logreq));
            return LoginPack;
        }

        /// <summary>
        /// Builds the client logon packet with TerminalInfo carried in the Reserved field; the
        /// result also replaces LoginPack, so both overloads share that one slot.
        /// </summary>
        public static byte[] RequestLogin(string ClientID, string password, string newPassword, short MajorVersion, short MinorVersion, short TerminalInfo)
        {
            var logreq = new CTSPackets.LogonRequest();
            int iLen = Marshal.SizeOf(logreq);
            logreq.MsgHeader = GetHeader(WELVANIXTransCode.LogonRequest, iLen);
            logreq.ClientId = ClientID;
            logreq.Password = password;
            logreq.NewPassword = newPassword;
            logreq.MajorVersion = MajorVersion;
            logreq.MinorVersion = MinorVersion;
            logreq.Reserved = TerminalInfo;
            LoginPack = StructureToByte(logreq, Marshal.SizeOf(logreq));
            return LoginPack;
        }



        /// <summary>
        /// Maps a login validation code to display text; NoError and any code without a case both
        /// return an empty string.
        /// </summary>
        public static string ErrorMessage(short errorCode)
        {
            // This run of spaces follows the line break in two-line messages, so their second line
            // starts indented.
            string Message = "                           ";
            string Error = string.Empty;
            switch (errorCode)
            {
                case (short)CTSEnums.ValidationErrorCode.NoError:
                    Error = "";
                    break;
                case (short)CTSEnums.ValidationErrorCode.InvalidMessage:
                    Error = "Invalid login process...";
                    break;
                case (short)CTSEnums.ValidationErrorCode.InvalidLogin:
                    Error = "Invalid User Details! Signon Not Allowed";
                    break;
                case (short)CTSEnums.ValidationErrorCode.ForceToChangePassword:
                    Error = "Please Reset your password";
                    break;
                case (short)CTSEnums.ValidationErrorCode.SimultaneousLogin:
                    Error = "User already signon";
                    break;
                case (short)CTSEnums.ValidationErrorCode.invalidStatus:
                    Error = "Account is not activated! Please Contact to Provider";
                    break;
                case (short)CTSEnums.ValidationErrorCode.IPMismatch:
                    Error = "IP not mapped in the system! Please contact provider";
                    break;
                case (short)CTSEnums.ValidationErrorCode.PasswordMissMatch:
                    Error = "Please Enter Correct Password to Set New Password";
                    break;

                case (short)CTSEnums.ValidationErrorCode.ClientVersionMismatch:
                    Error = "Client Version Mismatch...Please Download from http://www.tradingportal.example/"; 
                    break;
                case (short)CTSEnums.ValidationErrorCode.ChangePasswordError:
                    Error = "Password Updation Error" + Environment.NewLine + Message + "Please Contect Your Service Provider";
                    break;

                case (short)CTSEnums.ValidationErrorCode.ChangePasswordSuccess:
                    Error = "New Password Updated Successfully" + Environment.NewLine + Message + "Please Login With New Password";
                    break;

                case (short)CTSEnums.ValidationErrorCode.PasswordMismatch:
                    Error = "Password Mismatch!!" + Environment.NewLine + Message + "Enter Correct UserID and Password";
                    break;

                case (short)CTSEnums.ValidationErrorCode.ClientInfoMismatch:
                    Error = "Client Information incorrect...";
                    break;
            }
            return Error;
        }
        #endregion

        #region File Transfer
        /// <summary>
        /// Splits a file into DownLoadData packets of CTSEnums.FileTransferStructSize.Chunk bytes,
        /// numbered by CurrPart from 0. A missing file gives a single packet with no data whose
        /// header ErrorCode is FileNotFound.
        /// </summary>
        public static CTSPackets.DownLoadData[] UploadDownloadFile(string filePath)
        {
            CTSPackets.DownLoadData[] downldData;
            FileInfo filInfo = new FileInfo(filePath);

            if (filInfo.Exists)
            {
                byte[] data = File.ReadAllBytes(filInfo.FullName);
                // The part count is the length divided by Chunk, rounded up. With a 1000-byte
                // chunk, a 2500-byte file gives 2 whole parts plus 1 for the last 500 bytes, so 3.
                // An empty file gives 0 parts and an empty array, because the loop below never
                // runs.
                short noOfParts = (short)(data.Length / (int)CTSEnums.FileTransferStructSize.Chunk);
                if (data.Length % (int)CTSEnums.FileTransferStructSize.Chunk > 0)
                    noOfParts += 1;
                downldData = new CTSPackets.DownLoadData[noOfParts];
             
                // The header, NoOfParts and FileName are set once; each pass then updates
                // CurrPart, Data and DataSize and stores the packet at index CurrPart.
                var downldPack = new CTSPackets.DownLoadData();
                downldPack.MsgHeader = GetHeader(WELVANIXTransCode.DownloadData, Marshal.SizeOf(downldPack));
                downldPack.NoOfParts = noOfParts;
                // Starts at -1 so that the increment at the top of the first pass makes it 0.
                downldPack.CurrPart = -1;
                downldPack.FileName = filInfo.Name;
                for (int i = 0; i < data.Length; )
                {
                    downldPack.CurrPart += 1;
                    // Handles the shorter last piece: Data is still a full Chunk-sized buffer, but
                    // DataSize counts only the remaining bytes, and the loop ends. In the
                    // 2500-byte example this runs at i = 2000 with DataSize 500. A length that is
                    // an exact multiple of Chunk never reaches this branch; the else branch moves
                    // i to the length and the loop ends.
                    if (i + (int)CTSEnums.FileTransferStructSize.Chunk > data.Length)
                    {
                        downldPack.Data = new byte[(int)CTSEnums.FileTransferStructSize.Chunk];
                        downldPack.DataSize = (short)(data.Length - i);
                        Array.Copy(data, i, downldPack.Data, 0, data.Length - i);
                        downldData[downldPack.CurrPart] = downldPack;
                        break;
                    }
                    else
                    {
                        // Handles a full piece: copies Chunk bytes from offset i, then advances i
                        // by Chunk.
                        downldPack.Data = new byte[(int)CTSEnums.FileTransferStructSize.Chunk];
                        downldPack.DataSize = (short)CTSEnums.FileTransferStructSize.Chunk;
                        Array.Copy(data, i, downldPack.Data, 0, (int)CTSEnums.FileTransferStructSize.Chunk);
                        downldData[downldPack.CurrPart] = downldPack;
                        i = i + (int)CTSEnums.FileTransferStructSize.Chunk;
                    }  
                }
            }
            else
            {
                downldData = new CTSPackets.DownLoadData[1];
                var downldPack = new CTSPackets.DownLoadData();
                downldPack.MsgHeader = GetHeader(WELVANIXTransCode.DownloadData, Marshal.SizeOf(downldPack));
                downldPack.MsgHeader.ErrorCode = (short)CTSEnums.FileTransferError.FileNotFound;
                downldData[0] = downldPack;
            }
            return downldData;
        }

        /// <summary>
        /// Appends one received part to path plus the file name. Parts must come in order from
        /// CurrPart 0, because part 0 deletes any existing file of that name and every part is
        /// written at the end of the file.
        /// </summary>
        public static void SaveReceivedFile(CTSPackets.DownLoadData packet, short clientId, string path)
        {
            // Path.GetFileName keeps only the last segment of the sent name, and an empty, "." or
            // ".." name returns without writing anything.
            string fileName = Path.GetFileName(packet.FileName.Trim());
            if (string.IsNullOrEmpty(fileName) || fileName == "." || fileName == "..")
                return;
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            // path is joined to the name by plain concatenation, so it needs a trailing separator
            // for the file to land inside that directory.
            FileInfo fileInfo = new FileInfo(path +  fileName);
            if (fileInfo.Exists)
            {
                if (packet.CurrPart == 0)
                    fileInfo.Delete();
            }
            BinaryWriter stream = new BinaryWriter(File.Open(path + fileName, FileMode.Append));

            // A full chunk writes the whole Data array; a shorter last part writes only its first
            // DataSize bytes and drops the rest of the buffer.
            if (packet.DataSize == (short)CTSEnums.FileTransferStructSize.Chunk)
                stream.Write(packet.Data);
            else
                stream.Write(packet.Data, 0, packet.DataSize);
            // Closing after each part flushes its bytes and frees the file for the next append.
            stream.Close();             
        }

        #endregion

        /// <summary>
        /// Maps an order validation code to display text; codes without a case return an empty
        /// string.
        /// </summary>
        public static string ExchErrorMessage(short ExchErrorCode)
        {
            string Error = "";

            switch (ExchErrorCode)
            {
                case (short)CTSEnums.ExchValidationErrorCode.InvalidMessage:
                    Error = "Invalid login process...";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.MarketClosed:
                    Error = "Market is Closed";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.OrderQtyLsThnZero:
                    Error = "Qty Must be Greter then Zero";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.InvalidUniqueId:
                    Error = "Invalid UniqueID";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.CtclIdNotAssign:
                    Error = "CtclId is Not Assign";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.MemberIdNotAssign:
                    Error = "MemberID is Not Assign";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.InvalidLoginId:
                    Error = "Invalid LoginID";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.InvalidLocateId:
                    Error = "Invalid LocationID";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.InvalidBookType:
                    Error = "Invalid BookType";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.InvalidOrderType:
                    Error = "Invalid OrderType";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.BuyOrSellNotAssign:
                    Error = "Buy or Sell Not Assing";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.LocateIdNotRegitered:
                    Error = "LocationID is Not Regiterd";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.PriceGrtThnHighPrice:
                    Error = "Order price is Greater then high price";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.PriceLsThnLowPrice:
                    Error = "Order price is less then low price";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.InvalidExpiryDate:
                    Error = "Invalid Expiry date";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.InvalidSymbol:
                    Error = "Invalid Symbol";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.InvalidInstrumnetName:
                    Error = "Invalid InstrumnetName";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.InValidScriptCode:
                    Error = "Probebly not in CotractMaster";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.TradingNotAllowed:
                    Error = "Trading is not allowed for this script ";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.OrderNotPresent:
                    Error = "Order is not present...";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.InvalidQtyForMod:
                    Error = "Invalid Order Qty for modification";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.OrderQtyExceeded:
                    Error = "Single Order Qty is exceeded";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.OrderValueExceeded:
                    Error = "Single Order value is exceeded";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.BuyTurnOverExceeded:
                    Error = "Buy TurnOver is exceeded"; 
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.SellTurnOverExceeded:
                    Error = "Sell Turn Over is exceeded";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.TotalTurnOverExceeded:
                    Error = "Total Turn Over is exceeded";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.UtilizeExpExceeded:
                    Error = "Utilize Exposure is exceeded";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.UtilizeMarginExceeded:
                    Error = "Utilize margine exceeded";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.GrossLimitExceeded:
                    Error = "Gross Limit Quantity is exceeded";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.MTMLimitExceeded:
                    Error = "M2MLimit Limit exceeded ";
                    break;
                case (short)CTSEnums.ExchValidationErrorCode.RMSNotSet:
                    Error = "RMS Not Set for the Client";
                    break;
            }
            return Error;
        }
    }
}
