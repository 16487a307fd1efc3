/*
 * Drives a pager for query results. It holds the page size, the current page, the total page count
 * and the enabled state of each navigation control, all exposed as change-notifying properties for
 * binding. The five commands built in Init move CurrentPageIndex and raise PagingEvent with the
 * 1-based position of the first record on the target page, and they leave the displayed
 * CurrentPage alone. UpdatePage takes the total record count, copies CurrentPageIndex into
 * CurrentPage, recomputes TotalPages and re-enables the buttons. InitQueryResult resets everything
 * to a single empty page.
 */
using GalvaTix.DalveVel.Infrastructure.Event;
using GalvaTix.DalveVel.Infrastructure.Log;
using System;
using System.Windows.Input;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.Framework.Core;
using System.Windows;

namespace GalvaTix.DalveVel.DataManagers.Trade.ViewModels
{
    /// <summary>
    /// 翻页按钮数据模型
    /// </summary>
    public class PagingViewModel : ViewModelBase
    {
        /// <summary>
        /// Subscribers receive whatever number is passed to RaisePaging. Every caller in this class
        /// passes a 1-based record position rather than a page number, so page 3 with MaxSize 20 is
        /// sent as 41.
        /// </summary>
        public event EventHandler<PagingEventArgs> PagingEvent = null;
        public void RaisePaging(int index)
        {
            // With no subscribers the request is dropped silently, even though the calling command
            // has already changed CurrentPageIndex.
            if (this.PagingEvent != null)
                this.PagingEvent(this, new PagingEventArgs(index));
        }

        /// <summary>
        /// Page size, and the divisor in every record-position and page-count calculation. Only the
        /// constructors set it, through the private setter, so it stays fixed for the object's
        /// life.
        /// </summary>
        private int _MaxSize;
        /// <summary>
        /// 每页最大显示数
        /// </summary>
        public int MaxSize
        {
            get { return _MaxSize; }
            private set { _MaxSize = value; }
        }
        /// <summary>
        /// 当前页
        /// </summary>
        private int currentPage = 1;

        /// <summary>
        /// 总页数
        /// </summary>
        private int totalPages = 1;

        /// <summary>
        /// 跳转按钮是否可用
        /// </summary>
        private bool goToEnabled = false;

        /// <summary>
        /// 页码编辑框中的值
        /// </summary>
        private string redirectPage;

        /// <summary>
        /// 页面跳转按钮是否可用
        /// </summary>
        private bool redirectBtnEnabled = false;

        /// <summary>
        /// GoToEndCommand runs Goto, which jumps to the page typed into RedirectPage, not ToEnd.
        /// ToEndCommand is the one that jumps to the last page.
        /// </summary>
        private ICommand goToEndCommand;
        private ICommand toFirstCommand;
        private ICommand toEndCommand;
        private ICommand toNextCommand;
        /// <summary>
        /// Backs ToLastCommand, which moves to the previous page, not the final one.
        /// </summary>
        private ICommand toLastCommand;

        /// <summary>
        /// 上一页按钮是否可用
        /// </summary>
        private bool lastBtnEnabled = false;

        /// <summary>
        /// 下一页按钮是否可用
        /// </summary>
        private bool nextBtnEnabled = false;

        /// <summary>
        /// 当前点击的页码
        /// </summary>
        public int CurrentPageIndex = 1;

        /// <summary>
        /// 无参构造函数
        /// 初始化MaxSize，如读取配置值出现异常则初始化为20
        /// </summary>
        public PagingViewModel()
        {
            try
            {
                // Reads the page size from the MaxRows configuration entry, whose value must
                // convert to an int.
                this.MaxSize = Convert.ToInt32(ConfigFactory.GetConfigManager().GetValue("MaxRows"));
            }
            catch (Exception ex)
            {
                // Any failure reading or converting the setting falls back to 20 rows per page and
                // is logged, so a bad setting does not stop construction.
                this.MaxSize = 20;
                LogHelper.GetSystemLogger().Error("获取分页控件中每页最大显示数失败：", ex);
            }

            this.Init();
        }

