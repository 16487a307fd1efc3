/*
 * Holds one currency pair's decimal display settings as a bindable row: head, body and tail
 * lengths, plus the visibility of the row's sub-items, each raising change notification only when
 * the value actually changes.
 */
using System;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using System.Windows;

namespace GalvaTix.DalveVel.DataManagers.Trade.Base
{
    /// <summary>
    /// 小数配置实体基类
    /// </summary>
    public class DecimalConfigItemBase : Framework.Practices.MVVM.ViewModelBase
    {
        private string currencyPair;
        private int headLength;
        private int bodyLength;
        private int tailLength;
        /// <summary>
        /// Starts Collapsed, so the sub-items stay hidden until a caller sets Visible.
        /// </summary>
        private Visibility configItemVisibility = Visibility.Collapsed;

        public string CurrencyPair
        {
            get { return currencyPair; }
            set
            {
                if (value != this.currencyPair)
                {
                    this.currencyPair = value;
                    OnPropertyChanged("CurrencyPair");
                }
            }
        }

        /// <summary>
        /// Obsolete makes any code that uses HeadLength get a compile warning; the value is still
        /// stored and notified.
        /// </summary>
        [Obsolete]
        public int HeadLength
        {
            get { return headLength; }
            set
            {
                if (value != this.headLength)
                {
                    this.headLength = value;
                    OnPropertyChanged("HeadLength");
                }
            }
        }

        public int BodyLength
        {
            get { return bodyLength; }
            set
            {
                // The lengths are plain ints with no range check, so zero and negative values are
                // accepted.
                if (value != this.bodyLength)
                {
                    this.bodyLength = value;
                    OnPropertyChanged("BodyLength");
                }
            }
        }

        public int TailLength
        {
            get { return tailLength; }
            set
            {
                if (value != this.tailLength)
                {
                    this.tailLength = value;
                    OnPropertyChanged("TailLength");
                }
            }
        }

        /// <summary>
        /// 子项显示为否
        /// </summary>
        public Visibility ConfigItemVisibility
        {
            get { return configItemVisibility; }
            set
            {
                if (value != this.configItemVisibility)
                {
                    configItemVisibility = value;
                    OnPropertyChanged("ConfigItemVisibility");
                }
            }
        }
    }
}
