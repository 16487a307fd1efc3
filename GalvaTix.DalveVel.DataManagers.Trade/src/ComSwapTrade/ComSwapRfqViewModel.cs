/*
 * Drives an RFQ window for one product. The constructor keeps the target list, product list,
 * product id, data service and parent trade view model it is given, and binds the window's
 * commands. Choosing a product clears the fields of the previous product, builds a product-info
 * request under a fresh request id, sends it through QuoteDs and records that id with the
 * TradeDataManager against this view model. NewRfqItem, ClearProductInfo and GenPDQIN supply the
 * product-specific parts of the base class's flow.
 */
using System;
using System.Collections.ObjectModel;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.PlugInFramework.Core;
using log4net;

namespace GalvaTix.DalveVel.DataManagers.Trade.ComSwapTrade
{
    /// <summary>
    /// 大宗掉期询价ViewModel
    /// </summary>
    public class ComSwapRfqViewModel : ComRfqViewModelBase
    {
        /// <summary>
        /// 构造函数，初始化Command
        /// </summary>
        /// <param name="targetList"></param>
        /// <param name="productList"></param>
        /// <param name="productid"></param>
        public ComSwapRfqViewModel(ObservableCollection<string> targetList, 
            ObservableCollection<Commodity> productList,string productid, 
            DistributeDataServiceBase quoteDs, ComTradeViewModelBase parentViewModel)
        {
            TargetList = targetList;
            TotalProductList = productList;
            ProductID = productid;
            SelectTargetCommand = new BasicCommand<object>(SelectTargetChanged);
            SelectProductCommand = new BasicCommand<object>(SelectProductChanged);
            // SendRfq has CanSendRfq as its can-execute check, so the send command is enabled only
            // while CanSendRfq returns true.
            SendRfqCommand = new BasicCommand<object>(SendRfq, param => CanSendRfq());
            NumChangedCommand = new BasicCommand<object>(NumChanged);
            SendDealCommand = new BasicCommand<object>(SendDealt);
            SendRejectCommand = new BasicCommand<object>(SendReject);
            AuthCommand = new BasicCommand<object>(Auth);
            QuoteDs = quoteDs;
            // This is the TradeDataManager of the current AppDomain. SelectProductChanged records
            // each product-info request id in it.
            dataManager = DataCenter.Instance.GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            this.ParentViewModel = parentViewModel;
        }

        /// <summary>
        /// 产品下拉框值改变，
        /// </summary>
        /// <param name="param"></param>
        private void SelectProductChanged(object param)
        {
            // A null selection, for example when the combo box is emptied, does nothing, so the
            // current product's fields stay as they are.
            if (param.NotNull())
            {
                // Clearing comes before the request is built, so no field from the earlier product
                // remains while the new product's info is pending.
                ClearProductInfo();
                // GenPDQIN reads SelectedProduct rather than param, so SelectedProduct must
                // already hold the new choice when this command runs.
                FMTS_PDQIN pdqin = GenPDQIN();
                QuoteDs.SendProdInfo(pdqin);

                // The request id is mapped to this view model instance, which ties the pending
                // product-info request to this window.
                dataManager.SaveComRfqReqID(pdqin.PUBLIC.REQID, this);
            }
        }

        /// <summary>
        /// 询价列表中的一行为大宗掉期询价行
        /// </summary>
        protected override ComRfqItemBase NewRfqItem()
        {
            return new ComSwapRfqItem();
        }

        /// <summary>
        /// 清空商品价格
        /// </summary>
        protected override void ClearProductInfo()
        {
            // Text fields are reset to empty strings, while the day-rule selection, Cal and
            // DealtAmt are reset to null.
            SetCCY = "";
            TradeDate = "";
            PriceDate = "";
            MMTAPriceDate = "";
            SetDate = "";
            Tenor = "";
            TradeRatio = "";
            ComCode = "";
            ComType = "";
            QuoteCCY = "";
            QuoteUnit = "";
            CcyUnit = "";
            SelectedDayRule = null;
            this.Cal = null;
            // The existing DayRuleCollection instance is kept and emptied rather than replaced
            // with a new one.
            DayRuleCollection.Clear();
            Cal = null;
            TradeNum = "";
            DealtAmt = null;
        }

        /// <summary>
        /// 生成商品信息查询请求
        /// </summary>
        /// <returns></returns>
        protected override FMTS_PDQIN GenPDQIN()
        {
            // Each call draws a new request id from ReqIDGen. PRODCODE is taken from
            // SelectedProduct.Name, so SelectedProduct must not be null here.
            return new FMTS_PDQIN()
            {
                PUBLIC = Util.GetCommonIn(ReqIDGen.GenReqID()),
                PRIVATE = new PDQIN_PRIVATE() { PRODCODE = this.SelectedProduct.Name, PRODUCTID = ProductID }
            };
        }
    }
}
