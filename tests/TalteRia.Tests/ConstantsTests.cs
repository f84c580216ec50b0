using System;
using Xunit;

namespace TalteRia.Tests
{
    public class ConstantsTests
    {
        [Fact]
        public void X01GivesPiAndEulersConstant()
        {
            Assert.Equal(Math.PI, X01.x01aa());
            Assert.Equal(0.57721566490153286, X01.x01ab(), 15);
        }

        [Fact]
        public void X02GivesTheMachineConstantsOfDouble()
        {
            Assert.Equal(Math.Pow(2, -53), X02.x02aj());
            Assert.Equal(2.2250738585072014e-308, X02.x02ak());
            Assert.Equal(double.MaxValue, X02.x02al());
            Assert.True(double.IsFinite(1.0 / X02.x02am()));
            Assert.Equal(int.MaxValue, X02.x02bb());
            Assert.Equal(15, X02.x02be());
            Assert.Equal(2, X02.x02bh());
        }
    }
}
