namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 询价流水查询包PUBLIC域
    /// </summary>
    public class FMTS_CLIIN_PUBLIC
    {
        /// <summary>
        /// 请求编号
        /// </summary>
        public string REQID;

        /// <summary>
        /// 查询操作员号
        /// </summary>
        public string QURUSER;
        
        /// <summary>
        /// 查询操作员机构
        /// </summary>
        public string QURUSERBRANCH;

        /// <summary>
        /// 请求时间
        /// </summary>
        public string REQTIME;
    }
}
