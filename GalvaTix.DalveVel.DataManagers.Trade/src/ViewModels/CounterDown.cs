/*
 * Counts down a number of seconds once per second on a WPF DispatcherTimer and exposes the
 * remaining time as two-digit minute and second strings for data binding. Begin loads the count
 * and starts the timer. Each tick decrements TotalSecond through ProcessCountDown and republishes
 * Minite and Second. Once the count is already zero, a tick publishes UnsubscribeEvent carrying
 * ReqId and stops the timer. Stop and Dispose both halt the timer, and Stop also resets the count,
 * display and ReqId.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using GalvaTix.Framework.Core.Events;
using GalvaTix.DalveVel.Infrastructure.Event;

namespace GalvaTix.DalveVel.DataManagers.Trade.ViewModels
{
    public class CounterDown : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Created by Begin, and fires timer_Tick on the dispatcher thread every second.
        /// </summary>
        private DispatcherTimer timer;  // 计时器

        private string minite;  // 分钟
        private string second;  // 秒钟

        //报价总时间
        public int TotalSecond { get; set; }
        public string ReqId { get; set; }

        //计时器的可见性,默认不可见
        private Visibility counterVisibility = Visibility.Collapsed;

        #region Constructor

        public CounterDown()
        {
           Init();
        }

        private void Init()
        {
            // TotalSecond is zeroed before the strings are built, so Minite and Second both become
            // "00".
            TotalSecond = 0; ;
            Minite = GetMinite();
            Second = GetSecond();
            ReqId = "";
        }

        public CounterDown(int totalSecond)
        {
            this.TotalSecond = totalSecond;            
        }

        public bool ProcessCountDown()
        {
            // At zero nothing changes and false is returned, so this method never takes
            // TotalSecond below zero.
            if (TotalSecond == 0)
            {
                return false;
            }

            TotalSecond--;
            return true;
        }

        public string GetMinite()
        {
            // Integer division gives whole minutes: 125 gives "02". D2 pads to at least two
            // digits, so 6000 gives "100".
            return string.Format("{0:D2}", TotalSecond / 60);
        }

        public string GetSecond()
        {
            // The remainder gives the leftover seconds: 125 gives "05".
            return string.Format("{0:D2}", TotalSecond % 60);
        }

        /// <summary>
        /// The argument is stored directly as TotalSecond, and Minite and Second are not refreshed
        /// until the first tick one second later. Any earlier timer is stopped and dropped first.
        /// </summary>
        public void Begin(int minutes)
        {           
            this.TotalSecond = minutes;
            if (timer.NotNull())
            {
                timer.Stop();
                timer = null;
            }         
            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.Tick += timer_Tick;
            timer.Start();
        }

        #endregion

        #region Public Property

        /// <summary>
        /// 控件的显示
        /// </summary>
        public Visibility CounterVisibility
        {
            get
            {
                return this.counterVisibility;
            }
            set
            {
                // The early return keeps PropertyChanged from firing when the value is unchanged.
                if (value == this.counterVisibility) return;
                this.counterVisibility = value;
                this.OnPropertyChanged("CounterVisibility");
            }
        }

        /// <summary>
        /// 分钟
        /// </summary>
        public string Minite
        {
            get { return minite; }
            set
            {
                if (value == minite) return;
                minite = value;
                this.OnPropertyChanged("Minite");
            }
        }

        /// <summary>
        /// 秒钟
        /// </summary>
        public string Second
        {
            get { return second; }
            set
            {
                if (value == this.second) return;
                this.second = value;
                this.OnPropertyChanged("Second");
            }
        }

        #endregion

        #region Event controller

        void timer_Tick(object sender, System.EventArgs e)
        {
            if (this.ProcessCountDown())
            {
                this.Minite = this.GetMinite();
                this.Second = this.GetSecond();
            }
            else
            {
                // This point is reached on the tick after the count hits zero. The timer is
                // stopped but kept, so Begin, Stop or Dispose can release it later.
                EventAggregator.Instance.GetEvent<UnsubscribeEvent>().Publish(ReqId);               
                if (timer.NotNull())
                {
                    timer.Stop();
                }
            }
        }
        #endregion



        #region |  INotifyPropertyChanged members  |

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            var handlers = PropertyChanged;
            if (handlers != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Discards the timer, then Init clears ReqId and shows "00" in both fields.
        /// </summary>
        public void Stop()
        {
            if (timer.NotNull())
            {
                timer.Stop();
                timer = null;
            }
            Init();
        }

        #endregion
        /// <summary>
        /// Dispose also unhooks timer_Tick but leaves the count and display as they were.
        /// </summary>
        public void Dispose()
        {
            if (timer.NotNull())
            {
                timer.Stop();
                timer.Tick -= timer_Tick;
            }
            this.timer = null;
        }
    }
}
