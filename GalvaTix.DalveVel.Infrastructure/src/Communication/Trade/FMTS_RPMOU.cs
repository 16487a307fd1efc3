using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// Class FMTS_RPMOU.
    /// </summary>
    [Serializable()]
    public class FMTS_RPMOU
    {
        /// <summary>
        /// Here too the property names are the element names, so they must stay PUBLIC and PRIVATE.
        /// </summary>
        private FMTS_RPMOU_PUBLIC _publicst;
        private FMTS_RPMOU_PRIVATE _private;

        /// <summary>
        /// Gets or sets the public.
        /// </summary>
        /// <value>The public.</value>
        public FMTS_RPMOU_PUBLIC PUBLIC
        {
            get { return _publicst; }
            set { _publicst = value; }
        }

        /// <summary>
        /// Gets or sets the private.
        /// </summary>
        /// <value>The private.</value>
        public FMTS_RPMOU_PRIVATE PRIVATE
        {
            get { return _private; }
            set { _private = value; }
        }
    }

    /// <summary>
    /// Class FMTS_RPMOU_PUBLIC.
    /// </summary>
    public class FMTS_RPMOU_PUBLIC
    {
        /// <summary>
        /// Gets or sets the id of the REQ.
        /// </summary>
        /// <value>The id of the REQ.</value>
        public string REQID { get; set; }

        /// <summary>
        /// Gets or sets the ts.
        /// </summary>
        /// <value>The ts.</value>
        public string TS { get; set; }//时间戳

        /// <summary>
        /// Gets or sets the err code.
        /// </summary>
        /// <value>The err code.</value>
        public string ERRCODE { get; set; }

        /// <summary>
        /// Gets or sets the err MSG.
        /// </summary>
        /// <value>The err MSG.</value>
        public string ERRMSG { get; set; }

        /// <summary>
        /// Gets or sets the REQ time.
        /// </summary>
        /// <value>The REQ time.</value>
        public string REQTIME { get; set; }
    }

    /// <summary>
    /// Class FMTS_RPMOU_PRIVATE.
    /// </summary>
    public class FMTS_RPMOU_PRIVATE
    {
        /// <summary>
        /// Gets or sets the user total trades.
        /// </summary>
        /// <value>The user total trades.</value>
        public string USERTOTALTRADES { get; set; }

        /// <summary>
        /// Gets or sets the user trade limit.
        /// </summary>
        /// <value>The user trade limit.</value>
        public string USERTRADELIMIT { get; set; }

        /// <summary>
        /// Gets or sets the user pre trades.
        /// </summary>
        /// <value>The user pre trades.</value>
        public string USERPRETRADES { get; set; }

        /// <summary>
        /// Gets or sets the user current trades.
        /// </summary>
        /// <value>The user current trades.</value>
        public string USERCURRENTTRADES { get; set; }

        /// <summary>
        /// Gets or sets the counter party list.
        /// </summary>
        /// <value>The counter party list.</value>
        public ObservableCollection<COUNTERPARTY> COUNTERPARTYGROUP { get; set; }

        /// <summary>
        /// Gets or sets the symbol parameter list.
        /// </summary>
        /// <value>The symbol parameter list.</value>
        public ObservableCollection<SYMBOLPARAM> SYMBOLPARAMGROUP { get; set; }

        /// <summary>
        /// Gets or sets the counter user list.
        /// </summary>
        /// <value>The counter user list.</value>
        public ObservableCollection<COUNTERUSER> COUNTERUSERGROUP { get; set; }
    }
}
