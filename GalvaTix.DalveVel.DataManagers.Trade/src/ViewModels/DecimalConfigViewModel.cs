/*
 * Lets the user set, for each currency pair, how many BodyLength and TailLength digits quotes
 * show, and keeps that setting in memory, on disk and on the quote cards. InitDecimalConfigDic
 * loads the item collection from a per-user file or a shared default. InitCurrencyPairList matches
 * the items against the parent's currency pair configuration and adds any missing pairs. Confirm
 * validates the items, rebuilds the parent's DecimalConfigDic, writes the per-user file and
 * reformats the quote cards. SavePreList and Recovery take and restore a snapshot of the items, so
 * edits can be undone through Confirm.
 */
using System;
using System.Linq;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using System.Collections.ObjectModel;
using System.Windows;
using GalvaTix.Framework.Core;
using System.IO;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.DataManagers.StatusBar.ViewModels;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;



namespace GalvaTix.DalveVel.DataManagers.Trade.ViewModels
{
    /// <summary>
    /// 货币对位数配置ViewModel类，主要针对每个货币对的买入卖出位数进行配置
    /// </summary>
    public class DecimalConfigViewModel:DecimalConfigViewModelBase
    {
        public DecimalConfigViewModel()
        {
            // The confirm button runs the same Confirm that InitCurrencyPairList and Recovery call
            // with a null parameter, and Confirm never reads that parameter.
            ConfirmCommand = new BasicCommand<object>(Confirm);
        }
        /// <summary>
        /// 对选择的货币对进行确认
        /// </summary>
        /// <param name="param"></param>
        public override void Confirm(object param)
        {
            // config turns false at the first invalid item, and warnMsg collects that item's
            // messages, one per line.
            bool config = true;
            string warnMsg = string.Empty;

            foreach (DecimalConfigItem tempItem in DecimalConfigItemCollection)
            {
                // BodyLength must be from 1 to 6, so a value of 7 or 0 adds the LangKey_View69
                // message; hidden items are checked as well.
                if (tempItem.BodyLength>6||tempItem.BodyLength<= 0)
                {
                    config = false;
                    string warnTemp = (string)Application.Current.Resources.MergedDictionaries[0]["LangKey_View69"];
                    warnMsg = warnMsg + warnTemp + Environment.NewLine;
                }
                // TailLength must be from 0 to 2, so 3 or -1 adds the LangKey_View70 message; an
                // item that fails both checks adds both lines.
                if (tempItem.TailLength > 2 ||tempItem.TailLength<0)
                {
                    config = false;
                    string warnTemp = (string)Application.Current.Resources.MergedDictionaries[0]["LangKey_View70"];
                    warnMsg = warnMsg + warnTemp + Environment.NewLine;
                }
                // Stops at the first bad item, so the alert lists only that item's problems.
                if (!config)
                {
                    break;
                }
            }
            // On failure nothing is applied or saved, and the window is not closed, so the user's
            // values stay in place.
            if (!config)
            {
                string tip=(string)Application.Current.Resources.MergedDictionaries[0]["LangKey_View72"];
                AlertWindow.ShowDialog(tip, warnMsg);
                return;
            }
            TradeDataManager tradeDataMng = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);

			// Clearing first makes the dictionary mirror the collection exactly, keyed by
			// CurrencyPair and holding the same item objects.
			ParentViewModel.DecimalConfigDic.Clear();
            foreach (DecimalConfigItem tempItem in DecimalConfigItemCollection)
            {
                ParentViewModel.DecimalConfigDic.Add(tempItem.CurrencyPair, tempItem);
                
            }


            //保存用户自定义小数位配置
            string custPath = AppDomain.CurrentDomain.BaseDirectory + "CustConfig/" + DataCenter.Instance.GetData("USERID").ToString();
            // The folder is per user (CustConfig/USERID) and is created on the first save;
            // InitDecimalConfigDic reads the file written here before any other.
            if (!Directory.Exists(custPath))
            {
                Directory.CreateDirectory(custPath);
            }
            string configFile = custPath + "/SpotDecimalConfig.htcfg";
            XmlSerializerHelper.Serialize(DecimalConfigItemCollection, configFile);
            
            //重新设置小数位数
            foreach (FIQuoteCardSingleItemViewModel ficard in ParentViewModel.FIQuoteCardSingleItemViewModelCollection)
            {
                // Each card on the parent reformats its rates once the dictionary and file hold
                // the new settings.
                ficard.FormatRate();
            }
            

            // Closes only when a window instance is set, so calls made without an open dialog end
            // here.
            if(windowInstance!=null)
                this.windowInstance.Close();
            
            
        }

