/*
 * Lets a user authorize, review or reject an inquiry trade. The constructor and Auth both look up
 * the trade's inquiry order in the shared TradeDataManager by TradeId. Auth builds an FMTS_90010
 * request from that order's request id and authorization flag, adds the entered user name and
 * hashed password, and sends it over the owning trade view model's quote channel. Reject uses a
 * separate dictionary instead and delegates to that entry's RejectCommand.
 */
using System;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using log4net;

namespace GalvaTix.DalveVel.DataManagers.Trade.ViewModels
{
    public class ExcessInquiryAuthViewModel : ExcessQuoteAuthViewModelBase
    {
        /// <summary>
        /// Owning trade view model; it supplies the Product and the QuoteDs channel that Auth uses.
        /// </summary>
        TradeViewModelBase tradeViewModel;

        public ExcessInquiryAuthViewModel(TradeViewModelArgs args)
        {
            this.tradeViewModel = args.TradeViewModel;
            this.TradeId = args.TradeId;
            TradeDataManager dataManger = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            var temp = dataManger.TradeidTofxInquiryOrderViewModel[TradeId];
            if (temp.NotNull())
            {
                // An AuthFlag of "2" labels the button 授权, and any other flag labels it 复核; if no
                // order is found, the default 授权 stays.
                if (temp.AuthFlag == "2")
                {
                    ButtonName = "授权";
                }
                else
                {
                    ButtonName = "复核";
                }
            }
        }

        private string buttonName = "授权";

        public string ButtonName
        {
            get { return buttonName; }
            // Raises PropertyChanged only when the label text actually changes.
            set { if (value != buttonName) { buttonName = value; OnPropertyChanged("ButtonName"); } }
        }

        public override void Auth(object param)
        {
            TradeDataManager dataManger = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            var temp = dataManger.TradeidTofxInquiryOrderViewModel[TradeId];
            // If the trade has no inquiry order, nothing is sent.
            if (temp.NotNull())
            {
                // The header reuses the order's ReqID and stamps local time as yyyy/MM/dd
                // HH:mm:ss. FLAG echoes the order's AuthFlag, and the password is passed through
                // CryptographyHandler.MD5Password instead of being sent as typed.
                FMTS_90010 authToServer = new FMTS_90010()
                {
                    PUBLIC = new FMTS_COMMONIN()
                    {
                        REQID = temp.ReqID,
                        USERID = DataCenter.Instance.GetData("USERID").ToString(),
                        BRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                        REQTIME = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")
                    },
                    PRIVATE = new FMTS_90010_PRIVATE()
                    {
                        //交易类型
                        PROD = this.tradeViewModel.Product,

                        //交易ID
                        TRADEID = TradeId,

                        //授权标识
                        FLAG = temp.AuthFlag,

                        //客户经理操作员号
                        AUTHUSER = UserName,

                        //客户经理操作员密码
                        AUTHPASSWORD = CryptographyHandler.MD5Password(Password)
                    }
                };
                DistributeDataServiceBase dataService = this.tradeViewModel.QuoteDs;
                dataService.SendInquiryAuthRequest(authToServer);




            }

        }

        public void Reject()
        {
            TradeDataManager dataManger = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            // Looks up TradeidTofxFrqViewModel, not the inquiry-order dictionary used above, and
            // invokes the command with no argument.
            var temp = dataManger.TradeidTofxFrqViewModel[TradeId];
            temp.RejectCommand(null);
        }
    }
}
