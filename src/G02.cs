/*
 * Declares the private P/Invoke entry points through which the static partial class G02 calls
 * native routines in DTW3a02da.dll, all with the stdcall convention. Sizes, leading dimensions and
 * flags are passed as ref ints, so the native side gets their addresses. Two-dimensional double[,]
 * arrays are row-major and contiguous, so each is passed as one buffer described by its ld
 * argument. Every import but G02ZKBN ends with a byte error buffer, its length and a ref ifail
 * status that carries a value both in and out. Because the methods are private, only other parts
 * of the partial class can call them.
 */
using System.Runtime.InteropServices;

namespace TalteRia
{
    /// <summary>
    /// Container for G02 - correlation and regression analysis functions
    /// </summary>
    public static partial class G02
    {
        #region Imports





        /// <summary>
        /// Reads the matrix x, sized by n and m, through leading dimension ldx, and writes xbar,
        /// std, ssp and r, each matrix with its own leading dimension. miss and xmiss are marked
        /// In, Out, so any values the native side writes into them come back to the caller. ncases
        /// is an out result and needs no initial value. errbuf has no direction attribute, but
        /// byte[] is blittable and is pinned during the call, so text written into it is visible
        /// afterwards.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02BBFT(ref int sorder, ref int n, ref int m, [In] double[,] x, ref int ldx, [In, Out] int[] miss, [In, Out] double[] xmiss, [Out] double[] xbar, [Out] double[] std, [Out] double[,] ssp, ref int ldssp, [Out] double[,] r, ref int ldr, out int ncases,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Has the same shape as G02BBFT, but miss and xmiss are In only, and it adds a cnt output
        /// matrix with leading dimension ldcnt after ncases.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02BCFT(ref int sorder, ref int n, ref int m, [In] double[,] x, ref int ldx, [In] int[] miss, [In] double[] xmiss, [Out] double[] xbar, [Out] double[] std, [Out] double[,] ssp, ref int ldssp, [Out] double[,] r, ref int ldr, out int ncases, [Out] double[,] cnt, ref int ldcnt,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Takes no missing-value arrays and returns no ncases. It writes xbar and std and the sspz
        /// and rz matrices, each with its own leading dimension.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02BDFT(ref int sorder, ref int n, ref int m, [In] double[,] x, ref int ldx, [Out] double[] xbar, [Out] double[] std, [Out] double[,] sspz, ref int ldsspz, [Out] double[,] rz, ref int ldrz,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Extends the G02BDFT argument list with miss and xmiss, both marked In, Out, and an out
        /// ncases after rz.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02BEFT(ref int sorder, ref int n, ref int m, [In] double[,] x, ref int ldx, [In, Out] int[] miss, [In, Out] double[] xmiss, [Out] double[] xbar, [Out] double[] std, [Out] double[,] sspz, ref int ldsspz, [Out] double[,] rz, ref int ldrz, out int ncases,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Matches G02BEFT, except that miss and xmiss are In only, with an extra cnt output matrix
        /// and its ldcnt.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02BFFT(ref int sorder, ref int n, ref int m, [In] double[,] x, ref int ldx, [In] int[] miss, [In] double[] xmiss, [Out] double[] xbar, [Out] double[] std, [Out] double[,] sspz, ref int ldsspz, [Out] double[,] rz, ref int ldrz, out int ncases, [Out] double[,] cnt, ref int ldcnt,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Has no missing-value arguments. Alongside x it takes nvars by reference and the In
        /// integer array kvar, then writes xbar, std, ssp and r.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02BGFT(ref int sorder, ref int n, ref int m, [In] double[,] x, ref int ldx, ref int nvars, [In] int[] kvar, [Out] double[] xbar, [Out] double[] std, [Out] double[,] ssp, ref int ldssp, [Out] double[,] r, ref int ldr,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Combines the In, Out miss and xmiss arrays with a mistyp flag passed by reference before
        /// nvars and kvar, and returns ncases as an out value.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02BHFT(ref int sorder, ref int n, ref int m, [In] double[,] x, ref int ldx, [In, Out] int[] miss, [In, Out] double[] xmiss, ref int mistyp, ref int nvars, [In] int[] kvar, [Out] double[] xbar, [Out] double[] std, [Out] double[,] ssp, ref int ldssp, [Out] double[,] r, ref int ldr, out int ncases,  byte[] errbuf, int errbuf_len, ref int ifail);





