/*
 * Defines two view-model data holders for the trade screens. RfqItemBase is one row of a trade or
 * order query list: string properties that raise change notifications when their value changes,
 * plus a view command and a status-search command. The constructor wires both commands to virtual
 * methods that do nothing until a subclass overrides them. TenorQuoteViewModel carries one tenor's
 * quote and mixes plain public fields, which raise no notification, with notifying properties for
 * the swap points and rates. Neither type parses or formats anything; prices, dates and amounts
 * stay strings.
 */
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.DataManager.Base;
using GalvaTix.DalveVel.DataManagers.StatusBar.Interfaces;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.DalveVel.Utility;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Core;
using log4net;
using System;
using System.Windows;
using System.Windows.Input;

namespace GalvaTix.DalveVel.DataManagers.Trade.Base
{
    #region 交易查询列表实体类
    /// <summary>
    /// Subclasses override ViewWindow and FxStatusSearch to give the row's two commands behaviour.
    /// Every notifying setter compares with != and raises PropertyChanged only on a real change, so
    /// assigning an equal string again notifies nothing.
    /// </summary>
    [Serializable]
    public class RfqItemBase : ViewModelBase
    {
        /// <summary>
        /// Each row gets its own command objects, each bound to a virtual method, so a subclass
        /// override takes effect through the same command without rewiring.
        /// </summary>
        public RfqItemBase()
        {
            FxStatusSearchCommand = new BasicCommand<object>(FxStatusSearch);
            ViewCommand = new BasicCommand<object>(ViewWindow);
        }


        /// <summary>
        /// Every row starts with its own FxFrqViewModelBase. Unlike the other properties, this
        /// setter raises no PropertyChanged, so a replacement is seen only by code that reads
        /// FrqViewModel again.
        /// </summary>
        private FxFrqViewModelBase frqViewModel = new FxFrqViewModelBase();
        public FxFrqViewModelBase FrqViewModel
        {
            get { return frqViewModel; }
            set
            {
                if (value != frqViewModel)
                {
                    frqViewModel = value;
                }
            }
        }
        /// <summary>
        /// The constructor's command runs FxStatusSearch, which does nothing unless overridden. The
        /// setter notifies only when a different command object is assigned.
        /// </summary>
        private ICommand fxStatusSearchCommand;
        public ICommand FxStatusSearchCommand
        {
            get { return fxStatusSearchCommand; }
            set
            {
                if (value != fxStatusSearchCommand)
                {
                    fxStatusSearchCommand = value;
                    OnPropertyChanged("FxStatusSearchCommand");
                }
            }
        }
        /// <summary>
        /// Starts null, but the constructor always assigns a command that calls ViewWindow.
        /// </summary>
        private ICommand viewCommand = null;
        public ICommand ViewCommand
        {
            get { return viewCommand; }
            set
            {
                if (value != viewCommand)
                {
                    viewCommand = value;
                    OnPropertyChanged("ViewCommand");
                }
            }
        }
        /// <summary>
        /// Price and Volumn hold amounts as text exactly as assigned; no number parsing or rounding
        /// happens in this class.
        /// </summary>
        private string price;
        public string Price
        {
            get { return price; }
            set
            {
                if (value != price)
                {
                    price = value;
                    OnPropertyChanged("Price");
                }
            }
        }
        private string volumn;
        public string Volumn
        {
            get { return volumn; }
            set
            {
                if (value != volumn)
                {
                    volumn = value;
                    OnPropertyChanged("Volumn");
                }
            }
        }

        private string ccyPair;
        public string CcyPair
        {
            get { return ccyPair; }
            set
            {
                if (value != ccyPair)
                {
                    ccyPair = value;
                    OnPropertyChanged("CcyPair");
                }
            }
        }

        private string tenor;

        public string Tenor
        {
            get { return tenor; }
            set
            {
                if (value != tenor)
                {
                    tenor = value;
                    OnPropertyChanged("Tenor");
                }
            }
        }

        /// <summary>
        /// Pairs with ValueDate2 as the second leg's tenor and value date; both stay null until
        /// assigned.
        /// </summary>
        private string tenor2;
        /// <summary>
        /// 掉期远端期限
        /// </summary>
        public string Tenor2
        {
            get { return tenor2; }
            set
            {
                if (value != tenor2)
                {
                    tenor2 = value;
                    OnPropertyChanged("Tenor2");
                }
            }
        }

