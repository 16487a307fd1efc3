namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 询价流水查询包Body域
    /// </summary>
    [global::System.Serializable()]
    public class FMTS_CLIOU
    {
        /// <summary>
        /// 请求ID 输入包中REQID用于和输入包中小行端流水号SERIALNO关联
        /// </summary>
         public string REQID;

        /// <summary>
        /// 交易前置唯一流水号
        /// </summary>
         public string FMTSTRADEID;

        /// <summary>
        /// 风险传送编号
        /// </summary>
         public string RISKID;

        /// <summary>
        /// 订阅ID
        /// </summary>
         public string SUBSCRIBEID;

        /// <summary>
        /// 响应时间
        /// </summary>
         public string TS;

        /// <summary>
        /// 状态
        /// </summary>
         public string STATUS;

        /// <summary>
        /// 错误代码
        /// </summary>
         public string ERRCODE;

        /// <summary>
        /// 错误描述
        /// </summary>
         public string ERRMSG;

    }
}
