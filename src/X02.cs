/*
 * Wraps seven parameterless exports of DTW3A02DA.dll as public static methods, four returning
 * double and three returning int. Every wrapper follows one pattern: call the extern, catch any
 * exception, log its message with the lowercase wrapper name through PrintManager.Warning, and
 * return the zero it started with. The managed side keeps no state between calls, and each method
 * stands alone.
 */
#pragma warning disable 1591
using System;
using System.Runtime.InteropServices; // for DLLImport

namespace TalteRia
{
    public static class X02
    {
        #region ======= dll implementation =======

        /// <summary>
        /// Each extern takes no arguments, so only the return value crosses the boundary. The
        /// declared return type must match the native function's, or the returned bits are misread.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi)]
        private static extern double X02AJFT();

        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi)]
        private static extern double X02AKFT();

        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi)]
        private static extern double X02ALFT();

        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi)]
        private static extern double X02AMFT();

        /// <summary>
        /// The int-returning exports are read as 32-bit signed values, since C# int is always 32
        /// bits.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi)]
        private static extern int X02BBFT();

        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi)]
        private static extern int X02BEFT();

        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi)]
        private static extern int X02BHFT();

        #endregion

        #region ======= callable methods =======

        public static double x02aj()
        {
            // Initialised to 0.0 so the method still has a value to return when the native call
            // throws; a zero result alone therefore does not show success.
            double RESULT = 0.0;

            try
            {
                RESULT = X02AJFT();
            }
            catch (Exception e)
            {
                // The warning carries the wrapper name rather than the extern name, so the log
                // points at the managed method the caller used.
                string message = "x02aj";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + message +
                                      ", execution failed. ");
            }

            return RESULT;
        }

        public static double x02ak()
        {
            double RESULT = 0.0;

            try
            {
                RESULT = X02AKFT();
            }
            catch (Exception e)
            {
                string message = "x02ak";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + message +
                                      ", execution failed. ");
            }

            return RESULT;
        }

        public static double x02al()
        {
            double RESULT = 0.0;

            try
            {
                RESULT = X02ALFT();
            }
            catch (Exception e)
            {
                string message = "x02al";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + message +
                                      ", execution failed. ");
            }

            return RESULT;
        }

        public static double x02am()
        {
            double RESULT = 0.0;

            try
            {
                RESULT = X02AMFT();
            }
            catch (Exception e)
            {
                string message = "x02am";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + message +
                                      ", execution failed. ");
            }

            return RESULT;
        }

        public static int x02bb()
        {
            // Integer wrappers fall back to 0 instead of 0.0 but keep the same zero-on-failure
            // rule.
            int RESULT = 0;

            try
            {
                RESULT = X02BBFT();
            }
            catch (Exception e)
            {
                string message = "x02bb";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + message +
                                      ", execution failed. ");
            }

            return RESULT;
        }

        public static int x02be()
        {
            int RESULT = 0;

            try
            {
                RESULT = X02BEFT();
            }
            catch (Exception e)
            {
                string message = "x02be";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + message +
                                      ", execution failed. ");
            }

            return RESULT;
        }

        public static int x02bh()
        {
            int RESULT = 0;

            try
            {
                RESULT = X02BHFT();
            }
            catch (Exception e)
            {
                string message = "x02bh";
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + message +
                                      ", execution failed. ");
            }

            // Reached on both paths, because the catch block logs the caught exception and does
            // not rethrow it.
            return RESULT;
        }
        #endregion
    }
}
#pragma warning restore 1591
