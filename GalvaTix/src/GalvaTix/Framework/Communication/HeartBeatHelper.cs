/*
 * Writes a heartbeat object to every session of one socket service at a set interval. Start first
 * cancels any earlier schedule. When Interval has a value, Start schedules OnWork, passing the
 * interval in milliseconds as both timing arguments. A null Interval leaves the helper stopped.
 * IsStarted is set by Start and cleared by Stop.
 */
using System;
using System.Linq;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Logging;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 发送心跳信息帮助类
    /// </summary>
    internal class HeartBeatHelper
    {
        private TaskScheduler taskScheduler = new TaskScheduler();

        /// <summary>
        /// 获取或设置心跳间隔时间(null值表示不发送)
        /// </summary>
        public TimeSpan? Interval { get; set; }
        
        /// <summary>
        /// 获取或设置连接对象
        /// </summary>
        public ISocketService SocketService { get; set; }

        /// <summary>
        /// 指示是否已在运行
        /// </summary>
        public bool IsStarted { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="socketService"></param>
        public HeartBeatHelper(ISocketService socketService)
        {
            this.SocketService = socketService;
        }

        /// <summary>
        /// 启动
        /// </summary>
        public void Start()
        {
            Stop();
            if (Interval != null)
            {
                taskScheduler.Schedule(Interval.Value.TotalMilliseconds, Interval.Value.TotalMilliseconds, (Action<ISocketService>)OnWork, SocketService);
                IsStarted = true;
            }
        }

        private void OnWork(ISocketService socketService)
        {
            // ToList takes a snapshot, so sessions added or removed while heartbeats are written
            // do not disturb the loop. The per-session catch logs a failed write so the remaining
            // sessions still get their heartbeat.
            socketService.Sessions.ToList().Foreach(session =>
            {
                try
                {
                    session.Write(SingletonManager.GetInstance<KernelHeartBeat>(), "00000");
                }
                catch (Exception ex)
                {
                    LogWriter.Write(ex);
                    //socket may be secloase
                }
            });

        }

        /// <summary>
        /// 停止查询与发送of新的心跳信息
        /// </summary>
        public void Stop()
        {
            IsStarted = false;
            taskScheduler.Stop();
        }
    }
}
