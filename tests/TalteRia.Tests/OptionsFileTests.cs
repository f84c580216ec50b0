using System.IO;
using Xunit;

namespace TalteRia.Tests
{
    public class OptionsFileTests
    {
        [Fact]
        public void OnlyTheLinesBetweenBeginAndEndAreSet()
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, new[]
            {
                "Options for the solver",
                "Iteration Limit = 5",
                "Begin",
                "  Print Level = 1",
                "  Feasibility Tolerance = 1.0e-6",
                "End",
                "Crash Tolerance = 0.1",
            });
            try
            {
                using var w = new WarningCapture();
                var options = new E04.e04mfOptions();
                w.Messages.Clear();
                using (var reader = new DataReader(path))
                {
                    options.Set(reader);
                }
                Assert.Equal(2, w.Messages.Count);
                Assert.All(w.Messages, m => Assert.Contains("E04MHF returned with ifail = -399", m));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
