/*
 * Provides a base view model for an authorization prompt that collects a user name and password
 * for a trade ID. It wires AuthCommand to the virtual Auth, which does nothing here, so a derived
 * class supplies the actual check, and it exposes the credentials, trade ID and enable state as
 * bindable properties.
 */
using GalvaTix.Framework.Practices.MVVM;
using System.Windows.Input;
using System.Windows;
using GalvaTix.PlugInFramework.Core;
using System.Windows.Controls;

namespace GalvaTix.DalveVel.DataManagers.Trade.Base
{
    public class ExcessQuoteAuthViewModelBase : ViewModelBase
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ExcessQuoteAuthViewModelBase()
        {
            // AuthCommand calls this.Auth, so an override in a derived class is what runs when the
            // command fires.
            this.AuthCommand = new BasicCommand<object>(this.Auth);
            // Reads the first merged dictionary during construction, so creating this view model
            // needs a running Application with at least one merged dictionary, or it throws.
            this.Resource = (ResourceDictionary)(System.Windows.Application.Current.Resources.MergedDictionaries[0]);
        }
        #endregion

        #region 属性
        /// <summary>
        /// Starts as an empty string rather than null, so bindings and string checks see "" before
        /// any input.
        /// </summary>
        private string userName = string.Empty;

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get { return this.userName; }
            set
            {
                if (value != this.userName)
                {
                    this.userName = value;
                    OnPropertyChanged("UserName");
                }
            }
        }

        /// <summary>
        /// Also starts as "", so an untouched password compares equal to string.Empty.
        /// </summary>
        private string password = string.Empty;

        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get { return this.password; }
            set
            {
                if (value != this.password)
                {
                    this.password = value;
                    OnPropertyChanged("Password");
                }
            }
        }

        private string tradeId;

        /// <summary>
        /// 交易ID
        /// </summary>
        public string TradeId
        {
            get { return tradeId; }
            set
            {
                if (value != this.tradeId)
                {
                    this.tradeId = value;
                    OnPropertyChanged("TradeId");
                }
            }
        }

        private ICommand authCommand = null;
        public ResourceDictionary Resource;
        private ILoginWindow authView;
        /// <summary>
        /// True by default, so a control bound to IsAuthEnable starts enabled until something sets
        /// it false.
        /// </summary>
        private bool isAuthEnable = true;

        /// <summary>
        /// 验证命令
        /// </summary>
        public ICommand AuthCommand
        {
            get { return this.authCommand; }
            set
            {
                if (value != this.authCommand)
                {
                    this.authCommand = value;
                    OnPropertyChanged("AuthCommand");
                }
            }
        }

        public bool IsAuthEnable
        {
            get { return this.isAuthEnable; }
            set
            {
                if (this.isAuthEnable != value)
                {
                    this.isAuthEnable = value;
                    OnPropertyChanged("IsAuthEnable");
                }
            }
        }

        /// <summary>
        /// 验证窗体
        /// </summary>
        public ILoginWindow AuthView
        {
            get { return this.authView; }
            // No change notification is raised here; the login window interface is only stored for
            // derived code to use.
            set { this.authView = value; }
        }
        #endregion

        /// <summary>
        /// 验证ID、密码
        /// </summary>
        public virtual void Auth(object param)
        { }
    }
}
