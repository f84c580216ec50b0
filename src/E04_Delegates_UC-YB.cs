/*
 * Declares paired callback delegate types in the static partial class E04. Each public delegate is
 * the signature a caller implements: sizes arrive by value, data as int or double arrays, and ref
 * parameters such as mode, iflag, status or objf can be overwritten by the callee. Each private
 * delegate mirrors one public delegate. It takes that delegate as its first argument, receives
 * every size by ref, and receives array data as IntPtr alongside extra user-data pointers. Being
 * private, these mirrored types are usable only inside E04.
 */
using System;
namespace TalteRia
{
    public static partial class E04
    {
        public delegate void E04UC_OBJFUN(ref int mode, int n, double[] x, ref double objf, double[] objgrd, int nstate);
        /// <summary>
        /// Compared with E04UC_OBJFUN, n becomes ref and x and objgrd become raw pointers with no
        /// length beside them, so n is the only size for both buffers.
        /// </summary>
        private delegate void E04UC_OBJFNH(E04UC_OBJFUN  objfun,ref int mode,ref int n,IntPtr x_ptr,ref double objf,IntPtr objgrd_ptr,ref int nstate,IntPtr iuser_ptr,IntPtr ruser_ptr);
        public delegate void E04UG_CONFUN(ref int mode,int ncnln,int njnln,int nnzjac,double[] x,double[] f,double[] fjac,int nstate);
        private delegate void E04UG_CONFNH(E04UG_CONFUN  confun,ref int mode,ref int ncnln,ref int njnln,ref int nnzjac,IntPtr x_ptr,IntPtr f_ptr,IntPtr fjac_ptr,ref int nstate,IntPtr iuser_ptr,IntPtr ruser_ptr);
        public delegate void E04UG_OBJFUN(ref int mode,int nonln,double[] x,ref double objf,double[] objgrd,int nstate);
        private delegate void E04UG_OBJFNH(E04UG_OBJFUN  objfun,ref int mode,ref int nonln,IntPtr x_ptr,ref double objf,IntPtr objgrd_ptr,ref int nstate,IntPtr iuser_ptr,IntPtr ruser_ptr);
        /// <summary>
        /// The public form takes cjac as a two-dimensional array, while the private form receives
        /// only a flat pointer plus ldcj, so the matrix shape there rests on ldcj and n.
        /// </summary>
        public delegate void E04US_CONFUN(ref int mode,int ncnln,int n,int[] needc,double[] x,double[] c,double[,] cjac,int nstate);
        private delegate void E04US_CONFNH(E04US_CONFUN  confun,ref int mode,ref int ncnln,ref int n,ref int ldcj,IntPtr needc_ptr,IntPtr x_ptr,IntPtr c_ptr,IntPtr cjac_transpose_ptr,ref int nstate,IntPtr iuser_ptr,IntPtr ruser_ptr);
        public delegate void E04US_OBJFUN(ref int mode,int m,int n,int needfi,double[] x,double[] f,double[,] fjac,int nstate);
        private delegate void E04US_OBJFNH(E04US_OBJFUN  objfun,ref int mode,ref int m,ref int n,ref int ldfj,ref int needfi,IntPtr x_ptr,IntPtr f_ptr,IntPtr fjac_transpose_ptr,ref int nstate,IntPtr iuser_ptr,IntPtr ruser_ptr);
        /// <summary>
        /// E04VH_USRFUN and E04VJ_USRFUN have identical parameter lists, yet as distinct delegate
        /// types one cannot be assigned to the other without wrapping.
        /// </summary>
        public delegate void E04VH_USRFUN(ref int status,int n,double[] x,int needf,int nf,double[] f,int needg,double[] g);
        /// <summary>
        /// Unlike the other lengths, cuser_element_len is passed by value, and it sits between
        /// cuser_ptr and lencu.
        /// </summary>
        private delegate void E04VH_USRFNH(E04VH_USRFUN  usrfun,ref int status,ref int n,IntPtr x_ptr,ref int needf,ref int nf,IntPtr f_ptr,ref int needg,ref int leng,IntPtr g_ptr,IntPtr cuser_ptr,int cuser_element_len,ref int lencu,IntPtr iuser_ptr,ref int leniu,IntPtr ruser_ptr,ref int lenru);
        public delegate void E04VJ_USRFUN(ref int status,int n,double[] x,int needf,int nf,double[] f,int needg,double[] g);
        private delegate void E04VJ_USRFNH(E04VJ_USRFUN  usrfun,ref int status,ref int n,IntPtr x_ptr,ref int needf,ref int nf,IntPtr f_ptr,ref int needg,ref int leng,IntPtr g_ptr,IntPtr cuser_ptr,int cuser_element_len,ref int lencu,IntPtr iuser_ptr,ref int leniu,IntPtr ruser_ptr,ref int lenru);
        public delegate void E04WD_CONFUN(ref int mode,int ncnln,int n,int[] needc,double[] x,double[] ccon,double[,] cjac,int nstate);
        private delegate void E04WD_CONFNH(E04WD_CONFUN  confun,ref int mode,ref int ncnln,ref int n,ref int ldcj,IntPtr needc_ptr,IntPtr x_ptr,IntPtr ccon_ptr,IntPtr cjac_transpose_ptr,ref int nstate,IntPtr iuser_ptr,IntPtr ruser_ptr);
        public delegate void E04WD_OBJFUN(ref int mode,int n,double[] x,ref double objf,double[] grad,int nstate);
        private delegate void E04WD_OBJFNH(E04WD_OBJFUN  objfun,ref int mode,ref int n,IntPtr x_ptr,ref double objf,IntPtr grad_ptr,ref int nstate,IntPtr iuser_ptr,IntPtr ruser_ptr);
        public delegate void E04XA_OBJFUN(ref int mode,int n,double[] x,ref double objf,double[] objgrd,int nstate);
        private delegate void E04XA_OBJFNH(E04XA_OBJFUN  objfun,ref int mode,ref int n,IntPtr x_ptr,ref double objf,IntPtr objgrd_ptr,ref int nstate,IntPtr iuser_ptr,IntPtr ruser_ptr);
        public delegate void E04YA_LSQFUN(ref int iflag,int m,int n,double[] xc,double[] fvec,double[,] fjac);
        /// <summary>
        /// Besides the ldfjac leading dimension, the private form adds integer and real work
        /// buffers iw and w, with their lengths liw and lw, which the public callback never sees.
        /// </summary>
        private delegate void E04YA_LSQFNH(E04YA_LSQFUN  lsqfun,ref int iflag,ref int m,ref int n,IntPtr xc_ptr,IntPtr fvec_ptr,IntPtr fjac_transpose_ptr,ref int ldfjac,IntPtr iw_ptr,ref int liw,IntPtr w_ptr,ref int lw,IntPtr iuser_ptr,IntPtr ruser_ptr);
        public delegate void E04YB_LSQFUN(ref int iflag,int m,int n,double[] xc,double[] fvec,double[,] fjac);
        private delegate void E04YB_LSQFNH(E04YB_LSQFUN  lsqfun,ref int iflag,ref int m,ref int n,IntPtr xc_ptr,IntPtr fvec_ptr,IntPtr fjac_transpose_ptr,ref int ldfjac,IntPtr iw_ptr,ref int liw,IntPtr w_ptr,ref int lw,IntPtr iuser_ptr,IntPtr ruser_ptr);
        /// <summary>
        /// The parameter order here is fvec before xc, the reverse of E04YB_LSQFUN, so
        /// implementations of the two delegates must not be swapped positionally.
        /// </summary>
        public delegate void E04YB_LSQHES(ref int iflag,int m,int n,double[] fvec,double[] xc,double[] b);
        /// <summary>
        /// The lb argument is the only size given for b_ptr, and the other sizes arrive separately
        /// as m and n.
        /// </summary>
        private delegate void E04YB_LSQHSH(E04YB_LSQHES  lsqhes,ref int iflag,ref int m,ref int n,IntPtr fvec_ptr,IntPtr xc_ptr,IntPtr b_ptr,ref int lb,IntPtr iw_ptr,ref int liw,IntPtr w_ptr,ref int lw,IntPtr iuser_ptr,IntPtr ruser_ptr);
    }
}
