/*
 * Holds the status bar's bindable state: six channel connection flags, the current user, group,
 * card count, branch name and id, and two visibility settings. Every setter stores the value and
 * raises OnPropertyChanged with the property's name only when the value differs from the stored
 * one, so assigning the same value again raises no notification. StatusBarDataManager fills
 * BRANCHID, CurrentBranch and CurrentUser, and the remaining properties are left for other callers
 * to set.
 */
using GalvaTix.Framework.Practices.MVVM;
using System.Windows;
namespace GalvaTix.DalveVel.DataManagers.StatusBar.ViewModels
{
    public class StatusBarViewModel : ViewModelBase
    {
        #region 公共属性 
        /// <summary>
        /// All six channel flags start false, so the bar shows every channel as disconnected until
        /// a caller sets a flag to true.
        /// </summary>
        private bool isClientQuoteChannelConnected = false;
        /// <summary>
        /// 客户端行情通道（C0）是否连接状态
        /// </summary>
        public bool IsClientQuoteChannelConnected
        {
            get { return isClientQuoteChannelConnected; }
            set
            {
                // Assigning false while the flag is already false returns without notifying, so
                // bound views refresh only on a real change.
                if (value != isClientQuoteChannelConnected)
                {
                    isClientQuoteChannelConnected = value;
                    // The string passed here must match the property name exactly, or bindings to
                    // this property will not refresh.
                    base.OnPropertyChanged("IsClientQuoteChannelConnected");
                }
            }
        }

        private bool isClientTradeChannelConnected = false;

        /// <summary>
        /// 客户端交易通道（T0）是否连接状态
        /// </summary>
        public bool IsClientTradeChannelConnected
        {
            get { return isClientTradeChannelConnected; }
            set
            {
                if (value != isClientTradeChannelConnected)
                {
                    isClientTradeChannelConnected = value;
                    base.OnPropertyChanged("IsClientTradeChannelConnected");
                }
            }
        }

        private bool isServerQuoteChannelConnected = false;

        /// <summary>
        /// 服务端行情通道（P0）是否连接状态
        /// </summary>
        public bool IsServerQuoteChannelConnected
        {
            get { return isServerQuoteChannelConnected; }
            set
            {
                if (value != isServerQuoteChannelConnected)
                {
                    isServerQuoteChannelConnected = value;
                    base.OnPropertyChanged("IsServerQuoteChannelConnected");
                }
            }
        }

        private bool isServerTradeChannelConnected = false;

        /// <summary>
        /// 服务端交易通道（H0）是否连接状态
        /// </summary>
        public bool IsServerTradeChannelConnected
        {
            get { return isServerTradeChannelConnected; }
            set
            {
                if (value != isServerTradeChannelConnected)
                {
                    isServerTradeChannelConnected = value;
                    base.OnPropertyChanged("IsServerTradeChannelConnected");
                }
            }
        }

        private bool isUBSQuoteChannelConnected = false;

        /// <summary>
        /// UBS价格通道（U0）是否连接状态
        /// </summary>
        public bool IsUBSQuoteChannelConnected
        {
            get { return isUBSQuoteChannelConnected; }
            set
            {
                if (value != isUBSQuoteChannelConnected)
                {
                    isUBSQuoteChannelConnected = value;
                    base.OnPropertyChanged("IsUBSQuoteChannelConnected");
                }
            }
        }

        private bool isUBSTradeChannelConnected = false;

        /// <summary>
        /// UBS交易通道（U1）是否连接状态
        /// </summary>
        public bool IsUBSTradeChannelConnected
        {
            get { return isUBSTradeChannelConnected; }
            set
            {
                if (value != isUBSTradeChannelConnected)
                {
                    isUBSTradeChannelConnected = value;
                    base.OnPropertyChanged("IsUBSTradeChannelConnected");
                }
            }
        }

        private string currentUser;

        /// <summary>
        /// 当前登录用户
        /// </summary>
        public string CurrentUser
        {
            get { return currentUser; }
            set
            {
                // For strings, != compares text, so an equal name from another source raises no
                // event. Changing the name to null or from null to a value does raise one.
                if (value != currentUser)
                {
                    currentUser = value;
                    base.OnPropertyChanged("CurrentUser");
                }
            }
        }

        private string groupName;

        /// <summary>
        /// 用户所属用户组
        /// </summary>
        public string GroupName
        {
            get { return groupName; }
            set
            {
                if (value != groupName)
                {
                    groupName = value;
                    base.OnPropertyChanged("GroupName");
                }
            }
        }

        /// <summary>
        /// The count starts at 0, and assigning 0 before any other value raises no notification.
        /// </summary>
        private int cardAmount;

        /// <summary>
        /// 当前插卡记录数量
        /// </summary>
        public int CardAmount
        {
            get { return cardAmount; }
            set
            {
                if (value != cardAmount)
                {
                    cardAmount = value;
                    base.OnPropertyChanged("CardAmount");
                }
            }
        }

        private string currentBranch;

        /// <summary>
        /// 当前区域
        /// </summary>
        public string CurrentBranch
        {
            get { return currentBranch; }
            set
            {
                // GetBranch assigns this only when a matching branch record is found, so the value
                // stays null until a culture change succeeds.
                if (value != currentBranch)
                {
                    currentBranch = value;
                    base.OnPropertyChanged("CurrentBranch");
                }
            }
        }

        /// <summary>
        /// The backing field is public, so writing it directly changes the value without raising
        /// the BRANCHID notification. The BRANCHID property setter does raise it.
        /// </summary>
        public string branchid;
        /// <summary>
        /// 区域id
        /// </summary>
        public string BRANCHID
        {
            get { return branchid; }
            set
            {
                if (value != branchid)
                {
                    branchid = value;
                    base.OnPropertyChanged("BRANCHID");
                }
            }
        }

        /// <summary>
        /// Without an initializer this takes the enum's default, which is Visibility.Visible. The
        /// trade monitor therefore starts visible, just like the number field.
        /// </summary>
        private Visibility tradeMonitorVisibility;

        public Visibility TradeMonitorVisibility
        {
            get { return tradeMonitorVisibility; }
            set
            {
                if (value != tradeMonitorVisibility)
                {
                    tradeMonitorVisibility = value;
                    base.OnPropertyChanged("TradeMonitorVisibility");
                }
            }
        }

        /// <summary>
        /// The initializer makes the starting state explicit. Setting Visible again raises nothing,
        /// while Hidden or Collapsed raises NumberVisibility.
        /// </summary>
        private Visibility numberVisibility=Visibility.Visible;

        public Visibility NumberVisibility
        {
            get { return numberVisibility; }
            set
            {
              // Enum values are compared directly, so switching between Hidden and Collapsed still
              // counts as a change and notifies.
              if(value!=numberVisibility)
              {
                  numberVisibility = value;
                  base.OnPropertyChanged("NumberVisibility");
              }
            }
        }
        #endregion
    }
}
