/*
 * Holds the editable state of a currency-pair entry form for WPF binding: pair, deal currency,
 * volume, unit, platform source, algorithm, tenor and counterparties. Most properties raise a
 * change notification only when the value actually changes. Choosing a pair rebuilds the
 * deal-currency choices, and assigning the platform, algorithm or tenor list picks a default item.
 * Counterparties are built in two steps: InitConterPartyList copies a supplied source into
 * NewConterPartyList, then initConterPartyList keeps only the entries whose trade mode matches
 * PlatFormSource. Subclasses supply the empty virtual hooks, including Confirm, which
 * ConfirmCommand runs.
 */
using GalvaTix.Framework.Practices.MVVM;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using System.Windows;
using System.Windows.Input;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.Utility;

namespace GalvaTix.DalveVel.DataManager.Base
{
    public class AddCurrencyViewModelBase : ViewModelBase
    {
        public int MaxSubNum;
        public int WarnSubNum;
        public Window View;

        /// <summary>
        /// Must be assigned before InitTenorList is called, because that method reads the parent's
        /// TenorCollection.
        /// </summary>
        private TradeViewModelBase parentViewModel;

        public TradeViewModelBase ParentViewModel
        {
            get { return parentViewModel; }
            set { parentViewModel = value; }
        }

        /// <summary>
        /// This class never assigns this command, so it stays null unless a subclass or caller sets
        /// it.
        /// </summary>
        ICommand _checkConterPartyCommand = null;
        public ICommand CheckConterPartyCommand
        {
            get { return _checkConterPartyCommand; }
            set
            {
                if (value != _checkConterPartyCommand)
                {
                    _checkConterPartyCommand = value;
                    OnPropertyChanged("CheckConterPartyCommand");
                }
            }
        }


        private string currencyPair;

        private string productName;

        /// <summary>
        /// Public field backing CurrencyPairList. Writing to it directly raises no change
        /// notification. While it is null, the CurrencyPair setter stores the pair without
        /// rebuilding the deal-currency list.
        /// </summary>
        public List<string> currencyPairList;

        private string dealCcurrency;

        /// <summary>
        /// Public backing field. Assigning it directly skips the notification that the
        /// NewCurrencyPairList setter raises.
        /// </summary>
        public ObservableCollection<string> newCurrencyPairList = new ObservableCollection<string>();

        public ObservableCollection<string> newCurrencyPairList1 = new ObservableCollection<string>();
        private bool dealCurrency_IsEnabled = true;


        private ObservableCollection<string> dealCurrencyList;

        private string volumn;

        public string unit;

        private string platFormSource;

        public ObservableCollection<string> platFormSourceList;

        private string algorith;

        private ObservableCollection<string> algorithList;

        private ICommand _confirmCommand = null;

        private ComboxItem tenor;

        private ObservableCollection<ComboxItem> tenorList;

        private ConterPartySource conterPartyList;

        private ConterPartySource newConterPartyList;
        public AddCurrencyViewModelBase()
        {
            // This runs before anything else, so after construction a non-null CurrencyPairList
            // lets the CurrencyPair setter fill DealCurrencyList.
            CurrencyPairList = new List<string>();
            DealCurrencyList = new ObservableCollection<string>();
            ConfirmCommand = new BasicCommand<Object>(Confirm);
            ConterPartyList = new ConterPartySource();
            NewConterPartyList = new ConterPartySource();
            NewCurrencyPairList = new ObservableCollection<string>();
            NewCurrencyPairList1 = new ObservableCollection<string>();
            // These go through the list setters, so PlatFormSource becomes "SINGLE" and Algorith
            // becomes "take". NewTenorList starts empty, so Tenor is set to null.
            PlatFormSourceList = new ObservableCollection<string> { "SINGLE", "TRDA" };
            AlgorithList = new ObservableCollection<string> { "take", "Stop Loss", "VWAP" };
            NewTenorList = new ObservableCollection<ComboxItem>();
        }

        /// <summary>
        /// 读取报价参数
        /// </summary>
        public virtual void GetQueryParameter()
        {
        }


