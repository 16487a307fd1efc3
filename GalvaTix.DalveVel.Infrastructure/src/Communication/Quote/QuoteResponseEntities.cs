using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{
    /// <summary>
    /// 快速成交请求返回报文
    /// </summary>
    [Serializable]
    public class FMTS_30013
    {
        /// <summary>
        /// 最终处理结论,true or false
        /// </summary>
        public string Issuccess { get; set; }

        /// <summary>
        /// 请求ID,如需重发该成交指令,请一定确保与原指令ID保持一致,如原成交指令ID为空时,做报文验证,
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 失败原因
        /// </summary>
        public string Reason { get; set; }

        /// <summary>
        /// 客户端报价号如果为空就填“NoneClient”
        /// </summary>
        public string Clicid { get; set; }

        /// <summary>
        /// fx_transactiontime
        /// </summary>
        public string Transactiontime { get; set; }

        /// <summary>
        /// 报价编号,由快速成交系统后台生成。成交回报会返回报价编号，这样方便客户端跟踪成交回报
        /// </summary>
        public string Quotationnumber { get; set; }

        /// <summary>
        /// 债券名称
        /// </summary>
        public string Bondname { get; set; }

        /// <summary>
        /// 债券类型，决定报文附加为不同的具体内容
        /// </summary>
        public string Bondtype { get; set; }

        /// <summary>
        /// 债券代码,含托管机构名称,注:填写规范请联系银行XXXXXXX
        /// </summary>
        public string Bondcode { get; set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        public string Operationtype { get; set; }

        /// <summary>
        /// 做市方，可以先通过调用速度测评返回报文查询,货币对交易服务方编号
        /// </summary>
        public string Makerpartyid { get; set; }

        /// <summary>
        /// 机构名称
        /// </summary>
        public string Makerinstitutionname { get; set; }

        /// <summary>
        /// div,做市交易员编号
        /// </summary>
        public string Makertraderid { get; set; }

        /// <summary>
        /// div,做市交易员姓名
        /// </summary>
        public string Makertradername { get; set; }

        /// <summary>
        /// div,做市开户行名称
        /// </summary>
        public string Makersettlebankname { get; set; }

        /// <summary>
        /// div,做市结算户名
        /// </summary>
        public string Makersettleaccountname { get; set; }

        /// <summary>
        /// div,做市方托管账户编号
        /// </summary>
        public string Makercustodiancode { get; set; }

        /// <summary>
        /// div,做市方托管账户名
        /// </summary>
        public string Makercustodianaccountname { get; set; }

        /// <summary>
        /// div,0匿名,1记名
        /// </summary>
        public string Anonymousindicator { get; set; }

        /// <summary>
        ///div,做市标志,是否做市商。真正做市，1；非真正做市，0；市场使用1；其他情况0
        /// </summary>
        public string Marketmakingindicator { get; set; }

        /// <summary>
        ///div,偶然性标志，偶然价格，1；非偶然价格，0
        /// </summary>
        public string Contingencyindicator { get; set; }

        /// <summary>
        /// div,最大交易量
        /// </summary>
        public string Maxfloor { get; set; }

        /// <summary>
        /// div,最小交易量，最小跳动量
        /// </summary>
        public string Minticksize { get; set; }

        /// <summary>
        /// 报价过期时间，yyyymmddhhmmss，
        /// </summary>
        public string Validuntiltime { get; set; }

        /// <summary>
        /// div,买断的净价
        /// </summary>
        public string Buyprice { get; set; }

        /// <summary>
        /// div,买断的全价
        /// </summary>
        public string Buystrikeyield { get; set; }

        /// <summary>
        /// div,查询即时成交的低收益率，查询时为空    
        /// </summary>
        public string Buyyield { get; set; }

        /// <summary>
        /// div,买的报价数量
        /// </summary>
        public string Buyorderqty { get; set; }

        /// <summary>
        /// div,0交割前卖,1当日卖
        /// </summary>
        public string Buysettltype { get; set; }

        /// <summary>
        /// div,客户结算方式 1 券款对付(DVP) 2 见券付款(DAP) 3 见款付券(DPA)
        /// </summary>
        public string Buysettlementmethod { get; set; }

        /// <summary>
        /// div,卖断的净价
        /// </summary>
        public string Sellprice { get; set; }

        /// <summary>
        /// div,卖断的全价
        /// </summary>
        public string Sellstrikeyield { get; set; }

        /// <summary>
        /// div,查询即时成交的高收益率，查询时为空    
        /// </summary>
        public string Sellyield { get; set; }

        /// <summary>
        /// div,卖的报价数量
        /// </summary>
        public string Sellorderqty { get; set; }

        /// <summary>
        /// div,0交割前卖,1当日卖
        /// </summary>
        public string Sellsettltype { get; set; }

        /// <summary>
        /// div,客户结算方式 1 券款对付(DVP) 2 见券付款(DAP) 3 见款付券(DPA)
        /// </summary>
        public string Sellsettlementmethod { get; set; }

        /// <summary>
        /// div,0~+,买方交易净价金额   
        /// </summary>
        public string Buytradeamount { get; set; }

        /// <summary>
        /// div,0~+,买方应计利息金额,大于等于0
        /// </summary>
        public string Buyaccruedinterestamt { get; set; }

        /// <summary>
        /// div,0~+,买方交易全价,大于等于0
        /// </summary>
        public string Buydirtyprice { get; set; }

        /// <summary>
        /// div,0~+,买方应计利息全额
        /// </summary>
        public string Buyaccruedinteresttotalamt { get; set; }

        /// <summary>
        /// div,0~+,买方结算金额,大于等于0
        /// </summary>
        public string Buysettlcurramt { get; set; }

        /// <summary>
        /// div,0~+,买方剩余可成交额(面额),大于等于0
        /// </summary>
        public string Buyleaveqty { get; set; }

        /// <summary>
        /// div,0~+,卖方交易净价金额   
        /// </summary>
        public string Selltradecashamt { get; set; }

        /// <summary>
        /// div,0~+,卖方应计利息金额,大于等于0
        /// </summary>
        public string Sellaccruedinterestamt { get; set; }

        /// <summary>
        /// div,0~+,卖方交易全价,大于等于0
        /// </summary>
        public string Selldirtyprice { get; set; }

        /// <summary>
        /// div,0~+,卖方应计利息全额,大于等于0
        /// </summary>
        public string Sellaccruedinteresttotalamt { get; set; }

        /// <summary>
        /// div,0~+,卖方结算金额,大于等于0
        /// </summary>
        public string Sellsettlcurramt { get; set; }

        /// <summary>
        /// div,0~+,卖方剩余可成交额(面额),大于等于0
        /// </summary>
        public string Sellleaveqty { get; set; }

        /// <summary>
        /// div,报价且待成交,报价已新建/报价价格变动/报价数量变动/取消
        /// </summary>
        public string Quotestatus { get; set; }

        /// <summary>
        /// div,报价类型，PARTIAL/FULL
        /// </summary>
        public string Quotetranstype { get; set; }

        /// <summary>
        /// div,买方逐笔清算标志-1
        /// </summary>
        public string Buylegnetgrossind { get; set; }

        /// <summary>
        /// div,卖方逐笔清算标志-2
        /// </summary>
        public string Selllegnetgrossind { get; set; }
    }

    /// <summary>
    /// 快速成交响应消息
    /// </summary>
    [Serializable]
    public class FMTS_30014
    {
        /// <summary>
        /// 请求ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 交易日期
        /// </summary>
        public string Tradedate { get; set; }

        /// <summary>
        /// 成交时间
        /// </summary>
        public string Tradetime { get; set; }

        /// <summary>
        /// 成交编号
        /// </summary>
        public string Execid { get; set; }

        /// <summary>
        /// 债券代码,不包括机构名称
        /// </summary>
        public string Bondcode { get; set; }

        /// <summary>
        /// 债券名称
        /// </summary>
        public string Bondname { get; set; }

        /// <summary>
        /// 买方交易员姓名
        /// </summary>
        public string Buyertradername { get; set; }

        /// <summary>
        /// 买方结算户名
        /// </summary>
        public string Buyersettlementaccoutname { get; set; }

        /// <summary>
        /// 买方开户行名称
        /// </summary>
        public string Buyersettlementbankname { get; set; }

        /// <summary>
        /// 买方结算账户
        /// </summary>
        public string Buyersettlementaccountnumber { get; set; }

        /// <summary>
        /// 银行行号
        /// </summary>
        public string Buyerbanksortcode { get; set; }

        /// <summary>
        /// 买方托管账户名
        /// </summary>
        public string Buyercustodianaccountname { get; set; }

        /// <summary>
        /// 买方托管方名称
        /// </summary>
        public string Buyercustodianname { get; set; }

        /// <summary>
        /// 买方托管账户
        /// </summary>
        public string Buyercustodianaccountnumber { get; set; }

        /// <summary>
        /// 卖方交易员姓名
        /// </summary>
        public string Sellertradername { get; set; }

        /// <summary>
        /// 卖方结算户名
        /// </summary>
        public string Sellersettlementaccountname { get; set; }

        /// <summary>
        /// 卖方开户行名称
        /// </summary>
        public string Sellersettlementbankname { get; set; }

        /// <summary>
        /// 卖方结算账户
        /// </summary>
        public string Sellersettlementaccountnumber { get; set; }

        /// <summary>
        /// 银行行号
        /// </summary>
        public string Sellerbanksortcode { get; set; }

        /// <summary>
        /// 卖方托管账户名
        /// </summary>
        public string Sellercustodianaccountname { get; set; }

        /// <summary>
        /// 卖方托管方名称
        /// </summary>
        public string Sellercustodianname { get; set; }

        /// <summary>
        /// 卖方托管账户
        /// </summary>
        public string Sellercustodianaccountnumber { get; set; }

        /// <summary>
        /// 交易方向
        /// </summary>
        public string Direction { get; set; }

        /// <summary>
        /// 净价
        /// </summary>
        public string Cleanprice { get; set; }

        /// <summary>
        /// 收益率
        /// </summary>
        public string Yield { get; set; }

        /// <summary>
        /// 券面总额（万元）
        /// </summary>
        public string Totalfacevalue { get; set; }

        /// <summary>
        /// 交易净价金额（元）
        /// </summary>
        public string Tradeamount { get; set; }

        /// <summary>
        /// 结算日
        /// </summary>
        public string Settlementdate { get; set; }

        /// <summary>
        /// 应计利息（元/百元面值）
        /// </summary>
        public string Accruedinterest { get; set; }

        /// <summary>
        /// 全价（元）
        /// </summary>
        public string Dirtyprice { get; set; }

        /// <summary>
        /// 应计利息全额(元)
        /// </summary>
        public string Totalaccruedinterest { get; set; }

        /// <summary>
        /// 结算金额(元)
        /// </summary>
        public string Settlementamount { get; set; }

        /// <summary>
        /// 结算方式
        /// </summary>
        public string Settlementmethod { get; set; }

        /// <summary>
        /// 是否附加备注
        /// </summary>
        public string Remarkindicator { get; set; }

        /// <summary>
        /// 成交状态
        /// </summary>
        public string Dealstatus { get; set; }

        /// <summary>
        /// 成交类型
        /// </summary>
        public string Typeofdeal { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 剩余期限
        /// </summary>
        public string Termtomaturity { get; set; }

        /// <summary>
        /// 报价编号,由快速成交系统后台生成，成交回报会返回报价编号，这样方便客户端跟踪成交回报
        /// </summary>
        public string Quoteid { get; set; }

        /// <summary>
        /// 报文编号，由快速成交系统后台生成。
        /// </summary>
        public string Orderid { get; set; }

        /// <summary>
        /// 市场路径编号
        /// </summary>
        public string Buyerpartyid { get; set; }

        /// <summary>
        /// 买方机构简称
        /// </summary>
        public string Buyerpartyshortname { get; set; }

        /// <summary>
        /// 买方机构全称
        /// </summary>
        public string Buyerpartyfullname { get; set; }

        /// <summary>
        /// 市场路径编号
        /// </summary>
        public string Sellerpartyid { get; set; }

        /// <summary>
        /// 卖方机构简称
        /// </summary>
        public string Sellerpartyshortname { get; set; }

        /// <summary>
        /// 卖方机构全称
        /// </summary>
        public string Sellerpartyfullname { get; set; }

        /// <summary>
        /// 发送者名称
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// 源网点号
        /// </summary>
        public string Branch { get; set; }


        /// <summary>
        /// 最终处理结论
        /// </summary>
        public string Issuccess { get; set; }

        /// <summary>
        /// 失败原因
        /// </summary>
        public string Reason { get; set; }
    }
}
