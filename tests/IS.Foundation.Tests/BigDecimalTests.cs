using System;
using IS.Foundation;
using Xunit;

namespace IS.Foundation.Tests
{
    public class BigDecimalTests
    {
        [Fact]
        public void BigDecimalGoesBeyondDecimal()
        {
            BigDecimal max = new BigDecimal(decimal.MaxValue);
            BigDecimal sum = max + max;

            Assert.True(sum > max);
            Assert.Equal(max, sum / 2);
            Assert.Throws<OverflowException>(() => (decimal)sum);
            Assert.Equal(1.0m, (decimal)((BigDecimal)1 / 3 * 3));
            Assert.Equal(-2.5, (double)(BigDecimal.Abs(-1.5m) - 4));
            Assert.Equal(new BigDecimal(1.50m), (BigDecimal)1.5);
        }
    }
}
