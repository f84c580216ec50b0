using System;
using System.Collections.Generic;
using Xunit;

// PrintManager.Warning is static, so the tests that capture it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalteRia.Tests
{
    /// <summary>
    /// Points PrintManager.Warning at a list for the life of a test, then puts it back.
    /// </summary>
    sealed class WarningCapture : IDisposable
    {
        readonly PrintManager.MessageLogger saved = PrintManager.Warning;

        public List<string> Messages { get; } = new List<string>();

        public string Text => string.Join("\n", Messages);

        public WarningCapture()
        {
            PrintManager.Warning = m => Messages.Add(m);
        }

        public void Dispose()
        {
            PrintManager.Warning = saved;
        }

        /// <summary>
        /// The engine's stand-in has no licence key: the routine reports -399 and the licence
        /// message naming it.
        /// </summary>
        public void AssertRefused(int status, string routine)
        {
            Assert.Equal(-399, status);
            Assert.Contains("Licence Key not found", Text);
            Assert.Contains(routine, Text);
        }
    }
}
