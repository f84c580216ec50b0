/*
 * Declares E04YAFT, a private native entry point taking sorder, m, n, a callback pair
 * lsqfun/lsqfnh and the [In] array x, and filling fvec and the matrix fjac.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// ldfjac goes by reference after fjac, and the C# double[,] passes as one pointer with its
        /// last index varying fastest in memory.
        /// </summary>
        [DllImport("DTW3A02DA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "E04YAFT")]
        private static extern void E04YAFT(ref Int32 sorder, ref Int32 m, ref Int32 n, [In, Out] E04YA_LSQFUN lsqfun, [In, Out] E04YA_LSQFNH lsqfnh, [In, MarshalAs(UnmanagedType.LPArray)] double[] x, [Out, MarshalAs(UnmanagedType.LPArray)] double[] fvec, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[,] fjac, ref Int32 ldfjac, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iw, ref Int32 liw, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] w, ref Int32 lw, [In, Out, MarshalAs(UnmanagedType.LPArray)] Int32[] iuser, [In, Out, MarshalAs(UnmanagedType.LPArray)] double[] ruser, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
    }
}
