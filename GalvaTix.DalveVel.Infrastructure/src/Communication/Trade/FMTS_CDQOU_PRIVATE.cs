namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 户口list查询ou包中PRIVATE域
    /// </summary>
    public class FMTS_CDQOU_PRIVATE
    {
    }
}