        private string valueDate;
        public string ValueDate
        {
            get { return valueDate; }
            set
            {
                if (value != valueDate)
                {
                    valueDate = value;
                    OnPropertyChanged("ValueDate");
                }
            }
        }

        private string valueDate2;
        public string ValueDate2
        {
            get { return valueDate2; }
            set
            {
                if (value != valueDate2)
                {
                    valueDate2 = value;
                    OnPropertyChanged("ValueDate2");
                }
            }
        }

        /// <summary>
        /// TradeDate and the value dates are strings with no format check, so a bound view shows
        /// whatever text the caller sets.
        /// </summary>
        private string tradeDate;
        public string TradeDate
        {
            get { return tradeDate; }
            set
            {
                if (value != tradeDate)
                {
                    tradeDate = value;
                    OnPropertyChanged("TradeDate");
                }
            }
        }

        /// <summary>
        /// The direction is kept as text; no set of allowed values is enforced here.
        /// </summary>
        private string tradeDirection;
        public string TradeDirection
        {
            get { return tradeDirection; }
            set
            {
                if (value != tradeDirection)
                {
                    tradeDirection = value;
                    OnPropertyChanged("TradeDirection");
                }
            }
        }

        /// <summary>
        /// 机构
        /// </summary>
        private string branch;
        public string Branch
        {
            get { return branch; }
            set
            {
                if (value != branch)
                {
                    branch = value;
                    OnPropertyChanged("Branch");
                }
            }
        }
        /// <summary>
        /// 交易唯一
        /// </summary>
        private string tradeId;
        /// <summary>
        /// Nothing here checks the identifier for emptiness or uniqueness.
        /// </summary>
        public string TradeId
        {
            get { return tradeId; }
            set
            {
                if (value != tradeId)
                {
                    tradeId = value;
                    OnPropertyChanged("TradeId");
                }
            }
        }

        /// <summary>
        /// 查看界面
        /// </summary>
        /// <param name="param"></param>
        public virtual void ViewWindow(object param)
        {

        }

        /// <summary>
        /// 交易状态情况查询
        /// </summary>
        /// <param name="param"></param>
        public virtual void FxStatusSearch(object param)
        {
        }

        private string dealCurrency;
        public string DealCurrency
        {
            get { return dealCurrency; }
            set
            {
                if (value != dealCurrency)
                {
                    dealCurrency = value;
                    OnPropertyChanged("DealCurrency");
                }
            }
        }

        /// <summary>
        /// The status is stored as text and does not change the commands or ViewCommandVisibility
        /// by itself.
        /// </summary>
        private string orderStatus;
        public string OrderStatus
        {
            get { return orderStatus; }
            set
            {
                if (value != orderStatus)
                {
                    orderStatus = value;
                    OnPropertyChanged("OrderStatus");
                }
            }
        }

        private string orderConfimUser;
        /// <summary>
        /// 询价确认订单操作员
        /// </summary>
        public string OrderConfimUser
        {
            get { return orderConfimUser; }
            set
            {
                if (value != orderConfimUser)
                {
                    orderConfimUser = value;
                    OnPropertyChanged("OrderConfimUser");
                }
            }
        }

        private string userId;
        /// <summary>
        /// 订单确认复核员
        /// </summary>
        public string UserId
        {
            get { return userId; }
            set
            {
                if (value != userId)
                {
                    userId = value;
                    OnPropertyChanged("UserId");
                }
            }
        }

        /// <summary>
        /// RfqTime and AutoAnswerTime are separate strings; no ordering between them is checked.
        /// </summary>
        private string rfqTime;
        /// <summary>
        /// 询价时间
        /// </summary>
        public string RfqTime
        {
            get { return rfqTime; }
            set
            {
                if (value != rfqTime)
                {
                    rfqTime = value;
                    OnPropertyChanged("RfqTime");
                }
            }
        }


        /// <summary>
        /// Starts as Visible, and the setter notifies bindings only when the value actually
        /// changes.
        /// </summary>
        private Visibility viewCommandVisibility = Visibility.Visible;

