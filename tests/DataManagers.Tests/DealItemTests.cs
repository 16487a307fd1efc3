/*
 * Builds DealItem from two message types: a trade record, which can carry a second swap leg, and
 * an agreement result pushed by the server. Direction code "0" shows as 买 and "1" as 卖. Equality
 * depends on the deal id, so the same deal arriving both ways counts as one.
 */
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using Xunit;

namespace DataManagers.Tests
{
    public class DealItemTests
    {
        [Fact]
        public void SwapDealFromTradeRecordMapsBothLegs()
        {
            DealItem item = new DealItem();
            item.init(new TRADERECORD
            {
                DEALID = "D1", CURRPAIR = "USD.CNY", BASEDIRECTION = "0", BASEDIRECTION2 = "1",
                DEALRATE = "6.5", DEALRATE2 = "6.6", VALUEDATE = "20240102", VALUEDATE2 = "20240402", DEALAMT = "1000"
            });

            Assert.Equal("D1", item.TradeId);
            Assert.Equal("买", item.TradeDirection);
            Assert.Equal("卖", item.TradeDirection2);
            Assert.Equal("6.6", item.Price2);
            Assert.Equal("20240402", item.ValueDate2);
            // The record's DEALAMT ends up in Volumn.
            Assert.Equal("1000", item.Volumn);
        }

        [Fact]
        public void DealFromAgreementResultIsTheSameDealAsItsRecord()
        {
            DealItem pushed = new DealItem();
            pushed.init(new FMTS_AGRRT { TRADE_ID = "D1", BASEDIRECTION = "1", DEAL_RATE = "6.5", DEALTAMT = "1000", CURRPAIR = "USD.CNY" });
            DealItem recorded = new DealItem();
            recorded.init(new TRADERECORD { DEALID = "D1" });

            Assert.Equal("卖", pushed.TradeDirection);
            Assert.Equal("6.5", pushed.Price);
            // The two items share only the id "D1" and differ in every other field, yet they
            // compare equal; a blank DealItem does not.
            Assert.True(recorded.Equals(pushed));
            Assert.False(recorded.Equals(new DealItem()));
        }
    }
}
