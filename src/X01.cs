/*
 * Exposes two parameterless functions of the native library DTW3A02DA.dll to managed callers as
 * public static methods returning double. Each public method calls its extern counterpart. If that
 * call throws, it reports the exception message and its own name through PrintManager.Warning and
 * returns 0.0 instead of passing the exception on.
 */
#pragma warning disable 1591

using System;
using System.Runtime.InteropServices; // for DLLImport

namespace TalteRia
{
    public static class X01
    {
        #region ======= dll implementation =======

        /// <summary>
        /// P/Invoke binds this on first call, so a missing library or export appears as an
        /// exception inside the wrapper's try block.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi)]
        private static extern double X01AAFT();

        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi)]
        private static extern double X01ABFT();

        #endregion

        #region ======= callable methods =======

        public static double x01aa()
        {
            // Stays 0.0 when the native call throws, so a zero result alone does not show the call
            // succeeded.
            double RESULT = 0.0;

            try
            {
                RESULT = X01AAFT();
            }
            catch (Exception e)
            {
                string message = "x01aa";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + message +
                                      ", execution failed. ");
            }

            return RESULT;
        }

        /// <summary>
        /// Same pattern as x01aa, with its own extern and name in the warning.
        /// </summary>
        public static double x01ab()
        {
            double RESULT = 0.0;

            try
            {
                RESULT = X01ABFT();
            }
            catch (Exception e)
            {
                string message = "x01ab";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + message +
                                      ", execution failed. ");
            }

            return RESULT;
        }

        #endregion
    }
}
