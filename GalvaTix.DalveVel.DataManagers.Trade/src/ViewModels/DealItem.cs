/*
 * Builds one deal row, either from an FMTS_AGRRT message or from a TRADERECORD, by copying fields
 * into DealItemBase properties and turning the direction codes into 买 or 卖. The record form also
 * fills second-leg and status fields. Two items count as equal when their TradeId matches.
 */
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using System;

namespace GalvaTix.DalveVel.DataManagers.Trade.ViewModels
{
    public class DealItem : DealItemBase
    {
        public DealItem() : base() { }

        public void init(FMTS_AGRRT msg)
        {
            this.CcyPair = msg.CURRPAIR;
            this.Tenor = msg.TENOR;
            this.ValueDate = msg.VALUE_DATE;
            this.TradeDate = msg.DEAL_DATE;
            this.DealCurrency = msg.DEALTCCY;
            this.Volumn = msg.DEALTAMT;
            // Only the exact string "0" gives 买. Any other code, including null or empty, gives 卖.
            // For example, "1" shows as 卖.
            if ("0".Equals(msg.BASEDIRECTION))
            {
                this.TradeDirection = "买";
            }
            else
            {
                this.TradeDirection = "卖";
            }
            this.UserId = msg.DEAL_USER;
            this.RfqTime = msg.ORDERTIME;
            this.DealTime = msg.DEAL_LOCAL_DATE;
            this.Price = msg.DEAL_RATE;
            this.TradeId = msg.TRADE_ID;
            this.Branch = msg.BRANCH_ID;
        }

        public void init(TRADERECORD msg)
        {
            this.CcyPair = msg.CURRPAIR;
            this.Tenor = msg.TENOR;
            this.ValueDate = msg.VALUEDATE;
            this.Tenor2=msg.TENOR2;
            this.ValueDate2 = msg.VALUEDATE2;
            this.TradeDate = msg.TRADEDATE;
            this.DealCurrency = msg.DEALCCY;
            this.Volumn = msg.DEALAMT;
            if ("0".Equals(msg.BASEDIRECTION))
            {
                this.TradeDirection = "买";
            }
            else
            {
                this.TradeDirection = "卖";
            } 
            // The second leg follows the same rule on its own code, so the two legs can show
            // different directions.
            if ("0".Equals(msg.BASEDIRECTION2))
            {
                this.TradeDirection2 = "买";
            }
            else
            {
                this.TradeDirection2 = "卖";
            }
            this.UserId = msg.TRADER;
            this.RfqTime = msg.ORDERTIME;
            this.DealTime = msg.DEALLOCALDATE;
            this.Price = msg.DEALRATE;
            this.Price2 = msg.DEALRATE2;
            this.TradeId = msg.DEALID;
            this.Branch = msg.BRANCH;
            this.IsDayTrading = msg.ISTODAY;
            this.TrdMode = msg.TRDMODE;
            this.AutoDealFlag = msg.AUTODEALFLAG;
            this.BranchId = msg.BRANCHID;
            this.RecordStatus = msg.RECORDSTATUS;
        }

        /// <summary>
        /// An obj that is not a DealItem makes item null, which returns false. Two items whose
        /// TradeId are both null compare equal, because string == treats two nulls as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            DealItem item = obj as DealItem;
            if (item.NotNull())
            {
                return item.TradeId == this.TradeId;
            }
            return false;
        }
    }
}
