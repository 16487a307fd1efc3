/*
 * Checks how the commodity forward screens build their server requests. GenTIQIN is built on three
 * row types, and each fills the header from the session and the body from the row. The termination
 * view model builds its query and its early-termination request from its own window state. The
 * constructor puts USERID and BRANCH into the shared DataCenter, which every request copies into
 * its PUBLIC header.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.PlugInFramework.Core;
using Xunit;

namespace DataManagers.Tests
{
    public class CommodityTests
    {
        public CommodityTests()
        {
            DataCenter.Instance.SetData("USERID", "trader1");
            DataCenter.Instance.SetData("BRANCH", "B01");
        }

        [Fact]
        public void SuspectStatusQueryNamesTheListTheRowComesFrom()
        {
            // Each key is the ACTTYPE that type is expected to send: "1" for the base row, "2" for
            // an order row and "3" for a termination row.
            var rows = new Dictionary<string, ComRfqItemBase>
            {
                { "1", new ComRfqItemBase() },
                { "2", new ComForwardRfqOrderItem() },
                { "3", new ComForwardRfqTerminationItem() }
            };
            foreach (var row in rows)
            {
                row.Value.ProductID = "222";
                row.Value.TradeID = "T" + row.Key;
                FMTS_TIQIN request = row.Value.GenTIQIN("R" + row.Key);

                Assert.Equal(row.Key, request.PRIVATE.ACTTYPE);
                Assert.Equal("T" + row.Key, request.PRIVATE.TRADEID);
                Assert.Equal("222", request.PRIVATE.PRODUCTID);
                Assert.Equal("R" + row.Key, request.PUBLIC.REQID);
                Assert.Equal("trader1", request.PUBLIC.USERID);
                Assert.Equal("B01", request.PUBLIC.BRANCH);
            }
        }

        [Fact]
        public void EarlyTerminationRequestsCarryTheQueryAndTheChosenDeals()
        {
            // The constructor stores the WPF-laden parent screen, which cannot load here, so the
            // window's own state is set directly.
            var viewModel = (ComForwardTerminationViewModel)RuntimeHelpers.GetUninitializedObject(typeof(ComForwardTerminationViewModel));
            viewModel.ProductID = "222";
            viewModel.SelectedProduct = new Commodity("Brent", "UBS");
            viewModel.DealList = new ObservableCollection<ComDealItem>();

            // Dates typed as yyyy-MM-dd go out as yyyyMMdd, e.g. "2024-01-05" becomes "20240105";
            // the deal end date is never set, so it goes out as an empty string.
            viewModel.DealStartDate = "2024-01-05";
            viewModel.SetDateEnd = "2024-12-31";
            FMTS_EDQIN query = viewModel.GenEDQIN("Q1");
            Assert.Equal("Q1", query.EDQIN_PUBLIC.REQID);
            // PRODCODE comes from the selected product ("Brent"), while PRODUCTID comes from the
            // view model's ProductID.
            Assert.Equal("Brent", query.EDQIN_PRIVATE.PRODCODE);
            Assert.Equal("20240105", query.EDQIN_PRIVATE.DEALSTARTDATE);
            Assert.Equal("20241231", query.EDQIN_PRIVATE.SETENDDATE);
            Assert.Equal("", query.EDQIN_PRIVATE.DEALENDDATE);

            foreach (string contract in new[] { "C1", "C2" })
            {
                ComDealItem deal = new ComDealItem();
                deal.Init(new TRANSACTION { CONTRACTID = contract, PRODCODE = "Brent" });
                viewModel.DealList.Add(deal);
            }

            // Only C2 is selected, and GenENDIN is handed just the filtered list, so TRADEIDLIST
            // holds C2 alone.
            viewModel.DealList[1].IsSelected = true;
            viewModel.TermDate = "2024-06-28";
            FMTS_ENDIN terminate = viewModel.GenENDIN("E1", viewModel.DealList.Where(d => d.IsSelected).ToList());
            Assert.Equal("E1", terminate.PUBLIC.REQID);
            Assert.Equal("222", terminate.PRIVATE.PRODUCTID);
            Assert.Equal("Brent", terminate.PRIVATE.PRODCODE);
            Assert.Equal("20240628", terminate.PRIVATE.TERMDATE);
            Assert.Equal(new[] { "C2" }, terminate.PRIVATE.TRADEIDLIST.Select(t => t.CONTRACTID));
        }
    }
}
