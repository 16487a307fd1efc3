/*
 * Handles authorization or rejection of one trade's quote. It finds the trade's FxFrqViewModel
 * through TradeDataManager by TradeId. Auth sends an authorization request with the entered user
 * name and password through the owning trade view model's quote data service, or shows a timeout
 * tip. Reject hands the work to the quote's own reject command.
 */
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.PlugInFramework.Core;
using System;
using System.Linq;
using System.Windows;
namespace GalvaTix.DalveVel.DataManagers.Trade.ViewModels
{
    public class ExcessQuoteAuthViewModel : ExcessQuoteAuthViewModelBase
    {
        private TradeViewModelBase tradeViewModel;


        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="args"></param>
        public ExcessQuoteAuthViewModel(TradeViewModelArgs args):base()
        {
            // The trade view model is kept for its QuoteDs, which Auth sends the request through.
            this.tradeViewModel = args.TradeViewModel; 
            this.TradeId = args.TradeId;
        }



        /// <summary>
        /// 授权按钮方法
        /// </summary>
        /// <param name="param"></param>
        public override void Auth(object param)
        {
            TradeDataManager tradeDataMng = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            FxFrqViewModel temp = tradeDataMng.TradeidTofxFrqViewModel[TradeId];
            // PriceTimeout is parsed as an integer, and only a value above 0 lets the request go
            // out, so 0 or a negative value is treated as timed out.
            if (temp.NotNull() && Int32.Parse(temp.PriceTimeout) > 0)
            {
                FMTS_AUTIN request = new FMTS_AUTIN()
                {
                    PUBLIC = new FMTS_AUTIN_PUBLIC()
                    {
                        REQID = ReqIDGen.GenReqID(),
                        AUTHUSER = UserName,
                        AUTHPASSWORD = CryptographyHandler.MD5Password(Password),
                        REQTIME = DateTime.Now.ToString(),
                        TRADEID = TradeId
                    }
                };



                DistributeDataServiceBase distDataService = this.tradeViewModel.QuoteDs;
                distDataService.SendAuthRequest(request);
                // After sending, authorizing and buy-rejecting are disabled on the quote, so the
                // same request cannot be sent from it twice.
                temp.IsAuthEnable = false;
                temp.IsBuyRejectEnable = false;
            }
            else
            {

                var tipService = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault();
                // The message tells the user that the inquiry with this TradeId timed out and
                // authorization failed.
                tipService.RealData.Show(Application.Current.Resources.MergedDictionaries[0]["Tip"].ToString(), "询价单" + TradeId + "超时,授权失败");

            }

        }



        /// <summary>
        /// 拒绝报价
        /// </summary>
        public void Reject()
        {
           
            TradeDataManager tradeDataMng = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            FxFrqViewModel temp = tradeDataMng.TradeidTofxFrqViewModel[TradeId];
            // Rejection runs the quote's RejectCommand with a null argument, and no timeout check
            // is made here.
            temp.RejectCommand(null);
            
        }
    }
}
