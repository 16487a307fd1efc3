/*
 * Describes one bond's reference data as a flat bag of string properties that cover identity,
 * issuer, coupon, fee, date, option and size details. Nothing is parsed or validated, so every
 * numeric, date and flag value enters and leaves as raw text and may be null. Each property only
 * reads and writes its own private backing field, and no field is derived from another.
 * Consistency between related fields is therefore left entirely to the code that fills an
 * instance.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Quote
{
    /// <summary>
    /// Serialization driven by this attribute writes the private backing fields by name, so
    /// renaming any underscore field breaks reading data saved before the rename.
    /// </summary>
    [Serializable]
    public class Bondinfo
    {
        /// <summary>
        /// No uniqueness or non-empty rule is enforced, so two instances may share a Sec_id and any
        /// lookup keyed on it must handle duplicates or nulls itself.
        /// </summary>
        private string _Sec_id;
        public string Sec_id
        {
            get { return _Sec_id; }
            set { _Sec_id = value; }
        }
        /// <summary>
        /// Kept beside Sec_id with no link checked between them; neither is required to be set.
        /// </summary>
        private string _Source_id;
        public string Source_id
        {
            get { return _Source_id; }
            set { _Source_id = value; }
        }
        private string _Sec_sname;
        public string Sec_sname
        {
            get { return _Sec_sname; }
            set { _Sec_sname = value; }
        }
        private string _Sec_name;
        public string Sec_name
        {
            get { return _Sec_name; }
            set { _Sec_name = value; }
        }
        private string _Sec_type;
        public string Sec_type
        {
            get { return _Sec_type; }
            set { _Sec_type = value; }
        }
        private string _Security_id_flag;
        public string Security_id_flag
        {
            get { return _Security_id_flag; }
            set { _Security_id_flag = value; }
        }
        private string _Zzd_sec_code;
        public string Zzd_sec_code
        {
            get { return _Zzd_sec_code; }
            set { _Zzd_sec_code = value; }
        }
        private string _Product_id;
        public string Product_id
        {
            get { return _Product_id; }
            set { _Product_id = value; }
        }
        private string _Account_ts_code;
        public string Account_ts_code
        {
            get { return _Account_ts_code; }
            set { _Account_ts_code = value; }
        }
        private string _Sh_ts_code;
        public string Sh_ts_code
        {
            get { return _Sh_ts_code; }
            set { _Sh_ts_code = value; }
        }
        private string _Sz_ts_code;
        public string Sz_ts_code
        {
            get { return _Sz_ts_code; }
            set { _Sz_ts_code = value; }
        }
        private string _Issuer_id;
        public string Issuer_id
        {
            get { return _Issuer_id; }
            set { _Issuer_id = value; }
        }
        /// <summary>
        /// Stored independently of Issuer_rating; setting one never updates the other, so callers
        /// must keep the pair consistent.
        /// </summary>
        private string _Issuer_rating_brch;
        public string Issuer_rating_brch
        {
            get { return _Issuer_rating_brch; }
            set { _Issuer_rating_brch = value; }
        }
        private string _Issuer_rating;
        public string Issuer_rating
        {
            get { return _Issuer_rating; }
            set { _Issuer_rating = value; }
        }
        private string _Sec_term;
        public string Sec_term
        {
            get { return _Sec_term; }
            set { _Sec_term = value; }
        }
        private string _Sec_status;
        public string Sec_status
        {
            get { return _Sec_status; }
            set { _Sec_status = value; }
        }
        private string _Ccy_id;
        public string Ccy_id
        {
            get { return _Ccy_id; }
            set { _Ccy_id = value; }
        }
        /// <summary>
        /// Ccy_id and Currency are separate fields with no syncing, so a setter on one leaves the
        /// other unchanged.
        /// </summary>
        private string _Currency;
        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }
        private string _Coupon_type;
        public string Coupon_type
        {
            get { return _Coupon_type; }
            set { _Coupon_type = value; }
        }
        /// <summary>
        /// Held as text; any accrual code reading it must parse or map the string itself, and a
        /// null or unknown value is not rejected here.
        /// </summary>
        private string _Day_count_basis;
        public string Day_count_basis
        {
            get { return _Day_count_basis; }
            set { _Day_count_basis = value; }
        }
        private string _Pay_day_count;
        public string Pay_day_count
        {
            get { return _Pay_day_count; }
            set { _Pay_day_count = value; }
        }
        /// <summary>
        /// Numeric text: string comparison orders by characters, so "99.5" sorts after "100.0"
        /// because '9' is greater than '1'; parse before doing arithmetic or sorting.
        /// </summary>
        private string _Issue_price;
        public string Issue_price
        {
            get { return _Issue_price; }
            set { _Issue_price = value; }
        }
        private string _Face_value;
        public string Face_value
        {
            get { return _Face_value; }
            set { _Face_value = value; }
        }
        private string _Coupon_freq;
        public string Coupon_freq
        {
            get { return _Coupon_freq; }
            set { _Coupon_freq = value; }
        }
        /// <summary>
        /// A flag held as a string, so its truth depends on the sender's token; nothing converts it
        /// to bool or ties it to Fix_rate or the floating-rate fields below.
        /// </summary>
        private string _Floater_security_flag;
        public string Floater_security_flag
        {
            get { return _Floater_security_flag; }
            set { _Floater_security_flag = value; }
        }
        private string _Fix_rate;
        public string Fix_rate
        {
            get { return _Fix_rate; }
            set { _Fix_rate = value; }
        }
        private string _Float_index;
        public string Float_index
        {
            get { return _Float_index; }
            set { _Float_index = value; }
        }
        /// <summary>
        /// Stored as plain text; this class never evaluates it.
        /// </summary>
        private string _Rate_calc_formula;
        public string Rate_calc_formula
        {
            get { return _Rate_calc_formula; }
            set { _Rate_calc_formula = value; }
        }
        private string _Float_term;
        public string Float_term
        {
            get { return _Float_term; }
            set { _Float_term = value; }
        }
        private string _Float_basis;
        public string Float_basis
        {
            get { return _Float_basis; }
            set { _Float_basis = value; }
        }
        private string _Float_spread;
        public string Float_spread
        {
            get { return _Float_spread; }
            set { _Float_spread = value; }
        }
        /// <summary>
        /// Set independently; it is not derived from Fix_rate or Float_spread here, so changing
        /// those leaves it stale unless the caller updates it too.
        /// </summary>
        private string _Actual_rate;
        public string Actual_rate
        {
            get { return _Actual_rate; }
            set { _Actual_rate = value; }
        }
        private string _Pay_methods;
        public string Pay_methods
        {
            get { return _Pay_methods; }
            set { _Pay_methods = value; }
        }
        private string _Settlement_convention;
        public string Settlement_convention
        {
            get { return _Settlement_convention; }
            set { _Settlement_convention = value; }
        }
        private string _Next_settlement_days;
        public string Next_settlement_days
        {
            get { return _Next_settlement_days; }
            set { _Next_settlement_days = value; }
        }
        /// <summary>
        /// Charge_rate, Issue_charge and Pay_charge are independent strings; no charge is computed
        /// from the rate in this class.
        /// </summary>
        private string _Charge_rate;
        public string Charge_rate
        {
            get { return _Charge_rate; }
            set { _Charge_rate = value; }
        }
        private string _Issue_charge;
        public string Issue_charge
        {
            get { return _Issue_charge; }
            set { _Issue_charge = value; }
        }
        private string _Pay_charge;
        public string Pay_charge
        {
            get { return _Pay_charge; }
            set { _Pay_charge = value; }
        }
        private string _Price_type;
        public string Price_type
        {
            get { return _Price_type; }
            set { _Price_type = value; }
        }
        /// <summary>
        /// Free text like Price_type above; neither is limited to a fixed set of values.
        /// </summary>
        private string _Dirty_clean_price_type;
        public string Dirty_clean_price_type
        {
            get { return _Dirty_clean_price_type; }
            set { _Dirty_clean_price_type = value; }
        }
        private string _Organiger;
        public string Organiger
        {
            get { return _Organiger; }
            set { _Organiger = value; }
        }
        private string _Proc_date;
        public string Proc_date
        {
            get { return _Proc_date; }
            set { _Proc_date = value; }
        }
        /// <summary>
        /// Dates here are strings, so an ordinal comparison such as Issue_date against
        /// Maturity_date matches calendar order only when both use one fixed-width, year-first
        /// format such as yyyyMMdd.
        /// </summary>
        private string _Issue_date;
        public string Issue_date
        {
            get { return _Issue_date; }
            set { _Issue_date = value; }
        }
        /// <summary>
        /// Nothing checks that this falls after Issue_date or any coupon date.
        /// </summary>
        private string _Maturity_date;
        public string Maturity_date
        {
            get { return _Maturity_date; }
            set { _Maturity_date = value; }
        }
        private string _Charge_date;
        public string Charge_date
        {
            get { return _Charge_date; }
            set { _Charge_date = value; }
        }
        private string _First_accrue_date;
        public string First_accrue_date
        {
            get { return _First_accrue_date; }
            set { _First_accrue_date = value; }
        }
        private string _First_coupon_date;
        public string First_coupon_date
        {
            get { return _First_coupon_date; }
            set { _First_coupon_date = value; }
        }
        /// <summary>
        /// Not rolled forward automatically: when a coupon passes, Current_coupon_date and
        /// Next_coupon_date change only if a caller sets them.
        /// </summary>
        private string _Current_coupon_date;
        public string Current_coupon_date
        {
            get { return _Current_coupon_date; }
            set { _Current_coupon_date = value; }
        }
        private string _Next_coupon_date;
        public string Next_coupon_date
        {
            get { return _Next_coupon_date; }
            set { _Next_coupon_date = value; }
        }
        /// <summary>
        /// Kept regardless of Floater_security_flag; it may be filled or empty for any bond.
        /// </summary>
        private string _Next_refix_date;
        public string Next_refix_date
        {
            get { return _Next_refix_date; }
            set { _Next_refix_date = value; }
        }
        private string _Sec_transfer_date;
        public string Sec_transfer_date
        {
            get { return _Sec_transfer_date; }
            set { _Sec_transfer_date = value; }
        }
        private string _Market_date;
        public string Market_date
        {
            get { return _Market_date; }
            set { _Market_date = value; }
        }
        private string _Bid_date;
        public string Bid_date
        {
            get { return _Bid_date; }
            set { _Bid_date = value; }
        }
        /// <summary>
        /// A string, not a bool; it is not checked against Call_schedule or the Nxt_call fields,
        /// which may be filled or empty regardless of its value.
        /// </summary>
        private string _Callable;
        public string Callable
        {
            get { return _Callable; }
            set { _Callable = value; }
        }
        private string _Option_type;
        public string Option_type
        {
            get { return _Option_type; }
            set { _Option_type = value; }
        }
        /// <summary>
        /// The whole schedule is packed into one string; this class does not split or parse it.
        /// </summary>
        private string _Call_schedule;
        public string Call_schedule
        {
            get { return _Call_schedule; }
            set { _Call_schedule = value; }
        }
        private string _Callable_ratio;
        public string Callable_ratio
        {
            get { return _Callable_ratio; }
            set { _Callable_ratio = value; }
        }
        /// <summary>
        /// The price and date of the next call are separate fields; updating one leaves the other
        /// as it was.
        /// </summary>
        private string _Nxt_call_px;
        public string Nxt_call_px
        {
            get { return _Nxt_call_px; }
            set { _Nxt_call_px = value; }
        }
        private string _Nxt_call_dt;
        public string Nxt_call_dt
        {
            get { return _Nxt_call_dt; }
            set { _Nxt_call_dt = value; }
        }
        private string _Nxt_par_call_dt;
        public string Nxt_par_call_dt
        {
            get { return _Nxt_par_call_dt; }
            set { _Nxt_par_call_dt = value; }
        }
        /// <summary>
        /// Put date and price are likewise unpaired, so either may be set without the other.
        /// </summary>
        private string _Nxt_put_dt;
        public string Nxt_put_dt
        {
            get { return _Nxt_put_dt; }
            set { _Nxt_put_dt = value; }
        }
        private string _Nxt_put_px;
        public string Nxt_put_px
        {
            get { return _Nxt_put_px; }
            set { _Nxt_put_px = value; }
        }
        private string _Par_put_date;
        public string Par_put_date
        {
            get { return _Par_put_date; }
            set { _Par_put_date = value; }
        }
        /// <summary>
        /// Amount as text: "900" sorts after "1000" under string comparison, so parse it to a
        /// number before totals or ordering.
        /// </summary>
        private string _Issue_amt;
        public string Issue_amt
        {
            get { return _Issue_amt; }
            set { _Issue_amt = value; }
        }
        /// <summary>
        /// Not checked against Issue_amt; it may hold any string, including a larger figure than
        /// the issue amount.
        /// </summary>
        private string _Outstanding_amt;
        public string Outstanding_amt
        {
            get { return _Outstanding_amt; }
            set { _Outstanding_amt = value; }
        }
        /// <summary>
        /// Held as text beside Increacement; neither is parsed or used in any check in this class.
        /// </summary>
        private string _Min_piece;
        public string Min_piece
        {
            get { return _Min_piece; }
            set { _Min_piece = value; }
        }
        private string _Increacement;
        public string Increacement
        {
            get { return _Increacement; }
            set { _Increacement = value; }
        }
        private string _Ticker;
        public string Ticker
        {
            get { return _Ticker; }
            set { _Ticker = value; }
        }
        /// <summary>
        /// Independent of Ticker and the code fields above; no combination of them is validated.
        /// </summary>
        private string _Exchange_id;
        public string Exchange_id
        {
            get { return _Exchange_id; }
            set { _Exchange_id = value; }
        }
        private string _Day_type;
        public string Day_type
        {
            get { return _Day_type; }
            set { _Day_type = value; }
        }
        private string _Market_sector;
        public string Market_sector
        {
            get { return _Market_sector; }
            set { _Market_sector = value; }
        }
        private string _Prpl_flag;
        public string Prpl_flag
        {
            get { return _Prpl_flag; }
            set { _Prpl_flag = value; }
        }
        private string _Payment_acc_date;
        public string Payment_acc_date
        {
            get { return _Payment_acc_date; }
            set { _Payment_acc_date = value; }
        }
        private string _Series;
        public string Series
        {
            get { return _Series; }
            set { _Series = value; }
        }
        /// <summary>
        /// Workout_dt and Workout_px are set separately, and nothing here keeps them paired.
        /// </summary>
        private string _Workout_dt;
        public string Workout_dt
        {
            get { return _Workout_dt; }
            set { _Workout_dt = value; }
        }
        private string _Workout_px;
        public string Workout_px
        {
            get { return _Workout_px; }
            set { _Workout_px = value; }
        }
    }
}
