/*
 * RSIList widens its scale: a point with RSI12 at 105 lifts MaxValue from 100 to 105, while the
 * null RSI24 is ignored, and Clear brings back 100 and 0.
 */
using GalvaTix.Framework.Toolkit.Chart;
using Xunit;

namespace GalvaTix.Tests
{
    public class ChartTests
    {
        [Fact]
        public void RsiListWidensItsScaleAndClearResetsIt()
        {
            var list = new RSIList();
            list.Add(new RSIModel { RSI6Value = 80, RSI12Value = 105, RSI24Value = null });
            Assert.Equal(105m, list.MaxValue);
            Assert.Equal(105m, list.MaxMinSpanValue);

            list.Clear();
            Assert.Equal(100m, list.MaxValue);
            Assert.Equal(0m, list.MaxMinSpanValue);
        }
    }
}
