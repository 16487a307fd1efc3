using System;


namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    [Serializable]
    public class ORDER
    {
        #region 字段
        /// <summary>
        /// 客户原始订单号
        /// </summary>
        public string CLORDERID { get; set; }
        /// <summary>
        /// 系统委托编号
        /// </summary>
        public string ORDERID { get; set; }
        /// <summary>
        /// 系统成交编号
        /// </summary>
        public string EXECID { get; set; }
        /// <summary>
        /// 报价编号
        /// </summary>
        public string QUOTEID { get; set; }
        /// <summary>
        /// 交易员
        /// </summary>
        public string TRADER { get; set; }
        /// <summary>
        /// 交易员分行
        /// </summary>
        public string TRADERBRANCH { get; set; }
        /// <summary>
        /// 交易组合/交易方
        /// </summary>
        public string TRADERPARTY { get; set; }
        /// <summary>
        /// 交易类别
        /// </summary>
        public string TRADETYPE { get; set; }
        /// <summary>
        /// 订单类型
        /// </summary>
        public string ORDERTYPE { get; set; }
        /// <summary>
        /// 订单执行要求
        /// </summary>
        public string TIMEINFORCE { get; set; }
        /// <summary>
        /// 交易意愿
        /// </summary>
        public string HANDLINST { get; set; }
        /// <summary>
        /// 执行类别
        /// </summary>
        public string EXECTYPE { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public string ORDSTATUS { get; set; }
        /// <summary>
        /// 风险授信名义本金币种
        /// </summary>
        public string CREDITCCY { get; set; }
        /// <summary>
        /// 占用的风险授信名义本金额度
        /// </summary>
        public string CREDITUSED { get; set; }
        /// <summary>
        /// 对方行代码
        /// </summary>
        public string CPTY { get; set; }
        /// <summary>
        /// 交易货币对
        /// </summary>
        public string CCYPAIR { get; set; }
        /// <summary>
        /// 交易基础币种金额(远期交易本息和)
        /// </summary>
        public string ORDERQTY { get; set; }
        /// <summary>
        /// 交易币种对第一币种金额
        /// </summary>
        public string DEALVOLUMECURRENCY1 { get; set; }
        /// <summary>
        /// 交易币种对第二币种金额
        /// </summary>
        public string DEALVOLUMECURRENCY2 { get; set; }
        /// <summary>
        /// 起息日
        /// </summary>
        public string FUTSETTDATE { get; set; }
        /// <summary>
        /// 本金币种
        /// </summary>
        public string DEALCCY { get; set; }
        /// <summary>
        /// 最新汇率（即期汇率或远期掉期率）
        /// </summary>
        public string LASTSPOTRATE { get; set; }
        /// <summary>
        /// 交易方向
        /// </summary>
        public string SIDE { get; set; }
        /// <summary>
        /// 成交时间
        /// </summary>
        public string TIMEOFDEAL { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public string WORKDATE { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string PRODUCTNAME { get; set; }
        /// <summary>
        /// 交易累种对名称
        /// </summary>
        public string SYMBOL { get; set; }
        /// <summary>
        /// 期限
        /// </summary>
        public string TENOR { get; set; }
        /// <summary>
        /// 成交价
        /// </summary>
        public string LASTRATE { get; set; }
        /// <summary>
        /// 委托价
        /// </summary>
        public string PRICE { get; set; }
        /// <summary>
        /// 交易对手
        /// </summary>
        public string TARGET { get; set; }
        /// <summary>
        /// 远端交易方向
        /// </summary>
        public string FAR_DEALVOLUMECURRENCY1 { get; set; }
        /// <summary>
        /// 远端交易方向
        /// </summary>
        public string FAR_DEALVOLUMECURRENCY2 { get; set; }
        /// <summary>
        /// 远端起息日
        /// </summary>
        public string FUTSETTDATE2 { get; set; }
        /// <summary>
        /// 近端客户价格
        /// </summary>
        public string LASTPX { get; set; }
        /// <summary>
        /// 远端客户价格
        /// </summary>
        public string LASTPX2 { get; set; }
        /// <summary>
        /// 近端市场价格
        /// </summary>
        public string LASTFORWARDPOINTS { get; set; }
        /// <summary>
        /// 远端市场价格
        /// </summary>
        public string LASTFORWARDPOINTS2 { get; set; }
        /// <summary>
        /// 交易价格
        /// </summary>
        public string SWAPPOINTS { get; set; }
        /// <summary>
        /// 远端总金额
        /// </summary>
        public string ORDERQTY2 { get; set; }
        /// <summary>
        /// 实盘报价
        /// </summary>
        public string SPOTRATE { get; set; }
        /// <summary>
        /// 是否允许部分成交
        /// </summary>
        public string ISPARTIALFILL { get; set; }
        /// <summary>
        /// 报价金额
        /// </summary>
        public string AMOUNT { get; set; }
        /// <summary>
        /// 到期日
        /// </summary>
        public string EXCHDATE { get; set; }
        /// <summary>
        /// 客户标识
        /// </summary>
        public string CLIENTID { get; set; }
        /// <summary>
        /// OTC/OTC柜台市场选择 
        ///0：市场通道（经纪撮合）下单；
        ///1：自主通道（客户成交）下单；5：混合通道（市场报价，自成交给客户）；
        ///6：混合通道（自主报价，自成交给客户） 
        /// </summary>
        public string EOFLAG { get; set; }
        /// <summary>
        /// 上海外汇交易中心下单标识
        /// DP：询价成交（一般指本币外汇掉期）
        /// DB：限价盘交易或指令盘交易（本币外汇无分别，市价报价与限价盘交易在数据中心不区分）
        /// OB：点击成交
        /// </summary>
        public string SHFLAG { get; set; }
        /// <summary>
        /// 交易中心成交编号
        /// </summary>
        public string LOCALNO { get; set; }
        /// <summary>
        /// 定价方向
        /// </summary>
        public string ORDERSORT { get; set; }
        /// <summary>
        /// 原始报单号
        /// </summary>
        public string ORIGCLORDID { get; set; }
        /// <summary>
        /// 仲衡交易流水号
        /// </summary>
        public string ARBICONTRACTID { get; set; }
        #endregion
    }

    /// <summary>
    /// Holds one client price inquiry as plain text, with the same rules as ORDER. All properties
    /// are strings that start as null, there is no validation, and the Serializable mark ties
    /// stored data to the property names and types, so renaming or retyping a property can stop
    /// older serialized data from loading. The two credit-line legs are kept as parallel numbered
    /// groups: TRUSTTYPE1, DIRECTION1, DIRECTIONNAME1 and TRUSTRATE1 for the first, and the
    /// matching 2 fields for the second. Nothing keeps a code field in step with its name field,
    /// such as STATUS with STATUSNAME or DIRECTION1 with DIRECTIONNAME1, so whoever fills one has
    /// to set the other. AUTODEALWAITTIME, TRUSTVALIDDATE and DEADLINETIME are text with no unit or
    /// format enforced here, and any comparison against the clock has to parse them first.
    /// </summary>
    [Serializable]
    public class INQUIRYORDER
    {
        #region 字段
        /// <summary>
        /// 调取双方一致的交易编号（询价对应的交易ID）
        /// </summary>
        public string TRADEID { get; set; }
        /// <summary>
        /// 参与此笔交易客户的ID
        /// </summary>
        public string CLIENTID { get; set; }
        /// <summary>
        /// 分支机构
        /// </summary>
        public string BRANCH { get; set; }
        /// <summary>
        /// 分支机构名称
        /// </summary>
        public string BRANCHNAME { get; set; }
        /// <summary>
        /// 交易员
        /// </summary>
        public string TRADER { get; set; }
        /// <summary>
        /// 交易品种（产品ID）
        /// </summary>
        public string PRODID { get; set; }
        /// <summary>
        /// 交易货币对
        /// </summary>
        public string CURRPAIR { get; set; }
        /// <summary>
        /// 交易日期
        /// </summary>
        public string ORDERDATE { get; set; }
        /// <summary>
        /// 遠期期限
        /// </summary>
        public string TENOR { get; set; }
        /// <summary>
        /// 起息日
        /// </summary>
        public string VALUEDATE { get; set; }
        /// <summary>
        /// 交易时间
        /// </summary>
        public string TRADEDATE { get; set; }
        /// <summary>
        /// 基础货币
        /// </summary>
        public string DEALCCY { get; set; }
        /// <summary>
        /// 交易方向：买入表示本方买入基础货币，卖出表示本方卖出基础货币
        /// </summary>
        public string BASEDIRECTION { get; set; }
        /// <summary>
        /// 交易额
        /// </summary>
        public string DEALAMT { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string STATUS { get; set; }
        /// <summary>
        /// 状态名称
        /// </summary>
        public string STATUSNAME { get; set; }
        /// <summary>
        /// 授信類型
        /// </summary>
        public string TRUSTTYPE { get; set; }
        /// <summary>
        /// 授信類型1
        /// </summary>
        public string TRUSTTYPE1 { get; set; }
        /// <summary>
        /// 第一轮交易方向（授信）
        /// </summary>
        public string DIRECTION1 { get; set; }
        /// <summary>
        /// 第一轮交易方向名称（授信）
        /// </summary>
        public string DIRECTIONNAME1 { get; set; }
        /// <summary>
        /// 第一轮交易汇率方向
        /// </summary>
        public string TRUSTRATE1 { get; set; }
        /// <summary>
        /// 授信類型2
        /// </summary>
        public string TRUSTTYPE2 { get; set; }
        /// <summary>
        ///第二轮交易方向（客户）
        /// </summary>
        public string DIRECTION2 { get; set; }
        /// <summary>
        /// 第二轮交易方向名称（客户）
        /// </summary>
        public string DIRECTIONNAME2 { get; set; }
        /// <summary>
        /// 第二轮交易汇率方向
        /// </summary>
        public string TRUSTRATE2 { get; set; }
        /// <summary>
        /// 交易截止时间
        /// </summary>
        public string TRUSTVALIDDATE { get; set; }
        /// <summary>
        /// 自动交易标记
        /// </summary>
        public string AUTODEALFLAG { get; set; }
        /// <summary>
        /// 自动交易等待时间
        /// </summary>
        public string AUTODEALWAITTIME { get; set; }
        /// <summary>
        /// 确认人用户名
        /// </summary>
        public string CONFIRMUESR { get; set; }
        /// <summary>
        /// 询价截止时间
        /// </summary>
        public string DEADLINETIME { get; set; }
        /// <summary>
        /// 询价报价方向
        /// </summary>
        public string OCOSIDE { get; set; }
        #endregion
    }

}
