using System;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 全部交易查询
    /// </summary>
    [Serializable]
    public class FMTS_10050 : PagedQueryRequest
    {

    }
}
