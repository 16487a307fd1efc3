/*
 * Plain serializable data carriers for numbered messages about quote packages, approvals, trading
 * users and batch quotes. They hold no logic or validation, and every scalar field is a string, so
 * times, flags and states must be parsed by the code that uses them. FMTS_30007 and FMTS_30008
 * both carry lists of Approve items, and FMTS_30008 repeats the Reqid, Operationtype and Packageid
 * fields of FMTS_30007.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{
    /// <summary>
    /// Property names mix two casings, such as Reqid and role, so any code that maps them by name
    /// must use these exact spellings.
    /// </summary>
    [Serializable]
    public class FMTS_30007
    {
        public string Reqid { get; set; }
        public string Reqtime { get; set; }
        public string Operationtype { get; set; }
        public string Packageid { get; set; }
        public string Username { get; set; }
        public string Branch { get; set; }
        /// <summary>
        /// No initializer is given, so this list is null until assigned and callers must check
        /// before iterating.
        /// </summary>
        public List<Approve> Approvelist { get; set; }
        public string role { get; set; }
        public string applid { get; set; }
        public string nextbranch { get; set; }
        public string nextrole { get; set; }
        public string nextuser { get; set; }
        public string appridea { get; set; }
    }

    /// <summary>
    /// Result fields sit at two levels: Ispassed, Issuccess and Reason for the whole message, and a
    /// separate Issuccess and Reason on each Approve item.
    /// </summary>
    [Serializable]
    public class FMTS_30008
    {
        //请求报文标识
        public string Reqid { get; set; }

        //来源方机构代码
        public string Fmbmid { get; set; }

        //返回时间
        public string Returntime { get; set; }

        //操作类型
        public string Operationtype { get; set; }

        //报价包标识
        public string Packageid { get; set; }

        //通过与否
        public string Ispassed { get; set; }

        //成功与否
        public string Issuccess { get; set; }

        //失败原因
        public string Reason { get; set; }

        //Approvelist链表
        public List<Approve> Approvelist { get; set; }
    }
    /// <summary>
    /// Shared by the Approvelist of FMTS_30007 and FMTS_30008, so a change here alters both
    /// messages.
    /// </summary>
    [Serializable]
    public class Approve
    {
        //成功与否
        public string Issuccess { get; set; }

        //失败原因
        public string Reason { get; set; }

        //授权发起集合序列号
        public string Secid { get; set; }

        //业务编号
        public string Id { get; set; }

        //客户编号
        public string Clicid { get; set; }

        //风控状态
        public string Riskstate { get; set; }

        //授权状态
        public string Authstate { get; set; }

        //发送状态
        public string Sendstate { get; set; }

        //超限额类型
        public string Overlimittype { get; set; }

        //超限额原因
        public string Overlimitdescription { get; set; }
    }

    /// <summary>
    /// Unlike its neighbours, this class has no request id or time field, and Tplus0 and Tplus1 are
    /// strings rather than booleans.
    /// </summary>
    [Serializable]
    public class FMTS_30009
    {
        //交易用户
        public string Username { get; set; }

        //交易用户姓名
        public string Tradername { get; set; }

        //交易用户所在机构编号
        public string Branchid { get; set; }

        //交易用户所在机构名称
        public string Branchname { get; set; }

        //是否成功
        public string Issuccess { get; set; }

        //失败原因
        public string Reason { get; set; }

        //CFETS交易ID
        public string Cfetsid { get; set; }

        //CFETS交易帐户
        public string Cfetsname { get; set; }

        //支持T+0
        public string Tplus0 { get; set; }

        //支持T+1
        public string Tplus1 { get; set; }


    }

    /// <summary>
    /// Uses ReqId, IsSuccess and PackageId, cased differently from Reqid, Issuccess and Packageid
    /// in the other classes.
    /// </summary>
    [Serializable]
    public class FMTS_30010
    {
        //请求报文标识
        public string ReqId { get; set; }

        //返回时间
        public string ReturnTime { get; set; }

        //是否成功
        public string IsSuccess { get; set; }

        //失败原因
        public string Reason { get; set; }

        //报价包标识
        public string PackageId { get; set; }

        //报价包状态
        public string QuoteState { get; set; }


    }

    [Serializable]
    public class FMTS_30011
    {
        //请求报文标识
        public string Reqid { get; set; }
        //请求时间
        public string Reqtime { get; set; }
        //报价包标识
        public string Packageid { get; set; }
        //批量报价方式
        public string Batchtype { get; set; }
        //操作类型
        public string Operationtype { get; set; }
        //交易用户
        public string Username { get; set; }
        //交易用户所在机构编号
        public string Branch { get; set; }
        //批量报价明细集合
        public List<Batchquote> Batchquotelist { get; set; }
    }
}
