/*
 * Lets the user tick currency pairs and subscribe to quotes for them. The subscribe command takes
 * the ticked QuoteItem rows of SubscribeCollection and checks their count against a configured
 * limit. Within the limit, it rebuilds QuoteCollection with one QuoteByTenorViewModel per pair and
 * sends one subscription request through QuoteDs; outside it, a tip is shown instead.
 * SubscribeCollection starts empty here and is filled elsewhere, and QuoteDs and QuoteCollection
 * must be set before a subscribe within the limit.
 */
using System;
using System.Linq;
using GalvaTix.Framework.Practices.MVVM;
using System.Collections.ObjectModel;
using System.Windows;
using GalvaTix.Framework.Core;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using System.Windows.Input;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Communication.Quote;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.DalveVel.DataManagers.Trade.Quote
{
    public class QuoteConfigViewModel:ViewModelBase
    {
        /// <summary>
        /// Read once, when the type is first used, from the "MaxSubNum" config value; a value that
        /// is not an integer makes int.Parse throw at that point.
        /// </summary>
        public static int MAXSUBSCRIBE = int.Parse(ConfigFactory.GetConfigManager().GetValue("MaxSubNum"));

        public ObservableCollection<QuoteByTenorViewModel> QuoteCollection { get; set; }
        private ObservableCollection<QuoteItem> subscribeCollection;
        public QuoteConfigViewModel() 
        {
            SubscribeCollection = new ObservableCollection<QuoteItem>();
            // The can-execute check reads CanSubscribe, which returns true, so the command stays
            // enabled and the count limit is enforced only inside Subscribe.
            SubscribeCommand = new BasicCommand<object>(Subscribe, s=>CanSubscribe);

           
        } 

        //是否允许揭牌
        public bool CanSubscribe
        {
            get { return true; }
        }


        public DistributeDataServiceBase QuoteDs
        {
            get;
            set ;
        }

        private ICommand subscribeCommand=null;
        public ICommand SubscribeCommand
        {
            get
            {
                return subscribeCommand;
            }
            set
            {
                if (value != subscribeCommand)
                {
                    subscribeCommand = value;
                    OnPropertyChanged("SubscribeCommand");
                }
            }
        }

        public ObservableCollection<QuoteItem> SubscribeCollection
        {
            get
            {
                return subscribeCollection;
            }
            set
            {
                if (value != subscribeCollection)
                {
                    subscribeCollection = value;
                    OnPropertyChanged("SubscribeCollection");
                }
            }
        }

        /// <summary>
        /// 订阅币对集合
        /// </summary>
        private void Subscribe(object param)
        {
            // Deferred query: Count, Foreach and ToList each re-run it over SubscribeCollection
            // and build new CURRPAIR objects every time.
            var selectSubscribe =
                SubscribeCollection.Where(p => p.QuoteCheck == true).Select(
                    p => new CURRPAIR () {SHORTNAME = p.CurrPair});
            // Bounds are inclusive: with MaxSubNum at 5, one to five ticked pairs are subscribed,
            // while zero or six ticked pairs show the tip.
            if (selectSubscribe.Count() >= 1 && selectSubscribe.Count() <= MAXSUBSCRIBE)
            {
                //限制订阅数量

                QuoteCollection.Clear();
                selectSubscribe.Foreach(quote =>
                {
                    QuoteCollection.Add(new QuoteByTenorViewModel(){CcyPair = quote.SHORTNAME});
                });

                QuoteDs.SubscribeQuote(new FMTS_SQTIN()
                {
                    CURRPAIRLIST = selectSubscribe.ToList<CURRPAIR>(),
                    REQID = ReqIDGen.GenReqID()
                });
            }
            else
            {
                var showTip = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().
                    FirstOrDefault();
                showTip.RealData.Show(Application.Current.Resources["Tip"].ToString(), string.Format("订阅量不能为0或者超过订阅阈值{0}", MAXSUBSCRIBE));

            }



        }
    }
}