        /// <summary>
        /// Pairs In-only miss and xmiss with nvars and kvar. It writes sspz and rz, returns ncases,
        /// and fills the cnt matrix through ldcnt.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02BMFT(ref int sorder, ref int n, ref int m, [In] double[,] x, ref int ldx, [In] int[] miss, [In] double[] xmiss, ref int nvars, [In] int[] kvar, [Out] double[] xbar, [Out] double[] std, [Out] double[,] sspz, ref int ldsspz, [Out] double[,] rz, ref int ldrz, out int ncases, [Out] double[,] cnt, ref int ldcnt,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Marshals x as In, Out, so the native routine may overwrite the caller's data matrix. The
        /// caller must pass in a copy if the original must survive. itype selects nothing visible
        /// here and is passed by reference. rr receives the result through ldrr. kworka, kworkb,
        /// work1 and work2 are workspace arrays the caller supplies.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02BNFT(ref int sorder, ref int n, ref int m, [In, Out] double[,] x, ref int ldx, ref int itype, [Out] double[,] rr, ref int ldrr, [Out] int[] kworka, [Out] int[] kworkb, [Out] double[] work1, [Out] double[] work2,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Like G02BNFT, it may overwrite x. It also passes miss and xmiss both ways and returns
        /// ncases, together with an incase output array. It needs a third integer workspace,
        /// kworkc, in addition to kworka and kworkb.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02BPFT(ref int sorder, ref int n, ref int m, [In, Out] double[,] x, ref int ldx, [In, Out] int[] miss, [In, Out] double[] xmiss, ref int itype, [Out] double[,] rr, ref int ldrr, out int ncases, [Out] int[] incase, [Out] int[] kworka, [Out] int[] kworkb, [Out] int[] kworkc, [Out] double[] work1, [Out] double[] work2,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Has the same arguments as G02BNFT, but x is marked In only. It writes rr through ldrr
        /// and uses the same four caller-supplied workspace arrays.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02BQFT(ref int sorder, ref int n, ref int m, [In] double[,] x, ref int ldx, ref int itype, [Out] double[,] rr, ref int ldrr, [Out] int[] kworka, [Out] int[] kworkb, [Out] double[] work1, [Out] double[] work2,  byte[] errbuf, int errbuf_len, ref int ifail);



















