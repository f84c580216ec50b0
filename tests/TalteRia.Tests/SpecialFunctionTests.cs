using Xunit;

namespace TalteRia.Tests
{
    public class SpecialFunctionTests
    {
        [Fact]
        public void FunctionWithIfailIsRefusedAndTheOthersGiveTheirValues()
        {
            using (var w = new WarningCapture())
            {
                S.s01ba(0.5, out int ifail);
                w.AssertRefused(ifail, "s01ba");
            }
            Assert.Equal(0.8413447460685429, S.s15ab(1.0), 12);
            Assert.Equal(0.1586552539314571, S.s15ac(1.0), 12);
            Assert.Equal(0.5204998778130465, S.s15ae(0.5), 12);
            Assert.Equal(0.4382591473903548, S.s20ac(1.0), 12);
            Assert.Equal(0.7798934003768228, S.s20ad(1.0), 12);
            Assert.Equal(0.9460830703671830, S.s13ad(1.0), 12);
            Assert.Equal(1.1752011936438014, S.s10aa(1.0), 12);
        }
    }
}
