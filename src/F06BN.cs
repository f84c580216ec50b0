using System;
namespace TalteRia
{
    /// <summary>
    /// F06BN - real function of two real arguments
    /// </summary>
    public static partial class F06
    {

        [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll", EntryPoint = "F06BNFT")]
        private static extern double F06BNFT(ref double a, ref double b);

        /// <summary>F06BN evaluates the native routine for the two real arguments a and b.
        /// <para>
        ///  
        ///          F06BN returns the value computed by the native routine.
        /// </para>
        /// </summary>
        /// <param name="a">
        ///        
        ///          The first argument, a.
        /// </param>
        /// <param name="b">
        ///        
        ///          The second argument, b.
        /// </param>
        /// <returns>
        /// 
        ///          The computed value, or zero if the call failed.
        /// 
        /// </returns>
        public static double f06bn(double a, double b)
        {
            // Stays zero when the native call throws, so a caller cannot tell a failure from a
            // true zero result except through the warning.
            double ret = default(double);
            try
            {
                // Both arguments are passed by reference because the native entry point takes
                // pointers; the local copies are what it sees, so the caller's values are never
                // changed.
                ret = F06.F06BNFT(ref a, ref b);
            }
            catch (Exception e)
            {
                string s = "f06bn";
                // Failures are only reported as a warning; no error code is returned from this
                // wrapper.
                PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + s + ", execution failed. ");
            }

            return ret;
        }
    }
}
