/*
 * Static helpers for wire data and files. Second counts from 1 Jan 2000, or from a given year,
 * become DateTime values and formatted strings, and DateTimeToSecond turns them back.
 * RawDataToObject turns pinned byte buffers into marshaled structs. Single files are
 * gzip-compressed or decompressed beside the source, and zip archives are extracted into a folder.
 * CTSEnums holds the shared code sets for exchanges, orders, books, statuses, sessions and error
 * codes, plus a name-to-enum parser. No helper keeps state, so they can be called in any order.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.IO.Compression;
using System.Diagnostics;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using System.Security.Cryptography;


namespace ClientInterface.CTSCommon
{
    public class CTSMethods
    {
        /// <summary>
        /// Counts seconds forward from midnight 1 Jan 2000, so 86400 gives 2000-01-02 00:00:00 and
        /// negative values go back before 2000. AddSeconds throws ArgumentOutOfRangeException if
        /// the result leaves the DateTime range.
        /// </summary>
        public static DateTime SecondsToDateTime(double second)
        {
            DateTime refDateTime = new DateTime(2000, 01, 01);
            refDateTime = refDateTime.AddSeconds(second);
            return refDateTime;
        }

        /// <summary>
        /// In the pattern, '/' and ':' follow the current culture's separators, and milliseconds
        /// come after a colon, so 3661.25 formats as 2000/01/01 01:01:01:250.
        /// </summary>
        public static String SecondsToDateTimeString(double second)
        {
            //while transferring both the date and time, 
            //WELVANIX sends the time in seconds, thats staring from 01Jan2000
            //To get the date time equivalent, we need a DateTime object first.
            //Convert the Date Time object into a String object, w.r.t the Date Format
            return SecondsToDateTime(second).ToString("yyyy/MM/dd HH:mm:ss:fff");
        }

        /// <summary>
        /// The int widens to double for SecondsToDateTime, and 'ddMMMyy' gives e.g. 01Jan00 for 0
        /// with English month names; the month abbreviation follows the current culture.
        /// </summary>
        public static String SecondsToGridString(int second)
        {
            return SecondsToDateTime(second).ToString("ddMMMyy");
        }
        
        /// <summary>
        /// Inverse of SecondsToDateTime. The cast truncates toward zero, so 1.9 s past the epoch
        /// gives 1 and dates before 2000 give negatives. Int32 holds about 68 years of seconds, so
        /// only dates up to early 2068 fit. The subtraction ignores dateTime.Kind.
        /// </summary>
        public static Int32 DateTimeToSecond(DateTime dateTime)
        {
            DateTime refDateTime = new DateTime(2000, 1, 1,0,0,0,0);
            double result = (dateTime - refDateTime).TotalSeconds;
            return (Int32)result;
        }

        /// <summary>
        /// Same offset rule as SecondsToDateTime, but from 1 Jan of RefYear and formatted as a date
        /// only, e.g. (86400, 1980) gives 02Jan1980. RefYear must be 1 to 9999 or the DateTime
        /// constructor throws.
        /// </summary>
        public static String SecondToDateTimeWithRefYear(double dSecond, int RefYear)
        {
            DateTime refDateTime = new DateTime(RefYear, 01, 01);
            refDateTime = refDateTime.AddSeconds(dSecond);
            return refDateTime.ToString("ddMMMyyyy");
        }

        /// <summary>
        /// Copies a T out of a byte buffer. The array is pinned so its address stays fixed while
        /// PtrToStructure reads from it, and the finally frees the handle even when marshaling
        /// throws. The buffer must start with at least Marshal.SizeOf(T) bytes laid out as T's
        /// marshaling attributes describe, as with the Pack = 1 structs in CtsAdmin.
        /// </summary>
        public static T RawDataToObject<T>(ref byte[] rawData)
        {
            Object obj;
            GCHandle gcHandle = GCHandle.Alloc(rawData, GCHandleType.Pinned);
            try
            {
                IntPtr intPtrHandler = gcHandle.AddrOfPinnedObject();
                obj = Marshal.PtrToStructure(intPtrHandler, typeof(T));

            }
            finally
            {
                gcHandle.Free();
            }


            return (T)obj;

        }

        /// <summary>
        /// Writes the gunzipped content beside the source with its extension swapped, adding the
        /// dot itself: C:\d\book.gz with 'csv' becomes C:\d\book.csv. FileMode.Create overwrites an
        /// existing target, and the nested usings close the output, the gzip stream and the input
        /// in that order.
        /// </summary>
        public static void DecompressFile(string path, string extension)
        {


            //Get the stream of the source file.
            using (var inFile = new FileStream(path, FileMode.Open, FileAccess.Read))
            {

                //Create the decompressed file.
                using (var gzip = new GZipStream(inFile, CompressionMode.Decompress))
                {
                    string targetPath = Path.GetDirectoryName(path) + @"\" + Path.GetFileNameWithoutExtension(path) + "." + extension;
                    using (var outFile = new FileStream(targetPath, FileMode.Create, FileAccess.Write))
                    {
                        byte[] buffer = new byte[4096];
                        int nRead;
                        // Read returns 0 only at the end of the decompressed data, and a shorter
                        // count before that is normal, so only nRead bytes of each 4096-byte chunk
                        // are written.
                        while ((nRead = gzip.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            outFile.Write(buffer, 0, nRead);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same chunked copy as the other overload, but into an explicit DestinationPath, which is
        /// created or overwritten; the source file stays in place.
        /// </summary>
        public static void DecompressFile(string SourcePath, string DestinationPath, bool DeleteZipFile)
        {
            using (var inFile = new FileStream(SourcePath, FileMode.Open, FileAccess.Read))
            {
                //Create the decompressed file.
                using (var gzip = new GZipStream(inFile, CompressionMode.Decompress))
                {
                    using (var outFile = new FileStream(DestinationPath, FileMode.Create, FileAccess.Write))
                    {
                        byte[] buffer = new byte[4096];
                        int nRead;
                        while ((nRead = gzip.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            outFile.Write(buffer, 0, nRead);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gzips path into its own folder under its base name plus extension. Unlike
        /// DecompressFile, the extension is appended with no dot added, so pass '.gz' to get
        /// C:\d\book.gz from C:\d\book.csv. The whole input goes into one buffer sized to the file
        /// length, so memory use grows with file size.
        /// </summary>
        public static void CompressFile(string path, string extension)
        {
            try
            {
                    string targetPath = Path.GetDirectoryName(path);
                    targetPath = targetPath + @"\" + Path.GetFileNameWithoutExtension(path) + extension;

                    using (FileStream outFile = new FileStream(targetPath, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        // leaveOpen is true, so disposing the GZipStream writes the compressed
                        // trailer without closing outFile; the outer using closes it afterwards.
                        using (GZipStream Compress = new GZipStream(outFile, CompressionMode.Compress, true))
                        {
                            using (FileStream inFile = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                            {
                                byte[] buffer = new byte[inFile.Length];

                                inFile.Read(buffer, 0, buffer.Length);
                                Compress.Write(buffer, 0, buffer.Length);
                            }

                        }
                    }
            }
            catch(Exception ex)
            {
                // Failures trigger an assert in debug builds and are passed on to the caller, so
                // no caller goes on as if the output was written.
                Debug.Assert(false, ex.ToString());
                throw;
            }

        }


        /// <summary>
        /// Extracts a zip archive entry by entry with SharpZipLib's forward-only ZipInputStream. It
        /// skips directory entries (empty file name), any entry whose name contains '.ini', and any
        /// entry whose resolved path falls outside outputFolder. The password is set only when one
        /// is given. The archive is deleted only when deleteZipFile is true, after its stream is
        /// closed.
        /// </summary>
        public static void UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile)
        {
            ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(zipPathAndFile));
            if (string.IsNullOrEmpty(password) == false)
            {
                zipInputStream.Password = password;
            }

            ZipEntry zipEntry;
            while ((zipEntry = zipInputStream.GetNextEntry()) != null)
            {
                String directoryName = outputFolder;
                String fileName = Path.GetFileName(zipEntry.Name);

                // Runs for every entry; CreateDirectory does nothing when the folder already
                // exists, and an empty outputFolder leaves paths relative to the current
                // directory.
                if (directoryName != "")
                {
                    Directory.CreateDirectory(directoryName);
                }

                if (fileName != String.Empty)
                {
                    if (zipEntry.Name.IndexOf(".ini") < 0)
                    {
                        // Entry names keep their own subfolders. A space right after a backslash
                        // is dropped from both paths the same way, so the prefix test below
                        // compares like with like.
                        string fullPath = directoryName + "\\" + zipEntry.Name;
                        fullPath = fullPath.Replace("\\ ", "\\");
                        string basePath = Path.GetFullPath((directoryName + "\\").Replace("\\ ", "\\"));
                        // The trailing separator stops a sibling such as C:\out2 from passing the
                        // prefix test for C:\out.
                        if (!basePath.EndsWith("\\"))
                        {
                            basePath += "\\";
                        }
                        fullPath = Path.GetFullPath(fullPath);
                        // GetFullPath resolves '..' and '/' first. Under C:\out, 'sub/a.txt'
                        // becomes C:\out\sub\a.txt and is written, while '..\x.txt' becomes
                        // C:\x.txt and is skipped.
                        if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        string fullDirPath = Path.GetDirectoryName(fullPath);
                        if (!Directory.Exists(fullDirPath)) Directory.CreateDirectory(fullDirPath);
                        FileStream streamWriter = File.Create(fullPath);
                        int size = 2048;
                        byte[] data = new byte[2048];
                        // After GetNextEntry, reads yield only the current entry's data and return
                        // 0 at its end, which ends this loop.
                        while (true)
                        {
                            size = zipInputStream.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                streamWriter.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }
                        streamWriter.Close();
                    }
                }
            }

            zipInputStream.Close();

            if (deleteZipFile)
                File.Delete(zipPathAndFile);
        }
    }

    /// <summary>
    /// Members declared as '= OtherMember' are aliases with the same value; for those, ToString
    /// returns one of the names with no set rule for which.
    /// </summary>
    public class CTSEnums
    {


        /// <summary>
        /// Enum.Parse matches names case-sensitively, also accepts numeric strings and comma-joined
        /// flag names, and throws ArgumentException for an unknown name. For example,
        /// StringToEnum&lt;BuySell&gt;("SELL") gives 2, the same value as Sell.
        /// </summary>
        public static T StringToEnum<T>(string name)
        {
            return (T)Enum.Parse(typeof(T), name);
        }

        #region Enums
        public enum AccountType : Int16
        
        {
            Client = 1,
            Pro = 2,
            Dealer = 3,
            ClientCode = Client,
            PrincipalCode = Pro
        };

        /// <summary>
        /// One bit per application, so sets combine by OR: Client | MAdmin is 20.
        /// </summary>
        [Flags]
        public enum ApplicationEnum : Int32
        {
            Client = 4,
            MAdmin = 16,
            SAdmin = 64,
         
        }

        public enum BookType : Int16
        {
            RL = 1,
            ST = 2,
            SL = 3,
            MIT = 4,
            AucBuyIn = 8,
            AucSellIn = 9,
            AucTradingBuyIn = 10,
            /// <summary>
            /// Takes the next value after 10, which is 11, just below AtMarket = 12.
            /// </summary>
            AucTradingSellIn,
            RegularLotOrder = RL,
            StopLoss = SL,
            AtMarket = 12,
            AcrossTheSpread = 13,
            CoveredOrder = 14,
            Iceberg = 15,
            MarketOrder = 16,
            SpoofOrder = 17
        }

        public enum BuySell : Int16
        {
            Buy = 1,
            Sell = 2,
            BUY = Buy,
            SELL = Sell
        }

        public enum ChangeInitiator : byte
        {
            Exchange = 0,
            Error = 1,
            Manual = 2,
            Unknown = 3
        }

        public enum CoinType : int
        {
            NONE = 0,
            MAYURA = 1,
            BLOSSOM = 2,
            FLORET = 3

        }

        /// <summary>
        /// Each exchange owns one bit, so sets are ORed, e.g. NseFO | NseCM = 3. All is -1, every
        /// bit of the short set, and INDVIX = 16384 is the highest single bit below the sign bit.
        /// </summary>
        [Flags]
        public enum ExchangeId : short
        {
            All = -1,
            None = 0,
            NseFO = 1,
            NseCM = 2,
            NseCD = 4,
            Ncdex = 8,
            Bse = 16,
            Use = 32,
            Mcx = 64,
            McxSx = 128,
            Nsel = 256,
            Icex = 512,
            CME = 1024,
            WELVANIX = 2048,
            NSEFO = NseFO,
            NSE_FO = NseFO,
            NSECM = NseCM,
            NSE = NseCM,
            NSECDS = NseCD,
            NSE_CD = NseCD,
            NCDEX = Ncdex,
            BSE = Bse,
            BSE_CD = Use,
            MCX = Mcx,
            MCXSX = McxSx,
            NMCE = Nsel,
            ICEX = Icex,
            ACE = CME,
            IDXDRV = 4096,
            IDXOPT = 8192,
            INDVIX = 16384
        }
        /// <summary>
        /// Values come from FileTrasnfer: ORDER_BOOK_FILE is 1, TRADE_BOOK_FILE 4, NETPOSITION_FILE
        /// 5, BHAV_COPY_FILE 7 and CONTRACT_FILE 8, and they follow any change there.
        /// </summary>
        public enum FileId : int
        {
            ORDER_BOOK_FILE = FileTrasnfer.Order,
            TRADE_BOOK_FILE = FileTrasnfer.Trade,
            NETPOSITION_FILE = FileTrasnfer.NetPosition,
            BHAV_COPY_FILE = FileTrasnfer.Bhavcopy,
            CONTRACT_FILE = FileTrasnfer.ScriptMaster
        }
        public enum FileTransferStructSize : int
        {
            Chunk = 1024
        }
        public enum FileTransferError : short
        {
            FileNotFound = 107
        }
        public enum FileTrasnfer : int
        {
            Order = 1,
            L2Order = 2,
            L3Order = 3,
            Trade = 4,
            NetPosition = 5,
            OpenPosition = 6,
            Bhavcopy = 7,
            ScriptMaster = 8,
            EndOfDownloadRequest = 9,
        }
        public enum LogOption : int
        {
            ShowAlert = 0,
            ShowAlertDefaultInterval = 1,
            ShowMessageBox = 2,
            None = 3
        }

        /// <summary>
        /// Declaration order is not numeric order (Close 0, Open 1, PreOpen 2, PreopenEnded 3,
        /// PostClose 4, Suspended 5), so value comparisons don't follow the listing.
        /// </summary>
        public enum MarketStatus : Int16
        {
            PreOpen = 2,
            Open = 1,
            PostClose = 4,
            Close = 0,
            ClOSE = Close,
            PreopenEnded = 3,
            Suspended = 5,
            Undefined = -1
        }



        public enum MarketType : Int16
        {
            Normal = 0,
            Auction = 1,
            Special = 2,
            OddLot = 3,
            Spot = 4,
            AuctionBuyIn = 5,
            AuctionSellOut = 6

        }

        public enum MatchingEngine : int
        {

            Refer = 0,  // To be defined by the Engine
            Forward = 1,
            WELVANIXExchange = 2
        }


        public enum OrderEvent : int
        {
            OrderError = 0,
            OrderConfirmation = 1,
            TradeConfirmation = 2,
            StoplossTrigger = 3,
            Freeze = 4
        }


        /// <summary>
        /// One bit per state, so an order can carry several at once, e.g. Submitted | EPending = 5;
        /// test with masks or HasFlag. NEW, OP, PENDING and Pending all equal EPending (4), and
        /// COMPLETED equals Executed (128).
        /// </summary>
        [Flags]
        public enum OrderStatus : Int16
        {
            None = 0,
            Submitted = 1 << 0,  //1  
            MPending = 1 << 1, //2  
            EPending = 1 << 2, //4  
            Freezed = 1 << 3, //8  
            MRejected = 1 << 4, //16  
            ERejected = 1 << 5, //32  
            ECancelled = 1 << 6, //64   
            Executed = 1 << 7, //128  
            PartExecuted = 1 << 8, //256  
            ESOrder = 1 << 9, //512  
            ESTrade = 1 << 10, //1024  
            WELVANIXPending = 1 << 11, //2048  
            CancellRejected = 1 << 12, //4096  
            ModifyRejected = 1 << 13, //8192
            Modify = 1 << 14, //16384
            NEW = EPending,
            OP = EPending,
            PENDING = EPending,
            Pending = EPending,
            COMPLETED = Executed
        }

        public enum ParameterSettings : int
        {
            GeneralReference = 1,
            MemberWiseReference,
            CtclWiseReference,
            ClientWiseReference
        }

        public enum Quantity : int
        {
            LOTS = 0,
            WEIGHTS
        }

        public enum RMSSettingInfo : int
        {
            ClientWise = 1,
            CtclWise = 2,
            ContractWiseLimited = 3,
            ContractWiseUnlimited = 4,
            Unlimited = 5,
            Limited = 6
        }

        /// <summary>
        /// Executed and PartExecuted use the same bits as in OrderStatus (128 and 256), so these
        /// states line up numerically across the two enums.
        /// </summary>
        [Flags]
        public enum TradeStatus : int
        {
            None = 0,
            Executed = 1 << 7, //128  
            PartExecuted = 1 << 8//256 
        }

        public enum TradingSession : int
        {
            StartofDayLogon = 0,
            OpeningOrderEntry = 1,
            OpeningOrderConfirmation = 2,
            Continuous = 3,
            Closing = 4,
            PostClosing = 5,
            EndofDay = 6,
            MemberQuery = 7,
            StartofAuction = 41,
            OfferEntry = 42,
            AuctionMatching = 43,
            ReportDownload = 44,
            EndofAuction = 45,

        }

        public enum Trend : Int16
        {
            Downward = -1,
            NoChange = 0,
            Upward = 1
        }

        /// <summary>
        /// Not a Flags enum: SL = 40 is 0x28, which shares the 0x08 bit with Day, so compare with
        /// equality rather than masks.
        /// </summary>
        public enum Validity : byte
        {
            SL = 40,
            Day = 0x08,
            IOC = 0x02,
            GTD = 0x10,
            GoodTillDay = Day,
            Immediate = IOC
        }

        /// <summary>
        /// Login and account codes sit in the 100s, apart from ExchValidationErrorCode's 400s. Both
        /// declare InvalidMessage, with values 100 and 400.
        /// </summary>
        public enum ValidationErrorCode : short
        {
            NoError = 0,
            InvalidMessage = 100,
            InvalidLogin = 101,
            ForceToChangePassword = 102,
            SimultaneousLogin = 103,
            invalidStatus = 104,
            ClientInfoMismatch = 105,
            IPMismatch = 106,
            PasswordMissMatch = 108,
            ClientVersionMismatch = 109,
            ChangePasswordError = 113,
            ChangePasswordSuccess = 115,
            PasswordMismatch = 116
        }

        public enum ExchValidationErrorCode : short
        {
            InvalidMessage = 400,
            MarketClosed = 401,
            OrderQtyLsThnZero = 402,
            InvalidUniqueId = 403,
            CtclIdNotAssign = 404,
            MemberIdNotAssign = 405,
            InvalidLoginId = 406,
            InvalidLocateId = 407,
            InvalidBookType = 408,
            InvalidOrderType = 409,
            BuyOrSellNotAssign = 410,
            LocateIdNotRegitered = 411,
            PriceGrtThnHighPrice = 412,
            PriceLsThnLowPrice = 413,
            InvalidExpiryDate = 414,
            InvalidSymbol = 415,
            InvalidInstrumnetName = 416,
            InValidScriptCode = 417,
            OrderNotPresent = 419,
            InvalidQtyForMod = 420,
            OrderQtyExceeded = 421,
            OrderValueExceeded = 422,
            BuyTurnOverExceeded = 423,
            SellTurnOverExceeded = 424,
            TotalTurnOverExceeded = 425,
            UtilizeExpExceeded = 427,
            UtilizeMarginExceeded = 428,
            GrossLimitExceeded = 429,
            MTMLimitExceeded = 430,
            RMSNotSet = 431,
            TradingNotAllowed = 450
        }

        #endregion

    }
}
