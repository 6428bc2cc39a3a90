/*
 * Holds one market watch row, made of instrument and contract details plus runtime price and
 * quantity figures, and loads or saves an array of rows as an XML file named MktWatchStruct.MAS in
 * the executable's directory. ReadXmlProfile deserializes the file into
 * AppGlobal.MarketWatchStruct and also returns it, so the global and the return value are the same
 * array. WriteXmlProfile serializes a given array back to that file. Only fields without XmlIgnore
 * survive a save and load; the others come back at their initial values.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace Client_New.AppClass
{
    public class MarketWatchStructure
    {

        #region Script Variables

        /// <summary>
        /// ScriptID Related Informations.
        /// </summary>
        public int ScriptId;
        /// <summary>
        /// Exchange through PriceDivisor carry no XmlIgnore, so they are written to and restored
        /// from the file.
        /// </summary>
        public string Exchange;
        public DateTime ExpiryDate;
        public string Series;
        public int StrikePrice;
        public decimal Multiplier;
        public int PriceDivisor;

        /// <summary>
        /// Trade Statistics.
        /// </summary>
        [XmlIgnore]
        public decimal TradeHigh;
        [XmlIgnore]
        public decimal TradeLow;
        /// <summary>
        /// Unlike TradeHigh and TradeLow above, AvgTradePrice, OpenPrice, ClosePrice and
        /// LastTradeTime are not ignored, so their last values are saved and reloaded.
        /// </summary>
        public decimal AvgTradePrice;
        public decimal OpenPrice;
        public decimal ClosePrice;
        public DateTime LastTradeTime;
        #endregion

        #region Non-Static (Instance) Variables

        /// <summary>
        /// Service Instrument Related Information
        /// </summary>
        public string InstrumentName = string.Empty;
        /// <summary>
        /// These persisted fields have initializers, so an entry whose XML lacks one of these
        /// elements keeps an empty string or zero rather than null.
        /// </summary>
        public string Symbol = "";
        public int TokenNo = 0;
        public string SecurityDescription = "";
        public int LotSize = 0;
        /// <summary>
        /// Contract Informations.
        /// </summary>
        public string TradingUnit = "";
        public string PriceUnit = "";
        public decimal PriceNumerator = 0;
        public decimal PriceDenominator = 0;
        public decimal GeneralNumerator = 0;
        public decimal GeneralDenominator = 0;
        public decimal TickSize = 0;
        public decimal HighPrice = 0;
        public decimal LowPrice = 0;
        // Packet Sent From Host.
        [XmlIgnore]
        public ClientInterface.ZALVIVEL.CTSBcastPackets.BestFive[] BuyBestFive;
        [XmlIgnore]
        public ClientInterface.ZALVIVEL.CTSBcastPackets.BestFive[] SellBestFive;

        /// <summary>
        /// Trade Informations.
        /// </summary>
        [XmlIgnore]
        public int BuyQty = 0;
        /// <summary>
        /// Like the two BestFive arrays above, this and every field below through Change is
        /// XmlIgnore, so after ReadXmlProfile each holds its initializer (zero, or "0" for Change)
        /// and the arrays are null.
        /// </summary>
        [XmlIgnore]
        public decimal BuyPrice = 0;
        [XmlIgnore]
        public int OldBQty = 0;


        [XmlIgnore]
        public decimal SellPrice = 0;
        [XmlIgnore]
        public int SellQty = 0;
        [XmlIgnore]
        public int OldSQty = 0;
        [XmlIgnore]
        public int TradedQty = 0;
        [XmlIgnore]
        public decimal DprHigh = 0;
        [XmlIgnore]
        public decimal OldHigh = 0;
        [XmlIgnore]
        public decimal DprLow = 0;
        [XmlIgnore]
        public decimal OldLow = 0;
        [XmlIgnore]
        public decimal OldBuyPrice = 0;
        [XmlIgnore]
        public decimal OldSellPrice = 0;
        [XmlIgnore]
        public decimal LTP = 0;
        [XmlIgnore]
        public decimal OldLTP = 0;
        [XmlIgnore]
        public int LTQ = 0;
        [XmlIgnore]
        public string Change="0";
        #endregion

        /// <summary>
        /// Three outcomes: with a file of two entries it returns an array of length 2; with no
        /// file, an empty array; if opening or deserializing throws, null. The global is set to the
        /// same result each time.
        /// </summary>
        public static MarketWatchStructure[] ReadXmlProfile()
        {

            // Cleared first so a failed read leaves null in the global instead of the previously
            // loaded array.
            AppGlobal.MarketWatchStruct = null;
            try
            {

                //If Market Watch File Exists Then 
                if (System.IO.File.Exists(Application.StartupPath + "\\MktWatchStruct.MAS"))
                {

                    //Read Data From Xml File To Market Watch Structure
                    FileStream fs = new FileStream(Application.StartupPath + "\\MktWatchStruct.MAS", FileMode.Open);

                    try
                    {
                        //Read MktStructure Info From Xml File To  AppGlobal.MarketWatchStruct
                        XmlSerializer s = new XmlSerializer(typeof(MarketWatchStructure[]));
                        // Deserialization reads and replaces every row; nothing from the earlier
                        // global array is merged in.
                        AppGlobal.MarketWatchStruct = (MarketWatchStructure[])s.Deserialize(fs);
                        fs.Close();
                        return AppGlobal.MarketWatchStruct;

                    }
                    catch (Exception ex1)
                    {
                        // Closing here releases the file so WriteXmlProfile can overwrite it
                        // later.
                        fs.Close();
                        LogWriter.WriteErrorLog("Reading Saved file  : " + ex1.ToString());
                        LogWriter.WriteErrorLog(ex1.Message + Environment.NewLine + "Source :" + ex1.Source + "     " + ex1.TargetSite + Environment.NewLine + "     " + ex1.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
                        return AppGlobal.MarketWatchStruct;

                    }
                }
                else
                {
                    // An empty array, not null, marks the missing-file case so callers can tell it
                    // apart from a failed read.
                    AppGlobal.MarketWatchStruct = new MarketWatchStructure[0];
                }
            }
            catch (Exception ex)
            {
                // Reached when the FileStream itself cannot be opened, in which case the global is
                // still null from the reset above.
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }

            return AppGlobal.MarketWatchStruct;
        }

        /// <summary>
        /// Unlike LogInSetting, which writes under Data, this writes straight into the executable's
        /// directory and replaces the whole file with the given array.
        /// </summary>
        public static void WriteXmlProfile(ref MarketWatchStructure[] marketWatch)
        {
            try
            {
                XmlSerializer oXmlSerialize = new XmlSerializer(typeof(MarketWatchStructure[]));
                // The using block closes the writer even if Serialize throws, so the file handle
                // is always released.
                using (StreamWriter oWrite = new StreamWriter(Application.StartupPath + "\\MktWatchStruct.MAS"))
                    oXmlSerialize.Serialize(oWrite, marketWatch);

            }
            catch (Exception ex)
            {
                // Failures are logged twice, once as the full exception text and once in the
                // shared separator format, and are not rethrown.
                LogWriter.WriteErrorLog(ex.ToString());
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
    
        }



    }
}
