using System;
namespace TalteRia
{

    /// <summary>
    /// Thrown by the wrappers when an argument fails their own checks; ErrorNumber is the ifail
    /// value the wrapper then reports (-4000 for a dimension, -6000 for a parameter, and so on).
    /// </summary>
    public class ZentaraException : Exception
    {

        /// <summary>
        /// The error number that the catching wrapper gives back as ifail.
        /// </summary>
        public int ErrorNumber { get; }

        public ZentaraException(string message, int errorNumber) : base(message)
        {
            ErrorNumber = errorNumber;
        }
    }
}
