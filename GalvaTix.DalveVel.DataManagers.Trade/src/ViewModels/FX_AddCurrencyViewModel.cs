/*
 * Prepares the dialog that adds a spot-trade currency pair card to a parent quote view.
 * InitCurrencyPairList fills two name lists from the parent's currency pair configuration and
 * preselects a pair. Confirm checks the card count against the parent's limits. It then builds a
 * multi-item card and a single-item card, links them, and appends them to the parent's
 * collections. All shared state lives on ParentViewModel, so that must be set before either method
 * is called.
 */
using System;
using System.Collections.Generic;
using GalvaTix.DalveVel.DataManager.Base;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.Framework.Core;
using GalvaTix.DalveVel.DataManagers.StatusBar.ViewModels;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using System.Windows;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
namespace GalvaTix.DalveVel.DataManagers.Trade.ViewModels
{
    /// <summary>
    /// 添加即期交易币对所需要的ViewModel类
    /// </summary>
    public class FX_AddCurrencyViewModel : AddCurrencyViewModelBase
    {
        public FX_AddCurrencyViewModel()
        {
            
        }

        /// <summary>
        /// 获取用户选择的查询参数
        /// </summary>
        public override void GetQueryParameter()
        {
           
        }

        public override void InitCurrencyPairList()
        {
            //初始化货币对信息
            SystemDataManager sysDataMng = DataCenter.CreateInstance().GetDataManager<SystemDataManager>(AppDomain.CurrentDomain);

            //清空列表
            CurrencyPairList.Clear();
            // Both lists are cleared first, so calling this again rebuilds them rather than
            // appending duplicates.
            NewCurrencyPairList.Clear();
            

            foreach (CCYPAIR ccyPair in ParentViewModel.CurrencyPairConfigDic.Values)
            {
                // Different configuration entries can share a name, so each list keeps only the
                // first occurrence of a name.
                if (!CurrencyPairList.Contains(ccyPair.CCYPAIRNAME))
                    CurrencyPairList.Add(ccyPair.CCYPAIRNAME);
                if (!NewCurrencyPairList.Contains(ccyPair.CCYPAIRNAME))
                    NewCurrencyPairList.Add(ccyPair.CCYPAIRNAME);
            }
            // When the configuration is empty, CurrencyPair keeps its previous value.
            if (NewCurrencyPairList.Count > 0)
            {
                this.CurrencyPair = NewCurrencyPairList[0];
            }
        }

        /// <summary>
        /// 即期询价单添加确认
        /// </summary>
        /// <param name="param"></param>
        public override void Confirm(object param)
        {
            // Nothing is added unless the required fields pass validation.
            if(NotEmptyValiadate())
            {
                
                DistributeDataService tempInstance = DataCenter.CreateInstance().GetDataService<DistributeDataService>();

                //增加报价机构
                FIQuoteCardMultiItemViewModel temp = new FIQuoteCardMultiItemViewModel();
                temp.QuoteChannelName = ParentViewModel.QuoteChannelName;
                temp.ParentViewModel = ParentViewModel;
                temp.Volumn = this.Volumn;
                FIQuoteCardSingleItemViewModel tempSingle;

                // The hard limit is checked before the warning limit. With MaxSubNum 10 and 10
                // cards, the add is refused. With WarnSubNum 8 and 8 cards, the user is asked to
                // confirm.
                if (ParentViewModel.FIQuoteCardSingleItemViewModelCollection.Count >= ParentViewModel.MaxSubNum)
                {
                    AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), string.Format(Application.Current.Resources["LangKey_View99"].ToString(), ParentViewModel.MaxSubNum));
                    return;
                }
                else if (ParentViewModel.FIQuoteCardSingleItemViewModelCollection.Count >= ParentViewModel.WarnSubNum)
                {
                    bool? ret=AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), String.Format(Application.Current.Resources["LangKey_View100"].ToString(),ParentViewModel.FIQuoteCardSingleItemViewModelCollection.Count),MessageBoxButton.OKCancel);
                    // A closed dialog (null) is treated the same as Cancel (false): both stop the
                    // add.
                    if (!ret.GetValueOrDefault()||!ret.HasValue)
                    {
                        return;
                    }
                }
                  
                // The multi-item card is added only if the collection holds no equal item.
                if (!ParentViewModel.FiQuoteCardMultiItemViewModelCollection.Contains(temp))
                {
                    ParentViewModel.FiQuoteCardMultiItemViewModelCollection.Add(temp);
                }
                tempSingle = new FIQuoteCardSingleItemViewModel();
                //不从界面获取，默认成见有效
                TARGET tempTarget = new TARGET();
                // The counterparty target is not taken from the UI. It uses PlatFormSource for
                // both name and trade mode and starts checked.
                tempTarget.NAME = PlatFormSource;
                tempTarget.TRADE_MODE = PlatFormSource;
                tempTarget.IsChecked = true;
                tempSingle.ConterPartyList.Add(tempTarget);

                // The single card is initialised from the multi-item card, so the target must
                // already be in ConterPartyList at this point.
                tempSingle.InitiateFIQuoteCard(temp);
                ParentViewModel.FIQuoteCardSingleItemViewModelCollection.Add(tempSingle);
                // The status bar count is set from the collection size after the add, so it
                // matches the number of single cards.
                ParentViewModel.StatusBarViewModel.CardAmount = ParentViewModel.FIQuoteCardSingleItemViewModelCollection.Count;

            }
            
        }

        
    }
}
