/*
 * Sends an over-limit quote authorization for one commodity RFQ, identified by the trade id and
 * owning screen taken from the constructor args. Auth builds the request, registers its request id
 * with TradeDataManager, sends it through the screen's quote data source, then disables
 * authorization on the matching RFQ item.
 */
using System;
using System.Linq;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade
{
    /// <summary>
    /// 大宗商品询价超限报价授权(FMTS_AUTIN → FMTS_AUTOU，回复由商品远期/掉期界面的GetAuthReturn处理)
    /// </summary>
    public class ComExcessQuoteAuthViewModel : ExcessQuoteAuthViewModelBase
    {
        /// <summary>
        /// The owning trading screen. It supplies the product id, the quote data source and the RFQ
        /// collection.
        /// </summary>
        private TradeViewModelBase tradeViewModel;

        public ComExcessQuoteAuthViewModel(TradeViewModelArgs args) : base()
        {
            this.tradeViewModel = args.TradeViewModel;
            this.TradeId = args.TradeId;
        }

        /// <summary>
        /// 生成授权请求
        /// </summary>
        public FMTS_AUTIN GenAUTIN(string reqId)
        {
            // The password goes out as an MD5 hash. REQTIME is local time in the current culture's
            // default format.
            return new FMTS_AUTIN()
            {
                PUBLIC = new FMTS_AUTIN_PUBLIC()
                {
                    REQID = reqId,
                    PRODID = tradeViewModel.Product,
                    TRADEID = TradeId,
                    AUTHUSER = UserName,
                    AUTHPASSWORD = CryptographyHandler.MD5Password(Password),
                    REQTIME = DateTime.Now.ToString()
                }
            };
        }

        /// <summary>
        /// 授权
        /// </summary>
        public override void Auth(object param)
        {
            // Each call gets a fresh request id, so repeated clicks send separate requests.
            FMTS_AUTIN request = GenAUTIN(ReqIDGen.GenReqID());
            // The reply is routed back by its REQID (TradeDataManager.dealFmtsAutou).
            TradeDataManager tradeDataManager = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            // The id is registered before sending, so a reply that arrives at once can already be
            // matched to this screen.
            tradeDataManager.SaveReqID(request.PUBLIC.REQID, tradeViewModel);
            tradeViewModel.QuoteDs.SendAuthRequest(request);

            // The first RFQ item with the same trade id is used. If none exists, nothing is
            // disabled.
            ComRfqItemBase item = tradeViewModel.ComRfqItemCollection.Where(i => i.TradeID == TradeId).FirstOrDefault();
            if (item.NotNull() && item.ComRfqViewModel.NotNull())
            {
                item.ComRfqViewModel.IsAuthEnable = false;
            }
        }
    }
}
