/*
 * Declares E04XAFT, a private native entry point that takes sorder, the PrintManager delegates,
 * msglvl, n, epsrf, the array x, mode and a callback pair objfun/objfnh, and returns hforw, objf,
 * objgrd, hcntrl, h, iwarn and info.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// hforw is [In, Out], so its incoming values reach native code and may come back changed,
        /// while hcntrl, h, work and info are [Out]; ldh comes before hforw in the list.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04XAFT")]
        private static extern void E04XAFT(ref Int32 sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref Int32 msglvl, ref Int32 n, ref double epsrf, [In, MarshalAs(UnmanagedType.LPArray)] double[] x, ref Int32 mode, [In, Out] E04XA_OBJFUN objfun, [In, Out] E04XA_OBJFNH objfnh, ref Int32 ldh, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] hforw, out double objf, [Out, MarshalAs(UnmanagedType.LPArray)] double[] objgrd, [Out, MarshalAs(UnmanagedType.LPArray)] double[] hcntrl, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] h, out Int32 iwarn, [Out, MarshalAs(UnmanagedType.LPArray)] double[] work, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, [Out, MarshalAs(UnmanagedType.LPArray)] Int32[] info, byte[] routine_name, Int32 routine_name_len, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
