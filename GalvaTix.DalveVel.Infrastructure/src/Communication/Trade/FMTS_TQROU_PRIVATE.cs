/*
 * Carries the records returned by a query reply in one public list field, which starts as null
 * until a caller assigns a list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 交易指令查询应答报文私有域
    /// </summary>
    public class FMTS_TQROU_PRIVATE
    { 
      public List<TRADERECORD> TRADERECORDS;
    }
}
