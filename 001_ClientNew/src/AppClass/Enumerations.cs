using ClientInterface.CTSCommon;

namespace Client_New.AppClass
{
    /// <summary>
    /// Download kinds shown by the progress window, numbered as the files' DataType.
    /// </summary>
    public enum DATALOGTYPE : byte
    {
        DLT_ORDER = CTSEnums.FileId.ORDER_BOOK_FILE,
        DLT_TRADE = CTSEnums.FileId.TRADE_BOOK_FILE,
        DLT_NETPOSITION = CTSEnums.FileId.NETPOSITION_FILE,
        DLT_MINUSDEPOSIT = 6,
        DLT_CONTRACT = CTSEnums.FileId.CONTRACT_FILE
    }

    /// <summary>
    /// What a parameter or client-limit packet does to the kept entry.
    /// </summary>
    public enum OperationType : byte
    {
        Add = 0,
        Update = 1,
        Delete = 2
    }

    public class Enumerations
    {
        public enum OrderStatus : short
        {
            SpotPending = CTSEnums.OrderStatus.PENDING
        }

        public enum BuyorSell
        {
            Buy = CTSEnums.BuySell.Buy
        }
    }
}
