/*
 * Drives the early-termination dialog for commodity forward deals. The user picks a counterparty,
 * which narrows the product list, then enters date filters and queries for deals that can be
 * terminated, ticks some of them and sends a termination request. Query and Terminate register
 * this instance with the TradeDataManager under the new request id before sending, so replies with
 * that id can be matched back to it. Terminate also adds an "applying" row to the parent's
 * TerminationItemList and hides the window. GetTerminateDealAck then removes that row on rejection
 * or fills in the server's trade id, and GetTerminationDealResult removes the row, shows the
 * outcome and closes the window. SendEnabled is false from the moment a request is sent until a
 * rejection or a final result arrives.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using IShowTipService = GalvaTix.DalveVel.Infrastructure.Interfaces.IShowTipService;

namespace GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade
{
    /// <summary>
    /// 大宗商品远期提前终止：查询可终止的成交(FMTS_EDQIN → FMTS_EDQOU)，
    /// 发送终止申请(FMTS_ENDIN → FMTS_ENDOU)，接收终止结果(FMTS_ENDDT)
    /// </summary>
    public class ComForwardTerminationViewModel : ViewModelBase
    {
        /// <summary>
        /// Taken from DataCenter for the current AppDomain; it holds the request-id to view-model
        /// registrations made by Query and Terminate and dropped by a rejected ack.
        /// </summary>
        private TradeDataManager dataManager;

        /// <summary>
        /// 提示框服务
        /// </summary>
        public CrossDomainData<IShowTipService> service = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault();

        /// <summary>
        /// 本窗口发出的终止申请在提前终止列表中的行
        /// </summary>
        private ComForwardRfqTerminationItem terminationItem;

        private ObservableCollection<string> targetList;
        private ObservableCollection<Commodity> totalProductList;
        /// <summary>
        /// Starts as an empty collection so bindings and the QueryCommand check have something to
        /// read before a counterparty is chosen.
        /// </summary>
        private ObservableCollection<Commodity> productList = new ObservableCollection<Commodity>();
        private string selectedTarget;
        private Commodity selectedProduct;
        private string dealStartDate;
        private string dealEndDate;
        private string priceDateStart;
        private string priceDateEnd;
        private string setDateStart;
        private string setDateEnd;
        private string cycle;
        private string termDate;
        private string termEffDate;
        /// <summary>
        /// Starts empty so that Query and GetTerminatableDealResult can call Clear on it without a
        /// null check.
        /// </summary>
        private ObservableCollection<ComDealItem> dealList = new ObservableCollection<ComDealItem>();
        /// <summary>
        /// Starts true so a freshly opened window can send a request.
        /// </summary>
        private bool sendEnabled = true;

        /// <summary>
        /// The counterparty and product lists are copied into new collections, so later replacement
        /// of ProductList or changes to TargetList here do not alter the caller's collections; the
        /// Commodity objects themselves are shared.
        /// </summary>
        public ComForwardTerminationViewModel(ObservableCollection<string> targetList,
            ObservableCollection<Commodity> productList, string productId,
            DistributeDataServiceBase quoteDs, ComForwardTradeViewModel parent)
        {
            TargetList = new ObservableCollection<string>(targetList);
            TotalProductList = new ObservableCollection<Commodity>(productList);
            ProductID = productId;
            QuoteDs = quoteDs;
            ParentViewModel = parent;
            dataManager = DataCenter.Instance.GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);

            SelectTargetCommand = new BasicCommand<object>(SelectTargetChanged);
            // Query builds PRODCODE from SelectedProduct.Name, so the command stays disabled until
            // some product is selected.
            QueryCommand = new BasicCommand<object>(Query, obj => SelectedProduct.NotNull());
            // Enabled only while no request is outstanding and at least one deal row is ticked.
            TerminateCommand = new BasicCommand<object>(Terminate, obj => SendEnabled && DealList.Any(deal => deal.IsSelected));

            // With no counterparties nothing is selected, ProductList stays empty and Query
            // remains disabled.
            if (TargetList.Count > 0)
            {
                SelectedTarget = TargetList[0];
                // Called directly because the SelectedTarget setter only raises change
                // notification; products are filtered only by SelectTargetChanged, which the view
                // reaches through SelectTargetCommand.
                SelectTargetChanged(null);
            }
        }

        #region 属性

        /// <summary>
        /// 终止窗口
        /// </summary>
        public Window TerminationWindow { get; set; }

        /// <summary>
        /// 所属交易界面
        /// </summary>
        public ComForwardTradeViewModel ParentViewModel { get; set; }

        /// <summary>
        /// 数据服务
        /// </summary>
        public DistributeDataServiceBase QuoteDs { get; set; }

        /// <summary>
        /// 产品编号
        /// </summary>
        public string ProductID { get; set; }

        public ICommand SelectTargetCommand { get; set; }

        public ICommand QueryCommand { get; set; }

        public ICommand TerminateCommand { get; set; }

        /// <summary>
        /// 终止申请未发出时为true：关闭窗口即销毁；发出后为false：关闭只隐藏，可从提前终止列表再次打开
        /// </summary>
        public bool SendEnabled
        {
            get { return sendEnabled; }
            set
            {
                if (value != sendEnabled)
                {
                    sendEnabled = value;
                    OnPropertyChanged("SendEnabled");
                }
            }
        }

        public ObservableCollection<string> TargetList
        {
            get { return targetList; }
            set
            {
                if (value != targetList)
                {
                    targetList = value;
                    OnPropertyChanged("TargetList");
                }
            }
        }

        public ObservableCollection<Commodity> TotalProductList
        {
            get { return totalProductList; }
            set
            {
                if (value != totalProductList)
                {
                    totalProductList = value;
                    OnPropertyChanged("TotalProductList");
                }
            }
        }

        public ObservableCollection<Commodity> ProductList
        {
            get { return productList; }
            set
            {
                if (value != productList)
                {
                    productList = value;
                    OnPropertyChanged("ProductList");
                    // Any new non-empty list auto-selects its first product; an empty list leaves
                    // the previous SelectedProduct untouched.
                    if (productList.NotNull() && productList.Count > 0)
                    {
                        SelectedProduct = productList[0];
                    }
                }
            }
        }

        public string SelectedTarget
        {
            get { return selectedTarget; }
            set
            {
                if (value != selectedTarget)
                {
                    selectedTarget = value;
                    OnPropertyChanged("SelectedTarget");
                }
            }
        }

        public Commodity SelectedProduct
        {
            get { return selectedProduct; }
            set
            {
                if (value != selectedProduct)
                {
                    selectedProduct = value;
                    OnPropertyChanged("SelectedProduct");
                }
            }
        }

        /// <summary>
        /// 成交日开始
        /// </summary>
        public string DealStartDate
        {
            get { return dealStartDate; }
            set
            {
                if (value != dealStartDate)
                {
                    dealStartDate = value;
                    OnPropertyChanged("DealStartDate");
                }
            }
        }

        /// <summary>
        /// 成交日结束
        /// </summary>
        public string DealEndDate
        {
            get { return dealEndDate; }
            set
            {
                if (value != dealEndDate)
                {
                    dealEndDate = value;
                    OnPropertyChanged("DealEndDate");
                }
            }
        }

        /// <summary>
        /// 定价日开始
        /// </summary>
        public string PriceDateStart
        {
            get { return priceDateStart; }
            set
            {
                if (value != priceDateStart)
                {
                    priceDateStart = value;
                    OnPropertyChanged("PriceDateStart");
                }
            }
        }

        /// <summary>
        /// 定价日结束
        /// </summary>
        public string PriceDateEnd
        {
            get { return priceDateEnd; }
            set
            {
                if (value != priceDateEnd)
                {
                    priceDateEnd = value;
                    OnPropertyChanged("PriceDateEnd");
                }
            }
        }

        /// <summary>
        /// 结算日开始
        /// </summary>
        public string SetDateStart
        {
            get { return setDateStart; }
            set
            {
                if (value != setDateStart)
                {
                    setDateStart = value;
                    OnPropertyChanged("SetDateStart");
                }
            }
        }

        /// <summary>
        /// 结算日结束
        /// </summary>
        public string SetDateEnd
        {
            get { return setDateEnd; }
            set
            {
                if (value != setDateEnd)
                {
                    setDateEnd = value;
                    OnPropertyChanged("SetDateEnd");
                }
            }
        }

        /// <summary>
        /// 周期
        /// </summary>
        public string Cycle
        {
            get { return cycle; }
            set
            {
                if (value != cycle)
                {
                    cycle = value;
                    OnPropertyChanged("Cycle");
                }
            }
        }

        /// <summary>
        /// 终止日
        /// </summary>
        public string TermDate
        {
            get { return termDate; }
            set
            {
                if (value != termDate)
                {
                    termDate = value;
                    OnPropertyChanged("TermDate");
                }
            }
        }

        /// <summary>
        /// 终止生效日
        /// </summary>
        public string TermEffDate
        {
            get { return termEffDate; }
            set
            {
                if (value != termEffDate)
                {
                    termEffDate = value;
                    OnPropertyChanged("TermEffDate");
                }
            }
        }

        /// <summary>
        /// 可提前终止的成交
        /// </summary>
        public ObservableCollection<ComDealItem> DealList
        {
            get { return dealList; }
            set
            {
                if (value != dealList)
                {
                    dealList = value;
                    OnPropertyChanged("DealList");
                }
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 选择交易对手后筛选产品
        /// </summary>
        private void SelectTargetChanged(object param)
        {
            // Keeps products whose Target equals the selected counterparty exactly; e.g. products
            // A:x, B:y, A:z with target A give [x, z]. Assigning through the ProductList setter
            // also selects x.
            ProductList = new ObservableCollection<Commodity>(TotalProductList.Where(p => p.Target == SelectedTarget).ToList());
        }

        /// <summary>
        /// 日期转为报文格式yyyyMMdd，空值发送空串
        /// </summary>
        private static string ToMsgDate(string date)
        {
            // Non-empty input is parsed with DateTime.Parse under the current culture, so text it
            // cannot parse throws FormatException instead of being sent.
            return date.NotNullAndEmpty() ? DateTime.Parse(date).ToString("yyyyMMdd") : "";
        }

        /// <summary>
        /// 生成可终止成交查询请求
        /// </summary>
        public FMTS_EDQIN GenEDQIN(string reqId)
        {
            // Only the product is mandatory; every date filter left blank goes out as an empty
            // string, and Cycle is sent exactly as entered.
            return new FMTS_EDQIN()
            {
                EDQIN_PUBLIC = Util.GetCommonIn(reqId),
                EDQIN_PRIVATE = new FMTS_EDQIN_PRIVATE()
                {
                    PRODUCTID = ProductID,
                    PRODCODE = SelectedProduct.Name,
                    DEALSTARTDATE = ToMsgDate(DealStartDate),
                    DEALENDDATE = ToMsgDate(DealEndDate),
                    PRICESTARTDATE = ToMsgDate(PriceDateStart),
                    PRICEENDDATE = ToMsgDate(PriceDateEnd),
                    SETSTARTDATE = ToMsgDate(SetDateStart),
                    SETENDDATE = ToMsgDate(SetDateEnd),
                    CYCLE = Cycle
                }
            };
        }

        /// <summary>
        /// 查询可提前终止的成交
        /// </summary>
        public void Query(object param)
        {
            // Cleared before sending so the grid shows nothing while the reply is pending.
            DealList.Clear();
            FMTS_EDQIN request = GenEDQIN(ReqIDGen.GenReqID());
            // Registered before sending so that an immediate reply finds this view model.
            dataManager.SaveTerminationViewModelReqID(request.EDQIN_PUBLIC.REQID, this);
            QuoteDs.SendTerminationQuery(request);
        }

        /// <summary>
        /// 可终止成交查询返回
        /// </summary>
        public void GetTerminatableDealResult(FMTS_EDQOU data)
        {
            // Cleared again so the reply replaces the list rather than adding to it.
            DealList.Clear();
            // A null or empty TRANSACTIONS list leaves DealList empty and only shows a tip.
            if (data.TRANSACTIONS.IsNull() || data.TRANSACTIONS.Count == 0)
            {
                service.RealData.Show(Application.Current.Resources.MergedDictionaries[0]["Tip"].ToString(), "无该查找范围内可提前终止的成交");
                return;
            }
            // Each transaction becomes one ComDealItem, added in the order the server returned
            // them.
            data.TRANSACTIONS.ForEach(transaction =>
            {
                ComDealItem deal = new ComDealItem();
                deal.Init(transaction);
                DealList.Add(deal);
            });
        }

        /// <summary>
        /// 生成提前终止申请
        /// </summary>
        public FMTS_ENDIN GenENDIN(string reqId, List<ComDealItem> deals)
        {
            // PRODCODE comes from the first deal only, while every selected deal contributes its
            // TradeId to TRADEIDLIST; deals must be non-empty because First() throws otherwise,
            // which Terminate checks before calling.
            return new FMTS_ENDIN()
            {
                PUBLIC = Util.GetCommonIn(reqId),
                PRIVATE = new FMTS_ENDIN_PRIVATE()
                {
                    PRODUCTID = ProductID,
                    PRODCODE = deals.First().ProdCode,
                    TERMDATE = ToMsgDate(TermDate),
                    TERMEFFDATE = ToMsgDate(TermEffDate),
                    TRADEIDLIST = deals.Select(deal => new TERMINATIONTRADE() { CONTRACTID = deal.TradeId }).ToList()
                }
            };
        }

        /// <summary>
        /// 发送提前终止申请，并在提前终止列表中加入一行
        /// </summary>
        public void Terminate(object param)
        {
            // Snapshot of the ticked rows at send time; later ticking does not change the request.
            List<ComDealItem> deals = DealList.Where(deal => deal.IsSelected).ToList();
            // Checked here as well as in the command's CanExecute, because Terminate is public and
            // can be called without going through the command.
            if (deals.Count == 0)
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "请选择需要提前终止的成交");
                return;
            }
            FMTS_ENDIN request = GenENDIN(ReqIDGen.GenReqID(), deals);
            // Registered under the new request id so the ack and the result can be matched to this
            // instance.
            dataManager.SaveTerminationViewModelReqID(request.PUBLIC.REQID, this);
            QuoteDs.SendTerminationRequest(request);
            // Disables TerminateCommand until GetTerminateDealAck reports a rejection or
            // GetTerminationDealResult arrives.
            SendEnabled = false;

            // Every display field of the row is taken from the first selected deal; only
            // ContractID covers all of them, e.g. trade ids T1 and T2 give "T1,T2".
            ComDealItem first = deals.First();
            terminationItem = new ComForwardRfqTerminationItem()
            {
                ComTerminationViewModel = this,
                ClientID = request.PUBLIC.REQID,
                ProductID = ProductID,
                Target = first.Target,
                ProdCode = first.ProdCode,
                ComCode = first.ComCode,
                ComType = first.ComType,
                ContractID = string.Join(",", deals.Select(deal => deal.TradeId)),
                TradeDate = first.TradeDate,
                PriceDate = first.PriceDate,
                SetDate = first.ValueDate,
                SetCCY = first.SetCCY,
                Price = first.Price,
                TradeNum = first.TradeNum,
                DealtAmt = first.Volumn,
                PREMATDATE = TermDate,
                PREMAATEFFECTDATE = TermEffDate,
                Status = "提前终止申请中",
                ParentViewModel = ParentViewModel,
                ComDealList = new ObservableCollection<ComDealItem>(deals)
            };
            // The row appears in the parent list immediately, before any reply;
            // GetTerminateDealAck or GetTerminationDealResult removes it.
            ParentViewModel.TerminationItemList.Add(terminationItem);
            if (TerminationWindow.NotNull())
            {
                // Only hidden here; the window is closed by GetTerminationDealResult once the
                // final result arrives.
                TerminationWindow.Hide();
            }
        }

        /// <summary>
        /// 提前终止申请应答：失败时撤下申请行，成功时记下服务端申请流水号(FMTS_TIMOU按它超时)
        /// </summary>
        public void GetTerminateDealAck(FMTS_ENDOU data)
        {
            string pro = ProdConverterHandler.GetProductName(ProductID);
            // Any TS other than "1" is handled as a rejection.
            if (data.TS != "1")
            {
                // terminationItem is null if no row was created or it was already removed.
                if (terminationItem.NotNull())
                {
                    ParentViewModel.TerminationItemList.Remove(terminationItem);
                    terminationItem = null;
                }
                // Re-enables TerminateCommand so the user can send again from the same window.
                SendEnabled = true;
                // Only the rejection path drops the registration here; on acceptance it stays in
                // place.
                dataManager.RemoveTerminationViewModelReqID(data.REQID);
                string tip = pro + "提前终止申请失败：错误代码" + data.ERRCODE + "错误信息" + data.ERRMSG;
                service.RealData.Show(Application.Current.Resources.MergedDictionaries[0]["Tip"].ToString(), tip);
                LogHelper.GetSystemLogger().Info(tip);
                return;
            }
            // On acceptance the server's TRADEID is stored as both APPLYSEQ and TradeID; APPLYSEQ
            // is the number later shown in the result tip.
            if (terminationItem.NotNull())
            {
                terminationItem.APPLYSEQ = data.TRADEID;
                terminationItem.TradeID = data.TRADEID;
                terminationItem.ApplyTime = data.RECTIME;
                terminationItem.Status = "提前终止已受理";
            }
        }

        /// <summary>
        /// 提前终止结果：撤下申请行，提示结果并关闭窗口
        /// </summary>
        public void GetTerminationDealResult(FMTS_ENDDT data)
        {
            string pro = ProdConverterHandler.GetProductName(ProductID);
            // Read before the row is removed; if no row exists, the message's REQID is shown
            // instead.
            string applySeq = terminationItem.NotNull() ? terminationItem.APPLYSEQ : data.REQID;
            if (terminationItem.NotNull())
            {
                // The row is removed for both success and failure, so the termination list holds
                // only requests still waiting for a result.
                ParentViewModel.TerminationItemList.Remove(terminationItem);
                terminationItem = null;
            }
            string tip;
            if (data.TS == "1")
            {
                // The success tip reports the server's termination dates, the terminated amount
                // with its settlement currency, and the closing profit or loss.
                tip = string.Format(pro + "提前终止申请{0}已成交：终止日{1},终止生效日{2},提前终止金额{3}{4},平仓盈亏{5}",
                    applySeq, data.TERMDATE, data.TERMEFFDATE, data.PROAMT, data.SETCCY, data.CLR_PROFIT);
            }
            else
            {
                tip = pro + "提前终止申请" + applySeq + "失败：错误代码" + data.ERRCODE + "错误信息" + data.ERRMSG;
            }
            service.RealData.Show(Application.Current.Resources.MergedDictionaries[0]["Tip"].ToString(), tip);
            LogHelper.GetSystemLogger().Info(tip);

            // Re-enabled so the window, if reopened, can send again.
            SendEnabled = true;
            if (TerminationWindow.NotNull())
            {
                // Queued through BeginInvoke instead of closing inline, so the close runs later on
                // that dispatcher's thread.
                Dispatcher.BeginInvoke(new Action(() => TerminationWindow.Close()));
            }
        }

        #endregion
    }
}
