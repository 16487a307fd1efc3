/*
 * Defines serializable data carriers for quotation messages. The main one is a wide Quote record
 * with mirrored buy and sell legs. The others are FMTS_30001, FMTS_30002, FMTS_30004 and
 * FMTS_30006, together with the element types Accountinfo and Checkresult that their lists hold.
 * Every member is a private backing field behind a public property that stores and returns the
 * value unchanged, with no validation, conversion or defaulting, so every field of a new instance
 * is null. Prices, yields, quantities, times, flags and success indicators are all strings,
 * leaving parsing and formatting to callers. FMTS_30006 reports per-quote outcomes through
 * Checkresult items whose identifier and state property names match those on Quote.
 */
using System;
using System.Collections.Generic;
using GalvaTix.DalveVel.Infrastructure.Entity.Quote;
namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{
    /// <summary>
    /// The attribute lets formatters such as BinaryFormatter write the private fields below rather
    /// than the properties. Renaming, removing or retyping a field therefore changes the serialized
    /// form and can break reading data written earlier.
    /// </summary>
    [Serializable]

    public class Quote
    {

        #region Model
        /// <summary>
        /// Identifiers here are plain strings. Nothing enforces uniqueness or non-empty values, so
        /// each stays null until a caller sets it.
        /// </summary>
        private string _id;
        /// <summary>
        /// _packageid, _batchtype and _operationtype share their names with properties on
        /// FMTS_30006, which lets a consumer relate a batch result to the quotes it covers by
        /// comparing those strings.
        /// </summary>
        private string _packageid;
        private string _quotationid;
        private string _autofill;
        private string _autofilltype;
        private string _autofillparam;
        private string _username;
        private string _branch;
        private string _overlimittype;
        private string _overlimitdescription;
        private string _operationtime;
        private string _operationtype;
        private string _batchtype;
        private string _clicid;
        private string _quotationnumber;
        private string _transactiontime;
        private string _quotestate;
        private string _bondcode;
        private string _bondname;
        private string _bondtype;
        private string _makerpartyid;
        private string _makerinstitutionname;
        private string _makertraderid;
        private string _makertradername;
        private string _makersettlebankname;
        private string _makersettleaccountname;
        private string _makercustodiancode;
        private string _makercustodianaccountname;
        private string _anonymousindicator;
        private string _marketmakingindicator;
        private string _contingencyindicator;
        private string _maxfloor;
        private string _minticksize;
        private string _validuntiltime;
        /// <summary>
        /// Buy-leg fields from here through _buysettlementmethod are matched one for one, in the
        /// same order, by the sell-leg fields from _sellprice through _sellsettlementmethod. Keep
        /// the two groups in step when adding or changing a field on one leg.
        /// </summary>
        private string _buyprice;
        private string _buystrikeyield;
        private string _buyyield;
        private string _buyorderqty;
        private string _buysettltype;
        private string _buysettlementmethod;
        private string _sellprice;
        private string _sellstrikeyield;
        private string _sellyield;
        private string _sellorderqty;
        private string _sellsettltype;
        private string _sellsettlementmethod;
        /// <summary>
        /// This group of seven buy-leg amounts lines up position by position with the seven
        /// sell-leg amounts starting at _selltradecashamt. Both groups end with the deal amount.
        /// </summary>
        private string _buytradeamount;
        private string _buyaccruedinterestamt;
        private string _buydirtyprice;
        private string _buyaccruedinteresttotalamt;
        private string _buysettlcurramt;
        private string _buyleaveqty;
        private string _buydealamount;
        private string _selltradecashamt;
        private string _sellaccruedinterestamt;
        private string _selldirtyprice;
        private string _sellaccruedinteresttotalamt;
        private string _sellsettlcurramt;
        private string _sellleaveqty;
        private string _selldealamount;
        /// <summary>
        /// Checkresult has properties with these same three names and documents code values for
        /// them. Quote places no restriction on what these fields hold.
        /// </summary>
        private string _riskstate;
        private string _authstate;
        private string _sendstate;
        private string _quotestatus;
        private string _quotetranstype;
        private string _buylegnetgrossind;
        private string _selllegnetgrossind;
        /// <summary>
        /// These are held independently of _buyyield and _sellyield. Setting a current yield copies
        /// nothing here, so code that updates a yield must fill these itself when the earlier value
        /// is needed.
        /// </summary>
        private string _oldbuyyield;
        private string _oldsellyield;

        #region Model
        /// <summary>
        /// Each property below passes straight through to its field: the setter stores the value as
        /// given and the getter returns it as stored. Null and empty strings are both accepted and
        /// kept distinct.
        /// </summary>
        public string Id
        {
            set { _id = value; }
            get { return _id; }
        }
        public string Packageid
        {
            set { _packageid = value; }
            get { return _packageid; }
        }
        public string Quotationid
        {
            set { _quotationid = value; }
            get { return _quotationid; }
        }
        public string Autofill
        {
            set { _autofill = value; }
            get { return _autofill; }
        }
        public string Autofilltype
        {
            set { _autofilltype = value; }
            get { return _autofilltype; }
        }
        public string Autofillparam
        {
            set { _autofillparam = value; }
            get { return _autofillparam; }
        }
        public string Username
        {
            set { _username = value; }
            get { return _username; }
        }
        public string Branch
        {
            set { _branch = value; }
            get { return _branch; }
        }
        public string Overlimittype
        {
            set { _overlimittype = value; }
            get { return _overlimittype; }
        }
        public string Overlimitdescription
        {
            set { _overlimitdescription = value; }
            get { return _overlimitdescription; }
        }
        public string Operationtime
        {
            set { _operationtime = value; }
            get { return _operationtime; }
        }
        public string Operationtype
        {
            set { _operationtype = value; }
            get { return _operationtype; }
        }
        public string Batchtype
        {
            set { _batchtype = value; }
            get { return _batchtype; }
        }
        public string Clicid
        {
            set { _clicid = value; }
            get { return _clicid; }
        }
        public string Quotationnumber
        {
            set { _quotationnumber = value; }
            get { return _quotationnumber; }
        }
        /// <summary>
        /// Times here and in Operationtime and Validuntiltime are strings in whatever format the
        /// producer used. Ordering them by plain text comparison is only correct if every value
        /// uses one fixed-width format.
        /// </summary>
        public string Transactiontime
        {
            set { _transactiontime = value; }
            get { return _transactiontime; }
        }
        /// <summary>
        /// 报价状态 1正常报价状态 2：双边不成交报价状态 3：做市商询价报价过期状态
        /// 如果为FINAL或FORTHEDAY类型，报价状态才为2或3
        /// 双边不成交也选为撤销                
        /// </summary>
        [Obsolete]
        public string Quotestate
        {
            // The property still reads and writes its field despite [Obsolete]. The attribute only
            // raises a warning where the property is referenced at build time, and the field is
            // still serialized, so deleting it changes the serialized form.
            set { _quotestate = value; }
            get { return _quotestate; }
        }
        public string Bondcode
        {
            set { _bondcode = value; }
            get { return _bondcode; }
        }
        public string Bondname
        {
            set { _bondname = value; }
            get { return _bondname; }
        }
        public string Bondtype
        {
            set { _bondtype = value; }
            get { return _bondtype; }
        }
        public string Makerpartyid
        {
            set { _makerpartyid = value; }
            get { return _makerpartyid; }
        }
        public string Makerinstitutionname
        {
            set { _makerinstitutionname = value; }
            get { return _makerinstitutionname; }
        }
        public string Makertraderid
        {
            set { _makertraderid = value; }
            get { return _makertraderid; }
        }
        public string Makertradername
        {
            set { _makertradername = value; }
            get { return _makertradername; }
        }
        public string Makersettlebankname
        {
            set { _makersettlebankname = value; }
            get { return _makersettlebankname; }
        }
        public string Makersettleaccountname
        {
            set { _makersettleaccountname = value; }
            get { return _makersettleaccountname; }
        }
        public string Makercustodiancode
        {
            set { _makercustodiancode = value; }
            get { return _makercustodiancode; }
        }
        public string Makercustodianaccountname
        {
            set { _makercustodianaccountname = value; }
            get { return _makercustodianaccountname; }
        }
        public string Anonymousindicator
        {
            set { _anonymousindicator = value; }
            get { return _anonymousindicator; }
        }
        public string Marketmakingindicator
        {
            set { _marketmakingindicator = value; }
            get { return _marketmakingindicator; }
        }
        public string Contingencyindicator
        {
            set { _contingencyindicator = value; }
            get { return _contingencyindicator; }
        }
        /// <summary>
        /// Maxfloor and Minticksize are stored as text and are not checked against the prices or
        /// quantities. Any rule linking them, such as a price stepping by the tick size, must be
        /// applied by the caller.
        /// </summary>
        public string Maxfloor
        {
            set { _maxfloor = value; }
            get { return _maxfloor; }
        }
        public string Minticksize
        {
            set { _minticksize = value; }
            get { return _minticksize; }
        }
        public string Validuntiltime
        {
            set { _validuntiltime = value; }
            get { return _validuntiltime; }
        }
        /// <summary>
        /// Because prices, yields and quantities are strings, an empty string and null can both
        /// arrive. Parse them with explicit handling for blank input and number culture; for
        /// example, "101,5" and "101.5" parse differently depending on the culture used.
        /// </summary>
        public string Buyprice
        {
            set { _buyprice = value; }
            get { return _buyprice; }
        }
        public string Buystrikeyield
        {
            set { _buystrikeyield = value; }
            get { return _buystrikeyield; }
        }
        public string Buyyield
        {
            set { _buyyield = value; }
            get { return _buyyield; }
        }
        public string Buyorderqty
        {
            set { _buyorderqty = value; }
            get { return _buyorderqty; }
        }
        public string Buysettltype
        {
            set { _buysettltype = value; }
            get { return _buysettltype; }
        }
        public string Buysettlementmethod
        {
            set { _buysettlementmethod = value; }
            get { return _buysettlementmethod; }
        }
        public string Sellprice
        {
            set { _sellprice = value; }
            get { return _sellprice; }
        }
        public string Sellstrikeyield
        {
            set { _sellstrikeyield = value; }
            get { return _sellstrikeyield; }
        }
        public string Sellyield
        {
            set { _sellyield = value; }
            get { return _sellyield; }
        }
        public string Sellorderqty
        {
            set { _sellorderqty = value; }
            get { return _sellorderqty; }
        }
        public string Sellsettltype
        {
            set { _sellsettltype = value; }
            get { return _sellsettltype; }
        }
        public string Sellsettlementmethod
        {
            set { _sellsettlementmethod = value; }
            get { return _sellsettlementmethod; }
        }
        public string Buytradeamount
        {
            set { _buytradeamount = value; }
            get { return _buytradeamount; }
        }
        public string Buyaccruedinterestamt
        {
            set { _buyaccruedinterestamt = value; }
            get { return _buyaccruedinterestamt; }
        }
        public string Buydirtyprice
        {
            set { _buydirtyprice = value; }
            get { return _buydirtyprice; }
        }
        public string Buyaccruedinteresttotalamt
        {
            set { _buyaccruedinteresttotalamt = value; }
            get { return _buyaccruedinteresttotalamt; }
        }
        public string Buysettlcurramt
        {
            set { _buysettlcurramt = value; }
            get { return _buysettlcurramt; }
        }
        public string Buyleaveqty
        {
            set { _buyleaveqty = value; }
            get { return _buyleaveqty; }
        }
        public string Buydealamount
        {
            set { _buydealamount = value; }
            get { return _buydealamount; }
        }
        public string Selltradecashamt
        {
            set { _selltradecashamt = value; }
            get { return _selltradecashamt; }
        }
        public string Sellaccruedinterestamt
        {
            set { _sellaccruedinterestamt = value; }
            get { return _sellaccruedinterestamt; }
        }
        public string Selldirtyprice
        {
            set { _selldirtyprice = value; }
            get { return _selldirtyprice; }
        }
        public string Sellaccruedinteresttotalamt
        {
            set { _sellaccruedinteresttotalamt = value; }
            get { return _sellaccruedinteresttotalamt; }
        }
        public string Sellsettlcurramt
        {
            set { _sellsettlcurramt = value; }
            get { return _sellsettlcurramt; }
        }
        public string Sellleaveqty
        {
            set { _sellleaveqty = value; }
            get { return _sellleaveqty; }
        }
        public string Selldealamount
        {
            set { _selldealamount = value; }
            get { return _selldealamount; }
        }
        public string Riskstate
        {
            set { _riskstate = value; }
            get { return _riskstate; }
        }
        public string Authstate
        {
            set { _authstate = value; }
            get { return _authstate; }
        }
        public string Sendstate
        {
            set { _sendstate = value; }
            get { return _sendstate; }
        }
        public string Quotestatus
        {
            set { _quotestatus = value; }
            get { return _quotestatus; }
        }
        public string Quotetranstype
        {
            set { _quotetranstype = value; }
            get { return _quotetranstype; }
        }
        /// <summary>
        /// The buy and sell net/gross indicators are independent strings, so the two legs may carry
        /// different values.
        /// </summary>
        public string Buylegnetgrossind
        {
            set { _buylegnetgrossind = value; }
            get { return _buylegnetgrossind; }
        }
        public string Selllegnetgrossind
        {
            set { _selllegnetgrossind = value; }
            get { return _selllegnetgrossind; }
        }
        public string Oldbuyyield
        {
            set { _oldbuyyield = value; }
            get { return _oldbuyyield; }
        }
        public string Oldsellyield
        {
            set { _oldsellyield = value; }
            get { return _oldsellyield; }
        }

    }
    #endregion Model
    /// <summary>
    /// Carries an overall success indicator, a reason and a list of Accountinfo entries. Issuccess
    /// is a string rather than a boolean, so callers compare its text.
    /// </summary>
    [Serializable]
    public class FMTS_30004
    {
        private string _issuccess;
        private string _reason;
        /// <summary>
        /// Never created here. The list is null until assigned, so check for null before iterating,
        /// and treat a null list and an empty list as separate cases.
        /// </summary>
        private List<Accountinfo> _accountlist;

        public string Issuccess
        {
            set { _issuccess = value; }
            get { return _issuccess; }
        }
        public string Reason
        {
            set { _reason = value; }
            get { return _reason; }
        }
        public List<Accountinfo> Accountlist
        {
            set { _accountlist = value; }
            get { return _accountlist; }
        }
    }
    /// <summary>
    /// An element of FMTS_30004.Accountlist. Its underscore-separated property names differ in
    /// style from the other classes, and any name-based serializer will expect exactly these names.
    /// </summary>
    [Serializable]
    public class Accountinfo
    {
        private string _account;
        private string _type;
        private string _belong;
        private string _account_name;
        private string _belong_branch_id;
        private string _belong_branch_name;

        public string Account
        {
            set { _account = value; }
            get { return _account; }
        }
        public string Type
        {
            set { _type = value; }
            get { return _type; }
        }
        public string Belong
        {
            set { _belong = value; }
            get { return _belong; }
        }
        public string Account_name
        {
            set { _account_name = value; }
            get { return _account_name; }
        }
        public string Belong_branch_id
        {
            set { _belong_branch_id = value; }
            get { return _belong_branch_id; }
        }
        public string Belong_branch_name
        {
            set { _belong_branch_name = value; }
            get { return _belong_branch_name; }
        }
    }
    /// <summary>
    /// Holds an id, a date and two user fields, with no success flag, reason or list, unlike
    /// FMTS_30002, FMTS_30004 and FMTS_30006. Requser and Username are separate values with no link
    /// kept between them.
    /// </summary>
    [Serializable]
    public class FMTS_30001
    {
        private string _reqid;
        private string _reqdate;
        private string _requser;
        private string _username;
        public string Reqid
        {
            set { _reqid = value; }
            get { return _reqid; }
        }
        public string Reqdate
        {
            set { _reqdate = value; }
            get { return _reqdate; }
        }
        public string Requser
        {
            set { _requser = value; }
            get { return _requser; }
        }
        public string Username
        {
            set { _username = value; }
            get { return _username; }
        }

    }
    /// <summary>
    /// Has the same success and reason pair as FMTS_30004, with a list of Bondinfo in place of
    /// accounts.
    /// </summary>
    [Serializable]
    public class FMTS_30002
    {
        private string _issuccess;
        private string _reason;
        /// <summary>
        /// The explicit null matches the default field value. A consumer has to handle an absent
        /// list separately from an empty one.
        /// </summary>
        private List<Bondinfo> _bondinfolist = null;
        public string Issuccess
        {
            set { _issuccess = value; }
            get { return _issuccess; }
        }
        public string Reason
        {
            set { _reason = value; }
            get { return _reason; }
        }
        public List<Bondinfo> Bondinfolist
        {
            set { _bondinfolist = value; }
            get { return _bondinfolist; }
        }
    }
    #endregion Model
    /// <summary>
    /// Ties a batch outcome to its quotes. Reqid and Returntime identify the reply, Packageid,
    /// Batchtype and Operationtype match Quote's properties of the same names, and Checkresultlist
    /// holds the per-quote items.
    /// </summary>
    [Serializable]
    public class FMTS_30006
    {
        #region Model
        private string _reqid;
        private string _returntime;
        private string _issuccess;
        private string _reason;
        private string _packageid;
        private string _batchtype;
        private string _operationtype; 
        /// <summary>
        /// Starts null and is never created in this class, so read it with a null check whatever
        /// Issuccess contains.
        /// </summary>
        private List<Checkresult> _checkresultlist = null;
        public string Reqid
        {
            set { _reqid = value; }
            get { return _reqid; }
        }
        public string Returntime
        {
            set { _returntime = value; }
            get { return _returntime; }
        }
        /// <summary>
        /// Batch-level success text. Nothing here keeps it consistent with the Issuccess values of
        /// the individual Checkresult items.
        /// </summary>
        public string Issuccess
        {
            set { _issuccess = value; }
            get { return _issuccess; }
        }
        public string Reason
        {
            set { _reason = value; }
            get { return _reason; }
        }
        public string Packageid
        {
            set { _packageid = value; }
            get { return _packageid; }
        }
        public string Batchtype
        {
            set { _batchtype = value; }
            get { return _batchtype; }
        }
        public string Operationtype
        {
            set { _operationtype = value; }
            get { return _operationtype; }
        }
        /// <summary>
        /// 校验结果明细。当校验失败时，返回所有校验失败的报
        ///价。
        /// </summary>
        public List<Checkresult> Checkresultlist
        {
            set { _checkresultlist = value; }
            get { return _checkresultlist; }
        }
        #endregion Model

    }
    /// <summary>
    /// One item in FMTS_30006.Checkresultlist. Quotationid, Id, Clicid and Quotationnumber repeat
    /// Quote's identifiers so an item can be matched back to its quote, while Riskstate, Authstate,
    /// Sendstate and Overlimitdescription carry that quote's states under the same names Quote
    /// uses.
    /// </summary>
    [Serializable]
    public class Checkresult
    {
        #region Model
        private string _issuccess;
        private string _reason;
        private string _quotationid;
        private string _id;
        private string _clicid; 
        private string _quotationnumber;
        private string _riskstate;
        private string _authstate;
        private string _sendstate; 
        private string _overlimitdescription;
        /// <summary>
        /// Per-item success text, separate from the batch-level FMTS_30006.Issuccess. The two are
        /// not linked by any code here.
        /// </summary>
        public string Issuccess
        {
            set { _issuccess = value; }
            get { return _issuccess; }
        }
        public string Reason
        {
            set { _reason = value; }
            get { return _reason; }
        }
        public string Quotationid
        {
            set { _quotationid = value; }
            get { return _quotationid; }
        }
        public string Id
        {
            set { _id = value; }
            get { return _id; }
        }
        public string Clicid
        {
            set { _clicid = value; }
            get { return _clicid; }
        }
        public string Quotationnumber
        {
            set { _quotationnumber = value; }
            get { return _quotationnumber; }
        }
       
        /// <summary>
        /// NOLIMIT：无风控限制 ，OVERLIMIT：超限 
        /// </summary>
        public string Riskstate
        {
            // Any string is accepted, not only the two codes in the summary. Compare against those
            // codes exactly, including case, since no normalisation is applied.
            set { _riskstate = value; }
            get { return _riskstate; }
        }
        /// <summary>
        ///  INAUTH：待审批,OUTAUTH：完成审批
        /// </summary>
        public string Authstate
        {
            // Accepts any string, like Riskstate. Code that branches on the documented codes needs
            // a path for unexpected or null values.
            set { _authstate = value; }
            get { return _authstate; }
        }
        /// <summary>
        /// BSENDED：已发送 ,UNNDSEND：待发送  
        /// </summary>
        public string Sendstate
        {
            // Stored as given with no check against Authstate, so a combination such as sent while
            // still awaiting approval is not prevented here.
            set { _sendstate = value; }
            get { return _sendstate; }
        }
      
        /// <summary>
        /// Free text with no tie to Riskstate in this class. A caller may see a description
        /// alongside any risk state, or a null description with an over-limit state.
        /// </summary>
        public string Overlimitdescription
        {
            set { _overlimitdescription = value; }
            get { return _overlimitdescription; }
        }
        #endregion Model

    }
}