        /// <summary>
        /// 初始化当前货币对下拉列表
        /// </summary>
        public virtual void InitCurrencyPairList()
        {

        }
        /// <summary>
        /// 当前货币对
        /// </summary>
        public string CurrencyPair
        {
            get { return currencyPair; }
            set
            {
                if (value != currencyPair)
                {
                    currencyPair = value;
                    if (currencyPairList != null)
                    {
                        DealCurrencyList?.Clear();
                        // Concatenating with "" turns a null pair into a string, so the extension
                        // check is never called on null.
                        if (!("" + currencyPair).IsNullOrEmpty())
                        {
                            // The pair must contain a '.'. For "EUR.USD" the choices become "EUR"
                            // and "USD", and "EUR" is selected. Only the first two segments are
                            // used.
                            DealCurrencyList.Add(currencyPair.Split('.')[0]);
                            DealCurrencyList.Add(currencyPair.Split('.')[1]);
                            DealCurrency = DealCurrencyList[0];
                        }
                    }
                    // All three notifications fire even when the pair is cleared or
                    // CurrencyPairList is null. Then the deal-currency list is empty but still
                    // holds its previous selection.
                    OnPropertyChanged("CurrencyPair");
                    OnPropertyChanged("DealCurrencyList");
                    OnPropertyChanged("DealCurrency");
                }
            }
        }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName
        {
            get { return productName; }
            set
            {
                if (value != productName)
                {
                    productName = value;
                    OnPropertyChanged("ProductName");
                }
            }
        }


        public List<string> CurrencyPairList
        {
            get { return currencyPairList; }
            set
            {
                if (value != currencyPairList)
                {
                    currencyPairList = value;
                    OnPropertyChanged("CurrencyPairList");
                }
            }
        }

        public ObservableCollection<string> NewCurrencyPairList
        {
            get { return newCurrencyPairList; }
            set
            {
                if (value != newCurrencyPairList)
                {
                    newCurrencyPairList = value;
                    OnPropertyChanged("NewCurrencyPairList");
                }
            }
        }

        public ObservableCollection<string> NewCurrencyPairList1
        {
            get { return newCurrencyPairList1; }
            set
            {
                if (value != newCurrencyPairList1)
                {
                    newCurrencyPairList1 = value;
                    OnPropertyChanged("NewCurrencyPairList1");
                }
            }
        }
        public string DealCurrency
        {
            get { return dealCcurrency; }
            set
            {
                if (value != dealCcurrency)
                {
                    dealCcurrency = value;
                    OnPropertyChanged("DealCurrency");
                }
            }
        }

        /// <summary>
        /// Starts as true. Nothing in this class changes it.
        /// </summary>
        public bool DealCurrency_IsEnabled
        {
            get { return dealCurrency_IsEnabled; }
            set
            {
                if (value != dealCurrency_IsEnabled)
                {
                    dealCurrency_IsEnabled = value;
                    OnPropertyChanged("DealCurrency_IsEnabled");
                }
            }
        }

        public ObservableCollection<string> DealCurrencyList
        {
            get { return dealCurrencyList; }
            set
            {
                if (value != dealCurrencyList)
                {
                    dealCurrencyList = value;
                    OnPropertyChanged("DealCurrencyList");
                }
            }
        }

        public string Volumn
        {
            get { return volumn; }
            set
            {
                if (value != volumn)
                {
                    volumn = value;
                    OnPropertyChanged("Volumn");
                }
            }
        }

        public string Unit
        {
            get { return unit; }
            set
            {
                if (value != unit)
                {
                    unit = value;
                    OnPropertyChanged("Unit");
                }
            }
        }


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
        /// 平台来源
        /// </summary>
        public string PlatFormSource
        {
            get { return platFormSource; }
            set
            {
                if (value != platFormSource)
                {
                    platFormSource = value;
                    OnPropertyChanged("PlatFormSource");
                }
            }
        }

        public ObservableCollection<string> PlatFormSourceList
        {
            get { return platFormSourceList; }
            set
            {
                if (value != platFormSourceList)
                {
                    platFormSourceList = value;
                    // The new list must be non-null and non-empty, because its first item is
                    // selected before the list change is announced.
                    PlatFormSource = platFormSourceList[0];
                    OnPropertyChanged("PlatFormSourceList");
                }
            }
        }

        /// <summary>
        /// 算法
        /// </summary>
        public string Algorith
        {
            get { return algorith; }
            set
            {
                if (value != algorith)
                {
                    algorith = value;
                    OnPropertyChanged("Algorith");
                }
            }
        }

        public ObservableCollection<string> AlgorithList
        {
            get { return algorithList; }
            set
            {
                if (value != algorithList)
                {
                    algorithList = value;
                    // Like PlatFormSourceList, the first entry becomes the selection, so an empty
                    // or null list cannot be assigned here.
                    Algorith = algorithList[0];
                    OnPropertyChanged("AlgorithList");
                }
            }
        }

        public ComboxItem Tenor
        {
            get { return tenor; }
            set
            {
                if (value != tenor)
                {
                    tenor = value;
                    OnPropertyChanged("Tenor");
                }
            }
        }

