using System;
namespace TalteRia
{

    /// <summary>
    /// Integer arithmetic for workspace lengths.
    /// </summary>
    public static class ZentaraMaths
    {

        /// <summary>
        /// Returns x raised to the non-negative integer power n.
        /// </summary>
        public static int Power(int x, int n)
        {
            int result = 1;
            for (int i = 0; i < n; i++)
            {
                result *= x;
            }
            return result;
        }
    }
}
