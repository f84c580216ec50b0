using Xunit;

namespace TalteRia.Tests
{
    public class SpecialFunctionTests
    {
        [Fact]
        public void FunctionsWithoutIfailGiveTheirValues()
        {
            Assert.Equal(0.8413447460685429, S.s15ab(1.0), 12);
            Assert.Equal(0.1586552539314571, S.s15ac(1.0), 12);
            Assert.Equal(0.5204998778130465, S.s15ae(0.5), 12);
            Assert.Equal(0.4382591473903548, S.s20ac(1.0), 12);
            Assert.Equal(0.7798934003768228, S.s20ad(1.0), 12);
        }
    }
}
