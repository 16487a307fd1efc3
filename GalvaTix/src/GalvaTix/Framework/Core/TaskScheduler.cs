/*
 * Runs one delegate, once or repeatedly, on a thread-pool timer, with at most one live timer per
 * scheduler. Each Schedule call stops the previous timer under syncRoot before creating the next
 * one. The callback checks under the same lock that it still belongs to the current timer. This
 * means a schedule that was replaced or stopped, but fires late, does nothing.
 */
using System;
using System.Reflection;
using System.Threading;
using GalvaTix.Framework.Core.Logging;

namespace GalvaTix.Framework.Core
{
    /// <summary>
    /// 定时任务调度器(同一时刻只保留一个任务，新的调度替换未执行的调度)
    /// </summary>
    public class TaskScheduler
    {
        private readonly object syncRoot = new object();

        private Timer timer;

        /// <summary>
        /// 在dueTime毫秒后执行一次callback
        /// </summary>
        public void Schedule(double dueTime, Delegate callback, params object[] args)
        {
            Schedule(dueTime, Timeout.Infinite, callback, args);
        }

        /// <summary>
        /// 在dueTime毫秒后执行callback，之后每隔period毫秒执行一次(period不大于0时只执行一次)
        /// </summary>
        public void Schedule(double dueTime, double period, Delegate callback, params object[] args)
        {
            lock (syncRoot)
            {
                Stop();
                // Declared before the lambda so the callback can compare against its own timer.
                // Assigning it after construction works because the one-argument Timer constructor
                // starts with no due time, and nothing fires until Change.
                Timer current = null;
                current = new Timer(state =>
                {
                    lock (syncRoot)
                    {
                        // A timer replaced or stopped after it fired does not run its callback.
                        if (timer != current)
                        {
                            return;
                        }
                    }
                    try
                    {
                        callback.DynamicInvoke(args);
                    }
                    catch (TargetInvocationException ex)
                    {
                        // The exception thrown inside the delegate is logged rather than the
                        // reflection wrapper, and a periodic timer keeps firing afterwards.
                        LogWriter.Write(ex.InnerException ?? ex);
                    }
                });
                timer = current;
                // Fractional milliseconds are truncated. For example, Schedule(1500.7, 0, cb)
                // fires once after 1500 ms, because a period of 0 becomes Infinite.
                current.Change((long)dueTime, period > 0 ? (long)period : Timeout.Infinite);
            }
        }

        /// <summary>
        /// 停止当前调度
        /// </summary>
        public void Stop()
        {
            lock (syncRoot)
            {
                if (timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }
            }
        }
    }
}
