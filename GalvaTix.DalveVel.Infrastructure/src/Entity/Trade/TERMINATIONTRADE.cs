/*
 * Carries one contract identifier string for a trade termination, held in a private field with no
 * validation.
 */
namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    /// <summary>
    /// 终止交易实体
    /// </summary>
    public class TERMINATIONTRADE
    {
        /// <summary>
        /// 终止合约编号
        /// </summary>
        private string m_CONTRACTID;

        /// <summary>
        /// Null until set; any value, including null or empty, is stored and returned as given.
        /// </summary>
        public string CONTRACTID
        {
            get { return m_CONTRACTID; }
            set { m_CONTRACTID = value; }
        }

    }
}
