using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    /// <summary>
    /// Every field, amounts, prices and dates included, is kept as a string exactly as carried on
    /// the wire. Parse with the StringExtension helpers, which give null or zero on bad text
    /// instead of throwing. Serializable, so renaming a property breaks any stored or
    /// binary-serialized copies.
    /// </summary>
    [Serializable]
    public class TRANSACTION
    {
        /// <summary>
        /// 市场代码
        /// </summary>
        public string MARKET { get; set; }

        /// <summary>
        /// 产品代码
        /// </summary>
        public string PRODCODE { get; set; }

        /// <summary>
        /// 产品类型
        /// </summary>
        public string PRODUCTTYPE { get; set; }

        /// <summary>
        /// 交易类型
        /// </summary>
        public string COMTYPE { get; set; }

        /// <summary>
        /// 交易对手代码
        /// </summary>
        public string COMCODE { get; set; }

        /// <summary>
        /// 交易日期
        /// </summary>
        public string TRADEDATE { get; set; }

        /// <summary>
        /// 定价日
        /// </summary>
        public string PRICEDATE { get; set; }

        /// <summary>
        /// 结算日
        /// </summary>
        public string SETDATE { get; set; }

        /// <summary>
        /// 期限
        /// </summary>
        public string TENOR { get; set; }

        /// <summary>
        /// 交易价格单位
        /// </summary>
        public string QUOTEUNIT { get; set; }

        /// <summary>
        /// 交易量单位
        /// </summary>
        public string CCYUNIT { get; set; }

        /// <summary>
        /// 交易比例
        /// </summary>
        public string TRADERATIO { get; set; }

        /// <summary>
        /// 计息规则:ACT_360，ACT_365
        /// </summary>
        public string DAYRULE { get; set; }

        /// <summary>
        /// 标价币种
        /// </summary>
        public string QUOTECCY { get; set; }

        /// <summary>
        /// 结算币种
        /// </summary>
        public string SETCCY { get; set; }

        /// <summary>
        /// 买卖标志：B--bid,S--sell
        /// </summary>
        public string DIRECTION { get; set; }

        /// <summary>
        /// 成交方式: 0-市场 1-双边 2-询价价格
        /// </summary>
        public string TRDMODE { get; set; }

        /// <summary>
        /// 交易对手参考账号
        /// </summary>
        public string CPTYACCOUNT { get; set; }

        /// <summary>
        /// 交易对手参考账号名称
        /// </summary>
        public string CPTYACCOUNTNAME { get; set; }

        /// <summary>
        /// 成交编号
        /// </summary>
        public string TRADENUM { get; set; }

        /// <summary>
        /// 交易量
        /// </summary>
        public string DEALTAMT { get; set; }

        /// <summary>
        /// 交易价格
        /// </summary>
        public string PRICE { get; set; }

        /// <summary>
        /// 交易地点部门
        /// </summary>
        public string QUOTEBRANCH { get; set; }

        /// <summary>
        /// 交易员
        /// </summary>
        public string QUOTEUSER { get; set; }

        /// <summary>
        /// No summary here, unlike its neighbours. QUOTEUSER and MMTATAKERID are also described as
        /// the trader, so check which one a screen fills before reading this one.
        /// </summary>
        public string TRADER { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string REMARK { get; set; }

        /// <summary>
        /// 交易员ID
        /// </summary>
        public string TRADERUSERID { get; set; }

        /// <summary>
        /// 交易审核员
        /// </summary>
        public string CONFIRMUSERNAME { get; set; }

        /// <summary>
        /// 记录状态: 1正常 0失效
        /// </summary>
        public string RECORDSTATUS { get; set; }

        /// <summary>
        /// 交易总费用(费用＋交易量*单价(保留5位小数，不足部分4舍6入5凑偶))
        /// </summary>
        public string TRANSACTIONAMT { get; set; }

        /// <summary>
        /// 限价订单有效期
        /// </summary>
        public string ORDERLIMITDT { get; set; }

        /// <summary>
        /// 自动成交等待时间
        /// </summary>
        public string AUTODEALWAITTIME { get; set; }

        /// <summary>
        /// 自动成交标志
        /// </summary>
        public string AUTODEALFLAG { get; set; }

        /// <summary>
        /// 自动成交有效期
        /// </summary>
        public string AUTODEALLIMITTIME { get; set; }

        /// <summary>
        /// 交易金额
        /// </summary>
        public string DEALSUM { get; set; }

        /// <summary>
        /// 成交时间
        /// </summary>
        public string APPLYDATE { get; set; }

        /// <summary>
        /// 合同号
        /// </summary>
        public string CONTRACTID { get; set; }

        /// <summary>
        /// 交易员
        /// </summary>
        public string MMTATAKERID { get; set; }

        /// <summary>
        /// 客户交易远期编码
        /// </summary>
        public string CLIENTID { get; set; }

        /// <summary>
        /// 结算价
        /// </summary>
        public string SETTLERATE { get; set; }

        /// <summary>
        /// 成交时间
        /// </summary>
        public string TRADETIME { get; set; }

        /// <summary>
        /// 交易状态
        /// </summary>
        public string STATUS { get; set; }

        /// <summary>
        /// 交易提前终止编码
        /// </summary>
        public string TERMINATEID { get; set; }

        /// <summary>
        /// 交易申请时间序列
        /// </summary>
        public string APPLYSEQ { get; set; }

        /// <summary>
        /// 产品ID
        /// </summary>
        public string PRODUCTID { get; set; }

        /// <summary>
        /// 交易审核员
        /// </summary>
        public string APPLYUSERNAME { get; set; }

        /// <summary>
        /// 交易地点部门
        /// </summary>
        public string APPLYBRANCHNAME { get; set; }

        /// <summary>
        /// 成交时间
        /// </summary>
        public string APPLYTIME { get; set; }

        /// <summary>
        /// 提前终止费用
        /// </summary>
        public string PREMATFEE { get; set; }

        /// <summary>
        /// 结汇盈亏
        /// </summary>
        public string CLR_PROFIT { get; set; }

        /// <summary>
        /// 提前终止费用币种
        /// </summary>
        public string PREMATFEECCYCODE { get; set; }

        /// <summary>
        /// 提前终止处理日期
        /// </summary>
        public string PREMATDATE { get; set; }

        /// <summary>
        /// 提前终止生效结果日期
        /// </summary>
        public string PREMAATEFFECTDATE { get; set; }

        /// <summary>
        /// 成交时间
        /// </summary>
        public string DEALTIME { get; set; }
    }

    /// <summary>
    /// Holds the product code and trade id, presumably the private part of a "10060" status query
    /// (see MessageType.SendFxStatusForQueryMsg).
    /// </summary>
    [Serializable]
    public class FMTS_10060_PRIVATE
    {
        /// <summary>
        /// 产品代码
        /// </summary>
        public string PRODID { get; set; }

        /// <summary>
        /// 交易编号
        /// </summary>
        public string TRADEID { get; set; }
    }
}
