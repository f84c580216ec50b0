using System;
using System.Runtime.InteropServices;
using TalteRia;

namespace TalteRia
{
    public static partial class E04
    {
        /// <summary>
        /// Called back from native code with column-major buffers. Rebuilds fjac as a managed
        /// [ldfjac, n] array, runs lsfun2, then writes fvec and fjac back. xc is read but never
        /// written back.
        /// </summary>
        private  static   void  lsfn2h_e04gz_helper_delegate_method(E04GZ_LSFUN2 lsfun2, ref int m, ref int n, IntPtr xc_ptr, IntPtr fvec_ptr, IntPtr fjac_transpose_ptr, ref int ldfjac, IntPtr iuser_ptr, IntPtr ruser_ptr)
        {
            int [] iuser  = new int [1];

            double [] xc  = new double [n];
            double [] fvec  = new double [m];
            double [,] fjac  = new double [ldfjac,n];
            double [] fjac_transpose = new double[ldfjac * n];

            // Copy delegate pointers on to managed variables
            Marshal. Copy(xc_ptr, xc, 0, n);
            Marshal. Copy(fvec_ptr, fvec, 0, m);
            Marshal. Copy(fjac_transpose_ptr, fjac_transpose, 0, ldfjac*n);

            // Transpose C^T format double array into C format 2D array
            int i1, i2;
            // Column-major element (i1, i2) sits at i2*ldfjac + i1. With ldfjac = 3 and n = 2,
            // fjac[1,1] comes from index 4.
            for (i1 = 0; i1 < ldfjac; i1++)
                for (i2 = 0; i2 < n; i2++)
                    fjac[i1,i2] = fjac_transpose[(i2)*ldfjac + i1];

            //Call actual  E04GZ_LSFUN2 that was supplied by the user
            lsfun2(m, n, xc, fvec, fjac);

            // Transpose C format 2D array into C^T format double arrays
            for (i1 = 0; i1 < ldfjac; i1++)
                for (i2 = 0; i2 < n; i2++)
                    fjac_transpose[(i2)*ldfjac + i1] = fjac[i1,i2];


            // Only these two outputs are copied back, so changes lsfun2 makes to xc stay local.
            Marshal. Copy( fvec, 0, fvec_ptr, m);
            Marshal. Copy( fjac_transpose, 0, fjac_transpose_ptr, ldfjac*n);
        
        }
    }
}
