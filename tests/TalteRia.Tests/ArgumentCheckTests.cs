using System.Text;
using TalteRia;
using Xunit;

namespace TalteRia.Tests
{
    [Collection("PrintManager")]
    public class ArgumentCheckTests
    {
        [Fact]
        public void F06eaNegativeIncrementIsRejectedBeforeTheEngine()
        {
            var warnings = new StringBuilder();
            var saved = PrintManager.Warning;
            PrintManager.Warning = m => warnings.Append(m);
            try
            {
                double dot = F06.f06ea(2, new[] { 1.0, 2.0 }, -1, new[] { 3.0, 4.0 }, 1, out int ifail);
                Assert.Equal(-6000, ifail);
                Assert.Equal(0.0, dot);
                Assert.Contains("Invalid Parameters", warnings.ToString());
            }
            finally
            {
                PrintManager.Warning = saved;
            }
        }
    }
}
