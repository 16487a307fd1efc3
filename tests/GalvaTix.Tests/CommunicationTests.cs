/*
 * Tests the socket layer: a SocketAcceptor server and a SocketConnector client, both framing Ping
 * objects with XmlCodec. QueueHandler turns the session callbacks into blocking queues that the
 * tests read with timeouts. The tests cover two-way exchange, rebuilding split and joined frames,
 * heart beats keeping a link alive, idle timeout and reconnection by the proxy. Each test binds
 * the acceptor to a free loopback port and closes every end in finally.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GalvaTix.Framework.Communication;
using Xunit;

namespace GalvaTix.Tests
{
    [Serializable]
    public class Ping
    {
        public string Text { get; set; }
    }

    internal class QueueHandler : IHandler
    {
        public readonly BlockingCollection<object> Received = new BlockingCollection<object>();
        public readonly BlockingCollection<IoSession> Opened = new BlockingCollection<IoSession>();
        public readonly BlockingCollection<IoSession> Closed = new BlockingCollection<IoSession>();

        public void OnSessionOpened(IoSession session) { Opened.Add(session); }
        public void OnSessionClosed(IoSession session) { Closed.Add(session); }
        public void OnMessageReceived(IoSession session, object message) { Received.Add(message); }
        public void OnMessageSent(IoSession session, object message) { }
        public void OnExceptionCaught(IoSession session, Exception exception) { }
        public void Dispose() { }

        /// <summary>Next received message that is not a heart beat.</summary>
        public object NextMessage()
        {
            // Heart beats may arrive at any time, so they are skipped. Each wait lasts up to 5000
            // ms, and a TimeoutException is thrown once nothing else turns up.
            object message;
            while (Received.TryTake(out message, 5000))
            {
                if (!(message is KernelHeartBeat)) return message;
            }
            throw new TimeoutException("no message");
        }
    }

    public class CommunicationTests
    {
        private static int FreePort()
        {
            // Port 0 lets the OS pick a free port; the listener is stopped so the acceptor can
            // bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static SocketAcceptor StartServer(QueueHandler handler, out int port)
        {
            var acceptor = new SocketAcceptor(new XmlCodec(typeof(Ping)), handler);
            port = FreePort();
            acceptor.Bind(IPAddress.Loopback, port);
            return acceptor;
        }

        /// <summary>
        /// Polls every 20 ms until the deadline, then checks one last time so a condition that
        /// comes true at the very end still counts.
        /// </summary>
        private static bool WaitUntil(Func<bool> condition, int ms = 5000)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(ms);
            while (DateTime.UtcNow < deadline)
            {
                if (condition()) return true;
                Thread.Sleep(20);
            }
            return condition();
        }

        [Fact]
        public void ConnectorAndAcceptorExchangeXmlMessagesBothWays()
        {
            var serverHandler = new QueueHandler();
            var clientHandler = new QueueHandler();
            var acceptor = StartServer(serverHandler, out int port);
            var connector = new SocketConnector(new XmlCodec(typeof(Ping)), clientHandler);
            try
            {
                connector.Connect(IPAddress.Loopback, port);
                // Both sides must see the link before the tests write on Sessions[0].
                Assert.True(WaitUntil(() => connector.IsAlived && acceptor.Sessions.Count == 1));

                // The non-ASCII text checks that characters survive encoding in both directions.
                connector.Sessions[0].Write(new Ping { Text = "hello 你好" }, "FMTS_TEST");
                Assert.Equal("hello 你好", ((Ping)serverHandler.NextMessage()).Text);

                acceptor.Sessions[0].Write(new Ping { Text = "reply" }, "FMTS_TEST");
                Assert.Equal("reply", ((Ping)clientHandler.NextMessage()).Text);
            }
            finally
            {
                connector.Close();
                acceptor.Close();
            }
        }

        [Fact]
        public void AcceptorDecodesSplitFrameAndSeveralFramesInOneRead()
        {
            var serverHandler = new QueueHandler();
            var acceptor = StartServer(serverHandler, out int port);
            var codec = new XmlCodec(typeof(Ping));
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    var stream = client.GetStream();

                    byte[] frame = codec.Encode(new Ping { Text = "split" }, "T");
                    // Sending three bytes and then pausing makes the server read part of a frame,
                    // which it must keep until the rest arrives.
                    stream.Write(frame, 0, 3);
                    Thread.Sleep(300);
                    stream.Write(frame, 3, frame.Length - 3);
                    Assert.Equal("split", ((Ping)serverHandler.NextMessage()).Text);

                    // Two frames in one write must be split apart and delivered in order.
                    byte[] both = codec.Encode(new Ping { Text = "one" }, "T").Concat(codec.Encode(new Ping { Text = "two" }, "T")).ToArray();
                    stream.Write(both, 0, both.Length);
                    Assert.Equal("one", ((Ping)serverHandler.NextMessage()).Text);
                    Assert.Equal("two", ((Ping)serverHandler.NextMessage()).Text);
                }
            }
            finally
            {
                acceptor.Close();
            }
        }

        [Fact]
        public void HeartBeatKeepsIdleLinkOpenAndLinkTimesOutWithoutIt()
        {
            var serverHandler = new QueueHandler();
            var clientHandler = new QueueHandler();
            var acceptor = StartServer(serverHandler, out int port);
            // Timeout is 600 ms and the acceptor beats every 100 ms, so the link survives the 1500
            // ms sleep only if heart beats reset the idle timer.
            var connector = new SocketConnector(new XmlCodec(typeof(Ping)), clientHandler) { Timeout = TimeSpan.FromMilliseconds(600) };
            try
            {
                acceptor.HeartBeatInterval = TimeSpan.FromMilliseconds(100);
                connector.Connect(IPAddress.Loopback, port);
                // Take with a 5-second token throws OperationCanceledException if no heart beat
                // comes.
                Assert.IsType<KernelHeartBeat>(clientHandler.Received.Take(new CancellationTokenSource(5000).Token));
                Thread.Sleep(1500);
                Assert.True(connector.IsAlived);

                // Null stops the heart beats, so the connector should drop the link after about
                // 600 ms.
                acceptor.HeartBeatInterval = null;
                Assert.True(WaitUntil(() => !connector.IsAlived));
            }
            finally
            {
                connector.Close();
                acceptor.Close();
            }
        }

        [Fact]
        public void ProxyReconnectsAfterAcceptorDropsTheLink()
        {
            var serverHandler = new QueueHandler();
            var clientHandler = new QueueHandler();
            var acceptor = StartServer(serverHandler, out int port);
            // The proxy wraps the connector and tries to reconnect every 200 ms after the link
            // drops.
            var proxy = new SocketConnectorProxy(new SocketConnector(new XmlCodec(typeof(Ping)), clientHandler))
            {
                ReconnectPeriod = TimeSpan.FromMilliseconds(200)
            };
            var reconnected = new ManualResetEventSlim();
            proxy.Reconnected += (s, e) => reconnected.Set();
            try
            {
                proxy.Connect(IPAddress.Loopback, port);
                Assert.True(WaitUntil(() => proxy.IsAlived && acceptor.Sessions.Count == 1));

                // The server closes the session; after the reconnect a new session brings the
                // count back to 1.
                acceptor.Sessions[0].Close();
                Assert.True(reconnected.Wait(5000));
                Assert.True(WaitUntil(() => acceptor.Sessions.Count == 1));

                // Send returns true when the message goes out over the new link, and the server
                // must receive it.
                Assert.True(proxy.Send(new Ping { Text = "after" }, "T"));
                Assert.Equal("after", ((Ping)serverHandler.NextMessage()).Text);
            }
            finally
            {
                proxy.IsAutoReconnect = false;
                proxy.Close();
                acceptor.Close();
            }
        }
    }
}