        /// <summary>
        /// 初始化交易货币对列表DecimalConfigItemCollection
        /// </summary>
        public override void InitCurrencyPairList()
        {
			SystemDataManager sysDataMng = DataCenter.CreateInstance().GetDataManager<SystemDataManager>(AppDomain.CurrentDomain);			

            // Every item is hidden first, so a pair missing from CurrencyPairConfigDic stays
            // collapsed while its saved digits are kept.
            foreach (DecimalConfigItem tempItem in DecimalConfigItemCollection)
            {
                tempItem.ConfigItemVisibility = Visibility.Collapsed;
            }

            // With no configured pairs nothing is added and Confirm is not called, so the items
            // stay hidden; otherwise the block ends with Confirm(null), which validates, fills
            // DecimalConfigDic, saves the file and reformats the cards.
            if (ParentViewModel.CurrencyPairConfigDic.Count > 0)
            {

                foreach (CCYPAIR currencyPair in ParentViewModel.CurrencyPairConfigDic.Values)
                {
                    DecimalConfigItem tempItem=DecimalConfigItemCollection.FirstOrDefault(d=>d.CurrencyPair==currencyPair.CCYPAIRNAME);
                    if (tempItem!=null)
                    {
                        // Only a PRIVILEGE of 0 makes the pair visible; any other value hides it.
                        if (currencyPair.PRIVILEGE == 0)
                        {
                            tempItem.ConfigItemVisibility = Visibility.Visible;
                        }
                        else
                        {
                            tempItem.ConfigItemVisibility = Visibility.Collapsed;
                        }
                    }
                    else
                    {
                        // A pair with no saved setting gets defaults of 6 body digits and 0 tail
                        // digits, which pass Confirm's checks.
                        DecimalConfigItem temp = new DecimalConfigItem()
                        {

                            CurrencyPair = currencyPair.CCYPAIRNAME,
                            ConfigItemVisibility = currencyPair.PRIVILEGE==0?Visibility.Visible:Visibility.Collapsed,
                            BodyLength = 6,
                            TailLength = 0
                        };
                        DecimalConfigItemCollection.Add(temp);
                    }
                   
                  
                }
                //保存之前配置进入内存
                
                Confirm(null);
            }
            
        }
        //保存上次配置
        public override void SavePreList()
        {
            preDecimalConfigItemList.Clear();
            // Copies each item field by field into the cleared snapshot, so later edits in the
            // dialog leave the snapshot unchanged.
            DecimalConfigItemCollection.Foreach(d => preDecimalConfigItemList.Add(new DecimalConfigItem
            {
                BodyLength=d.BodyLength,
                ConfigItemVisibility=d.ConfigItemVisibility,
                CurrencyPair=d.CurrencyPair,
                TailLength=d.TailLength,
            
              
                
            }));

        }
        public override void Recovery()
        {
            DecimalConfigItemCollection.Clear();
            // Puts the snapshot objects themselves back into the collection; Confirm then applies,
            // saves and closes as if the user had confirmed them.
            preDecimalConfigItemList.ForEach(d => DecimalConfigItemCollection.Add(d));
            Confirm(null);
        }
        //初始化小数位配置字典
        public override void InitDecimalConfigDic()
        {
            DistributeDataService distDataService = DataCenter.CreateInstance().GetDataService<DistributeDataService>();
            string custConfig = AppDomain.CurrentDomain.BaseDirectory + "CustConfig/"+DataCenter.Instance.GetData("USERID").ToString()+"/SpotDecimalConfig.htcfg";
            ObservableCollection<DecimalConfigItem> config;
            // The per-user file wins whenever it exists, even if it holds no items; the shared
            // file in the base directory is read only when there is no per-user file.
            if (File.Exists(custConfig))
            {
                config = XmlSerializerHelper.Deserialize<ObservableCollection<DecimalConfigItem>>(custConfig);
                // A null or empty result gives a new empty collection, not the previous one.
                if (config!=null&&config.Count>0)
                {
                    DecimalConfigItemCollection=config;
                }
                else
                {
                    DecimalConfigItemCollection = new ObservableCollection<DecimalConfigItem>();

                }

            }
            else
            {
                // Shared default file, used only by users who have never saved their own
                // configuration.
                string configFile = AppDomain.CurrentDomain.BaseDirectory + "SpotDecimalConfig.htcfg";
                if (File.Exists(configFile))
                {
                    config = XmlSerializerHelper.Deserialize<ObservableCollection<DecimalConfigItem>>(configFile);
                    if (config != null && config.Count > 0)
                    {
                        DecimalConfigItemCollection = config;
                    }
                    else
                    {
                        DecimalConfigItemCollection = new ObservableCollection<DecimalConfigItem>();

                    }
                }
                else
                {
                    // With neither file present the collection starts empty, and only
                    // InitCurrencyPairList adds pairs to it, with default digits.
                    DecimalConfigItemCollection = new ObservableCollection<DecimalConfigItem>();
                }
            }
           
          
        }

        

    }
}
