/*
 * Keeps the registry of named trading channels, the current user's trader records, and a relay
 * that hands received messages to DataCenter for distribution. Init must run after login, because
 * it reads USERID from DataCenter to load that user's trader file and then takes its first entry
 * as UserInfo. The branch and user language-name lists are not stored here; each access reads them
 * again from DataCenter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.Framework.Core;
using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.DalveVel.DataServices
{
    /// <summary>
    /// 分发数据服务：按名称登记各交易通道，保存登录所得的会话数据，并把通道收到的报文交给框架分发
    /// </summary>
    public class DistributeDataService : IDataService
    {
        /// <summary>
        /// 交易员信息文件名(位于CustConfig/用户/下)
        /// </summary>
        public const string TraderFileName = "TraderConfig.xml";

        /// <summary>
        /// 交易员信息文件路径
        /// </summary>
        public string userFilePath;

        /// <summary>
        /// All collections start empty, so lookups before any channel is registered or Init runs
        /// return nothing instead of failing.
        /// </summary>
        public DistributeDataService()
        {
            DistributeServiceCollection = new Dictionary<string, DistributeDataServiceBase>();
            BackupTradeServerList = new List<SERVERINFO>();
            UserCollection = new List<TraderInfo>();
        }

        public string ID { get; set; }

        public PlugInInfo Info { get; set; }

        /// <summary>
        /// 插件在登录之后创建：读取登录用户的交易员信息
        /// </summary>
        public void Init()
        {
            LoadTraderInfo(Convert.ToString(DataCenter.Instance.GetData("USERID")));
        }

        /// <summary>
        /// 交易通道，键为通道名称
        /// </summary>
        public Dictionary<string, DistributeDataServiceBase> DistributeServiceCollection { get; private set; }

        /// <summary>
        /// 备份交易服务器列表
        /// </summary>
        public List<SERVERINFO> BackupTradeServerList { get; private set; }

        /// <summary>
        /// 机构多语言名称(登录应答，登录时存入DataCenter)
        /// </summary>
        public ObservableCollection<BRANCHNLS> BRANCHNLSGROUP
        {
            get { return DataCenter.Instance.GetData("BRANCHNLSGROUP") as ObservableCollection<BRANCHNLS>; }
        }

        /// <summary>
        /// 用户多语言名称(登录应答，登录时存入DataCenter)
        /// </summary>
        public List<USERNLS> USERNLSGROUP
        {
            get { return DataCenter.Instance.GetData("USERNLSGROUP") as List<USERNLS>; }
        }

        /// <summary>
        /// 当前用户的交易员信息
        /// </summary>
        public TraderInfo UserInfo { get; private set; }

        /// <summary>
        /// 交易员信息列表(按用户保存到userFilePath)
        /// </summary>
        public List<TraderInfo> UserCollection { get; private set; }

        /// <summary>
        /// 按通道名称取交易通道，不存在时返回null
        /// </summary>
        public DistributeDataServiceBase GetDistributeService(string channelName)
        {
            // TryGetValue leaves service null when the name is absent; a null name makes the
            // Dictionary throw ArgumentNullException.
            DistributeDataServiceBase service;
            DistributeServiceCollection.TryGetValue(channelName, out service);
            return service;
        }

        /// <summary>
        /// 全部交易通道
        /// </summary>
        public IEnumerable<DistributeDataServiceBase> GetAllDistributeService()
        {
            // A live view of the dictionary's values, so channels added later also appear through
            // an enumerable already handed out.
            return DistributeServiceCollection.Values;
        }

        /// <summary>
        /// 读取用户的交易员信息文件，没有时新建一条
        /// </summary>
        private void LoadTraderInfo(string userId)
        {
            // Each user gets a separate file under the application base directory, in
            // CustConfig/<userId>/TraderConfig.xml.
            userFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CustConfig", userId, TraderFileName);
            UserCollection = File.Exists(userFilePath) ? XmlSerializerHelper.Deserialize<List<TraderInfo>>(userFilePath) : new List<TraderInfo>();
            // An existing file that deserializes to no entries also gets a default entry, so
            // UserCollection[0] below always exists.
            if (UserCollection.Count == 0)
            {
                UserCollection.Add(new TraderInfo());
            }
            // UserInfo is the list's first element itself, not a copy, so changes to it are also
            // seen through UserCollection.
            UserInfo = UserCollection[0];
        }

        /// <summary>
        /// 把收到的报文交给框架的数据分发器，订阅了该类型的数据管理者会收到
        /// </summary>
        public void PublishData(object message)
        {
            // DistributeDataServiceBase forwards here every message it does not consume itself.
            DataCenter.Instance.PublishData(message);
        }
    }
}
