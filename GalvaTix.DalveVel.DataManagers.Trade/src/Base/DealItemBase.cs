/*
 * Holds one end-of-day trade record as bindable string properties for display. Each setter stores
 * the new value only when it differs from the current one, then raises OnPropertyChanged with the
 * property's own name, so a binding refreshes once per real change. Values are kept as text
 * exactly as set: nothing is parsed, validated or derived from another field. The properties
 * ending in 2 change independently of their counterparts without the suffix.
 */
using System;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;

namespace GalvaTix.DalveVel.DataManagers.Trade.Base
{
    /// <summary>
    ///  日终处理数据实体基类
    /// </summary>
    [Serializable]
    public class DealItemBase : Framework.Practices.MVVM.ViewModelBase
    {
        /// <summary>
        /// Every field starts as null except isDayTrading, so an unset property shows empty in a
        /// binding and compares unequal to "".
        /// </summary>
        private string price;       // 近端价格
        private string price2;      // 远端价格
        private string volumn;      // 交易量
        private string ccyPair;     // 交易品种币对
        private string tenor;       // 近端期限、交割期限
        private string valueDate;   // 近端交割日期
        private string tenor2;      // 远端期限
        private string valueDate2;  // 远端交割日期
        private string tradeDate;   // 交易日期
        private string tradeDirection;// 交易方向
        private string tradeDirection2;// 交易方向
        private string branch;      // 所属分支
        private string branchId;    // 所属分支代码
        private string tradeId;     // 交易流水号
        private string dealCurrency;// 交易货币
        private string userId;      // 交易员ID
        private string rfqTime;     // 询价时间
        private string dealUserId;  // 成交员ID
        private string dealTime;    // 成交时间
        /// <summary>
        /// The default "0" makes a new record read as same-day under IsDayTrading's 0/1 convention
        /// until another value is assigned.
        /// </summary>
        private string isDayTrading = "0";//是否隔夜交易
        private string trdMode;     //0：自营交易，1：客户交易
        private string autoDealFlag;//自动成交标志
        private string recordStatus;//记录状态
        /// <summary>
        /// 建议成交单价PV
        /// </summary>
        public string Price
        {
            get { return price; }
            set
            {
                // String != compares content, so assigning equal text, even as a different string
                // instance, raises nothing. Changing null to "" or "" to null does notify.
                if (value != this.price)
                {
                    price = value;
                    OnPropertyChanged("Price");
                }
            }
        }
        /// <summary>
        /// 建议成交单价PV
        /// </summary>
        public string Price2
        {
            get { return price2; }
            set
            {
                // Price2 is tracked apart from Price: setting both raises two notifications, and
                // neither one changes the other.
                if (value != this.price2)
                {
                    price2 = value;
                    OnPropertyChanged("Price2");
                }
            }
        }
        /// <summary>
        /// 交易量
        /// </summary>
        public string Volumn
        {
            get { return volumn; }
            set
            {
                // The volume is kept as text, and the notification uses the spelling "Volumn",
                // which bindings must match.
                if (value != this.volumn)
                {
                    volumn = value;
                    OnPropertyChanged("Volumn");
                }
            }
        }
        /// <summary>
        /// 交易币对
        /// </summary>
        public string CcyPair
        {
            get { return ccyPair; }
            set
            {
                if (value != this.ccyPair)
                {
                    ccyPair = value;
                    OnPropertyChanged("CcyPair");
                }
            }
        }
        /// <summary>
        /// 交易期限
        /// </summary>
        public string Tenor
        {
            get { return tenor; }
            set
            {
                // Tenor and ValueDate are not linked: changing one leaves the other as it was, so
                // the caller has to keep the two consistent.
                if (value != this.tenor)
                {
                    tenor = value;
                    OnPropertyChanged("Tenor");
                }
            }
        }
        /// <summary>
        /// 交易交割日期
        /// </summary>
        public string ValueDate
        {
            get { return valueDate; }
            set
            {
                if (value != this.valueDate)
                {
                    valueDate = value;
                    OnPropertyChanged("ValueDate");
                }
            }
        }
        /// <summary>
        /// 交易期限2，用于掉期和NDS
        /// </summary>
        public string Tenor2
        {
            get { return tenor2; }
            set
            {
                if (value != this.tenor2)
                {
                    // Tenor2 stays null on any record that never assigns it, as do ValueDate2 and
                    // Price2.
                    tenor2 = value;
                    OnPropertyChanged("Tenor2");
                }
            }
        }
        /// <summary>
        /// 交易交割日期2，用于掉期和NDS
        /// </summary>
        public string ValueDate2
        {
            get { return valueDate2; }
            set
            {
                if (value != this.valueDate2)
                {
                    valueDate2 = value;
                    OnPropertyChanged("ValueDate2");
                }
            }
        }
        /// <summary>
        /// 交易日
        /// </summary>
        public string TradeDate
        {
            get { return tradeDate; }
            set
            {
                if (value != this.tradeDate)
                {
                    tradeDate = value;
                    OnPropertyChanged("TradeDate");
                }
            }
        }
        /// <summary>
        /// 交易方向
        /// </summary>
        public string TradeDirection
        {
            get { return tradeDirection; }
            set
            {
                // Any string is accepted as a direction; no set of allowed values is checked.
                if (value != this.tradeDirection)
                {
                    tradeDirection = value;
                    OnPropertyChanged("TradeDirection");
                }
            }
        }

