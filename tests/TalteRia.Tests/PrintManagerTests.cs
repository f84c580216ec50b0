using System.Collections.Generic;
using Xunit;

namespace TalteRia.Tests
{
    public class PrintManagerTests
    {
        [Fact]
        public void MessagesAndWarningsGoWhereTheCallerPointsThem()
        {
            var messages = new List<string>();
            var savedMessage = PrintManager.Message;
            PrintManager.Message = messages.Add;
            try
            {
                using var w = new WarningCapture();
                // An options object takes both loggers as they stand when it is made.
                var options = new E04.e04mfOptions();
                options.Message("printed by the solver");
                Assert.Equal(new[] { "printed by the solver" }, messages);
                Assert.Contains("E04WBF", w.Text);

                var elsewhere = new List<string>();
                options.Warning = elsewhere.Add;
                options.Set("Print Level = 1");
                Assert.Contains("E04MHF", string.Join("\n", elsewhere));
                Assert.DoesNotContain("E04MHF", w.Text);

                PrintManager.debug(1);
                Assert.Single(w.Messages);
            }
            finally
            {
                PrintManager.Message = savedMessage;
            }
        }
    }
}
