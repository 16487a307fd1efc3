namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// FX交易报单请求FMTS→交易系统FMTS响应PRIVATE域
    /// </summary>
    public class FMTS_COQOU_PRIVATE
    {
    }
}
