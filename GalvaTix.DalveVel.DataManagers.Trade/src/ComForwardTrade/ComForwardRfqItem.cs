/*
 * Defines two row types for forward inquiry grids, both built on ComRfqItemBase. ComForwardRfqItem
 * adds nothing to the base class. ComForwardRfqOrderItem adds order fields held as strings: deal
 * sum, order limit, application date, auto-deal settings, trade ratio and deal date. Each property
 * raises OnPropertyChanged with its own name only when the new text differs, and no property reads
 * or updates another. Keeping related fields consistent is therefore up to the code that sets
 * them.
 */
using GalvaTix.Framework.Core;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Interface;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.Infrastructure;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using System.Windows;

namespace GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade
{
    /// <summary>
    /// Adds no members; the parameterless constructor only calls the base constructor, so an
    /// instance behaves as a ComRfqItemBase.
    /// </summary>
    public class ComForwardRfqItem : ComRfqItemBase
    {
        public ComForwardRfqItem()
            : base()
        {

        }
    }

    /// <summary>
    /// Values are kept as raw strings with no parsing or validation, so their format is whatever
    /// the caller supplies.
    /// </summary>
    public class ComForwardRfqOrderItem : ComRfqItemBase
    {
        private string dealSum;
        private string orderLimitDT;

        private string applyDate;       //申请报价时间

        //字段
        private string autoDealFlag;
        private string autoDealWaitTime;
        private string autoDealLimitTime;
        private string tradeRatio;      //成本价到市场价的报价比率

        private string tradeDealDate;       //成交日期


        /// <summary>
        /// String != compares text, so assigning equal text raises no notification, while a change
        /// from a value to null does notify.
        /// </summary>
        public string DealSum
        {
            get
            {
                return this.dealSum;
            }
            set
            {
                if (value != this.dealSum)
                {
                    this.dealSum = value;
                    OnPropertyChanged("DealSum");
                }
            }
        }

        /// <summary>
        /// OrderLimitDT is stored apart from OrderLimitDate and OrderLimitTime below; setting one
        /// never updates the others.
        /// </summary>
        public string OrderLimitDT
        {
            get
            {
                return this.orderLimitDT;
            }
            set
            {
                if (value != this.orderLimitDT)
                {
                    this.orderLimitDT = value;
                    OnPropertyChanged("OrderLimitDT");
                }
            }
        }

        public string ApplyDate
        {
            get
            {
                return this.applyDate;
            }
            set
            {
                if (value != this.applyDate)
                {
                    this.applyDate = value;
                    OnPropertyChanged("ApplyDate");
                }
            }
        }

        /// <summary>
        /// AutoDealFlag, AutoDealWaitTime and AutoDealLimitTime are independent strings; nothing
        /// here ties the wait and limit times to the flag.
        /// </summary>
        public string AutoDealFlag
        {
            get
            {
                return this.autoDealFlag;
            }
            set
            {
                if (value != this.autoDealFlag)
                {
                    this.autoDealFlag = value;
                    OnPropertyChanged("AutoDealFlag");
                }
            }
        }

        public string AutoDealWaitTime
        {
            get
            {
                return this.autoDealWaitTime;
            }
            set
            {
                if (value != this.autoDealWaitTime)
                {
                    this.autoDealWaitTime = value;
                    OnPropertyChanged("AutoDealWaitTime");
                }
            }
        }

        public string AutoDealLimitTime
        {
            get
            {
                return this.autoDealLimitTime;
            }
            set
            {
                if (value != this.autoDealLimitTime)
                {
                    this.autoDealLimitTime = value;
                    OnPropertyChanged("AutoDealLimitTime");
                }
            }
        }

        /// <summary>
        /// Held as text; no numeric conversion or range check is done here.
        /// </summary>
        public string TradeRatio
        {
            get
            {
                return this.tradeRatio;
            }
            set
            {
                if (value != this.tradeRatio)
                {
                    this.tradeRatio = value;
                    OnPropertyChanged("TradeRatio");
                }
            }
        }

        public string TradeDealDate
        {
            get
            {
                return this.tradeDealDate;
            }
            set
            {
                if (value != this.tradeDealDate)
                {
                    this.tradeDealDate = value;
                    OnPropertyChanged("TradeDealDate");
                }
            }
        }


        private string orderLimitDate;
        private string orderLimitTime;
        public string OrderLimitDate
        {
            get
            {
                return this.orderLimitDate;
            }
            set
            {
                if (value != this.orderLimitDate)
                {
                    this.orderLimitDate = value;
                    OnPropertyChanged("OrderLimitDate");
                }
            }

        }
        public string OrderLimitTime
        {
            get
            {
                return this.orderLimitTime;
            }
            set
            {
                if (value != this.orderLimitTime)
                {
                    this.orderLimitTime = value;
                    OnPropertyChanged("OrderLimitTime");
                }
            }
        }
    }
}