        public string TradeDirection2
        {
            get { return tradeDirection2; }
            set
            {
                if (value != this.tradeDirection2)
                {
                    // TradeDirection2 follows the same compare-then-notify pattern and raises
                    // under its own name.
                    tradeDirection2 = value;
                    OnPropertyChanged("TradeDirection2");
                }
            }
        }

        /// <summary>
        /// 所属分支
        /// </summary>
        public string Branch
        {
            get { return branch; }
            set
            {
                if (value != this.branch)
                {
                    branch = value;
                    OnPropertyChanged("Branch");
                }
            }
        }
        /// <summary>
        /// 所属分支代码
        /// </summary>
        public string BranchId
        {
            get { return branchId; }
            set
            {
                if (value != this.branchId)
                {
                    // Branch and BranchId are separate values; neither is looked up from or
                    // updated by the other.
                    branchId = value;
                    OnPropertyChanged("BranchId");
                }
            }
        }
        /// <summary>
        /// 交易流水号ID，需要向预创建单生成流水号
        /// </summary>
        public string TradeId
        {
            get { return tradeId; }
            set
            {
                if (value != this.tradeId)
                {
                    // Any text, including null or empty, is accepted as the trade ID.
                    this.tradeId = value;
                    OnPropertyChanged("TradeId");
                }
            }
        }
        /// <summary>
        /// 交易货币
        /// </summary>
        public string DealCurrency
        {
            get { return this.dealCurrency; }
            set
            {
                if (value != this.dealCurrency)
                {
                    this.dealCurrency = value;
                    OnPropertyChanged("DealCurrency");
                }
            }
        }
        /// <summary>
        /// 交易员ID
        /// </summary>
        public string UserId
        {
            get { return userId; }
            set
            {
                if (value != this.userId)
                {
                    this.userId = value;
                    OnPropertyChanged("UserId");
                }
            }
        }
        /// <summary>
        /// 询价时间
        /// </summary>
        public string RfqTime
        {
            get { return this.rfqTime; }
            set
            {
                if (value != this.rfqTime)
                {
                    // Times are strings, so formatting and ordering are up to the caller, and
                    // nothing checks that DealTime comes after RfqTime.
                    this.rfqTime = value;
                    OnPropertyChanged("RfqTime");
                }
            }
        }
        /// <summary>
        /// 成交员ID
        /// </summary>
        public string DealUserId
        {
            get { return dealUserId; }
            set
            {
                if (value != this.dealUserId)
                {
                    this.dealUserId = value;
                    OnPropertyChanged("DealUserId");
                }
            }
        }
        /// <summary>
        /// 成交时间
        /// </summary>
        public string DealTime
        {
            get { return this.dealTime; }
            set
            {
                if (value != this.dealTime)
                {
                    this.dealTime = value;
                    OnPropertyChanged("DealTime");
                }
            }
        }
        /// <summary>
        /// 是否隔夜交易　0：当日，1：隔夜
        /// </summary>
        public string IsDayTrading
        {
            get { return isDayTrading; }
            set
            {
                if (value != this.isDayTrading)
                {
                    // Only "0" and "1" are described, but any string is stored and notified.
                    this.isDayTrading = value;
                    OnPropertyChanged("IsDayTrading");
                }
            }
        }
        /// <summary>
        /// 0：自营交易，1：客户交易
        /// </summary>
        public string TrdMode
        {
            get { return trdMode; }
            set
            {
                if (value != this.trdMode)
                {
                    // The 0/1 meanings in the summary are not enforced; any other text is stored
                    // as given.
                    this.trdMode = value;
                    OnPropertyChanged("TrdMode");
                }
            }
        }
        /// <summary>
        /// 自动成交标志  -1:询价单  sPLATFORM : 系统交易单  sMANUAL  : 手工交易单
        /// </summary>
        public string AutoDealFlag
        {
            get { return autoDealFlag; }
            set
            {
                if (value != this.autoDealFlag)
                {
                    // The documented flag values are not enforced; other text is stored as given.
                    this.autoDealFlag = value;
                    OnPropertyChanged("AutoDealFlag");
                }
            }
        }
        /// <summary>
        /// 记录状态
        /// 0:有效、1:已删除
        /// </summary>
        public string RecordStatus
        {
            get { return recordStatus; }
            set
            {
                if (value != this.recordStatus)
                {
                    // Nothing in this class reads RecordStatus, so a record marked "1" keeps all
                    // its values and still raises notifications.
                    this.recordStatus = value;
                    OnPropertyChanged("RecordStatus");
                }
            }
        }
    }
}
