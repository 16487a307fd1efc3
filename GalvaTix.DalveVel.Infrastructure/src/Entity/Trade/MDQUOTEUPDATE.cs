/*
 * Carries one pushed market-data quote, covering spot, forward and swap prices in a single shape.
 * It holds the currency pair, quote condition, entry id, side, rates, quantities, dates, tenors,
 * points, product details and position number. Near-leg values use the plain names and far-leg
 * values use the names ending in 2, and fields that do not apply to a product simply stay null
 * when they are not set. Every field is a string with a getter and setter that store and return it
 * unchanged, so no numeric, date or code checking happens here.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    /// <summary>
    /// 行情推送申请
    /// </summary>
    [Serializable]
    public class MDQUOTEUPDATE
    {
        private string dealCcy;
        /// <summary>
        /// 交易货币对：必输
        /// 即期：1,远期：3,掉期：4,互换：5
        /// </summary>
        public string DEALCCY
        {
            get { return dealCcy; }
            set { dealCcy = value; }
        }

        /// <summary>
        /// QUOTECONDITION is compared as text, and the setter stores any value, including ones
        /// outside the four listed.
        /// </summary>
        private string quoteCondition;
        /// <summary>
        /// 行情条件代码：
        /// “0”：有效；“1”：行情质量差，报价仅供参考；“2”：流动性很差，报价仅供参考；“3”：点差异常，报价仅供参考
        /// </summary>
        public string QUOTECONDITION
        {
            get { return quoteCondition; }
            set { quoteCondition = value; }
        }

        /// <summary>
        /// The entry id field is exposed as QUOTENTRYID, so callers reach it by that property name.
        /// </summary>
        private string quoteEntryId;
        /// <summary>
        /// 报价条目ID：记录会员所报价格的唯一识别码
        /// </summary>
        public string QUOTENTRYID
        {
            get { return quoteEntryId; }
            set { quoteEntryId = value; }
        }


        private string side;
        /// <summary>
        /// 买卖方向
        /// </summary>
        public string SIDE
        {
            get { return side; }
            set { side = value; }
        }


        /// <summary>
        /// RATE, QTY and the other price and amount fields are text; for example, "6.4523" must be
        /// parsed to a decimal before any arithmetic.
        /// </summary>
        private string rate;
        /// <summary>
        /// 最优汇率
        /// </summary>
        public string RATE
        {
            get { return rate; }
            set { rate = value; }
        }


        private string qty;
        /// <summary>
        /// 基准货币数量
        /// </summary>
        public string QTY
        {
            get { return qty; }
            set { qty = value; }
        }


        private string valueDate;
        /// <summary>
        /// 交易日期
        /// </summary>
        public string VALUEDATE
        {
            get { return valueDate; }
            set { valueDate = value; }
        }


        private string errorCode;
        /// <summary>
        /// 错误代码
        /// </summary>
        public string ERRORCODE
        {
            get { return errorCode; }
            set { errorCode = value; }
        }


        private string target;
        /// <summary>
        /// 目标交易机构
        /// </summary>
        public string TARGET
        {
            get { return target; }
            set { target = value; }
        }


        /// <summary>
        /// SECURITYTYPE is free text, and nothing ties it to the listed product codes or to which
        /// of the leg fields are filled.
        /// </summary>
        private string securityType;
        /// <summary>
        /// 衍生品品种：
        /// FXSPOT; FXFWD; FXSWAP;FXSWAPNDF; IBsFWD; IBsSWAP
        /// </summary>
        public string SECURITYTYPE
        {
            get { return securityType; }
            set { securityType = value; }
        }


        private string securityDesc;
        /// <summary>
        /// 交易币对
        /// </summary>
        public string SECURITYDESC
        {
            get { return securityDesc; }
            set { securityDesc = value; }
        }


        private string symbol;
        /// <summary>
        /// 衍生品产品代码
        /// </summary>
        public string SYMBOL
        {
            get { return symbol; }
            set { symbol = value; }
        }


        private string tenor;
        /// <summary>
        /// 远期期限
        /// </summary>
        public string TENOR
        {
            get { return tenor; }
            set { tenor = value; }
        }


        private string productName;
        /// <summary>
        /// 产品名称
        /// </summary>
        public string PRODUCTNAME
        {
            get { return productName; }
            set { productName = value; }
        }


        /// <summary>
        /// For a swap, the far-leg rate sits here while the near-leg rate stays in RATE, and
        /// nothing here keeps the two consistent with SWAP_POINTS.
        /// </summary>
        private string rate2;
        /// <summary>
        /// 远期/掉期远端汇率
        /// </summary>
        public string RATE2
        {
            get { return rate2; }
            set { rate2 = value; }
        }


        private string spotRate;
        /// <summary>
        /// 即期汇率
        /// </summary>
        public string SPOT_RATE
        {
            get { return spotRate; }
            set { spotRate = value; }
        }


        private string spotDate;
        /// <summary>
        /// 即期起息日
        /// </summary>
        public string SPOTDATE
        {
            get { return spotDate; }
            set { spotDate = value; }
        }


        private string qty2;
        /// <summary>
        /// 远期/掉期远端交易币种金额
        /// </summary>
        public string QTY2
        {
            get { return qty2; }
            set { qty2 = value; }
        }


        private string tenor2;
        /// <summary>
        /// 掉期远端期限
        /// </summary>
        public string TENOR2
        {
            get { return tenor2; }
            set { tenor2 = value; }
        }


        /// <summary>
        /// SWAP_POINTS is stored on its own and is not computed from RATE and RATE2, so a change to
        /// either rate does not update it.
        /// </summary>
        private string swapPoints;
        /// <summary>
        /// 掉期点
        /// </summary>
        public string SWAP_POINTS
        {
            get { return swapPoints; }
            set { swapPoints = value; }
        }


        private string nearForwardPoints;
        /// <summary>
        /// 掉期近端远期点
        /// </summary>
        public string NEARFORWARD_POINTS
        {
            get { return nearForwardPoints; }
            set { nearForwardPoints = value; }
        }


        private string farForwardPoints;
        /// <summary>
        /// 掉期/远期远端远期点
        /// </summary>
        public string FARFORWARD_POINTS
        {
            get { return farForwardPoints; }
            set { farForwardPoints = value; }
        }


        /// <summary>
        /// VALUEDATE2 and SPOTDATE use no fixed date format; any string is kept.
        /// </summary>
        private string valueDate2;
        /// <summary>
        /// 远期远端起息日
        /// </summary>
        public string VALUEDATE2
        {
            get { return valueDate2; }
            set { valueDate2 = value; }
        }


        /// <summary>
        /// CLIENTID holds the member number as text, with no check that it matches any member.
        /// </summary>
        private string clientId;
        /// <summary>
        /// 与IP系统会员号对应
        /// </summary>
        public string CLIENTID
        {
            get { return clientId; }
            set { clientId = value; }
        }


        /// <summary>
        /// As in the fill notice, EOFLAG is not limited to 0 or 1 by its setter.
        /// </summary>
        private string eoFlag;
        /// <summary>
        /// 报单标志，0-建仓；1-平仓
        /// </summary>
        public string EOFLAG
        {
            get { return eoFlag; }
            set { eoFlag = value; }
        }


        private string price;
        /// <summary>
        /// 价格（报价1_到期：0000排除期权价格、权利金价格）
        /// </summary>
        public string PRICE
        {
            get { return price; }
            set { price = value; }
        }

        /// <summary>
        /// POSITION_NO, like SPOT_RATE and the points properties, uses an underscore where most
        /// property names here do not, so callers must use the exact name.
        /// </summary>
        private string positionNo;
        /// <summary>
        /// 头寸序号
        /// </summary>
        public string POSITION_NO
        {
            get { return positionNo; }
            set { positionNo = value; }
        }
    }
}
