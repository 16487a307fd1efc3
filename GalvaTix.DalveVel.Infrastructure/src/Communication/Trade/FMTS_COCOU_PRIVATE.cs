namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 订单取消响应PRIVATE域
    /// </summary>
    public class FMTS_COCOU_PRIVATE
    {
    }
}
