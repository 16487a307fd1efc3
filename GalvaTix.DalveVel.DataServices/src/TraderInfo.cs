using System;

namespace GalvaTix.DalveVel.DataServices
{
    /// <summary>
    /// 交易员信息
    /// </summary>
    [Serializable]
    public class TraderInfo
    {
        /// <summary>
        /// 交易员编号
        /// </summary>
        public string TraderId { get; set; }

        /// <summary>
        /// 交易员名称
        /// </summary>
        public string TraderName { get; set; }
    }
}