        /// <summary>
        /// Reads q through ldq and takes rss and tol by reference. It returns idf, irank and a flag
        /// as out ints. The flag named svd_boolean_int crosses as an int rather than a bool, which
        /// keeps its size fixed at four bytes. b, se, cov, p and wk are one-dimensional outputs.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02DDFT(ref int sorder, ref int n, ref int ip, [In] double[,] q, ref int ldq, ref double rss, out int idf, [Out] double[] b, [Out] double[] se, [Out] double[] cov, out int svd_boolean_int, out int irank, [Out] double[] p, ref double tol, [Out] double[] wk,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Passes weight as a byte array with an explicit length instead of a string. q and p are
        /// In, Out, so this call updates them in place. wt and x are read only, and rss comes back
        /// as an out value.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02DEFT(ref int sorder, byte[] weight, int weight_len, ref int n, ref int ip, [In, Out] double[,] q, ref int ldq, [In, Out] double[] p, [In] double[] wt, [In] double[] x, out double rss, ref double tol,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Updates q in place and takes indx, and also rss by reference, so the native routine can
        /// change the caller's rss variable. wk is a caller-supplied output buffer.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02DFFT(ref int sorder, ref int ip, [In, Out] double[,] q, ref int ldq, ref int indx, ref double rss, [Out] double[] wk,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Here the svd flag is a ref int the caller sets, where G02DDFT returns it as out. cov and
        /// q are In, Out, and weight again travels as bytes plus length. b, se and res receive
        /// results, while p, y and wk are read.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02DGFT(ref int sorder, byte[] weight, int weight_len, ref int n, [In] double[] wt, ref double rss, ref int ip, ref int irank, [In, Out] double[] cov, [In, Out] double[,] q, ref int ldq, ref int svd_boolean_int, [In] double[] p, [In] double[] y, [Out] double[] b, [Out] double[] se, [Out] double[] res, [In] double[] wk,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Takes a constraint matrix c through ldc and iconst by reference. b is In, Out, so
        /// estimates passed in are replaced. rss and idf are ref inputs, and se, cov and wk are
        /// outputs.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02DKFT(ref int sorder, ref int ip, ref int iconst, [In] double[] p, [In] double[,] c, ref int ldc, [In, Out] double[] b, ref double rss, ref int idf, [Out] double[] se, [Out] double[] cov, [Out] double[] wk,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Is one of the few imports without a leading sorder. It reads b, cov, p and f, and
        /// returns an estimability flag as an out int plus out stat, sestat and t. tol is passed by
        /// reference.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02DNFT(ref int ip, ref int irank, [In] double[] b, [In] double[] cov, [In] double[] p, [In] double[] f, out int est_boolean_int, out double stat, out double sestat, out double t, ref double tol, [Out] double[] wk,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Hands the native routine two print delegates and the monfun/monfunh delegate pair, which
        /// it can invoke during the call. isx, iuser and ruser are In, Out. b and se are filled,
        /// and rsq, rms and df come back as out values.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02EFFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref int m, ref int n, [In] double[] wmean, [In] double[] c, ref double sw, [In, Out] int[] isx, ref double fin, ref double fout, ref double tau, [Out] double[] b, [Out] double[] se, out double rsq, out double rms, out int df, ref int monlev, G02EF_MONFUN monfun, G02EF_MONFUNH monfunh, [In, Out] int[] iuser, [In, Out] double[] ruser,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Reads res and h for nres entries, along with rms, and writes the two-dimensional sres
        /// through ldsres.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02FAFT(ref int sorder, ref int n, ref int ip, ref int nres, [In] double[] res, [In] double[] h, ref double rms, [Out] double[,] sres, ref int ldsres,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Has no sorder. It reads n, ip and res, and returns d, pdl and pdu as out doubles, using
        /// a caller-supplied work array.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02FCFT(ref int n, ref int ip, [In] double[] res, out double d, out double pdl, out double pdu, [Out] double[] work,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Passes four character arguments, link, mean, offset and weight, each as a byte array
        /// followed by its own length, plus the two print delegates. v is In, Out through ldv. rss,
        /// idf and irank are out values, and tol, maxit, iprint, nout and eps are ref inputs.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02GAFT(ref int sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, byte[] link, int link_len, byte[] mean, int mean_len, byte[] offset, int offset_len, byte[] weight, int weight_len, ref int n, [In] double[,] x, ref int ldx, ref int m, [In] int[] isx, ref int ip, [In] double[] y, [In] double[] wt, ref double s, ref double a, out double rss, out int idf, [Out] double[] b, out int irank, [Out] double[] se, [Out] double[] cov, [In, Out] double[,] v, ref int ldv, ref double tol, ref int maxit, ref int iprint, ref int nout, ref double eps, [Out] double[] wk,  byte[] errbuf, int errbuf_len, ref int ifail);




