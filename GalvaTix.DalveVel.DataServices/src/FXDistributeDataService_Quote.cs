namespace GalvaTix.DalveVel.DataServices
{
    /// <summary>
    /// 外汇行情/交易通道
    /// </summary>
    public class FXDistributeDataService_Quote : DistributeDataServiceBase
    {
        /// <param name="ip">服务器地址</param>
        /// <param name="port">服务器端口</param>
        /// <param name="templateId">所属模板(插件)ID，连接事件据此找到界面</param>
        /// <param name="prod">产品</param>
        /// <param name="tradeType">交易类型</param>
        /// <param name="groupName">行情组名，登录时发送</param>
        public FXDistributeDataService_Quote(string ip, int port, string templateId, string prod, string tradeType, string groupName)
            : base(ip, port, templateId, prod, tradeType, groupName)
        {
        }
    }
}
