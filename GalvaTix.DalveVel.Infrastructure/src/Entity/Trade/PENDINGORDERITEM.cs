using System;
using System.Linq;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    /// <summary>
    /// 挂单查询应答主体字段表
    /// </summary>
    [Serializable]
    public class PENDINGORDERITEM
    {
        /// <summary>
        /// 挂单的唯一编号
        /// </summary>
        private string m_CLORDID;
        /// <summary>
        /// 挂单的唯一编号
        /// </summary>
        public string CLORDID
        {
            // Every field is a string with no parsing or checks, so codes and numbers arrive
            // exactly as sent and an unset field stays null.
            get { return m_CLORDID; }
            set { m_CLORDID = value; }
        }

        /// <summary>
        /// 挂单的产品名称
        /// </summary>
        private string m_PRODUCTNAME;
        /// <summary>
        /// 挂单的产品名称
        /// </summary>
        public string PRODUCTNAME
        {
            // The setter accepts any value; nothing ties the product name to the code in TARGET.
            get { return m_PRODUCTNAME; }
            set { m_PRODUCTNAME = value; }
        }

        /// <summary>
        /// 挂单模式
        /// </summary>
        private string m_TARGET;
        /// <summary>
        /// 挂单模式
        /// </summary>
        public string TARGET
        {
            // TARGET holds the order mode here, but in POSI it holds a product code and in
            // QUOTEENTITY a trade mode, so equal names across these records do not mean equal
            // content.
            get { return m_TARGET; }
            set { m_TARGET = value; }
        }

        /// <summary>
        /// 挂单的类型
        /// 目前支持的挂单类型包括：
        /// LM： 限价
        /// SB： 市价
        /// OPTIMIZE： 最优价
        /// STOP： 止损
        /// STOPLM： 限价止损
        /// FAK： 即时成交剩余撤销
        /// FOK： 全部成交或撤销
        /// AON： 全额成交
        /// PEG： 盯市。
        /// MIT： 触发市价
        /// MOC： 市价触发
        /// </summary>
        private string m_ORDERTYPE;
        /// <summary>
        /// 挂单的类型
        /// </summary>
        public string ORDERTYPE
        {
            // ORDERTYPE is a string, so comparisons against the codes listed on the field (LM, SB,
            // STOPLM and so on) must match case and spelling exactly.
            get { return m_ORDERTYPE; }
            set { m_ORDERTYPE = value; }
        }

        /// <summary>
        /// 挂单状态：
        /// 0：挂单成功
        /// 1：挂单失败
        /// 2：部分成交
        /// 3：完全成交
        /// 4：部分撤销
        /// 5：完全撤销
        /// 20:组合单
        /// </summary>
        private string m_PENDINGSTATUS;
        /// <summary>
        /// 挂单状态
        /// </summary>
        public string PENDINGSTATUS
        {
            // The status codes are strings that are not contiguous ("20" follows "5"), so parsing
            // them to a number and range-checking 0 to 5 would reject combined orders.
            get { return m_PENDINGSTATUS; }
            set { m_PENDINGSTATUS = value; }
        }

        /// <summary>
        /// 价格
        /// </summary>
        private string m_PRICE;
        /// <summary>
        /// 价格
        /// </summary>
        public string PRICE
        {
            // The price is kept as text, so arithmetic needs an explicit parse, and a null or
            // empty value has to be handled before it.
            get { return m_PRICE; }
            set { m_PRICE = value; }
        }

        /// <summary>
        /// 买卖标识
        /// </summary>
        private string m_SIDE;
        /// <summary>
        /// 买卖标识
        /// </summary>
        public string SIDE
        {
            get { return m_SIDE; }
            set { m_SIDE = value; }
        }

        /// <summary>
        /// 交割日期
        /// </summary>
        private string m_MATURITYMONTHYEAR;
        /// <summary>
        /// 交割日期
        /// </summary>
        public string MATURITYMONTHYEAR
        {
            // Despite the name, the field is described as a delivery date, and its format is not
            // checked here.
            get { return m_MATURITYMONTHYEAR; }
            set { m_MATURITYMONTHYEAR = value; }
        }

        /// <summary>
        /// 到期时间
        /// </summary>
        private string m_EXPIRETIME;
        /// <summary>
        /// 到期时间
        /// </summary>
        public string EXPIRETIME
        {
            get { return m_EXPIRETIME; }
            set { m_EXPIRETIME = value; }
        }

        /// <summary>
        /// 委托数量
        /// </summary>
        private string m_ORDERQTY;
        /// <summary>
        /// 委托数量
        /// </summary>
        public string ORDERQTY
        {
            // No rule here ties ORDERQTY, LEAVESQTY and TRADEDQTY together; for example 10 ordered
            // with 3 traded should leave 7, but callers must check that themselves.
            get { return m_ORDERQTY; }
            set { m_ORDERQTY = value; }
        }

        /// <summary>
        /// 剩余数量
        /// </summary>
        private string m_LEAVESQTY;
        /// <summary>
        /// 剩余数量
        /// </summary>
        public string LEAVESQTY
        {
            get { return m_LEAVESQTY; }
            set { m_LEAVESQTY = value; }
        }

        /// <summary>
        /// 已成交数量 
        /// </summary>
        private string m_TRADEDQTY;
        /// <summary>
        /// 已成交数量
        /// </summary>
        public string TRADEDQTY
        {
            get { return m_TRADEDQTY; }
            set { m_TRADEDQTY = value; }
        }

        /// <summary>
        /// 是否允许溢出FOK
        /// </summary>
        private string m_ISPARTIALFILL;
        /// <summary>
        /// 是否允许溢出FOK
        /// </summary>
        public string ISPARTIALFILL
        {
            // The flag is a string, so "true", "1" and "Y" are all accepted; readers must agree on
            // the encoding used by the sender.
            get { return m_ISPARTIALFILL; }
            set { m_ISPARTIALFILL = value; }
        }

        /// <summary>
        /// FT：非黄金交易
        /// AUTD: 现货黄金即期交易
        /// AUTDP: 现货黄金延期交易
        /// AUTD(PE)：上海黄金交易所黄金询价 PE
        /// </summary>
        private string m_MARGINACCOUNTID;
        /// <summary>
        /// 交易方式
        /// </summary>
        public string MARGINACCOUNTID
        {
            // The field name suggests an account, but it holds the trade mode code (FT, AUTD,
            // AUTDP or AUTD(PE)); MARGINACCOUNTNAME carries its display name.
            get { return m_MARGINACCOUNTID; }
            set { m_MARGINACCOUNTID = value; }
        }

        /// <summary>
        ///交易方式名称：
        ///FT：非黄金交易
        ///AUTD: 现货黄金即期交易
        ///AUTDP: 现货黄金延期交易
        ///AUTD(PE)：上海黄金交易所黄金询价 PE
        /// </summary>
        private string m_MARGINACCOUNTNAME;

        /// <summary>
        /// 交易方式名称
        /// </summary>
        public string MARGINACCOUNTNAME
        {
            get { return m_MARGINACCOUNTNAME; }
            set { m_MARGINACCOUNTNAME = value; }
        }

        /// <summary>
        /// 挂单交易类型
        /// O 展期
        /// OT 展期T+N
        /// 缺省 现金交易
        /// </summary>
        private string m_TRADETYPE;
        /// <summary>
        /// 挂单交易类型
        /// </summary>
        public string TRADETYPE
        {
            // When this is null or empty, the order is a cash trade; only "O" and "OT" mean
            // rollover.
            get { return m_TRADETYPE; }
            set { m_TRADETYPE = value; }
        }

        /// <summary>
        /// 申请人ID
        /// </summary>
        private string m_APPLYUSERID;
        /// <summary>
        /// 申请人ID
        /// </summary>
        public string APPLYUSERID
        {
            get { return m_APPLYUSERID; }
            set { m_APPLYUSERID = value; }
        }

        /// <summary>
        /// 申请部门ID
        /// </summary>
        private string m_APPLYBRANCHID;
        /// <summary>
        /// 申请部门ID
        /// </summary>
        public string APPLYBRANCHID
        {
            get { return m_APPLYBRANCHID; }
            set { m_APPLYBRANCHID = value; }
        }

        /// <summary>
        /// 申请时间
        /// </summary>
        private string m_APPLYTIME;
        /// <summary>
        /// 申请时间
        /// </summary>
        public string APPLYTIME
        {
            get { return m_APPLYTIME; }
            set { m_APPLYTIME = value; }
        }

        /// <summary>
        /// 客户号
        /// </summary>
        private string m_CLIENTID;
        /// <summary>
        /// 客户号
        /// </summary>
        public string CLIENTID
        {
            get { return m_CLIENTID; }
            set { m_CLIENTID = value; }
        }

        /// <summary>
        /// 交易会员编号
        /// </summary>
        private string m_MEMBERID;
        /// <summary>
        /// 交易会员编号
        /// </summary>
        public string MEMBERID
        {
            get { return m_MEMBERID; }
            set { m_MEMBERID = value; }
        }

        /// <summary>
        /// 组合合约编号 
        /// </summary>
        private string m_ARBICONTRACTID;
        /// <summary>
        /// 组合合约编号
        /// </summary>
        public string ARBICONTRACTID
        {
            get { return m_ARBICONTRACTID; }
            set { m_ARBICONTRACTID = value; }
        }

        /// <summary>
        /// 原挂单唯一编号
        /// </summary>
        private string m_ORIGCLORDID;
        /// <summary>
        /// 原挂单唯一编号
        /// </summary>
        public string ORIGCLORDID
        {
            // This links a modified or replaced order back to the CLORDID it came from, and it
            // stays null for an original order.
            get { return m_ORIGCLORDID; }
            set { m_ORIGCLORDID = value; }
        }

        /// <summary>
        /// EOFLAG
        /// </summary>
        private string m_EOFLAG;
        /// <summary>
        /// EOFLAG
        /// </summary>
        public string EOFLAG
        {
            get { return m_EOFLAG; }
            set { m_EOFLAG = value; }
        }

        /// <summary>
        /// 交易标志
        /// 0、现货。
        /// 1、递延。
        /// </summary>
        private string m_SHFLAG;
        /// <summary>
        /// 交易标志
        /// </summary>
        public string SHFLAG
        {
            // "0" means spot and "1" means deferred; any other value passes through unchecked.
            get { return m_SHFLAG; }
            set { m_SHFLAG = value; }
        }

        /// <summary>
        /// 订单排序标志
        /// 0 时间优先
        /// 1 价格优先
        /// </summary>
        private string m_ORDERSORT;
        /// <summary>
        /// 订单排序标志
        /// </summary>
        public string ORDERSORT
        {
            // "0" means time priority and "1" means price priority.
            get { return m_ORDERSORT; }
            set { m_ORDERSORT = value; }
        }

        /// <summary>
        /// 触发方式
        /// 预留字段，GTC
        /// </summary>
        private string m_TRIGMETHOD;
        /// <summary>
        /// 触发方式
        /// </summary>
        public string TRIGMETHOD
        {
            get { return m_TRIGMETHOD; }
            set { m_TRIGMETHOD = value; }
        }

        /// <summary>
        /// 触发条件
        /// 预留字段
        /// </summary>
        private string m_TRIGCONDITION;
        /// <summary>
        /// 触发条件
        /// </summary>
        public string TRIGCONDITION
        {
            get { return m_TRIGCONDITION; }
            set { m_TRIGCONDITION = value; }
        }

        /// <summary>
        /// 预定触发价格
        /// 预留字段
        /// </summary>
        private string m_TRIGPRICE;
        /// <summary>
        /// 预定触发价格
        /// </summary>
        public string TRIGPRICE
        {
            get { return m_TRIGPRICE; }
            set { m_TRIGPRICE = value; }
        }

        /// <summary>
        /// 柜员部门
        /// </summary>
        private string m_TRADERBRANCH;
        /// <summary>
        /// 柜员部门
        /// </summary>
        public string TRADERBRANCH
        {
            get { return m_TRADERBRANCH; }
            set { m_TRADERBRANCH = value; }
        }

        /// <summary>
        /// 订单来源
        /// 0－web(用于区分不同终端的挂单成交)
        /// 1-柜面
        /// 2-直通客户
        /// </summary>
        private string m_ORDERSRC;
        /// <summary>
        /// 订单来源
        /// </summary>
        public string ORDERSRC
        {
            // "0" marks web orders so fills can be told apart by terminal, "1" means counter and
            // "2" means direct client.
            get { return m_ORDERSRC; }
            set { m_ORDERSRC = value; }
        }

        /// <summary>
        /// 交易日期
        /// </summary>
        private string m_EXCHDATE;
        /// <summary>
        /// 交易日期
        /// </summary>
        public string EXCHDATE
        {
            get { return m_EXCHDATE; }
            set { m_EXCHDATE = value; }
        }

        /// <summary>
        /// 补单数量
        /// </summary>
        private string m_SUPPLEMENTQTY;
        /// <summary>
        /// 补单数量
        /// </summary>
        public string SUPPLEMENTQTY
        {
            get { return m_SUPPLEMENTQTY; }
            set { m_SUPPLEMENTQTY = value; }
        }

        /// <summary>
        /// 挂单补单状态
        /// </summary>
        private string m_SUPPLEMENTSTATUS;
        /// <summary>
        /// 挂单补单状态
        /// </summary>
        public string SUPPLEMENTSTATUS
        {
            get { return m_SUPPLEMENTSTATUS; }
            set { m_SUPPLEMENTSTATUS = value; }
        }

        /// <summary>
        /// TIF, time in force
        /// The relative date/soft expire time for orders that have execInst of “Valid Until Date/Valid till Cancel”:
        /// 1: For the following day of Order traded date <br>
        /// 2: For the end of pre-/after-market of the exchange on the traded date <br>
        /// 3: For the earlier of requested period from time placed or close of regular trading hours <br>
        /// 4: For the soft expire date requested <br>
        /// 5: For explicit date/time as long as it falls within the corresponding trading day, otherwise invalid for soft expire
        /// </summary>
        private string m_TIMEINFORCE;
        /// <summary>
        /// TIF, time in force
        /// The relative date/soft expire time for orders that have execInst of “Valid Until Date/Valid till Cancel”:
        /// 1: For the following day of Order traded date <br>
        /// 2: For the end of pre-/after-market of the exchange on the traded date <br>
        /// 3: For the earlier of requested period from time placed or close of regular trading hours <br>
        /// 4: For the soft expire date requested <br>
        /// 5: For explicit date/time as long as it falls within the corresponding trading day, otherwise invalid for soft expire
        /// </summary>
        public string TIMEINFORCE
        {
            // Codes "1" to "5" select how the soft expiry is worked out; for code 5 an explicit
            // time outside the trading day leaves no soft expiry.
            get { return m_TIMEINFORCE; }
            set { m_TIMEINFORCE = value; }
        }

        /// <summary>
        /// 冰山单 显示数量
        /// 预留
        /// </summary>
        private string m_SHOWVOLUMN;
        /// <summary>
        /// 冰山单 显示数量
        /// </summary>
        public string SHOWVOLUMN
        {
            // The misspelling "VOLUMN" is part of the public property name, so renaming it would
            // break anything bound to it by name.
            get { return m_SHOWVOLUMN; }
            set { m_SHOWVOLUMN = value; }
        }

        /// <summary>
        /// 最小数量
        /// 预留
        /// </summary>
        private string m_MINVOLUMN;
        /// <summary>
        /// 最小数量
        /// </summary>
        public string MINVOLUMN
        {
            get { return m_MINVOLUMN; }
            set { m_MINVOLUMN = value; }
        }

        /// <summary>
        /// TAS 时间调整单
        /// 预留
        /// </summary>
        private string m_TAS;
        /// <summary>
        /// TAS 时间调整单
        /// </summary>
        public string TAS
        {
            get { return m_TAS; }
            set { m_TAS = value; }
        }

        /// <summary>
        /// 算法名称
        /// 预留
        /// </summary>
        private string m_ALGONAME;
        /// <summary>
        /// 算法名称
        /// </summary>
        public string ALGONAME
        {
            get { return m_ALGONAME; }
            set { m_ALGONAME = value; }
        }

        /// <summary>
        /// 容忍程度
        /// 预留
        /// </summary>
        private string m_TOLERANCE;
        /// <summary>
        /// 容忍程度
        /// </summary>
        public string TOLERANCE
        {
            get { return m_TOLERANCE; }
            set { m_TOLERANCE = value; }
        }

        /// <summary>
        /// 价格裁剪值
        /// 预留
        /// </summary>
        private string m_DISCRETION;
        /// <summary>
        /// 价格裁剪值
        /// </summary>
        public string DISCRETION
        {
            get { return m_DISCRETION; }
            set { m_DISCRETION = value; }
        }

        /// <summary>
        /// ORDER_OFFSET
        /// Money  
        /// 下单偏离价格
        /// 预留
        /// </summary>
        private string m_ORDER_OFFSET;
        /// <summary>
        /// ORDER_OFFSET
        /// Money  
        /// 下单偏离价格
        /// </summary>
        public string ORDER_OFFSET
        {
            // This is described as a money amount, but it is still stored as a string like every
            // other field.
            get { return m_ORDER_OFFSET; }
            set { m_ORDER_OFFSET = value; }
        }

        /// <summary>
        /// 监视价格
        /// 预留
        /// </summary>
        private string m_WATCH_PRICE;
        /// <summary>
        /// 监视价格
        /// </summary>
        public string WATCH_PRICE
        {
            get { return m_WATCH_PRICE; }
            set { m_WATCH_PRICE = value; }
        }

        /// <summary>
        /// 监视价格来源 
        /// 预留
        /// </summary>
        private string m_WATCH_PRICE_SOURCE;
        /// <summary>
        /// 监视价格来源 
        /// </summary>
        public string WATCH_PRICE_SOURCE
        {
            get { return m_WATCH_PRICE_SOURCE; }
            set { m_WATCH_PRICE_SOURCE = value; }
        }

        /// <summary>
        /// 浮差
        /// 预留
        /// </summary>
        private string m_TRAIL;
        /// <summary>
        /// 浮差
        /// </summary>
        public string TRAIL
        {
            get { return m_TRAIL; }
            set { m_TRAIL = value; }
        }

        /// <summary>
        /// 浮动单价格调整方式
        /// 预留
        /// </summary>
        private string m_TRAILBY;
        /// <summary>
        /// 浮动单价格调整方式
        /// </summary>
        public string TRAILBY
        {
            get { return m_TRAILBY; }
            set { m_TRAILBY = value; }
        }

        /// <summary>
        /// AON
        /// 预留
        /// </summary>
        private string m_AON;
        /// <summary>
        /// AON
        /// </summary>
        public string AON
        {
            get { return m_AON; }
            set { m_AON = value; }
        }

        /// <summary>
        /// 交易币种
        /// 预留
        /// </summary>
        private string m_DEALCCY;
        /// <summary>
        /// 交易币种
        /// </summary>
        public string DEALCCY
        {
            get { return m_DEALCCY; }
            set { m_DEALCCY = value; }
        }

        /// <summary>
        /// 交易模式
        /// 1 撮合交易
        /// 2 做市商报价
        /// </summary>
        private string m_TRADE_MODE;
        /// <summary>
        /// 交易模式
        /// </summary>
        public string TRADE_MODE
        {
            // "1" means matched trading and "2" means market-maker quoting.
            get { return m_TRADE_MODE; }
            set { m_TRADE_MODE = value; }
        }
    }
}