        /// <summary>
        /// Takes the page size directly. MaxSize must be nonzero because UpdatePage divides by it.
        /// </summary>
        public PagingViewModel(int maxSize)
        {
            this.MaxSize = maxSize;
            this.Init();
        }

        /// <summary>
        /// Both constructors call this after MaxSize is set. Without it every command property
        /// would stay null.
        /// </summary>
        private void Init()
        {
            //初始化命令
            this.ToFirstCommand = new BasicCommand<object>(this.ToFirst);
            this.ToEndCommand = new BasicCommand<object>(this.ToEnd);
            this.ToLastCommand = new BasicCommand<object>(this.ToLast);
            this.ToNextCommand = new BasicCommand<object>(this.ToNext);
            this.GoToEndCommand = new BasicCommand<object>(this.Goto);
        }

        /// <summary>
        /// 当前页
        /// </summary>
        public int CurrentPage
        {
            get
            {
                return this.currentPage;
            }
            set
            {
                // Within this class only UpdatePage and InitQueryResult assign this, so the shown
                // page lags CurrentPageIndex until UpdatePage runs.
                if (this.currentPage != value)
                {
                    this.currentPage = value;
                    this.OnPropertyChanged("CurrentPage");
                }
            }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        public int TotalPages
        {
            get
            {
                return this.totalPages;
            }
            set
            {
                if (this.totalPages != value)
                {
                    this.totalPages = value;
                    this.OnPropertyChanged("TotalPages");
                }
            }
        }

        private int totalNum;
        /// <summary>
        /// Total record count from the last UpdatePage call; InitQueryResult sets it to 0.
        /// </summary>
        public int TotalNum
        {
            get { return totalNum; }
            set
            {
                if (this.totalNum != value)
                {
                    this.totalNum = value;
                    OnPropertyChanged("TotalNum");
                }
            }
        }

        /// <summary>
        /// 页码编辑框中的值
        /// </summary>
        public string RedirectPage
        {
            get
            {
                return this.redirectPage;
            }
            set
            {
                if (this.redirectPage != value)
                {
                    this.redirectPage = value;

                    int redirectPage;
                    // Enables the redirect button only for a whole number from 1 to TotalPages,
                    // and only when there is more than one page. With 5 pages, "3" enables it,
                    // while "0", "6" or "abc" disable it. The raw text is stored even when it is
                    // invalid.
                    if (int.TryParse(value, out redirectPage))
                    {
                        if (redirectPage > 0 &&
                            this.TotalPages > 1 &&
                            redirectPage <= this.TotalPages)
                            this.RedirectBtnEnabled = true;
                        else
                            this.RedirectBtnEnabled = false;
                    }
                    else
                        this.RedirectBtnEnabled = false;

                    // This notification fires after RedirectBtnEnabled has been updated, so the
                    // button state already matches the text when the change is observed.
                    this.OnPropertyChanged("RedirectPage");
                }
            }
        }

        /// <summary>
        /// 跳转按钮是否可用
        /// </summary>
        public bool GoToEnabled
        {
            get
            {
                return this.goToEnabled;
            }
            set
            {
                if (this.goToEnabled != value)
                {
                    this.goToEnabled = value;
                    this.OnPropertyChanged("GoToEnabled");
                }
            }
        }

        /// <summary>
        /// 页面跳转按钮是否可用
        /// </summary>
        public bool RedirectBtnEnabled
        {
            get
            {
                return this.redirectBtnEnabled;
            }
            set
            {
                if (redirectBtnEnabled != value)
                {
                    redirectBtnEnabled = value;
                    this.OnPropertyChanged("RedirectBtnEnabled");
                }
            }
        }

        /// <summary>
        /// 按编辑框跳转页码命令
        /// </summary>
        public ICommand GoToEndCommand
        {
            get
            {
                return this.goToEndCommand;
            }
            set
            {
                if (this.goToEndCommand != value)
                {
                    this.goToEndCommand = value;
                    this.OnPropertyChanged("GoToEndCommand");
                }
            }
        }

        /// <summary>
        /// 跳转到第一页命令
        /// </summary>
        public ICommand ToFirstCommand
        {
            get
            {
                return this.toFirstCommand;
            }
            set
            {
                if (this.toFirstCommand != value)
                {
                    this.toFirstCommand = value;
                    this.OnPropertyChanged("ToFirstCommand");
                }
            }
        }

        /// <summary>
        /// 跳转到最后一页命令
        /// </summary>
        public ICommand ToEndCommand
        {
            get
            {
                return this.toEndCommand;
            }
            set
            {
                if (this.toEndCommand != value)
                {
                    this.toEndCommand = value;
                    this.OnPropertyChanged("ToEndCommand");
                }
            }
        }

        /// <summary>
        /// 跳转到下一页命令
        /// </summary>
        public ICommand ToNextCommand
        {
            get
            {
                return this.toNextCommand;
            }
            set
            {
                if (this.toNextCommand != value)
                {
                    this.toNextCommand = value;
                    this.OnPropertyChanged("ToNextCommand");
                }
            }
        }

        /// <summary>
        /// 跳转到上一页命令
        /// </summary>
        public ICommand ToLastCommand
        {
            get
            {
                return this.toLastCommand;
            }
            set
            {
                if (this.toLastCommand != value)
                {
                    this.toLastCommand = value;
                    this.OnPropertyChanged("ToLastCommand");
                }
            }
        }

        /// <summary>
        /// 上一页按钮是否可用
        /// </summary>
        public bool LastBtnEnabled
        {
            get
            {
                return this.lastBtnEnabled;
            }
            set
            {
                if (this.lastBtnEnabled != value)
                {
                    this.lastBtnEnabled = value;
                    this.OnPropertyChanged("LastBtnEnabled");
                }
            }
        }

        /// <summary>
        /// 下一页按钮是否可用
        /// </summary>
        public bool NextBtnEnabled
        {
            get
            {
                return this.nextBtnEnabled;
            }
            set
            {
                if (this.nextBtnEnabled != value)
                {
                    this.nextBtnEnabled = value;
                    this.OnPropertyChanged("NextBtnEnabled");
                }
            }
        }

        #region 翻页操作命令

        /// <summary>
        /// 跳转到第一页
        /// </summary>
        /// <param name="obj"></param>
        private void ToFirst(object obj)
        {
            // Compares against CurrentPage, the page last applied by UpdatePage, not
            // CurrentPageIndex. Record position 1 is also the first record of page 1.
            if (!(this.CurrentPage == 1))
            {
                //发布跳转命令
                this.CurrentPageIndex = 1;
                this.RaisePaging(1);
            }
        }

        /// <summary>
        /// 跳转到最后一页
        /// </summary>
        /// <param name="obj"></param>
        private void ToEnd(object obj)
        {
            if (!(this.CurrentPage == this.TotalPages))
            {
                //发布跳转命令
                this.CurrentPageIndex = this.TotalPages;
                // With 5 pages and MaxSize 20 this raises 4 * 20 + 1 = 81, the first record on the
                // last page.
                this.RaisePaging(((this.TotalPages - 1) * this.MaxSize) + 1);
            }
        }

        /// <summary>
        /// 跳转到上一页
        /// </summary>
        /// <param name="obj"></param>
        private void ToLast(object obj)
        {
            if (this.CurrentPage > 1)
            {
                //发布跳转命令
                this.CurrentPageIndex--;
                // The offset comes from CurrentPage, not from the index just decremented. On page
                // 3 with MaxSize 20 it raises (3 - 2) * 20 + 1 = 21, the start of page 2.
                this.RaisePaging(((this.CurrentPage - 2) * this.MaxSize) + 1);
            }
        }

        /// <summary>
        /// 跳转到下一页
        /// </summary>
        /// <param name="obj"></param>
        private void ToNext(object obj)
        {
            if (this.CurrentPage < this.TotalPages)
            {
                //发布跳转命令
                this.CurrentPageIndex++;
                // On page 3 with MaxSize 20 this raises 3 * 20 + 1 = 61, the start of page 4.
                // CurrentPage is still 3 here because only UpdatePage advances it.
                this.RaisePaging(this.CurrentPage * this.MaxSize + 1);
            }
        }

        /// <summary>
        /// 按编辑框跳转页码
        /// </summary>
        /// <param name="obj">编辑框中的值</param>
        private void Goto(object obj)
        {
            int result;
            // Reads RedirectPage directly; the command parameter is ignored.
            if (int.TryParse(this.RedirectPage, out result))
            {
                // Out-of-range input, such as 7 when there are 5 pages, shows a message naming the
                // valid range instead of paging.
                if (result <= this.TotalPages &&
                    result > 0)
                {
                    this.CurrentPageIndex = result;
                    this.RaisePaging((result - 1) * this.MaxSize + 1);
                }
                else
                {
                    MessageBox.Show(string.Format("页码必须为{0}-{1}", 1, TotalPages));
                }
            }
            else
            {
                // Only empty text gets a prompt. Non-numeric text such as "abc" falls through with
                // no message and no paging.
                if (string.IsNullOrEmpty(RedirectPage))
                {
                    MessageBox.Show("请先输入跳转页码");
                }
            }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 在查询出结果时，初始化查询结果和翻页组件的值
        /// </summary>
        public void InitQueryResult()
        {
            // Resets to one empty page. If the box held text, clearing it re-runs the RedirectPage
            // setter, which also leaves RedirectBtnEnabled false.
            this.CurrentPage = 1;
            this.CurrentPageIndex = 1;
            this.GoToEnabled = false;
            this.LastBtnEnabled = false;
            this.NextBtnEnabled = false;
            this.RedirectBtnEnabled = false;
            this.RedirectPage = string.Empty;
            this.TotalNum = 0;
            this.TotalPages = 1;
        }

        /// <summary>
        /// 根据总记录数、当前页和每页最大显示数更新当前页
        /// </summary>
        ///  <param name="totalNum"></param>
        public void UpdatePage(int totalNum)
        {
            //更新当前页
            this.CurrentPage = this.CurrentPageIndex;

            // The page count is the ceiling of totalNum / MaxSize. For example, 45 records at 20
            // per page gives 2 remainder 5, so 3 pages; 40 gives exactly 2. Zero records still
            // counts as one page.
            if (totalNum == 0)
                this.TotalPages = 1;

            else
            {
                if (totalNum % this.MaxSize == 0)
                {
                    this.TotalPages = totalNum / this.MaxSize;
                }
                else
                {
                    this.TotalPages = totalNum / this.MaxSize + 1;
                }
            }

            //更新命令可用性
            if (this.CurrentPage > 1)
                this.LastBtnEnabled = true;
            else
                this.LastBtnEnabled = false;

            // The button states use CurrentPage, which was just copied from CurrentPageIndex, so
            // they reflect the page now shown. On the last page, or when there is only one page,
            // Next is off.
            if (this.CurrentPage < this.TotalPages)
                this.NextBtnEnabled = true;
            else
                this.NextBtnEnabled = false;

            this.TotalNum = totalNum;

            // With more than one page both jump controls are enabled regardless of what
            // RedirectPage holds. This overrides the range check done in the RedirectPage setter
            // until the text next changes.
            if (this.TotalPages > 1)
            {
                this.GoToEnabled = true;
                this.RedirectBtnEnabled = true;
            }
            else
            {
                this.GoToEnabled = false;
                this.RedirectBtnEnabled = false;
            }
        }
        #endregion

    }
}
