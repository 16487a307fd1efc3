using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;

namespace GalvaTix.DalveVel.DataManagers.Trade.ViewModels
{
    /// <summary>
    /// GetRfqOrderRetrun and DoAuth both take FMTS_CODOU, so one message type carries both the
    /// quote reply and the authorization request. Every method returns void.
    /// </summary>
    public interface IComTradeViewModel
    {
        /// <summary>
        /// 外汇中介收到我行应价回复询价
        /// </summary>
        /// <param name="msg"></param>
        void GetRfqOrderRetrun(FMTS_CODOU msg);

        /// <summary>
        /// 授权
        /// </summary>
        /// <param name="msg"></param>
        void DoAuth(FMTS_CODOU msg);

        /// <summary>
        /// 对外交易授权返回
        /// </summary>
        /// <param name="msg"></param>
        void GetAuthReturn(FMTS_AUTOU msg);
    }
}
