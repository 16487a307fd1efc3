/*
 * Holds one record of seventeen text values, each kept in a private field and exposed through a
 * public property with a plain getter and setter. Nothing in the class checks, converts, trims or
 * links the values, so whatever a caller assigns is exactly what later reads return. There is no
 * constructor, so every value starts as null until it is set, and the object can be filled in any
 * order.
 */
namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    using System;
    
    
    /// <summary>
    /// The Serializable attribute lets runtime serializers that honor it write out the instance
    /// fields, private ones included, so renaming or removing a field can change the serialized
    /// shape that stored or exchanged data depends on.
    /// </summary>
    [global::System.Serializable()]
    public class FMTS_10020_PRIVATE
    {
        /// <summary>
        /// Every backing field is a string and defaults to null; an unset value and an explicitly
        /// assigned null look the same to readers.
        /// </summary>
        private string _prod;
        
        private string _currpair;
        
        private string _trdmode;
        
        private string _tenor;
        
        private string _tradecurrtype;
        
        /// <summary>
        /// Kept as text rather than a number, so the class does no parsing or rounding and the
        /// exact characters supplied, for example "1000.50", are kept unchanged.
        /// </summary>
        private string _tradeamt;
        
        private string _trusttype;
        
        /// <summary>
        /// The fields ending in 1 and the fields ending in 2 form two parallel groups with the same
        /// shape, but the class does not require both groups, or all fields in one group, to be
        /// filled together.
        /// </summary>
        private string _trusttype1;
        
        private string _direction1;
        
        private string _trustrate1;
        
        private string _trusttype2;
        
        private string _direction2;
        
        private string _trustrate2;
        
        /// <summary>
        /// Both date fields are plain strings with no format imposed here, so a caller must agree
        /// on the format with whatever code produces and reads them.
        /// </summary>
        private string _trustvaliddate;
        
        private string _trustdate;
        
        private string _autodealflag;
        
        private string _autodealwaittime;
        
        /// <summary>
        /// Each property passes straight through to its field, so assigning null or an empty string
        /// is accepted without error.
        /// </summary>
        public string PROD
        {
            get
            {
                return this._prod;
            }
            set
            {
                this._prod = value;
            }
        }
        
        public string CURRPAIR
        {
            get
            {
                return this._currpair;
            }
            set
            {
                this._currpair = value;
            }
        }
        
        public string TRDMODE
        {
            get
            {
                return this._trdmode;
            }
            set
            {
                this._trdmode = value;
            }
        }
        
        public string TENOR
        {
            get
            {
                return this._tenor;
            }
            set
            {
                this._tenor = value;
            }
        }
        
        public string TRADECURRTYPE
        {
            get
            {
                return this._tradecurrtype;
            }
            set
            {
                this._tradecurrtype = value;
            }
        }
        
        public string TRADEAMT
        {
            get
            {
                return this._tradeamt;
            }
            set
            {
                this._tradeamt = value;
            }
        }
        
        public string TRUSTTYPE
        {
            get
            {
                return this._trusttype;
            }
            set
            {
                this._trusttype = value;
            }
        }
        
        public string TRUSTTYPE1
        {
            get
            {
                return this._trusttype1;
            }
            set
            {
                this._trusttype1 = value;
            }
        }
        
        public string DIRECTION1
        {
            get
            {
                return this._direction1;
            }
            set
            {
                this._direction1 = value;
            }
        }
        
        public string TRUSTRATE1
        {
            get
            {
                return this._trustrate1;
            }
            set
            {
                this._trustrate1 = value;
            }
        }
        
        public string TRUSTTYPE2
        {
            get
            {
                return this._trusttype2;
            }
            set
            {
                this._trusttype2 = value;
            }
        }
        
        public string DIRECTION2
        {
            get
            {
                return this._direction2;
            }
            set
            {
                this._direction2 = value;
            }
        }
        
        public string TRUSTRATE2
        {
            get
            {
                return this._trustrate2;
            }
            set
            {
                this._trustrate2 = value;
            }
        }
        
        /// <summary>
        /// TRUSTVALIDDATE and TRUSTDATE are separate values, and the class sets no ordering rule
        /// between them.
        /// </summary>
        public string TRUSTVALIDDATE
        {
            get
            {
                return this._trustvaliddate;
            }
            set
            {
                this._trustvaliddate = value;
            }
        }
        
        public string TRUSTDATE
        {
            get
            {
                return this._trustdate;
            }
            set
            {
                this._trustdate = value;
            }
        }
        
        public string AUTODEALFLAG
        {
            get
            {
                return this._autodealflag;
            }
            set
            {
                this._autodealflag = value;
            }
        }
        
        /// <summary>
        /// Stored as text like every other member, so any unit or numeric meaning must be handled
        /// by the code that reads it.
        /// </summary>
        public string AUTODEALWAITTIME
        {
            get
            {
                return this._autodealwaittime;
            }
            set
            {
                this._autodealwaittime = value;
            }
        }
    }
}