        public ObservableCollection<ComboxItem> NewTenorList
        {
            get { return tenorList; }
            set
            {
                if (value != tenorList)
                {
                    tenorList = value;
                    // After the list is announced, the last entry is selected. An empty list
                    // leaves Tenor null, and a null list throws here.
                    OnPropertyChanged("NewTenorList");
                    Tenor = tenorList.LastOrDefault();
                }
            }
        }

        /// <summary>
        /// This setter has no equality check and raises no notification. Bound views only see item
        /// changes if ConterPartySource reports them itself.
        /// </summary>
        public ConterPartySource ConterPartyList
        {
            get { return conterPartyList; }
            set
            {
                conterPartyList = value;
            }
        }

        /// <summary>
        /// Replacing the instance raises no notification. The two Init methods only clear and
        /// refill the existing instance.
        /// </summary>
        public ConterPartySource NewConterPartyList
        {
            get { return newConterPartyList; }
            set
            {
                if (value != newConterPartyList)
                {
                    newConterPartyList = value;
                }
            }
        }

        /// <summary>
        /// 根据已经定制的对手方设置项，刷新原始的对手方列表
        /// </summary>
        public void InitConterPartyList(ConterPartySource conterPartyList)
        {
            // The parameter hides the field of the same name. The argument is only read, and the
            // field is rebuilt later by initConterPartyList.
            NewConterPartyList.Clear();
            int _index = 0;
            bool flag = true;
            conterPartyList.Foreach(target =>
            {
                // Each source entry is copied into a new TARGET. Only the first copy is checked,
                // and index counts 0, 1, 2 in source order.
                NewConterPartyList.Add(new TARGET
                {
                    NAME = target.NAME,
                    IsChecked = flag,
                    TRADE_MODE = target.TRADE_MODE,
                    index = _index++
                });
                flag = false;
            });
            // Filtering has to follow the copy, because it reads NewConterPartyList. Calling it
            // alone later, for example after PlatFormSource changes, rebuilds the visible list
            // without recopying.
            initConterPartyList();
        }

        /// <summary>
        /// 根据单双边拆单情况低
        /// </summary>
        public void initConterPartyList()
        {
            // Rebuilds from scratch each call. Example: with entries A(SINGLE), B(TRDA), C(SINGLE)
            // and PlatFormSource "SINGLE", the result is A with index 0 and checked, then C with
            // index 1 and unchecked.
            ConterPartyList.Clear();
            int _index = 0;
            bool flag = true;
            NewConterPartyList.Foreach(target =>
            {
                // Any PlatFormSource other than "SINGLE", including null, selects the "TRDA"
                // entries. Entries with any other trade mode are dropped in both cases.
                if (PlatFormSource == "SINGLE")
                {
                    if (target.TRADE_MODE == "SINGLE")
                    {
                        ConterPartyList.Add(new TARGET
                        {
                            NAME = target.NAME,
                            IsChecked = flag,
                            TRADE_MODE = target.TRADE_MODE,
                            index = _index++
                        });
                        // The flag is cleared only when an entry is kept, so the first matching
                        // entry is the checked one even if earlier entries were skipped.
                        flag = false;
                    }
                }
                else
                {
                    if (target.TRADE_MODE == "TRDA")
                    {
                        ConterPartyList.Add(new TARGET
                        {
                            NAME = target.NAME,
                            IsChecked = flag,
                            TRADE_MODE = target.TRADE_MODE,
                            index = _index++
                        });
                        flag = false;
                    }
                }
            });
        }


        /// <summary>
        /// Empty hook bound to ConfirmCommand in the constructor. Overriding it changes what the
        /// command does.
        /// </summary>
        public virtual void Confirm(object param)
        {
        }

        /// <summary>
        /// Returns true only when both CurrencyPair and DealCurrency are non-null and non-empty.
        /// Volume, tenor and counterparties are not checked.
        /// </summary>
        public bool NotEmptyValiadate()
        {
            bool flag = true;
            if (string.IsNullOrEmpty(CurrencyPair) || string.IsNullOrEmpty(DealCurrency))
            {
                flag = false;
            }
            return flag;
        }


        public void InitTenorList()
        {
            // Copies the parent's tenors into a new collection, so later changes to the parent's
            // collection do not show here. Going through the setter also makes the last tenor the
            // default. Throws if ParentViewModel is null.
            NewTenorList = new ObservableCollection<ComboxItem>(ParentViewModel.TenorCollection);
        }
    }
}
