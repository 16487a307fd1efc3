/*
 * Plain carrier of a trade id and the TradeViewModelBase it belongs to. FxFrqViewModel.Auth fills
 * one and publishes it as the payload of AuthEvent. Both properties are simple get/set wrappers
 * with no checks.
 */
using GalvaTix.DalveVel.DataManagers.Trade.Base;

namespace GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs
{
    /// <summary>
    /// viewModel参数事件类
    /// </summary>
    public class TradeViewModelArgs
    {
        /// <summary>
        /// 交易viewModel
        /// </summary>
        private TradeViewModelBase tradeViewModel;
        public TradeViewModelBase TradeViewModel
        {
            get { return tradeViewModel; }
            set { tradeViewModel = value; }
        }
        /// <summary>
        /// 交易id
        /// </summary>
        private string tradeId;
        public string TradeId
        {
            get { return tradeId; }
            set { tradeId = value; }
        }

    }
}
