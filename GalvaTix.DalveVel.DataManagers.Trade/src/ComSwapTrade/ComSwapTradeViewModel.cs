/*
 * Parent view model that opens RFQ windows and handles the replies that complete them. RfqBindData
 * builds a ComSwapRfqViewModel from this object's target and product lists, product and data
 * service, makes it the window's DataContext and captures the resource dictionary used for tip
 * titles. GetRfqOrderRetrun matches a reply to a pending row whose ClientID equals the reply's
 * REQID. It removes that row and stops its timer, then shows and logs either the error or a
 * summary of the dealt trade.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using System.Windows;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.DataManagers.Trade;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;

namespace GalvaTix.DalveVel.DataManagers.Trade.ComSwapTrade
{
    /// <summary>
    /// 大宗掉期ViewModel
    /// </summary>
    public class ComSwapTradeViewModel : ComTradeViewModelBase, IComTradeViewModel
    {
        /// <summary>
        /// 绑定数据
        /// </summary>
        public override void RfqBindData(Window window)
        {
            // The new view model gets this object as its parent, and it shares this object's
            // TargetList and TotalProductList instances.
            ComSwapRfqViewModel viewModel = new ComSwapRfqViewModel(TargetList,
                TotalProductList, Product, QuoteDs, this);
            window.DataContext = viewModel;
            viewModel.RfqWindow = window;
            // The tips of this RFQ's replies read the language dictionary in force now.
            dic = Application.Current.Resources.MergedDictionaries[0];
        }

        /// <summary>
        /// 大宗掉期询价返回
        /// </summary>
        public override void GetRfqOrderRetrun(FMTS_CODOU msg)
        {
            var pName = ProdConverterHandler.GetProductName(Product);
            // The first row whose ClientID equals the reply's REQID is used. When no row matches,
            // the result is null and the reply is ignored.
            var comRfqItem = ComRfqItemCollection.Where(item => item.ClientID == msg.REQID).FirstOrDefault();
            if (comRfqItem.NotNull())
            {
                // The item is removed and its price countdown stopped before the outcome is
                // checked, so success and failure both drop it.
                ComRfqItemCollection.Remove(comRfqItem);
                comRfqItem.ComRfqViewModel.TerminateTimer();
                // A TS of "1" means success. Any other value, null included, is reported as a
                // failure using the reply's ERRCODE and ERRMSG.
                if (msg.TS != "1")
                {
                    service.RealData.Show(dic["Tip"].ToString(), pName + "询价单号" + msg.REQID +
            "获取成交明细异常：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG);
                    LogHelper.GetSystemLogger().Info(pName + "询价单号" + msg.REQID +
                        "交易失败：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG);
                }
                else
                {
                    // The summary is built from the values stored on the row, not from the reply.
                    // Only ClientID comes from the matching step.
                    string tipMsg = string.Format(pName + "询价单号{0}：" +
                "产品名称{1},商品类型{2},商品名称{3},期限{4},交易方向{5},交易数量（手）{6},交易数量{7}," +
                "成交价格{8},报价单位{9},结算币种{10},该笔询价已成交", comRfqItem.ClientID, comRfqItem.ProdCode,
                comRfqItem.ComType, comRfqItem.ComCode, comRfqItem.Tenor, comRfqItem.TradeDirection, comRfqItem.TradeNum,
                comRfqItem.DealtAmt, comRfqItem.Price, comRfqItem.QuoteUnit, comRfqItem.SetCCY);
                   
                    service.RealData.Show(dic["Tip"].ToString(), tipMsg);
                    LogHelper.GetSystemLogger().Info(tipMsg);
                }
            }
        }
    }
}
