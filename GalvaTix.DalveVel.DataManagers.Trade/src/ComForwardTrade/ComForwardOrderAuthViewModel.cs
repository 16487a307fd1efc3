/*
 * Backs the authorization (or review) step for a commodity forward order identified by TradeId.
 * The constructor keeps the trade view model from the args and reads the order's AuthFlag to pick
 * the button caption. ButtonVisibal refreshes the order's buttons from its OrderStatus, and for
 * flag "2" also drops the order's row from the trade view model's RFQ item list. Auth builds an
 * FMTS_90010 request from the order, the logged-in user and the entered credentials, and sends it
 * through the trade view model's quote data service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.PlugInFramework.Core;
using System.Collections.ObjectModel;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;


namespace GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade
{
    public class ComForwardOrderAuthViewModel : ExcessQuoteAuthViewModelBase
    {
        #region 字段
        /// <summary>
        /// Set once in the constructor; it supplies Product and QuoteDs to Auth and the
        /// ComRfqOrderItemCollection pruned in ButtonVisibal.
        /// </summary>
        TradeViewModelBase tradeViewModel;
        /// <summary>
        /// Caption kept when the constructor finds no order for TradeId.
        /// </summary>
        string buttonName = "授权";
        #endregion

        #region 构造函数
        public ComForwardOrderAuthViewModel(TradeViewModelArgs args)
        {
            this.tradeViewModel = args.TradeViewModel;
            this.TradeId = args.TradeId;
            // Each method repeats this lookup in the shared TradeDataManager rather than caching
            // the order, so each call reads the entry current at that moment.
            TradeDataManager tradeDataManager = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            ComForwardOrderViewModel ComForwardViewModel;
            ComForwardViewModel = tradeDataManager.TradeidToComForwardOrderViewModel[this.TradeId];
            // A null entry leaves ButtonName at its default.
            if(ComForwardViewModel.NotNull())
            {
                // Only the exact flag "2" gives 授权; any other value, null included, gives 复核.
                if(ComForwardViewModel.AuthFlag=="2")
                    this.ButtonName ="授权" ;
                else
                    this.ButtonName ="复核" ;
            }
        }
        #endregion

        #region 方法
        public void ButtonVisibal()
        {
            TradeDataManager tradeDataManager = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            ComForwardOrderViewModel ComForwardViewModel;
            ComForwardViewModel = tradeDataManager.TradeidToComForwardOrderViewModel[TradeId];
            ComForwardViewModel.ControlButton(ComForwardViewModel.OrderStatus);
            if (ComForwardViewModel.AuthFlag == "2")
            {
                ObservableCollection<ComRfqItemBase> ComRfqItemCollection = tradeViewModel.ComRfqOrderItemCollection;
                // If no row has this TradeId, FirstOrDefault yields null and Remove finds nothing
                // to remove, so the list is unchanged.
                ComRfqItemBase toRemoveDeal = ComRfqItemCollection.Where(i => i.TradeID == TradeId).FirstOrDefault();
                tradeViewModel.ComRfqOrderItemCollection.Remove(toRemoveDeal);
            }
        }
        #endregion


        #region 重写方法
        public override void Auth(object param)
        {
            TradeDataManager tradeDataManager = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            ComForwardOrderViewModel comforwardViewModel;
            comforwardViewModel = tradeDataManager.TradeidToComForwardOrderViewModel[TradeId];
           

            // With no order found, no request is built or sent.
            if (comforwardViewModel.NotNull())
            {
                // PUBLIC uses the order's ClientID as the request id, plus the user and branch
                // from DataCenter and the local send time.
                FMTS_90010 auth = new FMTS_90010()
                {
                    PUBLIC = new FMTS_COMMONIN()
                    {
                        REQID = comforwardViewModel.ClientID,
                        USERID = DataCenter.Instance.GetData("USERID").ToString(),
                        BRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                        REQTIME = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")
                    },
                    PRIVATE = new FMTS_90010_PRIVATE()
                    {
                        PROD = tradeViewModel.Product,
                        TRADEID = this.TradeId,
                        FLAG=comforwardViewModel.AuthFlag,
                        AUTHUSER=this.UserName ,
                        AUTHPASSWORD= CryptographyHandler.MD5Password(this.Password)
                    }
                };
                DistributeDataServiceBase dataService = tradeViewModel.QuoteDs;
                dataService.SendInquiryAuthRequest(auth);
            }
        }
        #endregion

        #region 关联属性
        /// <summary>
        /// 更改按钮显示的文字
        /// </summary>
        public string ButtonName
        {
            get { return buttonName; }
            set
            {
                // Skipping equal values avoids raising PropertyChanged when the caption does not
                // change.
                if (value != buttonName)
                {
                    buttonName = value;
                    this.OnPropertyChanged("ButtonName");
                }
            }
        } 
        #endregion


    }

}
