/*
 * Gathers the string codes that identify message types exchanged with the server, along with order
 * status codes, result codes and two byte refresh types. The first region uses five-digit numeric
 * codes, the second mostly five-letter codes, and a few entries mix the two styles. All members
 * are const, so their values are compiled into calling assemblies, and changing one means
 * rebuilding every caller.
 */
namespace GalvaTix.DalveVel.Infrastructure
{
    public class MessageType
    {
        #region START

        /// <summary>
        /// LoginRequeset, NewLoginRequeset and LoginRequest are three separate constants with
        /// different codes ("10001", "AGLIN" and "ALNIN"), so pick one by its value, not by its
        /// similar name.
        /// </summary>
        public const string LoginRequeset = "10001";
        public const string NewLoginRequeset = "AGLIN";//新的登录请求

        public const string LoginRequest = "ALNIN";//登录请求
        public const string LoginResponse = "10002";
        public const string Logout = "10003";
        public const string CurrentyPairConfig = "10008";
        /// <summary>
        /// These are strings, so the leading zeros in HeartBeatAck are part of the value, and
        /// "00001" would not match "1".
        /// </summary>
        public const string HeartBeat = "10000";
        public const string HeartBeatAck = "00001";
        public const string ExceptionRecovery = "99998";
        public const string Exception = "99999";
        public const string QuoteUpdate = "10011";
        public const string SendRequestForTradeValid = "10010";
        public const string SendRequestForTradeMsg = "10020";
        public const string SendRequestForCancelMsg = "10030";
        public const string SendRequestForQueryMsg = "10050";
        public const string SendFxStatusForQueryMsg = "10060";
        public const string SendRequestForAUTMsg = "90010";
        public const string ExecutionReportUpdate = "10018";
        public const string SubscribeQuoteRequest = "10009";
        public const string UnsubscribeQuoteRequest = "10012";
        public const string TradeChannelSubscribeReq = "10005";//申请订阅
        public const string TradeChannelSubscribeAck = "10006";//订阅结果

        public const string TradeQuery = "10019";//交易台查询

        #endregion END

        #region RESUTFUL START

        /// <summary>
        /// Pairs such as RSKIN and RSKOU separate a synchronous request, ending in IN, from an
        /// asynchronous notice, ending in OU.
        /// </summary>
        public const string CreditQuery = "RPMIN";//信用额度查询

        public const string RSKIN = "RSKIN";//头寸监控同步请求
        public const string RSKOU = "RSKOU";//头寸监控异步通知

        public const string RREIN = "RREIN";//询价成交记录同步请求
        public const string RREOU = "RREOU";//询价成交记录异步通知

        public const string RQUIN = "RQUIN";//询价未成交记录同步请求
        public const string RQUOU = "RQUOU";//询价未成交记录异步通知

        public const string ARPIN = "ARPIN";//询价交易状态同步请求

        public const string TRDIN = "TRDIN";//汇兑即期交易请求/申请交易请求
        public const string VALIN = "VALIN";//交易校验同步
        public const string AGRIN = "AGRIN";//报价交易同步请求
        public const string OQRIN = "OQRIN";//订单明细查询同步请求
        public const string TQRIN = "TQRIN";//成交流水查询同步请求
        public const string AUTIN = "AUTIN";//自动成交设置请求
        public const string SUBIN = "SUBIN";//报价订阅请求
        public const string SQTIN = "SQTIN";//订阅报价异步推送
        public const string CQTIN = "CQTIN";//取消订阅
        public const string CANFI = "CANFI";//取消交易申请
        public const string CLIIN = "CLIIN";//客户远掉率推送
        public const string OrderRequest = "CAGIN";// 客户报价请求

        public const string SUFIN = "SUFIN";//提前终止生效
        public const string PDQIN = "PDQIN";//交易余额查询
        public const string CRFIN = "CRFIN";//额度查询

        public const string CODIN = "CODIN";//客户交易查询（成交订单查询）同步请求
        public const string CTQIN = "CTQIN";//交易记录推送
        public const string EDQIN = "EDQIN";//已过期订单查询
        public const string ENDIN = "ENDIN";//已过期订单状态推送
        public const string CAQIN = "CAQIN";//交易审核请求
        public const string TEQIN = "TEQIN";//提前终止交易申请
        public const string TDQIN = "TDQIN";//询价状态推送
        public const string TIQIN = "TIQIN";//汇兑交易即时报价推送
        /// <summary>
        /// CROIN, CRSIN and COSIN have letter names but numeric values, unlike their neighbours, so
        /// any lookup must use "21001", "21006" and "21004".
        /// </summary>
        public const string CROIN = "21001";//自动询价累加器实时记录
        public const string CRSIN = "21006";//自动询价累加器实时记录
        public const string COSIN = "21004";//询价交易点击
        public const string PARIN = "PARIN";//交易录入都推送查询申请的交易
        public const string CDQIN = "CDQIN";//用户查询已过期的订单
        public const string CDCIN = "CDCIN";//推送已过期订单状态
        public const string COQIN = "COQIN";//客户订单状态查询
        public const string COCIN = "COCIN";//推送客户订单状态
        public const string POQIN = "POQIN";//部分成交累加器查询
        public const string POSIN = "POSIN";//推送部分成交累加器
        public const string MGQIN = "MGQIN";//管理费率查询

        //订单状态：0-New,1-PartiallyFilled,2-Filled,3-Canceling,4-Canceled,6-Cancel Reject,8-Rejected
        public const string com_exc_filled = "2";
        /// <summary>
        /// com_exc_reject is "8" and com_exc_cancel_failed is "6". A switch on these values can
        /// tell them apart.
        /// </summary>
        public const string com_exc_reject = "8";
        public const string com_exc_canceled = "4";
        public const string com_exc_new = "0";
        public const string com_exc_partially_filled = "1";
        public const string com_exc_cancelling = "3";
        public const string com_exc_cancel_failed = "6";//取消失败
        /// <summary>
        /// com_exc_exectype is a letter rather than a digit, so it cannot collide with the order
        /// status codes above.
        /// </summary>
        public const string com_exc_exectype = "F";

        //兑换交易
        public const string Send30001 = "30001";
        public const string Send30005 = "30005";
        public const string Send30007 = "30007";
        public const string Send30015 = "30015";

        /// <summary>
        /// FMTS_30020 to FMTS_30027 are status and rejection codes, mostly for exceeded limits, and
        /// 30026 has no constant here, so a switch over them needs a default case.
        /// </summary>
        public const string FMTS_30020 = "30020";//柜台成交状态
        public const string FMTS_30021 = "30021";//成交时间超时
        public const string FMTS_30022 = "30022";//超过交易限额
        public const string FMTS_30023 = "30023";//超过总信用额度
        public const string FMTS_30024 = "30024";//超过准备金
        public const string FMTS_30025 = "30025";//超过结算后头寸
        public const string FMTS_30027 = "30027";//超过P_TOP额度
        #endregion RESUTFUL END

        #region Refresh Type
        /// <summary>
        /// Quote and Trade are bytes, not strings, so they label a kind of refresh rather than a
        /// message code and cannot be compared with the codes above.
        /// </summary>
        public const byte Quote = 0;
        public const byte Trade = 1;
        #endregion
    }
}
