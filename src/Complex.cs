using System;
using System.Runtime.InteropServices;
namespace TalteRia
{

    /// <summary>
    /// A complex number as the native engine lays it out: the real part, then the imaginary part.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Complex
    {
        /// <summary>The real part.</summary>
        public double re;

        /// <summary>The imaginary part.</summary>
        public double im;

        /// <summary>
        /// Makes the complex number re + i·im.
        /// </summary>
        public Complex(double re, double im)
        {
            this.re = re;
            this.im = im;
        }
    }
}