        public Visibility ViewCommandVisibility
        {
            get { return viewCommandVisibility; }
            set
            {
                if (value != viewCommandVisibility)
                {
                    viewCommandVisibility = value;
                    OnPropertyChanged("ViewCommandVisibility");
                }
            }
        }
        private string autoAnswerTime;
        /// <summary>
        /// 报价时间
        /// </summary>
        public string AutoAnswerTime
        {
            get { return autoAnswerTime; }
            set
            {
                if (value != autoAnswerTime)
                {
                    autoAnswerTime = value;
                    OnPropertyChanged("AutoAnswerTime");
                }
            }
        }

        /// <summary>
        /// Like the other dates in this row, it is free text.
        /// </summary>
        private string trustDate;
        public string TrustDate
        {
            get { return trustDate; }
            set
            {
                if (value != trustDate)
                {
                    trustDate = value;
                    OnPropertyChanged("TrustDate");
                }
            }
        }
    }
    #endregion
    #region 期限报价
    /// <summary>
    /// Holds one tenor's quote. Members declared as public fields, such as Name, Tenor, the points
    /// and the all-in rates, raise no change notification and cannot serve as WPF binding sources,
    /// because WPF binds only to properties. The swap points and rates are properties and notify on
    /// change.
    /// </summary>
    public class TenorQuoteViewModel : ViewModelBase
    {
        public string Name;
        public string Tenor;
        public string ValueDate;
        public string BidPoint;
        public string AskPoint;
        public string BidFeept;
        public string AskFeept;
        public string Scene;

        /// <summary>
        /// Each side keeps a raw swap point and a separate display string. This class does not
        /// derive one from the other, so changing one leaves the other as it was.
        /// </summary>
        private string askSwapPoint;
        private string askShowSwapPoint;
        /// <summary>
        /// 卖出掉期点
        /// </summary>
        public string AskSwapPoint
        {
            get { return askSwapPoint; }
            set
            {
                if (value != askSwapPoint)
                {
                    askSwapPoint = value;
                    OnPropertyChanged("AskSwapPoint");
                }
            }
        }
        /// <summary>
        /// 卖出掉期点显示
        /// </summary>
        public string AskShowSwapPoint
        {
            get { return askShowSwapPoint; }
            set
            {
                if (value != askShowSwapPoint)
                {
                    askShowSwapPoint = value;
                    OnPropertyChanged("AskShowSwapPoint");
                }
            }
        }

        /// <summary>
        /// The display and raw values each raise their own PropertyChanged, so a view bound to one
        /// is not refreshed by a change to the other.
        /// </summary>
        private string bidShowSwapPoint;
  
        /// <summary>
        /// 买入掉期点显示
        /// </summary>
        public string BidShowSwapPoint
        {
            get { return bidShowSwapPoint; }
            set
            {
                if (value != bidShowSwapPoint)
                {
                    bidShowSwapPoint = value;
                    OnPropertyChanged("BidShowSwapPoint");
                }
            }
        }


        private string bidSwapPoint;

        /// <summary>
        /// 买入掉期点
        /// </summary>
        public string BidSwapPoint
        {
            get { return bidSwapPoint; }
            set
            {
                if (value != bidSwapPoint)
                {
                    bidSwapPoint = value;
                    OnPropertyChanged("BidSwapPoint");
                }
            }
        }

        /// <summary>
        /// The all-in rates are plain fields, so unlike AskRate and BidRate below, assigning them
        /// does not update a bound view.
        /// </summary>
        public string AskAllInRate;
        public string BidAllInRate;
        
        
        private string askRate;
        public string AskRate
        {
            get { return askRate; }
            set
            {
                if (value != askRate)
                {
                    askRate = value;
                    OnPropertyChanged("AskRate");
                }
            }
        }

        private string bidRate;
        public string BidRate
        {
            get { return bidRate; }
            set
            {
                if (value != bidRate)
                {
                    bidRate = value;
                    OnPropertyChanged("BidRate");
                }
            }
        }

        /// <summary>
        /// RATEDEC, POINTDEC and QuoteTime are stored as plain strings. Avaliable starts false and
        /// is a field, so changing it raises no notification.
        /// </summary>
        public string RATEDEC;
        public string POINTDEC;
        public String QuoteTime;
        public Boolean Avaliable = false;
    }
    #endregion
}