        /// <summary>
        /// Has a parameter list identical to G02GAFT position for position, except that the out
        /// double after a is named dev instead of rss.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02GDFT(ref int sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, byte[] link, int link_len, byte[] mean, int mean_len, byte[] offset, int offset_len, byte[] weight, int weight_len, ref int n, [In] double[,] x, ref int ldx, ref int m, [In] int[] isx, ref int ip, [In] double[] y, [In] double[] wt, ref double s, ref double a, out double dev, out int idf, [Out] double[] b, out int irank, [Out] double[] se, [Out] double[] cov, [In, Out] double[,] v, ref int ldv, ref double tol, ref int maxit, ref int iprint, ref int nout, ref double eps, [Out] double[] wk,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Reads v through ldv and the constraint matrix c through ldc, with iconst and s by
        /// reference. b is updated in place, and se, cov and wk are written.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02GKFT(ref int sorder, ref int ip, ref int iconst, [In] double[,] v, ref int ldv, [In] double[,] c, ref int ldc, [In, Out] double[] b, ref double s, [Out] double[] se, [Out] double[] cov, [Out] double[] wk,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Mirrors G02DNFT but adds sorder and a v matrix with ldv. Its final out statistic is
        /// named z instead of t, and the estimability flag again returns as an int.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02GNFT(ref int sorder, ref int ip, ref int irank, [In] double[] b, [In] double[] cov, [In] double[,] v, ref int ldv, [In] double[] f, out int est_boolean_int, out double stat, out double sestat, out double z, ref double tol, [Out] double[] wk,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Carries five character arguments as byte arrays with lengths, starting with errfn. t,
        /// off and wt each come with their own count, lt, loff and lwt. The vfobs flag is an int
        /// input. It writes eta, seeta, pred and sepred, and, unlike G02GAFT, takes no print
        /// delegates.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02GPFT(ref int sorder, byte[] errfn, int errfn_len, byte[] link, int link_len, byte[] mean, int mean_len, byte[] offset, int offset_len, byte[] weight, int weight_len, ref int n, [In] double[,] x, ref int ldx, ref int m, [In] int[] isx, ref int ip, ref int lt, [In] double[] t, ref int loff, [In] double[] off, ref int lwt, [In] double[] wt, ref double s, ref double a, [In] double[] b, [In] double[] cov, ref int vfobs_boolean_int, [Out] double[] eta, [Out] double[] seeta, [Out] double[] pred, [Out] double[] sepred,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Passes x, y and theta as In, Out, so the caller's design matrix, response and starting
        /// theta can all be rewritten. sigma is by reference. It writes c through ldc, plus rs, wgt
        /// and work. The numeric tuning values cpsi through dchi are ref doubles.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02HAFT(ref int sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref int indw, ref int ipsi, ref int isigma, ref int indc, ref int n, ref int m, [In, Out] double[,] x, ref int ldx, [In, Out] double[] y, ref double cpsi, ref double h1, ref double h2, ref double h3, ref double cucv, ref double dchi, [In, Out] double[] theta, ref double sigma, [Out] double[,] c, ref int ldc, [Out] double[] rs, [Out] double[] wgt, ref double tol, ref int maxit, ref int nitmon, ref int nout, [Out] double[] work,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Supplies the ucv/ucvh delegate pair and the print delegates, with iuser and ruser passed
        /// both ways. a is In, Out, z is filled, and nit returns as an out int.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02HBFT(ref int sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, G02HB_UCV ucv, G02HB_UCVH ucvh, ref int n, ref int m, [In] double[,] x, ref int ldx, [In, Out] double[] a, [Out] double[] z, ref double bl, ref double bd, ref double tol, ref int maxit, ref int nitmon, ref int nadv, out int nit, [Out] double[] wk, [In, Out] int[] iuser, [In, Out] double[] ruser,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Passes the chi, psi and print delegate pairs. x, y, wgt and theta are In, Out, and k and
        /// nit are out values. psip0, beta, sigma, tol and eps travel by reference.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02HDFT(ref int sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, G02HD_CHI chi, G02HD_CHIH chih, G02HD_PSI psi, G02HD_PSIH psih, ref double psip0, ref double beta, ref int indw, ref int isigma, ref int n, ref int m, [In, Out] double[,] x, ref int ldx, [In, Out] double[] y, [In, Out] double[] wgt, [In, Out] double[] theta, out int k, ref double sigma, [Out] double[] rs, ref double tol, ref double eps, ref int maxit, ref int nitmon, ref int nadv, out int nit, [Out] double[] wk, [In, Out] int[] iuser, [In, Out] double[] ruser,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Takes the psi and psp delegate pairs but no print delegates. x, rs and wgt are read
        /// only. c is written through ldc, and sigma is passed by reference.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02HFFT(ref int sorder, G02HF_PSI psi, G02HF_PSIH psih, G02HF_PSP psp, G02HF_PSPH psph, ref int indw, ref int indc, ref double sigma, ref int n, ref int m, [In] double[,] x, ref int ldx, [In] double[] rs, [In] double[] wgt, [Out] double[,] c, ref int ldc, [Out] double[] wk, [In, Out] int[] iuser, [In, Out] double[] ruser,  byte[] errbuf, int errbuf_len, ref int ifail);

