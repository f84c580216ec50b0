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
    }
}
