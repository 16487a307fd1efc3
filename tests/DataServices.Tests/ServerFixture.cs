using System;
using System.Collections.Concurrent;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.PlugInFramework.Core;
using TradeServer;
using Tests.Shared;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataServices.Tests
{
    /// <summary>
    /// Hosts the stand-in trading server on free loopback ports, points the settings at it and
    /// hands the framework the two data services directly, as the terminal's start does.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        public static readonly TimeSpan Wait = TimeSpan.FromSeconds(15);

        public ServerFixture()
        {
            Port = LoopbackServer.FreePortPair();
            LoopbackServer.SetSettings(
                "BaseUrl", "http://127.0.0.1:" + (Port + 1) + "/",
                "DefaultLang", "zh-CN",
                "CryptographyMethod", "MD5",
                "HeartBeatInterval", "2",
                "HeartBeatNoMessageInterval", "10",
                "ReconnectInterval", "1",
                "ReconnDelay", "3");
            Server = new StandInServer(Port);
            Server.Start();

            // As the terminal starts: the login service first, the data service plug-ins after the login.
            string domain = AppDomain.CurrentDomain.FriendlyName;
            Login = new HttpDistributeDataServiceLogin();
            InteractionServiceContainer.Instance.AddInteractionService(domain, Login);
            DataCenter.Instance.AddDataService(domain, Login);
            LogIn();
            DataService = new DistributeDataService();
            DataCenter.Instance.AddDataService(domain, DataService);
            DataService.Init();
        }

        public int Port { get; private set; }

        public StandInServer Server { get; private set; }

        public DistributeDataService DataService { get; private set; }

        public HttpDistributeDataServiceLogin Login { get; private set; }

        /// <summary>
        /// Logs in as trader01 over HTTP and returns the reply.
        /// </summary>
        public FMTS_AGLOU LogIn()
        {
            BlockingCollection<FMTS_AGLOU> replies = new BlockingCollection<FMTS_AGLOU>();
            Login.Login("trader01", "123456", replies.Add);
            FMTS_AGLOU reply;
            Assert.True(replies.TryTake(out reply, Wait), "no login reply");
            return reply;
        }

        public FXDistributeDataService_Quote Channel(string templateId)
        {
            return new FXDistributeDataService_Quote("127.0.0.1", Port, templateId, "203", "1", "FX");
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    /// <summary>
    /// A data manager as the trade screens have one: it subscribes to a message type and keeps
    /// what the framework delivers.
    /// </summary>
    internal class Catcher<T> : DataManagerPlugIn
    {
        public readonly BlockingCollection<T> Received = new BlockingCollection<T>();

        public Catcher()
        {
            SubscribeData<T>();
        }

        protected override void DataUpdated<TMessage>(TMessage data)
        {
            if (data is T)
            {
                Received.Add((T)(object)data);
            }
        }

        /// <summary>
        /// Waits for a delivered message that matches.
        /// </summary>
        public T Take(Func<T, bool> match)
        {
            DateTime end = DateTime.Now + ServerFixture.Wait;
            T message;
            while (Received.TryTake(out message, end - DateTime.Now > TimeSpan.Zero ? end - DateTime.Now : TimeSpan.Zero))
            {
                if (match(message))
                {
                    return message;
                }
            }
            throw new TimeoutException("no " + typeof(T).Name + " delivered");
        }
    }
}
