/*
 * Provides an abstract base for a decimal-digit configuration window. The constructor wires
 * ConfirmCommand and CloseCommand, and the class exposes the edited DecimalConfigItem rows along
 * with references to the window and to a parent trade view model. Every concrete class must
 * implement SavePreList, InitCurrencyPairList, Confirm and Recovery, while Close and
 * InitDecimalConfigDic are optional hooks that do nothing by default.
 */
using System.Collections.Generic;
using GalvaTix.Framework.Practices.MVVM;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Input;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;


namespace GalvaTix.DalveVel.DataManagers.Trade.Base
{
    /// <summary>
    /// 小数配置ViewModel基类
    /// </summary>
    public abstract class DecimalConfigViewModelBase : ViewModelBase
    {
        public DecimalConfigViewModelBase()
        {
            //初始化确定按钮
            this.ConfirmCommand = new BasicCommand<object>(this.Confirm);
            // Delegates built from this.Confirm and this.Close bind to the derived overrides, even
            // though they are created in the base constructor before any derived constructor runs.
            this.CloseCommand = new BasicCommand<object>(this.Close);
        }

        /// <summary>
        /// 本身配置窗口实例
        /// </summary>
        private Window configWindow;
        /// <summary>
        /// 本身配置窗口实例
        /// </summary>
        public Window windowInstance
        {
            // Plain accessor with no change notification; the window reference is only stored and
            // handed back.
            get { return configWindow; }
            set { configWindow = value; }
        }

        /// <summary>
        /// 父交易ViewModel实例
        /// </summary>
        private TradeViewModelBase parentViewModel;
        /// <summary>
        /// 父交易ViewModel实例
        /// </summary>
        public TradeViewModelBase ParentViewModel
        {
            // Plain accessor with no change notification.
            get { return parentViewModel; }
            set { parentViewModel = value; }
        }

        /// <summary>
        /// 修改之前的数据集合
        /// </summary>
        protected List<DecimalConfigItem> preDecimalConfigItemList = new List<DecimalConfigItem>();

        /// <summary>
        /// The rows being edited live here, separate from preDecimalConfigItemList, which is
        /// protected so derived SavePreList and Recovery implementations can read and fill it.
        /// </summary>
        private ObservableCollection<DecimalConfigItem> decimalConfigItemCollection = new ObservableCollection<DecimalConfigItem>();

        /// <summary>
        /// 小数配置数据集合
        /// </summary>
        public ObservableCollection<DecimalConfigItem> DecimalConfigItemCollection
        {
            get { return decimalConfigItemCollection; }
            set
            {
                // Assigning another collection instance notifies bindings; adding or removing rows
                // notifies through the ObservableCollection itself.
                if (value != this.decimalConfigItemCollection)
                {
                    this.decimalConfigItemCollection = value;
                    OnPropertyChanged("DecimalConfigItemCollection");
                }
            }
        }

        ICommand _closeCommand = null;

        /// <summary>
        /// 关闭命令
        /// </summary>
        public ICommand CloseCommand
        {
            get { return _closeCommand; }
            set
            {
                // The command setters raise notification on reassignment, so a derived class can
                // swap a command after construction and bound buttons pick up the new one.
                if (value != _closeCommand)
                {
                    _closeCommand = value;
                    OnPropertyChanged("CloseCommand");
                }
            }
        }

        ICommand _confirmCommand = null;

        /// <summary>
        /// 确认
        /// </summary>
        public ICommand ConfirmCommand
        {
            get { return _confirmCommand; }
            set
            {
                if (value != _confirmCommand)
                {
                    _confirmCommand = value;
                    OnPropertyChanged("ConfirmCommand");
                }
            }
        }


        /// <summary>
        /// By default Close does nothing, so the Close command has no effect unless a derived class
        /// overrides it.
        /// </summary>
        public virtual void Close(object param){}

        /// <summary>
        /// 保存修改之前的小数配置
        /// </summary>
        public abstract void SavePreList();

        /// <summary>
        /// 初始化币对小数配置的小数字典
        /// </summary>
        public virtual void InitDecimalConfigDic() { }

        /// <summary>
        /// 初始化币对配置
        /// </summary>
        public abstract void InitCurrencyPairList();

        /// <summary>
        /// 确定按钮命令
        /// </summary>
        /// <param name="param"></param>
        public abstract void Confirm(object param);

        /// <summary>
        /// 取消按钮命令
        /// </summary>
        public abstract void Recovery();
       
    }
}
