/*
 * Covers the display converters (callable as extension methods or statically), the deal export and
 * the password hashing switch. The last one reads CryptographyMethod from the test executable's
 * config file, which the helper rewrites.
 */
using System.Collections.ObjectModel;
using System.Configuration;
using System.Globalization;
using System.IO;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using Xunit;

namespace DataManagers.Tests
{
    public class HandlerTests
    {
        [Fact]
        public void ConvertersTurnCodesIntoDisplayText()
        {
            Assert.Equal("买", "0".ConverterSide());
            Assert.Equal("卖", SideConverterHandler.ConverterSide("1"));
            // Any side code other than "0" or "1" gives "Unknown", just as an unknown product code
            // does.
            Assert.Equal("Unknown", "2".ConverterSide());

            Assert.Equal("[商品远期询价]", "222".GetProductName());
            Assert.Equal("[外汇即期]", ProdConverterHandler.GetProductName("203"));
            Assert.Equal("Unknown", "999".GetProductName());

            // Invariant culture makes the group separator a comma and fixes two decimals, so
            // "1,234,567.5" becomes "1,234,567.50".
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.Equal("1,234,567.50", AmountConverterHandler.ParseAmount("1,234,567.5"));
        }

        [Fact]
        public void ExportKeepsEachValueUnderItsHeaderWhenAFieldIsEmpty()
        {
            DealItem deal = new DealItem();
            deal.init(new FMTS_AGRRT { TRADE_ID = "D1", CURRPAIR = "USD.CNY", DEALTCCY = "USD", BASEDIRECTION = "0", DEALTAMT = "1000", DEAL_RATE = "7.1" });
            string file = Path.GetTempFileName();
            try
            {
                // The file is read back as comma-separated lines. Columns are found by header
                // text, and the equal field counts show that an empty field still keeps its place.
                Assert.True(ExportExcelHandler.ExportExcel(file, new ObservableCollection<DealItem> { deal }, 1));

                string[] lines = File.ReadAllLines(file);
                string[] header = lines[0].Split(',');
                string[] row = lines[1].Split(',');
                Assert.Equal(header.Length, row.Length);
                Assert.Equal("USD.CNY", row[System.Array.IndexOf(header, "币种对")].Trim());
                Assert.Equal("7.1", row[System.Array.IndexOf(header, "价格")].Trim());
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AuthPasswordIsHashedOnlyWhenTheSettingAsksForMd5()
        {
            SetCryptographyMethod("MD5");
            // With MD5 the password becomes its uppercase hex digest; with NONE it is returned
            // unchanged.
            Assert.Equal("E1DB6F0379E148A24BE84916D1457BD0", CryptographyHandler.MD5Password("123456"));

            SetCryptographyMethod("NONE");
            Assert.Equal("123456", CryptographyHandler.MD5Password("123456"));
        }

        private static void SetCryptographyMethod(string value)
        {
            // The setting is saved to the executable's config file, and RefreshSection forces the
            // next AppSettings read to load it again; without that, the cached old value would
            // still be used.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove("CryptographyMethod");
            config.AppSettings.Settings.Add("CryptographyMethod", value);
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }
    }
}
