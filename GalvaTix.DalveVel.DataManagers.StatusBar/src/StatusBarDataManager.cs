/*
 * Builds and keeps the status bar view model as a plug-in data manager. Init creates the model,
 * stores the logged-in branch id read from the data center, and subscribes GetBranch to culture
 * changes. When the text of the culture payload contains "简体中文" or "English", GetBranch filters
 * the distribute data service's localized branch and user records by the matching locale and
 * copies the first names found into the model. Init must run before any culture change arrives,
 * because GetBranch reads StatusBarViewModel.BRANCHID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.DalveVel.DataManagers.StatusBar.ViewModels;
using GalvaTix.Framework.Core.Events;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.Framework.Practices.MVVM;
namespace GalvaTix.DalveVel.DataManagers.StatusBar
{
    [DataManagerPlugInAttribute(DisplayName = "StatusBarDataManager", InitializationMode = InitializationMode.Synchronous)]
    public class StatusBarDataManager : DataManagerPlugIn
    {
        private StatusBarViewModel statusBarViewModel;
        public StatusBarViewModel StatusBarViewModel
        {
            get { return statusBarViewModel; }
            set { statusBarViewModel = value; }
        }
        
        private Dictionary<string, StatusBarViewModel> statusBarViewModelList;
        public Dictionary<string, StatusBarViewModel> StatusBarViewModelList
        {
            get { return statusBarViewModelList; }
            set { statusBarViewModelList = value; }
        }

        /// <summary>
        ///  初始化管理类
        /// </summary>
        public override void Init()
        {
            base.Init();
            // Each Init replaces the model, and StatusBarService hands out whatever instance this
            // property holds at the time it is called.
            StatusBarViewModel = new StatusBarViewModel();
            // The branch of the logged-in user, which GetBranch looks up in BRANCHNLSGROUP.
            StatusBarViewModel.BRANCHID = Convert.ToString(DataCenter.CreateInstance().GetData("BRANCH"));
            StatusBarViewModelList = new Dictionary<string, StatusBarViewModel>();
            // From here on, every CultureChangedEvent calls GetBranch, which refreshes the branch
            // and user names.
            EventAggregator.Instance.GetEvent<CultureChangedEvent>().Subscribe(GetBranch);                      
        }

        protected void GetBranch(object obj)
        {
            DistributeDataService service = DataCenter.CreateInstance().GetDataService<DistributeDataService>();
            // Both checks run one after the other on the payload text, so a payload containing
            // both words runs both blocks and the English names are written last. The branch list
            // must hold at least one record for anything to change.
            if (obj.ToString().Contains("简体中文") && service.BRANCHNLSGROUP != null&& service.BRANCHNLSGROUP.Count>=1)
            {
                // Locales are compared after ToUpper, so records stored as "zh_CN" or "zh_cn" both
                // match "ZH_CN". The branch id must match exactly, for example "01" against "01".
                var branch = service.BRANCHNLSGROUP.Where(bran => bran.BRANCHID == StatusBarViewModel.BRANCHID && bran.LOCALE.ToUpper() == "ZH_CN");
                // If no record matches, CurrentBranch keeps its previous value rather than being
                // cleared.
                if (branch.Count() > 0)
                    StatusBarViewModel.CurrentBranch = branch.First().BRANCHNAME;
                // Users are filtered by locale only, and the first matching record's NAME becomes
                // CurrentUser.
                var users = service.USERNLSGROUP.Where(user => user.LOCALE.ToUpper() == "ZH_CN");
                if (users.Count() > 0)
                    StatusBarViewModel.CurrentUser = users.First().NAME;
            }

            if (obj.ToString().Contains("English") && service.BRANCHNLSGROUP != null && service.BRANCHNLSGROUP.Count >= 1)
            {
                // This mirrors the Chinese block but uses the "EN_US" locale.
                var branch = service.BRANCHNLSGROUP.Where(bran => bran.BRANCHID == StatusBarViewModel.BRANCHID && bran.LOCALE.ToUpper() == "EN_US");
                if(branch.Count()>0)
                    StatusBarViewModel.CurrentBranch = branch.First().BRANCHNAME;
                var users = service.USERNLSGROUP.Where(user => user.LOCALE.ToUpper() == "EN_US");
                if (users.Count() > 0)
                    StatusBarViewModel.CurrentUser = users.First().NAME;
            }
        }
        /// <summary>
        /// 数据变更
        /// </summary>
        /// <param name="data"></param>
        protected override void DataUpdated<TMessage>(TMessage data)
        {
        }

    }
}
