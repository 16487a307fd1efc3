/*
 * Writes deal rows to a comma-separated text file whose columns depend on a type code. Type 1
 * writes the single-leg layout with fourteen columns. Type 3 writes the swap layout with eighteen
 * columns, adding the far-leg direction, price, tenor and value date. Every field passes through
 * AppendCSVFields, and the volume is first reformatted by AmountConverterHandler.ParseAmount. Any
 * exception is logged and reported as false; otherwise the method returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GalvaTix.DalveVel.Infrastructure.Log;
using System.Collections.ObjectModel;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using System.Windows.Controls;
using GalvaTix.DalveVel.DataManagers.Trade;
using System.IO;
namespace GalvaTix.DalveVel.DataManagers.Trade.Handler
{
    public class ExportExcelHandler
    {
        public static bool ExportExcel(string FileName, ObservableCollection<DealItem> OrderList, int type)
        {
            try
            {
                // The StreamWriter creates or overwrites FileName. With a type other than 1 or 3,
                // nothing is written and the result is still true.
                using (StreamWriter ws = new StreamWriter(FileName))
                {
                    if (type == 1)
                    {
                        // The header order must match the fourteen AppendCSVFields calls below,
                        // because columns are placed by position only.
                        ws.WriteLine("单号,成交类型,币种对,交易币种,买卖方向,交易金额,起息日,交易日,期限,询价机构,询价交易员ID,询价申请时间,价格,补录状态");                     
                        foreach (DealItem order in OrderList)
                        {                                                   
                            DealItem item = order;
                            StringBuilder strBuilder = new StringBuilder();
                            strBuilder = AppendCSVFields(strBuilder, item.TradeId);
                            strBuilder = AppendCSVFields(strBuilder, item.TrdMode);
                            strBuilder = AppendCSVFields(strBuilder, item.CcyPair);
                            strBuilder = AppendCSVFields(strBuilder, item.DealCurrency);
                            strBuilder = AppendCSVFields(strBuilder, item.TradeDirection);
                            // ParseAmount throws on a null or non-numeric volume. That aborts the
                            // export with false, while the header and earlier rows stay in the
                            // file once the writer is disposed.
                            strBuilder = AppendCSVFields(strBuilder, AmountConverterHandler.ParseAmount(item.Volumn));
                            strBuilder = AppendCSVFields(strBuilder, item.ValueDate);
                            strBuilder = AppendCSVFields(strBuilder, item.TradeDate);
                            strBuilder = AppendCSVFields(strBuilder, item.Tenor);
                            strBuilder = AppendCSVFields(strBuilder, item.Branch);
                            strBuilder = AppendCSVFields(strBuilder, item.UserId);
                            strBuilder = AppendCSVFields(strBuilder, item.RfqTime);
                            strBuilder = AppendCSVFields(strBuilder, item.Price);
                            strBuilder = AppendCSVFields(strBuilder, item.RecordStatus);
                            // Drops the comma left by the last field, so a row built as "A\t,B\t,"
                            // becomes "A\t,B\t".
                            strBuilder.Remove(strBuilder.Length - 1, 1);
                            ws.WriteLine(strBuilder.ToString());
                        }
                        
                    }//掉期
                    if (type == 3)
                    {
                        // The swap header has eighteen columns. Near-leg values come from the base
                        // fields and far-leg values from the fields ending in 2, in the same order
                        // as the appends below.
                        ws.WriteLine("单号,成交类型,币种对,交易币种,近端买卖方向,交易金额,交易日,近端价格,近端期限,近端起息日,远端买卖方向,远端价格,远端期限,远端起息日,询价机构,询价交易员ID,询价申请时间,同意价格时间");
                        foreach (DealItem order in OrderList)
                        {
                            DealItem item = order;
                            StringBuilder strBuilder = new StringBuilder();
                            strBuilder = AppendCSVFields(strBuilder, item.TradeId);
                            strBuilder = AppendCSVFields(strBuilder, item.TrdMode);
                            strBuilder = AppendCSVFields(strBuilder, item.CcyPair);
                            strBuilder = AppendCSVFields(strBuilder, item.DealCurrency);
                            strBuilder = AppendCSVFields(strBuilder, item.TradeDirection);
                            strBuilder = AppendCSVFields(strBuilder, AmountConverterHandler.ParseAmount(item.Volumn));
                            strBuilder = AppendCSVFields(strBuilder, item.TradeDate);
                            strBuilder = AppendCSVFields(strBuilder, item.Price);
                            strBuilder = AppendCSVFields(strBuilder, item.Tenor);
                            strBuilder = AppendCSVFields(strBuilder, item.ValueDate);
                            strBuilder = AppendCSVFields(strBuilder, item.TradeDirection2);
                            strBuilder = AppendCSVFields(strBuilder, item.Price2);
                            strBuilder = AppendCSVFields(strBuilder, item.Tenor2);
                            strBuilder = AppendCSVFields(strBuilder, item.ValueDate2);
                            strBuilder = AppendCSVFields(strBuilder, item.Branch);
                            strBuilder = AppendCSVFields(strBuilder, item.UserId);
                            strBuilder = AppendCSVFields(strBuilder, item.RfqTime);
                            strBuilder = AppendCSVFields(strBuilder, item.DealTime);
                            strBuilder.Remove(strBuilder.Length - 1, 1);
                            ws.WriteLine(strBuilder.ToString());
                        }                      
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                // Only the message and exception are logged, and the caller sees just false.
                LogHelper.GetExceptionLogger().Error(e.Message, e);
                return false;
            }
        }
        /// <summary>
        /// Appends one field plus its separator and returns the same builder. Commas inside the
        /// value are removed so they cannot split the column, surrounding whitespace is trimmed,
        /// and a tab precedes the comma. A null field adds only the comma, which leaves an empty
        /// column. For example, " 1,000.00 " becomes "1000.00\t,".
        /// </summary>
        private static StringBuilder AppendCSVFields(StringBuilder argSource, string argFields)
        {
            if (argFields != null)
            {
                return argSource.Append(argFields.Replace(",", "").Trim()).Append("\t").Append(",");
            }
            else
            {
                return argSource.Append(",");
            }
        }
    }
}