        /// <summary>
        /// Reads x and writes cov and theta as one-dimensional arrays. It uses the print delegates
        /// for monitoring controlled by nitmon and nadv, and returns nit as an out value.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02HKFT(ref int sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref int n, ref int m, [In] double[,] x, ref int ldx, ref double eps, [Out] double[] cov, [Out] double[] theta, ref int maxit, ref int nitmon, ref int nadv, ref double tol, out int nit, [Out] double[] wk,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Combines the ucv delegates with indm. a and theta are In, Out, while cov and wt are
        /// outputs. bl, bd and tol are ref doubles, and nit is returned as out.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02HLFT(ref int sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, G02HL_UCV ucv, G02HL_UCVH ucvh, ref int indm, ref int n, ref int m, [In] double[,] x, ref int ldx, [Out] double[] cov, [In, Out] double[] a, [Out] double[] wt, [In, Out] double[] theta, ref double bl, ref double bd, ref int maxit, ref int nitmon, ref int nadv, ref double tol, out int nit, [Out] double[] wk, [In, Out] int[] iuser, [In, Out] double[] ruser,  byte[] errbuf, int errbuf_len, ref int ifail); 





        /// <summary>
        /// Passes pec as one flat byte array with pec_element_len, so several fixed-width character
        /// entries share a single buffer, counted by lpec. wantb and wantvf are ref ints beside the
        /// b and vf outputs. tdb, tdvf and tdpe follow pe by reference.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02KBFT(ref int sorder, ref int n, ref int m, [In] double[,] x, ref int ldx, [In] int[] isx, ref int ip, [In] double[] y, ref int lh, [In] double[] h, [Out] double[] nep, ref int wantb, [Out] double[,] b, ref int ldb, ref int wantvf, [Out] double[,] vf, ref int ldvf, ref int lpec, [In] byte[] pec_byteArray, int pec_element_len, [Out] double[,] pe, ref int ldpe, ref int tdb, ref int tdvf, ref int tdpe,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Reads x and y through ldx and ldy, while xstd and ystd are In, Out. It writes xbar,
        /// ybar, xcv and eight two-dimensional outputs, each with a leading dimension argument
        /// directly after it.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02LAFT(ref int sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref int n, ref int mx, [In] double[,] x, ref int ldx, [In] int[] isx, ref int ip, ref int my, [In] double[,] y, ref int ldy, [Out] double[] xbar, [Out] double[] ybar, ref int iscale, [In, Out] double[] xstd, [In, Out] double[] ystd, ref int maxfac, [Out] double[,] xres, ref int ldxres, [Out] double[,] yres, ref int ldyres, [Out] double[,] w, ref int ldw, [Out] double[,] p, ref int ldp, [Out] double[,] t, ref int ldt, [Out] double[,] c, ref int ldc, [Out] double[,] u, ref int ldu, [Out] double[] xcv, [Out] double[,] ycv, ref int ldycv,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Uses the G02LAFT argument list with maxit and tau inserted directly after maxfac. Every
        /// output and leading dimension keeps the same relative order.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02LBFT(ref int sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref int n, ref int mx, [In] double[,] x, ref int ldx, [In] int[] isx, ref int ip, ref int my, [In] double[,] y, ref int ldy, [Out] double[] xbar, [Out] double[] ybar, ref int iscale, [In, Out] double[] xstd, [In, Out] double[] ystd, ref int maxfac, ref int maxit, ref double tau, [Out] double[,] xres, ref int ldxres, [Out] double[,] yres, ref int ldyres, [Out] double[,] w, ref int ldw, [Out] double[,] p, ref int ldp, [Out] double[,] t, ref int ldt, [Out] double[,] c, ref int ldc, [Out] double[,] u, ref int ldu, [Out] double[] xcv, [Out] double[,] ycv, ref int ldycv,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Reads p, c, w and ycv, matrices with the same names that G02LAFT and G02LBFT write,
        /// together with nfact and rcond. It writes b, ob and vip, each through its own leading
        /// dimension, and orig, iscale and vipopt are ref ints.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02LCFT(ref int sorder, ref int ip, ref int my, ref int maxfac, ref int nfact, [In] double[,] p, ref int ldp, [In] double[,] c, ref int ldc, [In] double[,] w, ref int ldw, ref double rcond, [Out] double[,] b, ref int ldb, ref int orig, [In] double[] xbar, [In] double[] ybar, ref int iscale, [In] double[] xstd, [In] double[] ystd, [Out] double[,] ob, ref int ldob, ref int vipopt, [In] double[,] ycv, ref int ldycv, [Out] double[,] vip, ref int ldvip,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Reads b with ldb and the scaling arrays, takes z with isz through ldz, and writes yhat
        /// through ldyhat.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02LDFT(ref int sorder, ref int ip, ref int my, ref int orig, [In] double[] xbar, [In] double[] ybar, ref int iscale, [In] double[] xstd, [In] double[] ystd, [In] double[,] b, ref int ldb, ref int n, ref int mz, [In] int[] isz, [In] double[,] z, ref int ldz, [Out] double[,] yhat, ref int ldyhat,  byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Breaks the usual order: ldx and sdx come after the output arrays, and the print
        /// delegates sit just before errbuf. Stdcall binds arguments by position, so this declared
        /// order must stay exactly as it is. b, bl and bu are filled, and info and df are outputs.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02QFFT(ref int sorder, ref int n, ref int m, [In] double[,] x, [In] double[] y, ref int ntau, [In] double[] tau, out double df, [Out] double[,] b, [Out] double[,] bl, [Out] double[,] bu, [Out] int[] info, ref int ldx, ref int sdx, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Is the only import with a three-dimensional array, ch, marshalled as one contiguous
        /// buffer. b and state are In, Out. The size arguments sddat, rip, tdch, sdres, liopts,
        /// lopts and lstate all follow the arrays before the print delegates.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02QGFT(ref int sorder, ref int ic1, ref int lwt, ref int n, ref int m, [In] double[,] dat, ref int lddat, [In] int[] isx, ref int ip, [In] double[] y, [In] double[] wt, ref int ntau, [In] double[] tau, out double df, [In, Out] double[,] b, [Out] double[,] bl, [Out] double[,] bu, [Out] double[,,] ch, [Out] double[,] res, [In] int[] iopts, [In] double[] opts, [In, Out] int[] state, [Out] int[] info, ref int sddat, ref int rip, ref int tdch, ref int sdres, ref int liopts, ref int lopts, ref int lstate, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, byte[] errbuf, int errbuf_len, ref int ifail);


        /// <summary>
        /// Has no error buffer or ifail. It takes init and routine_name as bytes with a length.
        /// iopts and state carry no direction attributes, but int arrays are blittable and pinned,
        /// so native writes show through. Its ref sizes share the names of the G02QGFT trailing
        /// size arguments.
        /// </summary>
        [DllImport("DTW3a02da.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern void G02ZKBN(ref int init, byte[] routine_name, int routine_name_len, ref int ip, ref int ntau, int[] iopts, int[] state, ref int sdres, ref int rip, ref int tdch, ref int liopts, ref int lopts, ref int lstate);
    }
    #endregion
}
