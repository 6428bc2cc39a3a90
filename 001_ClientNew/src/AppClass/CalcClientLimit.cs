/*
 * Recomputes traded and pending figures in the shared AppGlobal.dctClientLimit dictionary from the
 * client's net position and order book tables, then shows them on the main form or in the margin
 * watch window. Key -1 holds a single aggregate entry whose totals are summed over all net
 * position rows. Any other key holds one token's figures, copied from that token's net position
 * row and its pending orders. CalculateM2MGain copies a token's M2M gain into the aggregate entry
 * if one exists, or else into the token's own entry, then asks an open margin watch window to
 * reload.
 */
using System;
using System.Linq;
using System.Data;

namespace Client_New.AppClass
{
   public static class CalcClientLimit
    {
       internal static void CalculateParameter(int tokenNo)
       {
            // A dictionary holding only the -1 entry means the account is tracked as one aggregate
            // limit, so every token's trades and pending orders go into that entry.
            if (AppGlobal.dctClientLimit.Count == 1 && AppGlobal.dctClientLimit.ContainsKey(-1))
            {
                // Totals are zeroed only when the table has rows, so an empty net position table
                // leaves the previous totals as they were.
                if (AppGlobal.CTSClient.DtNetPosition.Rows.Count > 0)
                {
                    AppGlobal.dctClientLimit[-1].BuyTurnOver = 0;
                    AppGlobal.dctClientLimit[-1].SellTurnOver = 0;
                    AppGlobal.dctClientLimit[-1].BuyTradedQuantity = 0;
                    AppGlobal.dctClientLimit[-1].SellTradedQuantity = 0;
                    // Sums across every row; for example, rows with BuyAmount 1000 and 2500 give
                    // BuyTurnOver 3500.
                    for (int a = 0; a < AppGlobal.CTSClient.DtNetPosition.Rows.Count; a++)
                    {
                        AppGlobal.dctClientLimit[-1].BuyTurnOver += Convert.ToDecimal(AppGlobal.CTSClient.DtNetPosition.Rows[a]["BuyAmount"]);
                        AppGlobal.dctClientLimit[-1].SellTurnOver += Convert.ToDecimal(AppGlobal.CTSClient.DtNetPosition.Rows[a]["SellAmount"]);
                        AppGlobal.dctClientLimit[-1].BuyTradedQuantity += Convert.ToInt32(AppGlobal.CTSClient.DtNetPosition.Rows[a]["BuyQuantity"]);
                        AppGlobal.dctClientLimit[-1].SellTradedQuantity += Convert.ToInt32(AppGlobal.CTSClient.DtNetPosition.Rows[a]["SellQuantity"]);
                    }
                }
                // As with the net position, pending quantities are reset only when the order book
                // has rows.
                if (AppGlobal.CTSClient.DtOrderBook.Rows.Count > 0)
                {
                    AppGlobal.dctClientLimit[-1].BuyPendingQuantity = 0;
                    AppGlobal.dctClientLimit[-1].SellPendingQuantity = 0;
                    // The filter compares OrderStatus with the numeric value of SpotPending, so
                    // only orders with that status count toward pending quantity.
                    DataRow[] drPendingQty = AppGlobal.CTSClient.DtOrderBook.Select("OrderStatus='" + (short)Enumerations.OrderStatus.SpotPending + "'");
                    foreach (DataRow dr in drPendingQty)
                    {
                        // Any side value other than Buy is counted as a sell.
                        if (Convert.ToInt32(dr["BuyorSell"]) == (int)Enumerations.BuyorSell.Buy) 
                            AppGlobal.dctClientLimit[-1].BuyPendingQuantity += Convert.ToInt32(dr["QtyRemaining"]);
                        else AppGlobal.dctClientLimit[-1].SellPendingQuantity += Convert.ToInt32(dr["QtyRemaining"]);

                    }
                }
                // Shows the aggregate entry's stored values as plain text; margin and gross-limit
                // figures are read from the entry, not computed here.
                AppGlobal.frmMain.tlsDeposit.Text = Convert.ToString(AppGlobal.dctClientLimit[-1].Deposit);
                AppGlobal.frmMain.tlsPercentage.Text = Convert.ToString(AppGlobal.dctClientLimit[-1].Percentage);
                AppGlobal.frmMain.tlsRemainingMargine.Text = Convert.ToString(AppGlobal.dctClientLimit[-1].RemainingMargin);
                AppGlobal.frmMain.tlsTotalMargine.Text = Convert.ToString(AppGlobal.dctClientLimit[-1].TotalMargine);
                AppGlobal.frmMain.tlsUtilizedMargine.Text = Convert.ToString(AppGlobal.dctClientLimit[-1].UtilizeMargin);
                AppGlobal.frmMain.tlsMarginPerLot.Text = Convert.ToString(AppGlobal.dctClientLimit[-1].MarginPerLot);
                AppGlobal.frmMain.lblGrossLimit.Text = Convert.ToString(AppGlobal.dctClientLimit[-1].GrossLimitQuantity);
                AppGlobal.frmMain.lblUsedGross.Text = Convert.ToString(AppGlobal.dctClientLimit[-1].UsedGrossLimit);
                AppGlobal.frmMain.lblRemGrossLimit.Text = Convert.ToString(AppGlobal.dctClientLimit[-1].RemainingGrossLimit);
            }
            else
            {
                // Per-token path: it needs a real token that has its own entry in the dictionary.
                if (tokenNo != -1 && AppGlobal.dctClientLimit.ContainsKey(tokenNo))
                {
                    // The token is matched as a quoted string and only the first matching row is
                    // used; its values replace the entry's figures rather than adding to them, and
                    // with no match the entry keeps its old values.
                    DataRow[] dr = AppGlobal.CTSClient.DtNetPosition.Select("TokenNo =  '" + tokenNo + "' ");
                    if(dr.Length > 0)
                    {
                        AppGlobal.dctClientLimit[tokenNo].BuyTurnOver = Convert.ToDecimal(dr[0]["BuyAmount"]);
                        AppGlobal.dctClientLimit[tokenNo].SellTurnOver = Convert.ToDecimal(dr[0]["SellAmount"]);
                        AppGlobal.dctClientLimit[tokenNo].BuyTradedQuantity = Convert.ToInt32(dr[0]["BuyQuantity"]);
                        AppGlobal.dctClientLimit[tokenNo].SellTradedQuantity = Convert.ToInt32(dr[0]["SellQuantity"]);
                        // In this path the token's M2M gain is refreshed along with its turnover;
                        // the aggregate path sets M2MGain only through CalculateM2MGain.
                        AppGlobal.dctClientLimit[tokenNo].M2MGain = Convert.ToDecimal(dr[0]["M2MGain"]);
                    }
                    if (AppGlobal.CTSClient.DtOrderBook.Rows.Count > 0)
                    {
                        AppGlobal.dctClientLimit[tokenNo].BuyPendingQuantity = 0;
                        AppGlobal.dctClientLimit[tokenNo].SellPendingQuantity = 0;
                        // Status and token are filtered together, so only this token's pending
                        // orders are summed.
                        DataRow[] drPendingQty = AppGlobal.CTSClient.DtOrderBook.Select("OrderStatus='" + (short)Enumerations.OrderStatus.SpotPending + "' AND TokenNo='"+ tokenNo + "'");
                        foreach (DataRow drQty in drPendingQty)
                        {
                            if (Convert.ToInt32(drQty["BuyorSell"]) == (int)Enumerations.BuyorSell.Buy) AppGlobal.dctClientLimit[tokenNo].BuyPendingQuantity += Convert.ToInt32(drQty["QtyRemaining"]);
                            else AppGlobal.dctClientLimit[tokenNo].SellPendingQuantity += Convert.ToInt32(drQty["QtyRemaining"]);

                        }
                    }                    
                    // The reference is null while the window is closed, because its FormClosing
                    // handler clears it, so the grid is refreshed only when the window is open.
                    if (AppGlobal.frmMargineWatch != null)
                    {
                        AppGlobal.frmMargineWatch.RetriveData();
                    }
                }
                else
                {
                    // Token -1 when the dictionary also holds other entries: the aggregate totals
                    // are rebuilt from all rows, but pending quantities are not recalculated here.
                    if (tokenNo == -1)
                    {
                       // Chained assignment zeroes both fields in one statement.
                       AppGlobal.dctClientLimit[-1].BuyTurnOver = AppGlobal.dctClientLimit[-1].SellTurnOver = 0;
                       AppGlobal.dctClientLimit[-1].BuyTradedQuantity = AppGlobal.dctClientLimit[-1].SellTradedQuantity = 0;
                       for (int a = 0; a < AppGlobal.CTSClient.DtNetPosition.Rows.Count; a++)
                        {
                            // tokenNo is -1 here, so these lines add to the same aggregate entry
                            // that was just zeroed.
                            AppGlobal.dctClientLimit[tokenNo].BuyTurnOver += Convert.ToDecimal(AppGlobal.CTSClient.DtNetPosition.Rows[a]["BuyAmount"]);
                            AppGlobal.dctClientLimit[tokenNo].SellTurnOver += Convert.ToDecimal(AppGlobal.CTSClient.DtNetPosition.Rows[a]["SellAmount"]);
                            AppGlobal.dctClientLimit[tokenNo].BuyTradedQuantity += Convert.ToInt32(AppGlobal.CTSClient.DtNetPosition.Rows[a]["BuyQuantity"]);
                            AppGlobal.dctClientLimit[tokenNo].SellTradedQuantity += Convert.ToInt32(AppGlobal.CTSClient.DtNetPosition.Rows[a]["SellQuantity"]);
                        }
                        AppGlobal.frmMain.tlsDeposit.Text = Convert.ToString(AppGlobal.dctClientLimit[-1].Deposit);
                        AppGlobal.frmMain.tlsPercentage.Text = Convert.ToString(AppGlobal.dctClientLimit[-1].Percentage);
                        AppGlobal.frmMain.tlsRemainingMargine.Text = Convert.ToString(AppGlobal.dctClientLimit[-1].RemainingMargin);
                        AppGlobal.frmMain.tlsTotalMargine.Text = Convert.ToString(AppGlobal.dctClientLimit[-1].TotalMargine);
                        AppGlobal.frmMain.tlsUtilizedMargine.Text = Convert.ToString(AppGlobal.dctClientLimit[-1].UtilizeMargin);
                        AppGlobal.frmMain.lblGrossLimit.Text = Convert.ToString(AppGlobal.dctClientLimit[-1].GrossLimitQuantity);
                        AppGlobal.frmMain.lblUsedGross.Text = Convert.ToString(AppGlobal.dctClientLimit[-1].UsedGrossLimit);
                        AppGlobal.frmMain.lblRemGrossLimit.Text = Convert.ToString(AppGlobal.dctClientLimit[-1].RemainingGrossLimit);
                    }

                }
            }
       }
       /// <summary>
       /// Reads the M2M gain from the token's net position row, using the first row that matches
       /// the token.
       /// </summary>
       internal static void CalculateM2MGain(int tokenNo)
       {
           {
               DataRow[] dr = AppGlobal.CTSClient.DtNetPosition.Select("TokenNo =  '" + tokenNo + "' ");
               if (dr.Length > 0)
               {
                   // With an aggregate entry, each call replaces its M2MGain with this token's
                   // value instead of adding it; for example, token A at 200 and then token B at
                   // -50 leave -50.
                   if (AppGlobal.dctClientLimit.ContainsKey(-1))
                   {
                       AppGlobal.dctClientLimit[-1].M2MGain = Convert.ToDecimal(dr[0]["M2MGain"]);
                   }
                   else
                   {
                       AppGlobal.dctClientLimit[tokenNo].M2MGain = Convert.ToDecimal(dr[0]["M2MGain"]);
                   }

               }
               // The watch window is refreshed even when no row matched the token.
               if (AppGlobal.frmMargineWatch != null)
               {
                   AppGlobal.frmMargineWatch.RetriveData();
               }
           }
       }
    }
}
