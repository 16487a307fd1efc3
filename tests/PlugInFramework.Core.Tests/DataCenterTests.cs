/*
 * Drives DataCenter end to end: a hand-built catalog lists RecordingDataManager, the framework
 * creates it, and messages published by a data service are routed to it. The manager subscribes in
 * Init to QuoteMessage and TradeMessage and records what DataUpdated hands it. A converter
 * registered for RawTradeMessage turns that message into a TradeMessage, so it arrives too, while
 * UnsubscribedMessage is expected to reach nobody.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalvaTix.PlugInFramework.Core;
using Xunit;

namespace PlugInFramework.Core.Tests
{
    public class QuoteMessage { }
    public class TradeMessage { }
    public class RawTradeMessage { }
    public class UnsubscribedMessage { }

    class RecordingDataManager : DataManagerPlugIn
    {
        public readonly List<object> Received = new List<object>();

        public override void Init()
        {
            base.Init();
            this.SubscribeData<QuoteMessage>();
            this.SubscribeData<TradeMessage>();
        }

        protected override void DataUpdated<TMessage>(TMessage data)
        {
            Received.Add(data);
        }
    }

    public class FeedDataService : IDataService
    {
        public string ID { get; set; }
        public PlugInInfo Info { get; set; }
        public void Init() { }
        public void PublishData(object message) { DataCenter.Instance.PublishData(message); }
    }

    public class RawTradeConverter : DataConverterPlugIn<RawTradeMessage>
    {
        /// <summary>
        /// Ignores the incoming message and returns a new TradeMessage, so the test can only check
        /// the type that arrives.
        /// </summary>
        public override object MessageConvert(object message) { return new TradeMessage(); }
    }

    public class DataCenterTests
    {
        [Fact]
        public void DataManagerCreatedByFrameworkGetsOnlyTheMessagesItSubscribed()
        {
            ModuleInfo module = new ModuleInfo
            {
                AssemblyQualifiedName = typeof(RecordingDataManager).Assembly.FullName,
                AssemblyLocation = typeof(RecordingDataManager).Assembly.Location
            };
            PlugInInfo info = new PlugInInfo
            {
                FullName = typeof(RecordingDataManager).FullName,
                Classification = PlugInClassification.DataManagerPlugIn,
                InitializationMode = InitializationMode.WhenSubscribed,
                ModuleInfo = module
            };
            // The plug-in is registered twice: in its module's list and in the catalog's own
            // lookup, while the module carries the assembly name and location to load from.
            module.PlugIns.Add(info);
            ModuleCatalog catalog = new ModuleCatalog();
            catalog.Modules.Add(module);
            catalog.AddPlugInInfo(info);
            DataCenter.Instance.ModuleCatalog = catalog;

            RecordingDataManager dataManager = DataCenter.CreateInstance().GetDataManager<RecordingDataManager>(AppDomain.CurrentDomain);
            // CreateInstance and Instance are expected to share one DataCenter, which creates the
            // manager once and hands back that same object.
            Assert.Same(dataManager, DataCenter.Instance.GetDataManager<RecordingDataManager>(AppDomain.CurrentDomain));
            Assert.Same(info, dataManager.Info);

            DataCenter.Instance.AddDataConverter(AppDomain.CurrentDomain.FriendlyName, new RawTradeConverter());
            FeedDataService service = new FeedDataService();
            QuoteMessage quote = new QuoteMessage();
            service.PublishData(quote);
            service.PublishData(new UnsubscribedMessage());
            service.PublishData(new RawTradeMessage());

            // Two entries in order: the quote itself, then the converter's TradeMessage.
            Assert.Equal(2, dataManager.Received.Count);
            Assert.Same(quote, dataManager.Received[0]);
            Assert.IsType<TradeMessage>(dataManager.Received[1]);
        }
    }
}
