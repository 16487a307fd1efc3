/*
 * Holds the parameters for one symbol as eight string properties, each a plain get/set over its
 * own private field. Values are stored exactly as assigned, with no parsing or defaults, so an
 * unset member reads as null. Any numeric meaning of the deviation or quantity members must be
 * parsed out by the caller.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 币对交易参数
    /// </summary>
    [Serializable]
    public class SYMBOLPARAM
    {
        private String _SYMBOL;
        private String _CTRL;
        /// <summary>
        /// DEVBP and DEVPCT are two independent texts; neither is derived from the other here.
        /// </summary>
        private String _DEVBP;
        private String _DEVPCT;
        /// <summary>
        /// MAX_QTY, QTY and the two LEAVE quantities are separate strings, so nothing keeps QTY
        /// within MAX_QTY or recomputes the remaining quantities when one changes.
        /// </summary>
        private String _MAX_QTY;
        private String _QTY;
        private String _LEAVE_BUY_QTY;
        private String _LEAVE_SELL_QTY;

        public String SYMBOL
        {
            get { return _SYMBOL; }
            set { _SYMBOL = value; }
        }

        public String CTRL
        {
            get { return _CTRL; }
            set { _CTRL = value; }
        }

        public String DEVBP
        {
            get { return _DEVBP; }
            set { _DEVBP = value; }
        }

        public String DEVPCT
        {
            get { return _DEVPCT; }
            set { _DEVPCT = value; }
        }

        public String MAX_QTY
        {
            get { return _MAX_QTY; }
            set { _MAX_QTY = value; }
        }

        public String QTY
        {
            get { return _QTY; }
            set { _QTY = value; }
        }

        public String LEAVE_BUY_QTY
        {
            get { return _LEAVE_BUY_QTY; }
            set { _LEAVE_BUY_QTY = value; }
        }

        public String LEAVE_SELL_QTY
        {
            get { return _LEAVE_SELL_QTY; }
            set { _LEAVE_SELL_QTY = value; }
        }
    }
}
