using TalteRia;

namespace TalteRia
{
        /// <summary>
        ///  E04 contains functions for finding extrema of functions.
        /// </summary>
        public static partial class E04
        {

        }
}
