/*
 * Holds one batch quotation record for a bond as a flat set of mutable values, with separate
 * buy-leg and sell-leg groups for price, yield, quantity, settlement and amounts. Every property
 * is a plain get/set over its own private field. There is no validation, conversion or cross-field
 * check, so codes, numbers and times are kept as whatever strings the caller supplies. Only
 * Validuntiltime is typed, as a nullable DateTime, and any member left unset stays null.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{
    /// <summary>
    /// Runtime formatter serialization stores an object of this type by its private field names.
    /// Renaming a field therefore changes the stored form even when the public property name stays
    /// the same.
    /// </summary>
    [Serializable]
    public class Batchquote
    {   /// <summary>
        ///编号(业务主键)
        /// </summary>
        private string id;

        /// <summary>
        /// This is only a plain string, and nothing in the class enforces uniqueness of this key or
        /// of Quotationid, so keeping them distinct is left to the code that fills them.
        /// </summary>
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// 债券信息ID
        /// </summary>
        private string secid;

        public string Secid
        {
            get { return secid; }
            set { secid = value; }
        }
        /// <summary>
        /// 报价ID(业务主键)
        /// </summary>
        private string quotationid;

        public string Quotationid
        {
            get { return quotationid; }
            set { quotationid = value; }
        }
        /// <summary>
        /// 买方向
        /// </summary>
        private string buylegnetgrossind;

        /// <summary>
        /// The flag is stored as an unchecked string. Nothing in the class ties it to the buy-leg
        /// members below, so setting it neither clears nor fills them.
        /// </summary>
        public string Buylegnetgrossind
        {
            get { return buylegnetgrossind; }
            set { buylegnetgrossind = value; }
        }
        /// <summary>
        /// 卖方向
        /// </summary>
        private string selllegnetgrossind;

        public string Selllegnetgrossind
        {
            get { return selllegnetgrossind; }
            set { selllegnetgrossind = value; }
        }
        /// <summary>
        /// 是否F4自动补全标识
        /// </summary>
        private string autofill;

        public string Autofill
        {
            get { return autofill; }
            set { autofill = value; }
        }
        /// <summary>
        /// 报价方式
        ///0-普通价格报价
        ///1-到期收益率报价
        ///2-净价价格报价
        /// </summary>
        private string autofilltype;

        /// <summary>
        /// The mode codes are held as text such as "1", not as an enum. Any comparison elsewhere
        /// must match the exact string, and any other value, including null, is accepted here.
        /// </summary>
        public string Autofilltype
        {
            get { return autofilltype; }
            set { autofilltype = value; }
        }
        /// <summary>
        /// 报价数量
        ///1-100w
        ///2-500w
        ///3-1000w
        ///4-自定义
        /// </summary>
        private string autofillparam;

        /// <summary>
        /// The property holds a code, not a quantity: "2" selects the second size option, not two
        /// units. Nothing in the class turns the code into an amount, and none of the quantity
        /// members are filled from it.
        /// </summary>
        public string Autofillparam
        {
            get { return autofillparam; }
            set { autofillparam = value; }
        }
        /// <summary>
        /// 初始报价员
        /// </summary>
        private string username;

        public string Username
        {
            get { return username; }
            set { username = value; }
        }
        /// <summary>
        /// 报价员所属部门
        /// </summary>
        private string branch;

        public string Branch
        {
            get { return branch; }
            set { branch = value; }
        }
        /// <summary>
        /// 本次操作提交时间
        /// </summary>
        private string operationtime;

        /// <summary>
        /// This is a string rather than a DateTime, so its format is whatever the sender used. No
        /// parsing, ordering or time-zone handling happens here.
        /// </summary>
        public string Operationtime
        {
            get { return operationtime; }
            set { operationtime = value; }
        }
        /// <summary>
        /// 操作类型
        /// 1-执行批量报价
        /// 2-停止批量报价
        /// 3-修改批量报价 
        /// </summary>
        private string operationtype;

        /// <summary>
        /// The operation codes are strings. Setting one, for example "2", does not change
        /// Quotestate or any other member, so any resulting state change has to be assigned
        /// separately.
        /// </summary>
        public string Operationtype
        {
            get { return operationtype; }
            set { operationtype = value; }
        }
        /// <summary>
        /// 批量报价类型
        ///1-CFETS 定时
        ///2-CFETS 实时
        /// </summary>
        private string batchtype;

        /// <summary>
        /// The code is stored as given, and nothing here checks it against the set of known batch
        /// types.
        /// </summary>
        public string Batchtype
        {
            get { return batchtype; }
            set { batchtype = value; }
        }
        /// <summary>
        /// 报价客户
        /// </summary>
        private string clicid;

        public string Clicid
        {
            get { return clicid; }
            set { clicid = value; }
        }
        /// <summary>
        /// 报价编号
        /// </summary>
        private string quotationnumber;

        /// <summary>
        /// The value is kept apart from Quotationid, and the class does nothing to keep the two
        /// consistent.
        /// </summary>
        public string Quotationnumber
        {
            get { return quotationnumber; }
            set { quotationnumber = value; }
        }
        /// <summary>
        /// 交易日期
        /// </summary>
        private string transactiontime;

        /// <summary>
        /// This is held as a string while Validuntiltime is a DateTime?. Comparing the two
        /// therefore needs parsing outside this class.
        /// </summary>
        public string Transactiontime
        {
            get { return transactiontime; }
            set { transactiontime = value; }
        }
        /// <summary>
        /// 报价状态
        /// “新建”的状态表示本条报价刚刚创建
        /// “挂牌”的状态表示此报价已经在交易平台上报价成功
        /// “成交”的状态表示已有人成功应价
        /// “失效”的状态表示此报价已经被做市商人工撤销（只有在“新建”和“挂牌”状态下可以撤销）
        /// “过期”的状态表示此报价已经在交易系统挂牌到了一定时间，系统自动撤销（所以此时间必须是一个大于报价日期的时间） 
        /// </summary>
        private string quotestate;

        /// <summary>
        /// The state is free text. The class does not enforce the allowed transitions, so any value
        /// may be assigned in any order, including leaving a closed state.
        /// </summary>
        public string Quotestate
        {
            get { return quotestate; }
            set { quotestate = value; }
        }
        /// <summary>
        ///债券代码
        /// </summary>
        private string bondcode;

        public string Bondcode
        {
            get { return bondcode; }
            set { bondcode = value; }
        }
        /// <summary>
        ///债券名称
        /// </summary>
        private string bondname;

        public string Bondname
        {
            get { return bondname; }
            set { bondname = value; }
        }
        /// <summary>
        ///报价债券中心编码
        /// </summary>
        private string bondtype;

        public string Bondtype
        {
            get { return bondtype; }
            set { bondtype = value; }
        }
        /// <summary>
        /// 公司简称
        /// </summary>
        private string makerpartyid;

        public string Makerpartyid
        {
            get { return makerpartyid; }
            set { makerpartyid = value; }
        }
        /// <summary>
        /// 报价方名称
        /// </summary>
        private string makerinstitutionname;

        public string Makerinstitutionname
        {
            get { return makerinstitutionname; }
            set { makerinstitutionname = value; }
        }
        /// <summary>
        ///交易员编号
        /// </summary>
        private string makertraderid;

        public string Makertraderid
        {
            get { return makertraderid; }
            set { makertraderid = value; }
        }
        /// <summary>
        ///交易员名称
        /// </summary>
        private string makertradername;

        public string Makertradername
        {
            get { return makertradername; }
            set { makertradername = value; }
        }
        /// <summary>
        ///报价机构结算银行名称
        /// </summary>
        private string makersettlebankname;

        public string Makersettlebankname
        {
            get { return makersettlebankname; }
            set { makersettlebankname = value; }
        }
        /// <summary>
        ///报价机构结算账户名称
        /// </summary>
        private string makersettleaccountname;

        public string Makersettleaccountname
        {
            get { return makersettleaccountname; }
            set { makersettleaccountname = value; }
        }
        /// <summary>
        ///报价机构托管机构代码
        /// </summary>
        private string makercustodiancode;

        public string Makercustodiancode
        {
            get { return makercustodiancode; }
            set { makercustodiancode = value; }
        }
        /// <summary>
        ///报价机构托管账户名称
        /// </summary>
        private string makercustodianaccountname;

        public string Makercustodianaccountname
        {
            get { return makercustodianaccountname; }
            set { makercustodianaccountname = value; }
        }
        /// <summary>
        ///匿名标识
        /// </summary>
        private string anonymousindicator;

        /// <summary>
        /// The indicator flags here are strings rather than bools, so whoever reads them must agree
        /// with whoever writes them on the exact values for yes and no.
        /// </summary>
        public string Anonymousindicator
        {
            get { return anonymousindicator; }
            set { anonymousindicator = value; }
        }
        /// <summary>
        ///做市商报价标识
        /// </summary>
        private string marketmakingindicator;

        public string Marketmakingindicator
        {
            get { return marketmakingindicator; }
            set { marketmakingindicator = value; }
        }
        /// <summary>
        ///匿名应价标识
        /// </summary>
        private string contingencyindicator;

        public string Contingencyindicator
        {
            get { return contingencyindicator; }
            set { contingencyindicator = value; }
        }
        /// <summary>
        /// 对外报价量
        /// </summary>
        private string maxfloor;

        /// <summary>
        /// The value is stored as text. Unlike Buyorderqty and Sellorderqty, it is a single member
        /// shared by both legs.
        /// </summary>
        public string Maxfloor
        {
            get { return maxfloor; }
            set { maxfloor = value; }
        }
        /// <summary>
        /// 报价最小变动价位
        /// </summary>
        private string minticksize;

        /// <summary>
        /// The tick size is only stored. No price member in this class is rounded or checked
        /// against it.
        /// </summary>
        public string Minticksize
        {
            get { return minticksize; }
            set { minticksize = value; }
        }
        /// <summary>
        /// 报价有效期
        /// </summary>
        private DateTime? validuntiltime;

        /// <summary>
        /// This is the only nullable typed member. Null means no validity time was given, and a new
        /// instance starts at null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? Validuntiltime
        {
            get { return validuntiltime; }
            set { validuntiltime = value; }
        }
        /// <summary>
        /// 当买入方向时报价净价全价
        /// </summary>
        private string buyprice;

        /// <summary>
        /// Nothing links the buy group from here down to the sell group. Filling one side leaves
        /// the other side's members null unless they are set too.
        /// </summary>
        public string Buyprice
        {
            get { return buyprice; }
            set { buyprice = value; }
        }
        /// <summary>
        /// 当买入方向时报价到期收益率
        /// </summary>
        private string buystrikeyield;

        public string Buystrikeyield
        {
            get { return buystrikeyield; }
            set { buystrikeyield = value; }
        }
        /// <summary>
        /// 当买入方向时报价收益率
        /// </summary>
        private string buyyield;

        public string Buyyield
        {
            get { return buyyield; }
            set { buyyield = value; }
        }
        /// <summary>
        ///当买入方向时报价总量
        /// </summary>
        private string buyorderqty;

        /// <summary>
        /// The class keeps no relation between this member and Buyleaveqty. Neither is derived from
        /// the other, so the remaining quantity must be updated by the caller whenever it changes.
        /// </summary>
        public string Buyorderqty
        {
            get { return buyorderqty; }
            set { buyorderqty = value; }
        }
        /// <summary>
        /// 当买入方向时该笔报价结算类型
        /// </summary>
        private string buysettltype;

        /// <summary>
        /// The settlement type and the settlement method below are separate strings. Nothing in the
        /// class checks that the pair agrees.
        /// </summary>
        public string Buysettltype
        {
            get { return buysettltype; }
            set { buysettltype = value; }
        }
        /// <summary>
        /// 当买入方向时该笔报价结算方式
        /// T--T+0
        /// S--T+1
        /// P--T+2
        /// W--Tp+2
        /// 空--本方论价
        /// </summary>
        private string buysettlementmethod;

        /// <summary>
        /// The single-letter codes are stored exactly as given, with no mapping to settlement
        /// dates, so Transactiontime plus the method is never turned into a settlement day here.
        /// </summary>
        public string Buysettlementmethod
        {
            get { return buysettlementmethod; }
            set { buysettlementmethod = value; }
        }
        /// <summary>
        /// 当卖出方向时报价净价全价
        /// </summary>
        private string sellprice;

        public string Sellprice
        {
            get { return sellprice; }
            set { sellprice = value; }
        }
        /// <summary>
        /// 当卖出方向时报价到期收益率
        /// </summary>
        private string sellstrikeyield;

        public string Sellstrikeyield
        {
            get { return sellstrikeyield; }
            set { sellstrikeyield = value; }
        }
        /// <summary>
        /// 当卖出方向时报价收益率
        /// </summary>
        private string sellyield;

        public string Sellyield
        {
            get { return sellyield; }
            set { sellyield = value; }
        }
        /// <summary>
        /// 当卖出方向时报价总量
        /// </summary>
        private string sellorderqty;

        public string Sellorderqty
        {
            get { return sellorderqty; }
            set { sellorderqty = value; }
        }
        /// <summary>
        /// 当卖出方向时该报价结算类型
        /// </summary>
        private string sellsettltype;

        public string Sellsettltype
        {
            get { return sellsettltype; }
            set { sellsettltype = value; }
        }
        /// <summary>
        /// 当卖入方向时该笔报价结算方式
        /// T--T+0
        /// S--T+1
        /// P--T+2
        /// W--Tp+2
        /// 空--本方论价
        /// </summary>
        private string sellsettlementmethod;

        public string Sellsettlementmethod
        {
            get { return sellsettlementmethod; }
            set { sellsettlementmethod = value; }
        }
        /// <summary>
        /// 当买入方向时交易金额
        /// </summary>
        private string buytradeamount;

        /// <summary>
        /// Amounts are strings, and the class does no arithmetic. The trade amount, accrued
        /// interest and settlement amount are not computed from price and quantity, so each one
        /// must be set on its own.
        /// </summary>
        public string Buytradeamount
        {
            get { return buytradeamount; }
            set { buytradeamount = value; }
        }
        /// <summary>
        /// 当买入方向时报价应计利息
        /// </summary>
        private string buyaccruedinterestamt;

        public string Buyaccruedinterestamt
        {
            get { return buyaccruedinterestamt; }
            set { buyaccruedinterestamt = value; }
        }
        /// <summary>
        /// 当买入方向时报价全价
        /// </summary>
        private string buydirtyprice;

        /// <summary>
        /// The value is kept separately from Buyprice. Nothing here derives one from the other by
        /// adding accrued interest.
        /// </summary>
        public string Buydirtyprice
        {
            get { return buydirtyprice; }
            set { buydirtyprice = value; }
        }
        /// <summary>
        ///当买入方向时报价应计利息总额
        /// </summary>
        private string buyaccruedinteresttotalamt;

        public string Buyaccruedinteresttotalamt
        {
            get { return buyaccruedinteresttotalamt; }
            set { buyaccruedinteresttotalamt = value; }
        }
        /// <summary>
        /// 当买入方向时报价结算金额
        /// </summary>
        private string buysettlcurramt;

        public string Buysettlcurramt
        {
            get { return buysettlcurramt; }
            set { buysettlcurramt = value; }
        }
        /// <summary>
        /// 当买入方向时报价剩余数量
        /// </summary>
        private string buyleaveqty;

        /// <summary>
        /// Remaining quantity is stored as text and never decreases on its own. The caller must
        /// keep it no greater than Buyorderqty if that rule is wanted.
        /// </summary>
        public string Buyleaveqty
        {
            get { return buyleaveqty; }
            set { buyleaveqty = value; }
        }
        /// <summary>
        /// 当卖入方向时交易金额
        /// </summary>
        private string selltradecashamt;

        /// <summary>
        /// This is the sell-side counterpart of Buytradeamount despite the different name. Mapping
        /// code has to use each name as it stands.
        /// </summary>
        public string Selltradecashamt
        {
            get { return selltradecashamt; }
            set { selltradecashamt = value; }
        }
        /// <summary>
        /// 当卖入方向时报价应计利息
        /// </summary>
        private string sellaccruedinterestamt;

        public string Sellaccruedinterestamt
        {
            get { return sellaccruedinterestamt; }
            set { sellaccruedinterestamt = value; }
        }
        /// <summary>
        /// 当卖入方向时报价全价
        /// </summary>
        private string selldirtyprice;

        public string Selldirtyprice
        {
            get { return selldirtyprice; }
            set { selldirtyprice = value; }
        }
        /// <summary>
        ///当卖入方向时报价应计利息总额
        /// </summary>
        private string sellaccruedinteresttotalamt;

        public string Sellaccruedinteresttotalamt
        {
            get { return sellaccruedinteresttotalamt; }
            set { sellaccruedinteresttotalamt = value; }
        }
        /// <summary>
        /// 当卖入方向时报价结算金额
        /// </summary>
        private string sellsettlcurramt;

        public string Sellsettlcurramt
        {
            get { return sellsettlcurramt; }
            set { sellsettlcurramt = value; }
        }
        /// <summary>
        /// 当卖入方向时报价剩余数量
        /// </summary>
        private string sellleaveqty;

        /// <summary>
        /// As on the buy side, this is independent of Sellorderqty and is never recomputed here.
        /// </summary>
        public string Sellleaveqty
        {
            get { return sellleaveqty; }
            set { sellleaveqty = value; }
        }
        /// <summary>
        /// 当买入方向时行情类型
        /// 0--询价方向的买入支持此方向
        /// 1--可成交
        /// 2--询价
        /// 3--意向
        /// </summary>
        private string buyquotetype;

        /// <summary>
        /// The quote type codes are strings, and the buy and sell types are set independently, so
        /// the two legs may carry different types.
        /// </summary>
        public string Buyquotetype
        {
            get { return buyquotetype; }
            set { buyquotetype = value; }
        }
        /// <summary>
        /// 当卖入方向时行情类型
        /// 0--询价方向的卖出支持此方向
        /// 1--可成交
        /// 2--询价
        /// 3--意向
        /// </summary>
        private string sellquotetype;

        /// <summary>
        /// Mirrors Buyquotetype for the sell leg. Neither property reads the other.
        /// </summary>
        public string Sellquotetype
        {
            get { return sellquotetype; }
            set { sellquotetype = value; }
        }
    }
}
