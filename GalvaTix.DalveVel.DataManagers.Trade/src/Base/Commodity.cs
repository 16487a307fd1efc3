namespace GalvaTix.DalveVel.DataManagers.Trade.Base
{
    /// <summary>
    /// 商品(产品名称及其交易对手)
    /// </summary>
    public class Commodity
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="name">产品名称</param>
        /// <param name="target">交易对手</param>
        public Commodity(string name, string target)
        {
            this.Name = name;
            this.Target = target;
        }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 交易对手
        /// </summary>
        public string Target { get; set; }
    }
}
