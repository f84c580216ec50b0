/*
 * Wraps a set of native numerical-integration entry points behind managed static methods that all
 * follow one pattern. Each public method first gives its outputs default values. It then builds
 * local scratch arrays and, where the routine takes a callback, a private helper delegate that
 * forwards native calls into the caller's managed function. Next it sets ifail to 1 and calls the
 * extern. On a nonzero ifail it splits the 200-byte error buffer into tokens and picks a message
 * from the second token, the token count and ifail. Messages go to PrintManager.Warning and are
 * never thrown. Exceptions become ifail values: a ZentaraException's ErrorNumber, or -9000 for
 * anything else.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace TalteRia
{
    /// <summary>
    /// Holds no fields. Each public method builds its own error buffer, user-data arrays and helper
    /// delegates on every call, so no managed state carries over from one call to the next.
    /// </summary>
    public static class D01
    {
        /// <summary>
        /// Caller-supplied integrand for d01ah: one abscissa in, one value out.
        /// fh_d01ah_helper_delegate_method receives this delegate together with x by reference and
        /// returns f(x) unchanged.
        /// </summary>
        public delegate double D01AH_F(
            double x);
        /// <summary>
        /// The one-argument shapes from here through D01BD_F follow the same contract as D01AH_F.
        /// Each is served by the private helper with the matching name, which only dereferences x
        /// and forwards it.
        /// </summary>
        public delegate double D01AJ_F(
            double x);
        public delegate double D01AK_F(
            double x);
        public delegate double D01AL_F(
            double x);
        public delegate double D01AM_F(
            double x);
        public delegate double D01AN_G(
            double x);
        public delegate double D01AP_G(
            double x);
        public delegate double D01AQ_G(
            double x);
        /// <summary>
        /// This integrand is named fun rather than f or g. funh_d01ar_helper_delegate_method
        /// forwards to it, and d01ar hands both to the extern after the two limits.
        /// </summary>
        public delegate double D01AR_FUN(
            double x);
        public delegate double D01AS_G(
            double x);
        public delegate double D01BD_F(
            double x);
        /// <summary>
        /// Two-argument integrand for d01da, called as f(x, y). fh_d01da_helper_delegate_method
        /// keeps that argument order when it forwards.
        /// </summary>
        public delegate double D01DA_F(
            double x, 
            double y);
        /// <summary>
        /// Function of y alone used by d01da. phi1h_d01da_helper_delegate_method passes y through
        /// unchanged and returns the result as is.
        /// </summary>
        public delegate double D01DA_PHI1(
            double y);
        /// <summary>
        /// Second y-only function for d01da, forwarded by phi2h_d01da_helper_delegate_method in the
        /// same way as PHI1.
        /// </summary>
        public delegate double D01DA_PHI2(
            double y);
        /// <summary>
        /// Multidimensional integrand for d01fc. z is a new managed array of ndim values copied
        /// from native memory on every call, so assignments into z never reach the native side.
        /// </summary>
        public delegate double D01FC_FUNCTN(
            int ndim, 
            double[] z);
        /// <summary>
        /// Vectorised integrand for d01gd. x holds m points as rows of ndim coordinates, already
        /// transposed by vecfnh_d01gd_helper_delegate_method. The function fills fv[0] to fv[m-1],
        /// which the helper copies back after it returns; edits to x are dropped.
        /// </summary>
        public delegate void D01GD_VECFUN(
            int ndim, double[,] x, 
            double[] fv, 
            int m);
        /// <summary>
        /// Companion callback for d01gd. It receives x laid out like VECFUN's, the index j exactly
        /// as the native side passed it, and arrays c and d of length m. c and d arrive holding the
        /// native values and their contents are copied back afterwards.
        /// </summary>
        public delegate void D01GD_VECREG(
            int ndim, double[,] x, 
            int j, 
            double[] c, 
            double[] d, 
            int m);
        /// <summary>
        /// Integrand for d01ja. It receives ndim and a fresh copy of ndim coordinates; as with
        /// D01FC_FUNCTN, writes into x stay in managed memory.
        /// </summary>
        public delegate double D01JA_F(
            int ndim, 
            double[] x);
        /// <summary>
        /// Integrand for d01pa, with the same copy-in-only coordinate array as D01JA_F.
        /// </summary>
        public delegate double D01PA_FUNCTN(
            int ndim, 
            double[] x);
        /// <summary>
        /// The only extern here that returns its estimate as the function value. npts and relerr
        /// come back as out values and nlimit is passed by reference. The trailing errbuf,
        /// errbuf_len and ifail trio appears on every extern except D01BDFT.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "D01AHFT")]
        private static extern double D01AHFT(
            ref double a, 
            ref double b, 
            ref double epsr, 
            out int npts, 
            out double relerr, 
            D01.D01AH_F f, 
            D01.D01AH_FH fh, 
            ref int nlimit, 
            [In] [Out] int[] iuser, 
            [In] [Out] double[] ruser, 
            byte[] errbuf, 
            int errbuf_len, 
            ref int ifail);
        /// <summary>
        /// Argument layout for adaptive integration, used with small additions by the externs
        /// through D01AQFT. Order: f and its helper fh, the limits, the two tolerances, the out
        /// pair result and abserr, the work arrays w and iw with lengths lw and liw, the user
        /// arrays, then the error trio.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "D01AJFT")]
        private static extern void D01AJFT(
            D01.D01AJ_F f, 
            D01.D01AJ_FH fh, 
            ref double a, 
            ref double b, 
            ref double epsabs, 
            ref double epsrel, 
            out double result, 
            out double abserr, 
            [Out] double[] w, 
            ref int lw, 
            [Out] int[] iw, 
            ref int liw, 
            [In] [Out] int[] iuser, 
            [In] [Out] double[] ruser, 
            byte[] errbuf, 
            int errbuf_len, 
            ref int ifail);
        /// <summary>
        /// Same argument list as D01AJFT. d01ak sizes its arrays in the same way, giving iw a
        /// quarter of w's length.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "D01AKFT")]
        private static extern void D01AKFT(
            D01.D01AK_F f, 
            D01.D01AK_FH fh, 
            ref double a, 
            ref double b, 
            ref double epsabs, 
            ref double epsrel, 
            out double result, 
            out double abserr, 
            [Out] double[] w, 
            ref int lw, 
            [Out] int[] iw, 
            ref int liw, 
            [In] [Out] int[] iuser, 
            [In] [Out] double[] ruser, 
            byte[] errbuf, 
            int errbuf_len, 
            ref int ifail);
        /// <summary>
        /// Adds npts and points between the limits and the tolerances. points is marked [In], so
        /// its contents go to the native side and are not marshalled back.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "D01ALFT")]
        private static extern void D01ALFT(
            D01.D01AL_F f, 
            D01.D01AL_FH fh, 
            ref double a, 
            ref double b, 
            ref int npts, 
            [In] double[] points, 
            ref double epsabs, 
            ref double epsrel, 
            out double result, 
            out double abserr, 
            [Out] double[] w, 
            ref int lw, 
            [Out] int[] iw, 
            ref int liw, 
            [In] [Out] int[] iuser, 
            [In] [Out] double[] ruser, 
            byte[] errbuf, 
            int errbuf_len, 
            ref int ifail);
        /// <summary>
        /// Takes bound and inf where the others take a and b. d01am passes them through untouched,
        /// so a bad inf is caught only on the native side and reported as a message.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "D01AMFT")]
        private static extern void D01AMFT(
            D01.D01AM_F f, 
            D01.D01AM_FH fh, 
            ref double bound, 
            ref int inf, 
            ref double epsabs, 
            ref double epsrel, 
            out double result, 
            out double abserr, 
            [Out] double[] w, 
            ref int lw, 
            [Out] int[] iw, 
            ref int liw, 
            [In] [Out] int[] iuser, 
            [In] [Out] double[] ruser, 
            byte[] errbuf, 
            int errbuf_len, 
            ref int ifail);
        /// <summary>
        /// Adds omega and key after the two limits; the rest of the list matches D01AJFT.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "D01ANFT")]
        private static extern void D01ANFT(
            D01.D01AN_G g, 
            D01.D01AN_GH gh, 
            ref double a, 
            ref double b, 
            ref double omega, 
            ref int key, 
            ref double epsabs, 
            ref double epsrel, 
            out double result, 
            out double abserr, 
            [Out] double[] w, 
            ref int lw, 
            [Out] int[] iw, 
            ref int liw, 
            [In] [Out] int[] iuser, 
            [In] [Out] double[] ruser, 
            byte[] errbuf, 
            int errbuf_len, 
            ref int ifail);
        /// <summary>
        /// Adds alfa, beta and key after the limits. The d01ap messages show that these three
        /// values and the ordering of a and b are checked natively.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "D01APFT")]
        private static extern void D01APFT(
            D01.D01AP_G g, 
            D01.D01AP_GH gh, 
            ref double a, 
            ref double b, 
            ref double alfa, 
            ref double beta, 
            ref int key, 
            ref double epsabs, 
            ref double epsrel, 
            out double result, 
            out double abserr, 
            [Out] double[] w, 
            ref int lw, 
            [Out] int[] iw, 
            ref int liw, 
            [In] [Out] int[] iuser, 
            [In] [Out] double[] ruser, 
            byte[] errbuf, 
            int errbuf_len, 
            ref int ifail);
        /// <summary>
        /// Adds one extra scalar, c, after the limits. The d01aq messages require it to differ from
        /// both a and b.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "D01AQFT")]
        private static extern void D01AQFT(
            D01.D01AQ_G g, 
            D01.D01AQ_GH gh, 
            ref double a, 
            ref double b, 
            ref double c, 
            ref double epsabs, 
            ref double epsrel, 
            out double result, 
            out double abserr, 
            [Out] double[] w, 
            ref int lw, 
            [Out] int[] iw, 
            ref int liw, 
            [In] [Out] int[] iuser, 
            [In] [Out] double[] ruser, 
            byte[] errbuf, 
            int errbuf_len, 
            ref int ifail);
        /// <summary>
        /// Order differs from the adaptive externs: the limits come before fun and funh, and relacc
        /// comes before absacc. acc, ans and n are pure outputs. alpha is [In][Out], so caller data
        /// goes in and native changes come back.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "D01ARFT")]
        private static extern void D01ARFT(
            ref double a, 
            ref double b, 
            D01.D01AR_FUN fun, 
            D01.D01AR_FUNH funh, 
            ref double relacc, 
            ref double absacc, 
            ref int maxrul, 
            ref int iparm, 
            out double acc, 
            out double ans, 
            out int n, 
            [In] [Out] double[] alpha, 
            [In] [Out] int[] iuser, 
            [In] [Out] double[] ruser, 
            byte[] errbuf, 
            int errbuf_len, 
            ref int ifail);
        /// <summary>
        /// Takes one limit a plus omega, an interval count limlst by reference and lst as an out
        /// value. Three caller-owned result arrays, erlst, rslst and ierlst, come ahead of the work
        /// arrays.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "D01ASFT")]
        private static extern void D01ASFT(
            D01.D01AS_G g, 
            D01.D01AS_GH gh, 
            ref double a, 
            ref double omega, 
            ref int key, 
            ref double epsabs, 
            out double result, 
            out double abserr, 
            ref int limlst, 
            out int lst, 
            [Out] double[] erlst, 
            [Out] double[] rslst, 
            [Out] int[] ierlst, 
            [Out] double[] w, 
            ref int lw, 
            [Out] int[] iw, 
            ref int liw, 
            [In] [Out] int[] iuser, 
            [In] [Out] double[] ruser, 
            byte[] errbuf, 
            int errbuf_len, 
            ref int ifail);
        /// <summary>
        /// No callback and no user-data arrays: scalar inputs plus the two caller-supplied output
        /// arrays weight and abscis.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "D01BCFT")]
        private static extern void D01BCFT(
            ref int itype, 
            ref double a, 
            ref double b, 
            ref double c, 
            ref double d, 
            ref int n, 
            [Out] double[] weight, 
            [Out] double[] abscis, 
            byte[] errbuf, 
            int errbuf_len, 
            ref int ifail);
        /// <summary>
        /// Has neither an error buffer nor an ifail argument, so d01bd can never read a native
        /// status; only exceptions change its ifail.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "D01BDFT")]
        private static extern void D01BDFT(
            D01.D01BD_F f, 
            D01.D01BD_FH fh, 
            ref double a, 
            ref double b, 
            ref double epsabs, 
            ref double epsrel, 
            out double result, 
            out double abserr, 
            [In] [Out] int[] iuser, 
            [In] [Out] double[] ruser);
        /// <summary>
        /// Takes three callbacks, phi1, phi2 and f, each followed directly by its helper. absacc is
        /// the only tolerance.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "D01DAFT")]
        private static extern void D01DAFT(
            ref double ya, 
            ref double yb, 
            D01.D01DA_PHI1 phi1, 
            D01.D01DA_PHI1H phi1h, 
            D01.D01DA_PHI2 phi2, 
            D01.D01DA_PHI2H phi2h, 
            D01.D01DA_F f, 
            D01.D01DA_FH fh, 
            ref double absacc, 
            out double ans, 
            out int npts, 
            [In] [Out] int[] iuser, 
            [In] [Out] double[] ruser, 
            byte[] errbuf, 
            int errbuf_len, 
            ref int ifail);
        /// <summary>
        /// a and b are [In] arrays of bounds. minpts is by reference, so a value the native side
        /// stores there flows back through d01fc's own ref parameter to the caller.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "D01FCFT")]
        private static extern void D01FCFT(
            ref int ndim, 
            [In] double[] a, 
            [In] double[] b, 
            ref int minpts, 
            ref int maxpts, 
            D01.D01FC_FUNCTN functn, 
            D01.D01FC_FNCTNH fnctnh, 
            ref double eps, 
            out double acc, 
            ref int lenwrk, 
            [Out] double[] wrkstr, 
            out double finval, 
            [In] [Out] int[] iuser, 
            [In] [Out] double[] ruser, 
            byte[] errbuf, 
            int errbuf_len, 
            ref int ifail);
        /// <summary>
        /// sorder comes first, then two callback pairs. vk is [In][Out], so the caller's vector is
        /// both read and updated.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "D01GDFT")]
        private static extern void D01GDFT(
            ref int sorder, 
            ref int ndim, 
            D01.D01GD_VECFUN vecfun, 
            D01.D01GD_VECFNH vecfnh, 
            D01.D01GD_VECREG vecreg, 
            D01.D01GD_VCREGH vcregh, 
            ref int npts, 
            [In] [Out] double[] vk, 
            ref int nrand, 
            ref int itrans, 
            out double res, 
            out double err, 
            [In] [Out] int[] iuser, 
            [In] [Out] double[] ruser, 
            byte[] errbuf, 
            int errbuf_len, 
            ref int ifail);
        /// <summary>
        /// Fills vk from ndim and npts with no callback. Errors come back through the usual buffer,
        /// length and status trio.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "D01GYFT")]
        private static extern void D01GYFT(
            ref int ndim, 
            ref int npts, 
            [Out] double[] vk, 
            byte[] errbuf, 
            int errbuf_len, 
            ref int ifail);
        /// <summary>
        /// Like D01GYFT, but with two integers np1 and np2 in place of npts.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "D01GZFT")]
        private static extern void D01GZFT(
            ref int ndim, 
            ref int np1, 
            ref int np2, 
            [Out] double[] vk, 
            byte[] errbuf, 
            int errbuf_len, 
            ref int ifail);
        /// <summary>
        /// Integrand and helper come first, then ndim, radius, two tolerances, method and icoord.
        /// result, esterr and nevals are pure outputs.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "D01JAFT")]
        private static extern void D01JAFT(
            D01.D01JA_F f, 
            D01.D01JA_FH fh, 
            ref int ndim, 
            ref double radius, 
            ref double epsa, 
            ref double epsr, 
            ref int method, 
            ref int icoord, 
            out double result, 
            out double esterr, 
            out int nevals, 
            [In] [Out] int[] iuser, 
            [In] [Out] double[] ruser, 
            byte[] errbuf, 
            int errbuf_len, 
            ref int ifail);
        /// <summary>
        /// Parameter names give the native order. d01pa supplies its own locals by position, so the
        /// call site, not name matching, decides which local value lands in sorder, ldvert and
        /// sdvert.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "D01PAFT")]
        private static extern void D01PAFT(
            ref int sorder, 
            ref int ndim, 
            [In] [Out] double[,] vert, 
            ref int ldvert, 
            ref int sdvert, 
            D01.D01PA_FUNCTN functn, 
            D01.D01PA_FNCTNH fnctnh, 
            ref int minord, 
            ref int maxord, 
            [In] [Out] double[] finvls, 
            out double esterr, 
            [In] [Out] int[] iuser, 
            [In] [Out] double[] ruser, 
            byte[] errbuf, 
            int errbuf_len, 
            ref int ifail);
        /// <summary>
        /// Native-facing callback shape. The user's delegate comes back as the first argument, x
        /// arrives by reference, and two raw pointers fill the user-array slots. The *_FH and *_GH
        /// delegates through D01BD_FH repeat this shape with their own user delegate type.
        /// </summary>
        private delegate double D01AH_FH(
            D01.D01AH_F f, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr);
        private delegate double D01AJ_FH(
            D01.D01AJ_F f, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr);
        private delegate double D01AK_FH(
            D01.D01AK_F f, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr);
        private delegate double D01AL_FH(
            D01.D01AL_F f, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr);
        private delegate double D01AM_FH(
            D01.D01AM_F f, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr);
        private delegate double D01AN_GH(
            D01.D01AN_G g, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr);
        private delegate double D01AP_GH(
            D01.D01AP_G g, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr);
        private delegate double D01AQ_GH(
            D01.D01AQ_G g, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr);
        private delegate double D01AR_FUNH(
            D01.D01AR_FUN fun, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr);
        private delegate double D01AS_GH(
            D01.D01AS_G g, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr);
        private delegate double D01BD_FH(
            D01.D01BD_F f, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr);
        /// <summary>
        /// Two-variable form: x and y both arrive by reference and are forwarded to f in that
        /// order.
        /// </summary>
        private delegate double D01DA_FH(
            D01.D01DA_F f, 
            ref double x, 
            ref double y, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr);
        /// <summary>
        /// Carries only y, matching the y-only functions of d01da.
        /// </summary>
        private delegate double D01DA_PHI1H(
            D01.D01DA_PHI1 phi1, 
            ref double y, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr);
        /// <summary>
        /// Same shape as D01DA_PHI1H, bound to the second y-only function.
        /// </summary>
        private delegate double D01DA_PHI2H(
            D01.D01DA_PHI2 phi2, 
            ref double y, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr);
        /// <summary>
        /// ndim arrives by reference and z_ptr points at ndim doubles in native memory. The helper
        /// copies those doubles into a managed array before calling functn.
        /// </summary>
        private delegate double D01FC_FNCTNH(
            D01.D01FC_FUNCTN functn, 
            ref int ndim, 
            IntPtr z_ptr, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr);
        /// <summary>
        /// x_transpose_ptr points at m*ndim doubles stored so that all m values of one coordinate
        /// sit next to each other. c_ptr and d_ptr each point at m doubles, read before the user
        /// call and written after it.
        /// </summary>
        private delegate void D01GD_VCREGH(
            D01.D01GD_VECREG vecreg, 
            ref int ndim, 
            IntPtr x_transpose_ptr, 
            ref int j, 
            IntPtr c_ptr, 
            IntPtr d_ptr, 
            ref int m, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr);
        /// <summary>
        /// Same layout as D01GD_VCREGH without j, c or d. fv_ptr points at m doubles that the
        /// helper copies in, hands to vecfun and copies back.
        /// </summary>
        private delegate void D01GD_VECFNH(
            D01.D01GD_VECFUN vecfun, 
            ref int ndim, 
            IntPtr x_transpose_ptr, 
            IntPtr fv_ptr, 
            ref int m, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr);
        /// <summary>
        /// Pointer form of the integrand for d01ja: ndim by reference and x_ptr pointing at ndim
        /// doubles.
        /// </summary>
        private delegate double D01JA_FH(
            D01.D01JA_F f, 
            ref int ndim, 
            IntPtr x_ptr, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr);
        /// <summary>
        /// Same pointer form, used for d01pa.
        /// </summary>
        private delegate double D01PA_FNCTNH(
            D01.D01PA_FUNCTN functn, 
            ref int ndim, 
            IntPtr x_ptr, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr);
        /// <summary>
        /// Returns the native estimate as its value and reports npts, relerr and ifail through out
        /// parameters. nlimit is a by-value parameter, so passing it by reference exposes only the
        /// method's copy; native changes never reach the caller.
        /// </summary>
        public static double d01ah(
            double a, 
            double b, 
            double epsr, 
            out int npts, 
            out double relerr, 
            D01.D01AH_F f, 
            int nlimit, 
            out int ifail)
        {
            // Every out value and the returned result are set before the try. Each return path,
            // including both catch blocks, therefore hands back defined values: zeros unless the
            // native call assigned something else.
            double result = 0.0;
            npts = 0;
            relerr = 0.0;
            ifail = 0;
            try
            {
                //  Local Arrays 
                byte[] errbuf = new byte[200];
                // The length passed with errbuf equals its allocation, 200, so the native side is
                // told exactly how many bytes it may fill.
                int errbuf_len = 200;
                // Single-element arrays fill the native user-data slots. d01ah gives its own
                // callers no way to supply these.
                int[] iuser = new Int32[1];
                double[] ruser = new Double[1];
                //.. Delegated Methods .. 
                //  Delegated Fortran functions 
                D01AH_FH fh = new D01AH_FH(fh_d01ah_helper_delegate_method);
                // ifail is an in/out argument: 1 is the value handed in, and whatever the native
                // side leaves in it becomes the status the caller sees.
                ifail = 1;
                result = D01AHFT(ref a, ref b, ref epsr, out npts, out relerr, f, fh, ref nlimit, iuser, ruser, errbuf, errbuf_len, ref ifail);
                // Zero means no error was reported and the message path is skipped. Any other
                // value, positive or negative, is decoded and logged but never thrown.
                if (ifail != 0)
                {
                    string errString = "";
                    string methodString = "d01ah";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    // Bytes the native side did not write stay zero and decode to NUL characters.
                    // The pattern below does not match NUL, so these bytes add no tokens.
                    String str = encoding.GetString(errbuf);
                    // Tokens are maximal runs of letters, digits, hyphen, full stop and plus; the
                    // hyphen-to-hyphen range in the class matches only the hyphen. For a buffer "A
                    // 99997 : B 1.5E-3" the tokens are A, 99997, B and 1.5E-3. That gives n = 4,
                    // mc[1] = 99997 and mc[3] = 1.5E-3; the colon and spaces only separate tokens.
                    System.Text.RegularExpressions.MatchCollection mc = Regex.Matches(str, "[a-zA-Z0-9---.\\+]+");
                    int n = mc.Count;
                    // The licence-key status is tested before the buffer contents, so its fixed
                    // message appears even when the buffer holds nothing parseable.
                    if (ifail == -399)
                    {
                        errString = String.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under ZENTARA|TalteRia for .NET in the program files menu.
 The TalteRia for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence key.
");
                    }
                    else if (n > 2)
                    {
                        // The second token is the message code and is compared as text. If it is
                        // not an integer, Int32.Parse throws and the general catch overrides ifail
                        // with -9000. Each branch also needs an exact token count, so a buffer
                        // with more or fewer values than expected leaves errString empty.
                        String nagerr = mc[1].Value;
                        // ReSharper disable once UnusedVariable
                        var erro = Int32.Parse(nagerr);
                        // n == 3 leaves nothing after mc[2], so this message takes no arguments;
                        // it is chosen only when code 99997 arrives with ifail 1.
                        if (nagerr == "99997" && n == 3 && 
                            ifail == 1)
                        {
                            errString = String.Format(@"Integral has failed to converge to requested accuracy.");
                        }
                        else if (nagerr == "99998" && n == 3 && 
                            ifail == 2)
                        {
                            errString = String.Format(@"Too many unsuccessful levels of subdivision.");
                        }
                        else if (nagerr == "99999" && n == 4 && 
                            ifail == 3)
                        {
                            // n == 4 puts exactly one value at mc[3]. It fills {0} as raw text,
                            // not re-parsed, so the logged epsr keeps the native formatting.
                            errString = String.Format(@"On entry, epsr = {0}.
 Constraint: epsr > 0.0.",mc[3].Value);
                        }
                        else if (n == 3 && ifail == -999)
                        {
                            // This branch checks only the token count and ifail -999. The code
                            // token has been parsed above but plays no part in this choice.
                            errString = String.Format(@"Dynamic memory allocation failed.");
                        }
                    }
                    // Reached for every nonzero ifail. If no branch matched, errString is empty
                    // and the warning still carries the method name and the status value.
                    PrintManager.MessageLogger WarningL = PrintManager.Warning;
                    WarningL("\n  Message \n" + errString + "\n    Call to    " + methodString + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException ex_ZentaraEx)
            {
                // ZentaraException carries its own code, and that code is returned as ifail in place
                // of the native status.
                ifail = ex_ZentaraEx.ErrorNumber;
                // The method name goes into the log text so that warnings from different wrappers
                // in this class can be told apart.
                String methodString = "d01ah";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex_ZentaraEx.Message + "\n   Call to   " + methodString + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception ex)
            {
                // The ZentaraException clause must come before this one, since C# rejects a catch
                // of a derived type after its base. Here -9000 replaces whatever status the native
                // call left, and only the exception message reaches the log.
                ifail = -9000;
                String methodString = "d01ah";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex.Message + "\n    Call to   " + methodString + " returned with ifail -9000, execution failed. ");
            }
            // Stays 0.0 when an exception stopped the native call from returning a value.
            return result;
        }
        /// <summary>
        /// Called from native code through the fh delegate. It dereferences x, evaluates the
        /// caller's f once and returns that value, writing nothing back through x or the pointers.
        /// </summary>
        private static double fh_d01ah_helper_delegate_method(
            D01.D01AH_F f, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr)
        {
            int[] iuser = new int[1];
            double fhresult = f(x);
            return fhresult;
        }
        /// <summary>
        /// Integrates f with caller-supplied workspace w. Its full length goes to the native side
        /// as lw, and an integer array a quarter of that size is allocated here as iw. subintvls is
        /// read from iw[0] after the call.
        /// </summary>
        public static void d01aj(
            D01.D01AJ_F f, 
            double a, 
            double b, 
            double epsabs, 
            double epsrel, 
            out double result, 
            out double abserr, 
            double[] w, 
            out int subintvls, 
            out int ifail)
        {
            // Set before anything can throw, so the definite-assignment rule for out parameters
            // holds on the exception paths too.
            result = 0.0;
            abserr = 0.0;
            subintvls = 0;
            ifail = 0;
            try
            {
                //  Local Arrays 
                byte[] errbuf = new byte[200];
                int errbuf_len = 200;
                // lw is the full length of w, not a reduced count; the native side sees w exactly
                // as the caller allocated it.
                int lw = w.GetLength(0);
                if (w.GetLength(0) / 4 < 0) 
                {
                    throw new ZentaraException("The expression w.GetLength(0) / 4 evaluates to a negative value",-8000); 
                }
                // Integer division: w of length 800 gives iw 200 entries, length 10 gives 2, and
                // length 3 gives an empty iw.
                int[] iw = new int[w.GetLength(0)/4];
                int liw = iw.Length;
                int[] iuser = new Int32[1];
                double[] ruser = new Double[1];
                //.. Delegated Methods .. 
                //  Delegated Fortran functions 
                D01AJ_FH fh = new D01AJ_FH(fh_d01aj_helper_delegate_method);
                ifail = 1;
                // w is the caller's own array, so whatever the native side writes there is visible
                // after return. iw is local, and only its first element is kept.
                D01AJFT(f, fh, ref a, ref b, ref epsabs, 
                        ref epsrel, out result, out abserr, w, ref lw, iw, ref liw, iuser, ruser, errbuf, errbuf_len, ref ifail);
                // A nonzero status is parsed the same way as in d01ah; only the table of codes
                // below is specific to this routine.
                if (ifail != 0)
                {
                    string errString = "";
                    string methodString = "d01aj";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    String str = encoding.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection mc = Regex.Matches(str, "[a-zA-Z0-9---.\\+]+");
                    int n = mc.Count;
                    if (ifail == -399)
                    {
                        errString = String.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under ZENTARA|TalteRia for .NET in the program files menu.
 The TalteRia for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence key.
");
                    }
                    else if (n > 2)
                    {
                        // mc[1] is the code. Each branch checks it together with the token count
                        // and ifail, and two codes can share one ifail, as 99998 and 99999 do with
                        // ifail 6 below.
                        String nagerr = mc[1].Value;
                        // ReSharper disable once UnusedVariable
                        var erro = Int32.Parse(nagerr);
                        // No values follow, so n is 3. The text is fixed.
                        if (nagerr == "99994" && n == 3 && 
                            ifail == 4)
                        {
                            errString = String.Format(@"Round-off error is detected in the extrapolation table.");
                        }
                        else if (nagerr == "99995" && n == 5 && 
                            ifail == 3)
                        {
                            // Two values, mc[3] and mc[4], fill the two ends of the reported
                            // sub-interval in that order.
                            errString = String.Format(@"Extremely bad integrand behaviour occurs around the sub-interval
({0}, {1}).",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99996" && n == 5 && 
                            ifail == 2)
                        {
                            // The two tolerances, as echoed back in the buffer, fill {0} and {1}.
                            // The caller's own epsabs and epsrel are not used here.
                            errString = String.Format(@"Round-off error prevents the requested tolerance from being achieved:
 epsabs = {0} and epsrel = {1}.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99997" && n == 6 && 
                            ifail == 1)
                        {
                            // Three values, so n is 6. mc[3] through mc[5] give LIMIT, lw and the
                            // iw dimension, in the order the format lists them.
                            errString = String.Format(@"The maximum number of subdivisions (LIMIT) has been reached:
LIMIT = {0}, lw = {1} and
 dimension of array iw = {2}.",mc[3].Value,mc[4].Value,mc[5].Value);
                        }
                        else if (nagerr == "99998" && n == 4 && 
                            ifail == 6)
                        {
                            // 99998 and 99999 both come with ifail 6; only the code tells whether
                            // the iw or the lw constraint failed.
                            errString = String.Format(@"On entry, dimension of array iw = {0}.
 Constraint: dimension of array iw >= 1.",mc[3].Value);
                        }
                        else if (nagerr == "99999" && n == 4 && 
                            ifail == 6)
                        {
                            errString = String.Format(@"On entry, lw = {0}.
 Constraint: lw >= 4.",mc[3].Value);
                        }
                        else if (nagerr == "99993" && n == 3 && 
                            ifail == 5)
                        {
                            // Divergence message: code 99993 with ifail 5 and no values.
                            errString = String.Format(@"The integral is probably divergent or slowly convergent.");
                        }
                    }
                    // The warning is issued even when errString is empty, so an unrecognised
                    // buffer still leaves a trace with the numeric status.
                    PrintManager.MessageLogger WarningL = PrintManager.Warning;
                    WarningL("\n  Message \n" + errString + "\n    Call to    " + methodString + " returned with ifail = " + ifail + "\n");
                }
                // Read whether or not the call reported an error. If w had fewer than 4 elements,
                // iw is empty, this index throws, and the general catch sets ifail to -9000 in
                // place of the native status.
                subintvls = iw[0];
            }
            catch (ZentaraException ex_ZentaraEx)
            {
                ifail = ex_ZentaraEx.ErrorNumber;
                String methodString = "d01aj";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex_ZentaraEx.Message + "\n   Call to   " + methodString + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception ex)
            {
                ifail = -9000;
                String methodString = "d01aj";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex.Message + "\n    Call to   " + methodString + " returned with ifail -9000, execution failed. ");
            }
        }
        /// <summary>
        /// Forwarding helper for d01aj, behaving like the d01ah one: a single evaluation of f at
        /// the dereferenced x.
        /// </summary>
        private static double fh_d01aj_helper_delegate_method(
            D01.D01AJ_F f, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr)
        {
            int[] iuser = new int[1];
            double fhresult = f(x);
            return fhresult;
        }
        /// <summary>
        /// Same workspace scheme as d01aj: iw is a quarter of w, lw is w's full length, and
        /// subintvls comes from iw[0]. Only the extern and the code table differ.
        /// </summary>
        public static void d01ak(
            D01.D01AK_F f, 
            double a, 
            double b, 
            double epsabs, 
            double epsrel, 
            out double result, 
            out double abserr, 
            double[] w, 
            out int subintvls, 
            out int ifail)
        {
            // Defaults come first, so an early exception still leaves every out value assigned.
            result = 0.0;
            abserr = 0.0;
            subintvls = 0;
            ifail = 0;
            try
            {
                //  Local Arrays 
                byte[] errbuf = new byte[200];
                // The buffer length passed must match the allocation above; changing one without
                // the other would let the native side write past the array.
                int errbuf_len = 200;
                if (w.GetLength(0) / 4 < 0) 
                {
                    throw new ZentaraException("The expression w.GetLength(0) / 4 evaluates to a negative value",-8000); 
                }
                // A w of 1000 doubles gives iw 250 integers; the remainder of any division by 4 is
                // dropped.
                int[] iw = new int[w.GetLength(0) / 4];
                int liw = iw.Length;
                int[] iuser = new int[1];
                double[] ruser = new double[1];
                // Taken after iw is built. The order does not matter, because both values read
                // only w's length.
                int lw = w.GetLength(0);
                //.. Delegated Methods .. 
                //  Delegated Fortran functions 
                D01AK_FH fh = new D01AK_FH(fh_d01ak_helper_delegate_method);
                // Input status of 1, as in the other wrappers; the value left after the call
                // decides whether the message path runs.
                ifail = 1;
                // The same argument layout as d01aj. w and iw both cross the boundary, and the
                // caller's w can change.
                D01AKFT(f, fh, ref a, ref b, ref epsabs, 
                        ref epsrel, out result, out abserr, w, ref lw, iw, ref liw, iuser, ruser, errbuf, errbuf_len, ref ifail);
                if (ifail != 0)
                {
                    string errString = "";
                    string methodString = "d01ak";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    String str = encoding.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection mc = Regex.Matches(str, "[a-zA-Z0-9---.\\+]+");
                    int n = mc.Count;
                    if (ifail == -399)
                    {
                        errString = String.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under ZENTARA|TalteRia for .NET in the program files menu.
 The TalteRia for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence key.
");
                    }
                    else if (n > 2)
                    {
                        // Here 99998 and 99999 share ifail 4 instead of 6; the code alone
                        // separates the iw-size and w-size messages.
                        String nagerr = mc[1].Value;
                        // ReSharper disable once UnusedVariable
                        var erro = Int32.Parse(nagerr);
                        if (nagerr == "99995" && n == 5 && 
                            ifail == 3)
                        {
                            // mc[3] and mc[4] are the interval ends as reported; n == 5 guarantees
                            // both tokens exist.
                            errString = String.Format(@"Extremely bad integrand behaviour occurs around the sub-interval
({0}, {1}).",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99996" && n == 5 && 
                            ifail == 2)
                        {
                            errString = String.Format(@"Round-off error prevents the requested tolerance from being achieved:
 epsabs = {0} and epsrel = {1}.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99997" && n == 6 && 
                            ifail == 1)
                        {
                            // Six tokens: LIMIT, the length of w and the length of iw, as
                            // reported.
                            errString = String.Format(@"The maximum number of subdivisions (LIMIT) has been reached:
LIMIT = {0}, dimension of array w = {1} and
 dimension of array iw = {2}.",mc[3].Value,mc[4].Value,mc[5].Value);
                        }
                        else if (nagerr == "99998" && n == 4 && 
                            ifail == 4)
                        {
                            errString = String.Format(@"On entry, dimension of array iw = {0}.
 Constraint: dimension of array iw >= 1.",mc[3].Value);
                        }
                        else if (nagerr == "99999" && n == 4 && 
                            ifail == 4)
                        {
                            // One value, the rejected length of w. The limit of 4 in the text
                            // matches the quarter rule that gives iw at least one entry.
                            errString = String.Format(@"On entry, dimension of array w = {0}.
 Constraint: dimension of array w >= 4.",mc[3].Value);
                        }
                    }
                    // Logged for every nonzero status, matched or not.
                    PrintManager.MessageLogger WarningL = PrintManager.Warning;
                    WarningL("\n  Message \n" + errString + "\n    Call to    " + methodString + " returned with ifail = " + ifail + "\n");
                }
                // Same rule as in d01aj: fewer than 4 elements in w leaves iw empty, and this read
                // ends in the -9000 path.
                subintvls = iw[0];
            }
            catch (ZentaraException ex_ZentaraEx)
            {
                ifail = ex_ZentaraEx.ErrorNumber;
                String methodString = "d01ak";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex_ZentaraEx.Message + "\n   Call to   " + methodString + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception ex)
            {
                ifail = -9000;
                String methodString = "d01ak";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex.Message + "\n    Call to   " + methodString + " returned with ifail -9000, execution failed. ");
            }
        }
        /// <summary>
        /// Forwarding helper for d01ak: evaluates f once at x and returns it without change.
        /// </summary>
        private static double fh_d01ak_helper_delegate_method(
            D01.D01AK_F f, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr)
        {
            int[] iuser = new int[1];
            double fhresult = f(x);
            return fhresult;
        }
        /// <summary>
        /// Break-point variant: npts and points go to the native side unchanged, and points is only
        /// sent in. iw here is half of w, not a quarter.
        /// </summary>
        public static void d01al(
            D01.D01AL_F f, 
            double a, 
            double b, 
            int npts, 
            double[] points, 
            double epsabs, 
            double epsrel, 
            out double result, 
            out double abserr, 
            double[] w, 
            out int subintvls, 
            out int ifail)
        {
            result = 0.0;
            abserr = 0.0;
            subintvls = 0;
            ifail = 0;
            try
            {
                //  Local Arrays 
                byte[] errbuf = new byte[200];
                // Same 200-byte contract as the other wrappers: the native side is told the buffer
                // length it may fill.
                int errbuf_len = 200;
                if (w.GetLength(0) / 2 < 0) 
                {
                    throw new ZentaraException("The expression w.GetLength(0) / 2 evaluates to a negative value",-8000); 
                }
                // Half of w by integer division: w of 800 gives iw 400, and w of 1 gives an empty
                // iw.
                int[] iw = new int[w.GetLength(0) / 2];
                int liw = iw.Length;
                int[] iuser = new int[1];
                double[] ruser = new double[1];
                // The full length of w is reported as lw, regardless of how iw was derived from
                // it.
                int lw = w.GetLength(0);
                //.. Delegated Methods .. 
                //  Delegated Fortran functions 
                D01AL_FH fh = new D01AL_FH(fh_d01al_helper_delegate_method);
                ifail = 1;
                // npts is the method's copy of the caller's value. Passing it by reference lets
                // the native side read it, but any change stays inside this call.
                D01ALFT(f, fh, ref a, ref b, 
                        ref npts, points, ref epsabs, ref epsrel, out result, out abserr, w, ref lw, iw, ref liw, iuser, ruser, errbuf, errbuf_len, ref ifail);
                if (ifail != 0)
                {
                    string errString = "";
                    string methodString = "d01al";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    String str = encoding.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection mc = Regex.Matches(str, "[a-zA-Z0-9---.\\+]+");
                    int n = mc.Count;
                    if (ifail == -399)
                    {
                        errString = String.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under ZENTARA|TalteRia for .NET in the program files menu.
 The TalteRia for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence key.
");
                    }
                    else if (n > 2)
                    {
                        // The code token. Codes here run from 99990 to 99999, each tied to one
                        // ifail value and one token count.
                        String nagerr = mc[1].Value;
                        // ReSharper disable once UnusedVariable
                        var erro = Int32.Parse(nagerr);
                        // 99990 and 99991 both use ifail 6 with two values; the code chooses
                        // between the LIMIT-versus-npts message and the out-of-range break-point
                        // message.
                        if (nagerr == "99990" && n == 5 && 
                            ifail == 6)
                        {
                            errString = String.Format(@"On entry, LIMIT = {0} and npts = {1}.
 Constraint: LIMIT > npts.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99991" && n == 5 && 
                            ifail == 6)
                        {
                            // mc[3] and mc[4] fill a and b as echoed back, so the log shows the
                            // limits the native side actually checked.
                            errString = String.Format(@"On entry, break-points are specified outside ( a, b):
 a = {0} and b = {1}.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99992" && n == 3 && 
                            ifail == 5)
                        {
                            // No-value divergence message; in this routine it carries code 99992
                            // and ifail 5.
                            errString = String.Format(@"The integral is probably divergent or slowly convergent.");
                        }
                        else if (nagerr == "99993" && n == 3 && 
                            ifail == 4)
                        {
                            errString = String.Format(@"Round-off error is detected in the extrapolation table.");
                        }
                        else if (nagerr == "99994" && n == 5 && 
                            ifail == 3)
                        {
                            errString = String.Format(@"Extremely bad integrand behaviour occurs around the sub-interval
({0}, {1}).",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99995" && n == 5 && 
                            ifail == 2)
                        {
                            errString = String.Format(@"Round-off error prevents the requested tolerance from being achieved:
 epsabs = {0} and epsrel = {1}.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99996" && n == 7 && 
                            ifail == 1)
                        {
                            // Seven tokens: four values, namely LIMIT, the w and iw dimensions and
                            // npts, in that order.
                            errString = String.Format(@"The maximum number of subdivisions (LIMIT) has been reached:
LIMIT = {0} dimension of array w = {1}
 dimension of array iw = {2} npts = {3}.",mc[3].Value,mc[4].Value,mc[5].Value,mc[6].Value);
                        }
                        else if (nagerr == "99997" && n == 5 && 
                            ifail == 7)
                        {
                            // Two values, the supplied dimension and the minimum, with ifail 7;
                            // 99997 is the iw case and 99998 the w case.
                            errString = String.Format(@"On entry, dimension of array iw is too small.
 dimension of array iw = {0}.
Minimum possible dimension: {1}.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99998" && n == 5 && 
                            ifail == 7)
                        {
                            errString = String.Format(@"On entry, dimension of array w is too small.
 dimension of array w = {0}.
Minimum possible dimension: {1}.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99999" && n == 4 && 
                            ifail == 6)
                        {
                            // One value: the npts that failed its non-negative check.
                            errString = String.Format(@"On entry, npts = {0}.
 Constraint: npts >= 0.",mc[3].Value);
                        }
                    }
                    PrintManager.MessageLogger WarningL = PrintManager.Warning;
                    WarningL("\n  Message \n" + errString + "\n    Call to    " + methodString + " returned with ifail = " + ifail + "\n");
                }
                // Taken from iw[0] as in the other adaptive wrappers. With w shorter than 2
                // elements, iw is empty and this read routes to the -9000 catch.
                subintvls = iw[0];
            }
            catch (ZentaraException ex_ZentaraEx)
            {
                ifail = ex_ZentaraEx.ErrorNumber;
                String methodString = "d01al";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex_ZentaraEx.Message + "\n   Call to   " + methodString + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception ex)
            {
                ifail = -9000;
                String methodString = "d01al";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex.Message + "\n    Call to   " + methodString + " returned with ifail -9000, execution failed. ");
            }
        }
        /// <summary>
        /// Forwarding helper for d01al, one evaluation per native request.
        /// </summary>
        private static double fh_d01al_helper_delegate_method(
            D01.D01AL_F f, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr)
        {
            int[] iuser = new int[1];
            double fhresult = f(x);
            return fhresult;
        }
        /// <summary>
        /// Integrates over a range given by bound and inf instead of two limits. Workspace handling
        /// matches d01aj, with iw a quarter of w.
        /// </summary>
        public static void d01am(
            D01.D01AM_F f, 
            double bound, 
            int inf, 
            double epsabs, 
            double epsrel, 
            out double result, 
            out double abserr, 
            double[] w, 
            out int subintvls, 
            out int ifail)
        {
            // Zero defaults, kept if an exception fires before the native call assigns the values.
            result = 0.0;
            abserr = 0.0;
            subintvls = 0;
            ifail = 0;
            try
            {
                //  Local Arrays 
                byte[] errbuf = new byte[200];
                int errbuf_len = 200;
                if (w.GetLength(0) / 4 < 0) 
                {
                    throw new ZentaraException("The expression w.GetLength(0) / 4 evaluates to a negative value",-8000); 
                }
                // w of 400 gives iw 100; w of 4 gives iw 1, the minimum the messages below accept.
                int[] iw = new int[w.GetLength(0) / 4];
                int liw = iw.Length;
                int[] iuser = new int[1];
                double[] ruser = new double[1];
                int lw = w.GetLength(0);
                //.. Delegated Methods .. 
                //  Delegated Fortran functions 
                D01AM_FH fh = new D01AM_FH(fh_d01am_helper_delegate_method);
                ifail = 1;
                // bound and inf are the method's own copies, so the by-reference passing never
                // changes the caller's variables.
                D01AMFT(f, fh, ref bound, ref inf, 
                        ref epsabs, ref epsrel, out result, out abserr, w, ref lw, iw, ref liw, iuser, ruser, errbuf, errbuf_len, ref ifail);
                if (ifail != 0)
                {
                    string errString = "";
                    string methodString = "d01am";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    String str = encoding.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection mc = Regex.Matches(str, "[a-zA-Z0-9---.\\+]+");
                    int n = mc.Count;
                    if (ifail == -399)
                    {
                        errString = String.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under ZENTARA|TalteRia for .NET in the program files menu.
 The TalteRia for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence key.
");
                    }
                    else if (n > 2)
                    {
                        // Message code; this routine's codes run from 99991 to 99999.
                        String nagerr = mc[1].Value;
                        // ReSharper disable once UnusedVariable
                        var erro = Int32.Parse(nagerr);
                        // Divergence, code 99991 with ifail 5, no values.
                        if (nagerr == "99991" && n == 3 && 
                            ifail == 5)
                        {
                            errString = String.Format(@"The integral is probably divergent or slowly convergent.");
                        }
                        else if (nagerr == "99992" && n == 3 && 
                            ifail == 4)
                        {
                            errString = String.Format(@"Round-off error is detected in the extrapolation table.");
                        }
                        else if (nagerr == "99993" && n == 7 && 
                            ifail == 3)
                        {
                            // Seven tokens carry two sub-intervals, mc[3] to mc[6]. The five-token
                            // form below names a single sub-interval; both use ifail 3, so the
                            // token count selects the format.
                            errString = String.Format(@"Extremely bad integrand behaviour occurs around one of the sub-intervals
({0},{1}) or
({2},{3}).",mc[3].Value,mc[4].Value,mc[5].Value,mc[6].Value);
                        }
                        else if (nagerr == "99994" && n == 5 && 
                            ifail == 3)
                        {
                            errString = String.Format(@"Extremely bad integrand behaviour occurs around the sub-interval
({0}, {1}).",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99995" && n == 5 && 
                            ifail == 2)
                        {
                            errString = String.Format(@"Round-off error prevents the requested tolerance from being achieved:
 epsabs = {0} and epsrel = {1}.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99996" && n == 6 && 
                            ifail == 1)
                        {
                            errString = String.Format(@"The maximum number of subdivisions (LIMIT) has been reached:
LIMIT = {0}, dimension of array w = {1} and
 dimension of array iw = {2}.",mc[3].Value,mc[4].Value,mc[5].Value);
                        }
                        else if (nagerr == "99997" && n == 4 && 
                            ifail == 6)
                        {
                            // One value: the inf that was rejected. The text lists -1, 1 and 2 as
                            // the accepted choices.
                            errString = String.Format(@"On entry, inf = {0}.
 Constraint: inf = ( - 1) , 1 , 2.",mc[3].Value);
                        }
                        else if (nagerr == "99998" && n == 4 && 
                            ifail == 6)
                        {
                            // 99997, 99998 and 99999 all use ifail 6; the code picks between the
                            // inf, iw and w messages.
                            errString = String.Format(@"On entry, dimension of array iw = {0}.
 Constraint: dimension of array iw >= 1.",mc[3].Value);
                        }
                        else if (nagerr == "99999" && n == 4 && 
                            ifail == 6)
                        {
                            errString = String.Format(@"On entry, dimension of array w = {0}.
 Constraint: dimension of array w >= 4.",mc[3].Value);
                        }
                    }
                    PrintManager.MessageLogger WarningL = PrintManager.Warning;
                    WarningL("\n  Message \n" + errString + "\n    Call to    " + methodString + " returned with ifail = " + ifail + "\n");
                }
                // Read after the message path. As in d01aj, a w with fewer than 4 elements makes
                // this the point that throws.
                subintvls = iw[0];
            }
            catch (ZentaraException ex_ZentaraEx)
            {
                ifail = ex_ZentaraEx.ErrorNumber;
                String methodString = "d01am";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex_ZentaraEx.Message + "\n   Call to   " + methodString + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception ex)
            {
                ifail = -9000;
                String methodString = "d01am";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex.Message + "\n    Call to   " + methodString + " returned with ifail -9000, execution failed. ");
            }
        }
        /// <summary>
        /// Forwarding helper for d01am: evaluates f at x once per call.
        /// </summary>
        private static double fh_d01am_helper_delegate_method(
            D01.D01AM_F f, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr)
        {
            int[] iuser = new int[1];
            double fhresult = f(x);
            return fhresult;
        }
        /// <summary>
        /// Adds omega and key to the limit pair. iw is half of w, and subintvls again comes from
        /// iw[0].
        /// </summary>
        public static void d01an(
            D01.D01AN_G g, 
            double a, 
            double b, 
            double omega, 
            int key, 
            double epsabs, 
            double epsrel, 
            out double result, 
            out double abserr, 
            double[] w, 
            out int subintvls, 
            out int ifail)
        {
            result = 0.0;
            abserr = 0.0;
            subintvls = 0;
            ifail = 0;
            try
            {
                //  Local Arrays 
                byte[] errbuf = new byte[200];
                // Buffer length for the native message, matching the allocation.
                int errbuf_len = 200;
                if (w.GetLength(0) / 2 < 0) 
                {
                    throw new ZentaraException("The expression w.GetLength(0) / 2 evaluates to a negative value",-8000); 
                }
                // w of 400 gives iw 200; w of 3 gives iw 1.
                int[] iw = new int[w.GetLength(0) / 2];
                int liw = iw.Length;
                int[] iuser = new int[1];
                double[] ruser = new double[1];
                int lw = w.GetLength(0);
                //.. Delegated Methods .. 
                //  Delegated Fortran functions 
                D01AN_GH gh = new D01AN_GH(gh_d01an_helper_delegate_method);
                ifail = 1;
                // omega and key are passed by reference from the method's copies; the caller's
                // values stay unchanged.
                D01ANFT(g, gh, ref a, ref b, ref omega, 
                        ref key, ref epsabs, ref epsrel, out result, out abserr, w, ref lw, iw, ref liw, iuser, ruser, errbuf, errbuf_len, ref ifail);
                if (ifail != 0)
                {
                    string errString = "";
                    string methodString = "d01an";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    String str = encoding.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection mc = Regex.Matches(str, "[a-zA-Z0-9---.\\+]+");
                    int n = mc.Count;
                    if (ifail == -399)
                    {
                        errString = String.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under ZENTARA|TalteRia for .NET in the program files menu.
 The TalteRia for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence key.
");
                    }
                    else if (n > 2)
                    {
                        // The second token, matched as text with the count and ifail below.
                        String nagerr = mc[1].Value;
                        // ReSharper disable once UnusedVariable
                        var erro = Int32.Parse(nagerr);
                        // key's range check reports ifail 6 with one value, the rejected key.
                        if (nagerr == "99992" && n == 4 && 
                            ifail == 6)
                        {
                            errString = String.Format(@"On entry, key = {0}.
 Constraint: key >= 1 and key <= 2.",mc[3].Value);
                        }
                        else if (nagerr == "99993" && n == 3 && 
                            ifail == 5)
                        {
                            errString = String.Format(@"The integral is probably divergent or slowly convergent.");
                        }
                        else if (nagerr == "99994" && n == 3 && 
                            ifail == 4)
                        {
                            errString = String.Format(@"Round-off error is detected in the extrapolation table.");
                        }
                        else if (nagerr == "99995" && n == 5 && 
                            ifail == 3)
                        {
                            // Two interval ends, n == 5, code 99995 with ifail 3.
                            errString = String.Format(@"Extremely bad integrand behaviour occurs around the sub-interval
({0}, {1}).",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99996" && n == 5 && 
                            ifail == 2)
                        {
                            errString = String.Format(@"Round-off error prevents the requested tolerance from being achieved:
 epsabs = {0} and epsrel = {1}.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99997" && n == 6 && 
                            ifail == 1)
                        {
                            errString = String.Format(@"The maximum number of subdivisions (LIMIT) has been reached:
LIMIT = {0}, dimension of array w = {1} and
 dimension of array iw = {2}.",mc[3].Value,mc[4].Value,mc[5].Value);
                        }
                        else if (nagerr == "99998" && n == 4 && 
                            ifail == 7)
                        {
                            // The iw and w size checks here report ifail 7 and, per the text,
                            // require at least 2 and 4 elements respectively.
                            errString = String.Format(@"On entry, dimension of array iw = {0}.
 Constraint: dimension of array iw >= 2.",mc[3].Value);
                        }
                        else if (nagerr == "99999" && n == 4 && 
                            ifail == 7)
                        {
                            errString = String.Format(@"On entry, dimension of array w = {0}.
 Constraint: dimension of array w >= 4.",mc[3].Value);
                        }
                    }
                    // Empty errString is logged as well, with the method name and ifail still
                    // present.
                    PrintManager.MessageLogger WarningL = PrintManager.Warning;
                    WarningL("\n  Message \n" + errString + "\n    Call to    " + methodString + " returned with ifail = " + ifail + "\n");
                }
                // With the half rule, iw is empty only when w has fewer than 2 elements; then this
                // index throws and ifail becomes -9000.
                subintvls = iw[0];
            }
            catch (ZentaraException ex_ZentaraEx)
            {
                ifail = ex_ZentaraEx.ErrorNumber;
                String methodString = "d01an";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex_ZentaraEx.Message + "\n   Call to   " + methodString + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception ex)
            {
                ifail = -9000;
                String methodString = "d01an";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex.Message + "\n    Call to   " + methodString + " returned with ifail -9000, execution failed. ");
            }
        }
        /// <summary>
        /// Forwarding helper for d01an: one call to g at the dereferenced x.
        /// </summary>
        private static double gh_d01an_helper_delegate_method(
            D01.D01AN_G g, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr)
        {
            int[] iuser = new int[1];
            double fhresult = g(x);
            return fhresult;
        }
        /// <summary>
        /// Takes extra parameters alfa, beta and key. Workspace follows the quarter rule: iw has
        /// w's length divided by 4.
        /// </summary>
        public static void d01ap(
            D01.D01AP_G g, 
            double a, 
            double b, 
            double alfa, 
            double beta, 
            int key, 
            double epsabs, 
            double epsrel, 
            out double result, 
            out double abserr, 
            double[] w, 
            out int subintvls, 
            out int ifail)
        {
            // Defaults first, so outputs are defined on every return.
            result = 0.0;
            abserr = 0.0;
            subintvls = 0;
            ifail = 0;
            try
            {
                //  Local Arrays 
                byte[] errbuf = new byte[200];
                int errbuf_len = 200;
                if (w.GetLength(0) / 4 < 0) 
                {
                    throw new ZentaraException("The expression w.GetLength(0) / 4 evaluates to a negative value",-8000); 
                }
                // w of 8 gives iw 2, the smallest sizes the messages below accept.
                int[] iw = new int[w.GetLength(0) / 4];
                int liw = iw.Length;
                int[] iuser = new int[1];
                double[] ruser = new double[1];
                int lw = w.GetLength(0);
                //.. Delegated Methods .. 
                //  Delegated Fortran functions 
                D01AP_GH gh = new D01AP_GH(gh_d01ap_helper_delegate_method);
                ifail = 1;
                // The three extra scalars go by reference after a and b, taken from the method's
                // own copies.
                D01APFT(g, gh, ref a, ref b, ref alfa, ref beta, 
                        ref key, ref epsabs, ref epsrel, out result, out abserr, w, ref lw, iw, ref liw, iuser, ruser, errbuf, errbuf_len, ref ifail);
                if (ifail != 0)
                {
                    string errString = "";
                    string methodString = "d01ap";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    String str = encoding.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection mc = Regex.Matches(str, "[a-zA-Z0-9---.\\+]+");
                    int n = mc.Count;
                    if (ifail == -399)
                    {
                        errString = String.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under ZENTARA|TalteRia for .NET in the program files menu.
 The TalteRia for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence key.
");
                    }
                    else if (n > 2)
                    {
                        // Code token. In this routine the numbers rise from the numerical failures
                        // at 99990 to the argument checks at 99999, so the same number means
                        // different things in different wrappers.
                        String nagerr = mc[1].Value;
                        // ReSharper disable once UnusedVariable
                        var erro = Int32.Parse(nagerr);
                        // Sub-interval message with two values at mc[3] and mc[4], ifail 3.
                        if (nagerr == "99990" && n == 5 && 
                            ifail == 3)
                        {
                            errString = String.Format(@"Extremely bad integrand behaviour occurs around the sub-interval
({0}, {1}).",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99991" && n == 5 && 
                            ifail == 2)
                        {
                            errString = String.Format(@"Round-off error prevents the requested tolerance from being achieved:
 epsabs = {0} and epsrel = {1}.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99992" && n == 6 && 
                            ifail == 1)
                        {
                            errString = String.Format(@"The maximum number of subdivisions (LIMIT) has been reached:
LIMIT = {0}, dimension of array w = {1} and
 dimension of array iw = {2}.",mc[3].Value,mc[4].Value,mc[5].Value);
                        }
                        else if (nagerr == "99993" && n == 4 && 
                            ifail == 5)
                        {
                            // 99993 and 99994 share ifail 5; the code decides between the iw and w
                            // size texts.
                            errString = String.Format(@"On entry, dimension of array iw = {0}.
 Constraint: dimension of array iw >= 2.",mc[3].Value);
                        }
                        else if (nagerr == "99994" && n == 4 && 
                            ifail == 5)
                        {
                            errString = String.Format(@"On entry, dimension of array w = {0}.
 Constraint: dimension of array w >= 8.",mc[3].Value);
                        }
                        else if (nagerr == "99995" && n == 4 && 
                            ifail == 4)
                        {
                            errString = String.Format(@"On entry, key = {0}.
 Constraint: key <= 4.",mc[3].Value);
                        }
                        else if (nagerr == "99996" && n == 4 && 
                            ifail == 4)
                        {
                            // Two key messages, 99995 for the upper bound and 99996 for the lower,
                            // both with ifail 4 and one value.
                            errString = String.Format(@"On entry, key = {0}.
 Constraint: key >= 1.",mc[3].Value);
                        }
                        else if (nagerr == "99997" && n == 4 && 
                            ifail == 4)
                        {
                            errString = String.Format(@"On entry, beta = {0}.
 Constraint: beta > ( - 1.0).",mc[3].Value);
                        }
                        else if (nagerr == "99998" && n == 4 && 
                            ifail == 4)
                        {
                            // alfa and beta checks are separate codes with ifail 4, one value
                            // each.
                            errString = String.Format(@"On entry, alfa = {0}.
 Constraint: alfa > ( - 1.0).",mc[3].Value);
                        }
                        else if (nagerr == "99999" && n == 5 && 
                            ifail == 4)
                        {
                            // Order matters here: mc[3] fills b and mc[4] fills a, matching the
                            // format text.
                            errString = String.Format(@"On entry, b = {0} and a = {1}.
 Constraint: b > a.",mc[3].Value,mc[4].Value);
                        }
                    }
                    PrintManager.MessageLogger WarningL = PrintManager.Warning;
                    WarningL("\n  Message \n" + errString + "\n    Call to    " + methodString + " returned with ifail = " + ifail + "\n");
                }
                // Same iw[0] read as the other quarter-rule wrappers, including the -9000 route
                // when w is shorter than 4.
                subintvls = iw[0];
            }
            catch (ZentaraException ex_ZentaraEx)
            {
                ifail = ex_ZentaraEx.ErrorNumber;
                String methodString = "d01ap";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex_ZentaraEx.Message + "\n   Call to   " + methodString + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception ex)
            {
                ifail = -9000;
                String methodString = "d01ap";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex.Message + "\n    Call to   " + methodString + " returned with ifail -9000, execution failed. ");
            }
        }
        /// <summary>
        /// Forwarding helper for d01ap: g is called once per native request.
        /// </summary>
        private static double gh_d01ap_helper_delegate_method(
            D01.D01AP_G g, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr)
        {
            int[] iuser = new int[1];
            double fhresult = g(x);
            return fhresult;
        }
        /// <summary>
        /// Adds a single point c, which per the ifail 4 message must differ from both limits. The
        /// quarter rule sizes iw.
        /// </summary>
        public static void d01aq(
            D01.D01AQ_G g, 
            double a, 
            double b, 
            double c, 
            double epsabs, 
            double epsrel, 
            out double result, 
            out double abserr, 
            double[] w, 
            out int subintvls, 
            out int ifail)
        {
            result = 0.0;
            abserr = 0.0;
            subintvls = 0;
            ifail = 0;
            try
            {
                //  Local Arrays 
                byte[] errbuf = new byte[200];
                // The buffer length handed to the native side, fixed at 200.
                int errbuf_len = 200;
                if (w.GetLength(0) / 4 < 0) 
                {
                    throw new ZentaraException("The expression w.GetLength(0) / 4 evaluates to a negative value",-8000); 
                }
                // w of 40 gives iw 10.
                int[] iw = new int[w.GetLength(0) / 4];
                int liw = iw.Length;
                int[] iuser = new int[1];
                double[] ruser = new double[1];
                int lw = w.GetLength(0);
                //.. Delegated Methods .. 
                //  Delegated Fortran functions 
                D01AQ_GH gh = new D01AQ_GH(gh_d01aq_helper_delegate_method);
                ifail = 1;
                // c goes by reference right after b, taken from the method's copy.
                D01AQFT(g, gh, ref a, ref b, ref c, ref epsabs, 
                        ref epsrel, out result, out abserr, w, ref lw, iw, ref liw, iuser, ruser, errbuf, errbuf_len, ref ifail);
                if (ifail != 0)
                {
                    string errString = "";
                    string methodString = "d01aq";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    String str = encoding.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection mc = Regex.Matches(str, "[a-zA-Z0-9---.\\+]+");
                    int n = mc.Count;
                    if (ifail == -399)
                    {
                        errString = String.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under ZENTARA|TalteRia for .NET in the program files menu.
 The TalteRia for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence key.
");
                    }
                    else if (n > 2)
                    {
                        // Code token compared with the count and ifail below.
                        String nagerr = mc[1].Value;
                        // ReSharper disable once UnusedVariable
                        var erro = Int32.Parse(nagerr);
                        // Three values, a, b and c, so n is 6.
                        if (nagerr == "99994" && n == 6 && 
                            ifail == 4)
                        {
                            errString = String.Format(@"On entry, a = {0}, b = {1} and
 c = {2}.
 Constraint: c != a and c != b.",mc[3].Value,mc[4].Value,mc[5].Value);
                        }
                        else if (nagerr == "99995" && n == 5 && 
                            ifail == 3)
                        {
                            // Two interval ends; ifail 3 with code 99995.
                            errString = String.Format(@"Extremely bad integrand behaviour occurs around the sub-interval
({0}, {1}).",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99996" && n == 5 && 
                            ifail == 2)
                        {
                            errString = String.Format(@"Round-off error prevents the requested tolerance from being achieved:
 epsabs = {0} and epsrel = {1}.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99997" && n == 6 && 
                            ifail == 1)
                        {
                            errString = String.Format(@"The maximum number of subdivisions (LIMIT) has been reached:
LIMIT = {0}, dimension of array w = {1} and
 dimension of array iw = {2}.",mc[3].Value,mc[4].Value,mc[5].Value);
                        }
                        else if (nagerr == "99998" && n == 4 && 
                            ifail == 5)
                        {
                            // 99998 and 99999 share ifail 5 and one value each; the code picks iw
                            // or w.
                            errString = String.Format(@"On entry, dimension of array iw = {0}.
 Constraint: dimension of array iw >= 1.",mc[3].Value);
                        }
                        else if (nagerr == "99999" && n == 4 && 
                            ifail == 5)
                        {
                            errString = String.Format(@"On entry, dimension of array w = {0}.
 Constraint: dimension of array w >= 4.",mc[3].Value);
                        }
                    }
                    PrintManager.MessageLogger WarningL = PrintManager.Warning;
                    WarningL("\n  Message \n" + errString + "\n    Call to    " + methodString + " returned with ifail = " + ifail + "\n");
                }
                // Subject to the same empty-iw rule when w has fewer than 4 elements.
                subintvls = iw[0];
            }
            catch (ZentaraException ex_ZentaraEx)
            {
                ifail = ex_ZentaraEx.ErrorNumber;
                String methodString = "d01aq";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex_ZentaraEx.Message + "\n   Call to   " + methodString + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception ex)
            {
                ifail = -9000;
                String methodString = "d01aq";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex.Message + "\n    Call to   " + methodString + " returned with ifail -9000, execution failed. ");
            }
        }
        /// <summary>
        /// Forwarding helper for d01aq.
        /// </summary>
        private static double gh_d01aq_helper_delegate_method(
            D01.D01AQ_G g, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr)
        {
            int[] iuser = new int[1];
            double fhresult = g(x);
            return fhresult;
        }
        /// <summary>
        /// Has no workspace arrays; the native side gets the caller's alpha directly. iparm selects
        /// one of the modes 0, 1 or 2 checked by the messages below. Results come back as acc, ans
        /// and n.
        /// </summary>
        public static void d01ar(
            double a, 
            double b, 
            D01.D01AR_FUN fun, 
            double relacc, 
            double absacc, 
            int maxrul, 
            int iparm, 
            out double acc, 
            out double ans, 
            out int n, 
            double[] alpha, 
            out int ifail)
        {
            // All four outputs are zeroed first, so they are assigned even if the call never runs.
            acc = 0.0;
            ans = 0.0;
            n = 0;
            ifail = 0;
            try
            {
                //  Local Arrays 
                byte[] errbuf = new byte[200];
                // Same 200-byte message buffer as the other wrappers.
                int errbuf_len = 200;
                int[] iuser = new Int32[1];
                double[] ruser = new Double[1];
                //.. Delegated Methods .. 
                //  Delegated Fortran functions 
                D01AR_FUNH funh = new D01AR_FUNH(funh_d01ar_helper_delegate_method);
                ifail = 1;
                // alpha is the caller's array and is marshalled both ways. The iparm = 2 messages
                // below refer to an earlier call made with iparm = 1.
                D01ARFT(ref a, ref b, fun, funh, ref relacc, ref absacc, ref maxrul, ref iparm, out acc, out ans, out n, alpha, iuser, ruser, errbuf, errbuf_len, ref ifail);
                if (ifail != 0)
                {
                    string errString = "";
                    string methodString = "d01ar";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    String str = encoding.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection mc = Regex.Matches(str, "[a-zA-Z0-9---.\\+]+");
                    // The out parameter already uses the name n, so the token count needs another
                    // name.
                    int numnaggs = mc.Count;
                    if (ifail == -399)
                    {
                        errString = String.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under ZENTARA|TalteRia for .NET in the program files menu.
 The TalteRia for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence key.
");
                    }
                    else if (numnaggs > 2)
                    {
                        // Code token; here it ranges from 99995 to 99999.
                        String nagerr = mc[1].Value;
                        // ReSharper disable once UnusedVariable
                        var erro = Int32.Parse(nagerr);
                        // ifail 3 and 4 are the two ordering errors between an iparm = 1 call and
                        // a later iparm = 2 call. Neither carries values.
                        if (nagerr == "99995" && numnaggs == 3 && 
                            ifail == 4)
                        {
                            errString = String.Format(@"The method was called with iparm = 2, but the interval for indefinite
integration is not contained within the interval specified in the
previous call with iparm = 1.");
                        }
                        else if (nagerr == "99996" && numnaggs == 3 && 
                            ifail == 3)
                        {
                            errString = String.Format(@"The method was called with iparm = 2, but a previous call with
 iparm = 1 has been omitted, or made with zero integration interval.");
                        }
                        else if (nagerr == "99997" && numnaggs == 4 && 
                            ifail == 1)
                        {
                            // 99997 and 99998 both carry ifail 1. The code, with a count of 4 or
                            // 3, decides whether maxrul is reported.
                            errString = String.Format(@"All maxrul rules have been used but the integral has not
converged to the accuracy requested.
 maxrul = {0}.",mc[3].Value);
                        }
                        else if (nagerr == "99998" && numnaggs == 3 && 
                            ifail == 1)
                        {
                            errString = String.Format(@"Failure in convergence during the run with iparm = 1
in which the Legendre expansion was created.");
                        }
                        else if (nagerr == "99999" && numnaggs == 4 && 
                            ifail == 2)
                        {
                            // One value, the rejected iparm.
                            errString = String.Format(@"On entry, iparm = {0}.
 Constraint: iparm = 0 , 1 , 2.",mc[3].Value);
                        }
                    }
                    // Logged for every nonzero status, including codes this table does not list.
                    PrintManager.MessageLogger WarningL = PrintManager.Warning;
                    WarningL("\n  Message \n" + errString + "\n    Call to    " + methodString + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException ex_ZentaraEx)
            {
                ifail = ex_ZentaraEx.ErrorNumber;
                String methodString = "d01ar";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex_ZentaraEx.Message + "\n   Call to   " + methodString + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception ex)
            {
                ifail = -9000;
                String methodString = "d01ar";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex.Message + "\n    Call to   " + methodString + " returned with ifail -9000, execution failed. ");
            }
        }
        /// <summary>
        /// Forwarding helper for d01ar: calls fun once with the dereferenced x.
        /// </summary>
        private static double funh_d01ar_helper_delegate_method(
            D01.D01AR_FUN fun, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr)
        {
            int[] iuser = new int[1];
            double fhresult = fun(x);
            return fhresult;
        }
        /// <summary>
        /// Unlike the other adaptive wrappers, the workspace is fixed and internal: w has 800
        /// doubles and iw 400 integers whatever the inputs. erlst, rslst and ierlst belong to the
        /// caller and are filled by the native side.
        /// </summary>
        public static void d01as(
            D01.D01AS_G g, 
            double a, 
            double omega, 
            int key, 
            double epsabs, 
            out double result, 
            out double abserr, 
            int limlst, 
            out int lst, 
            double[] erlst, 
            double[] rslst, 
            int[] ierlst, 
            out int subintvls, 
            out int ifail)
        {
            // lst and subintvls start at 0, along with the two estimates.
            result = 0.0;
            abserr = 0.0;
            lst = 0;
            subintvls = 0;
            ifail = 0;
            try
            {
                //  Local Arrays 
                byte[] errbuf = new byte[200];
                int errbuf_len = 200;
                // 200 * 4 = 800. Callers cannot enlarge this, so a LIMIT failure cannot be
                // answered by passing more space.
                int lw = 200 * 4;
                if (lw / 2 < 0) 
                {
                    throw new ZentaraException("The expression lw / 2 evaluates to a negative value",-8000); 
                }
                // 800 / 2 = 400 entries.
                int[] iw = new int[lw / 2];
                int liw = iw.Length;
                int[] iuser = new int[1];
                double[] ruser = new double[1];
                // w is allocated here, after iw, and lives only for this call.
                double[] w = new double[lw];
                //.. Delegated Methods .. 
                //  Delegated Fortran functions 
                D01AS_GH gh = new D01AS_GH(gh_d01as_helper_delegate_method);
                ifail = 1;
                // limlst goes by reference from the method's copy, and lst comes back as an out
                // value.
                D01ASFT(g, gh, ref a, ref omega, ref key, 
                        ref epsabs, out result, out abserr, ref limlst, out lst, erlst, rslst, ierlst, w, ref lw, iw, ref liw, iuser, ruser, errbuf, errbuf_len, ref ifail);
                if (ifail != 0)
                {
                    string errString = "";
                    string methodString = "d01as";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    String str = encoding.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection mc = Regex.Matches(str, "[a-zA-Z0-9---.\\+]+");
                    int n = mc.Count;
                    if (ifail == -399)
                    {
                        errString = String.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under ZENTARA|TalteRia for .NET in the program files menu.
 The TalteRia for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence key.
");
                    }
                    else if (n > 2)
                    {
                        // Code token; codes 99987 to 99999 are used here.
                        String nagerr = mc[1].Value;
                        // ReSharper disable once UnusedVariable
                        var erro = Int32.Parse(nagerr);
                        // Six tokens: an index, then the two interval ends, in mc[3] to mc[5].
                        if (nagerr == "99990" && n == 6 && 
                            ifail == 7)
                        {
                            errString = String.Format(@"Bad integration behaviour occurs within interval K_vardef:
K_vardef = {0}:
({1},{2}).
Inspect ierlst for more details.",mc[3].Value,mc[4].Value,mc[5].Value);
                        }
                        else if (nagerr == "99991" && n == 3 && 
                            ifail == 5)
                        {
                            // No-value divergence message, code 99991 with ifail 5.
                            errString = String.Format(@"The integral is probably divergent or slowly convergent.");
                        }
                        else if (nagerr == "99992" && n == 3 && 
                            ifail == 4)
                        {
                            errString = String.Format(@"Round-off error is detected in the extrapolation table.");
                        }
                        else if (nagerr == "99993" && n == 4 && 
                            ifail == 2)
                        {
                            // Only epsabs is reported, since this routine takes no relative
                            // tolerance.
                            errString = String.Format(@"Round-off error prevents the requested tolerance from being achieved:
 epsabs = {0}.",mc[3].Value);
                        }
                        else if (nagerr == "99994" && n == 6 && 
                            ifail == 1)
                        {
                            // Three values: LIMIT, lw and the iw dimension, reflecting the fixed
                            // 800 and 400.
                            errString = String.Format(@"The maximum number of subdivisions (LIMIT) has been reached:
LIMIT = {0}, lw = {1} and
 dimension of array iw = {2}.",mc[3].Value,mc[4].Value,mc[5].Value);
                        }
                        else if (nagerr == "99995" && n == 4 && 
                            ifail == 10)
                        {
                            // ifail 10 is shared by the two size checks; the code picks iw or lw.
                            errString = String.Format(@"On entry, dimension of array iw = {0}.
 Constraint: dimension of array iw >= 2.",mc[3].Value);
                        }
                        else if (nagerr == "99996" && n == 4 && 
                            ifail == 10)
                        {
                            errString = String.Format(@"On entry, lw = {0}.
 Constraint: lw >= 4.",mc[3].Value);
                        }
                        else if (nagerr == "99987" && n == 5 && 
                            ifail == 3)
                        {
                            // Codes 99987 to 99990 sit among the others in no numeric order. Each
                            // code appears in only one branch, so the order of the chain does not
                            // change which message is chosen.
                            errString = String.Format(@"Extremely bad integrand behaviour occurs around the sub-interval
({0}, {1}).",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99988" && n == 3 && 
                            ifail == 9)
                        {
                            errString = String.Format(@"Extrapolation does not converge to the requested accuracy.
Inspect ierlst for more details.");
                        }
                        else if (nagerr == "99997" && n == 4 && 
                            ifail == 6)
                        {
                            // The limlst, key-upper and key-lower checks all use ifail 6 with one
                            // value.
                            errString = String.Format(@"On entry, limlst = {0}.
 Constraint: limlst >= 3.",mc[3].Value);
                        }
                        else if (nagerr == "99989" && n == 4 && 
                            ifail == 8)
                        {
                            // One value, the limlst that was reached.
                            errString = String.Format(@"The maximum number of intervals ( limlst) has been reached:
 limlst = {0}.
Inspect ierlst for more details.",mc[3].Value);
                        }
                        else if (nagerr == "99998" && n == 4 && 
                            ifail == 6)
                        {
                            errString = String.Format(@"On entry, key = {0}.
 Constraint: key <= 2.",mc[3].Value);
                        }
                        else if (nagerr == "99999" && n == 4 && 
                            ifail == 6)
                        {
                            errString = String.Format(@"On entry, key = {0}.
 Constraint: key >= 1.",mc[3].Value);
                        }
                    }
                    PrintManager.MessageLogger WarningL = PrintManager.Warning;
                    WarningL("\n  Message \n" + errString + "\n    Call to    " + methodString + " returned with ifail = " + ifail + "\n");
                }
                // Read from the internal iw, which always has 400 entries, so this index stays in
                // bounds.
                subintvls = iw[0];
            }
            catch (ZentaraException ex_ZentaraEx)
            {
                ifail = ex_ZentaraEx.ErrorNumber;
                String methodString = "d01as";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex_ZentaraEx.Message + "\n   Call to   " + methodString + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception ex)
            {
                ifail = -9000;
                String methodString = "d01as";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex.Message + "\n    Call to   " + methodString + " returned with ifail -9000, execution failed. ");
            }
        }
        /// <summary>
        /// Forwarding helper for d01as: one call to g per native request.
        /// </summary>
        private static double gh_d01as_helper_delegate_method(
            D01.D01AS_G g, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr)
        {
            int[] iuser = new int[1];
            double fhresult = g(x);
            return fhresult;
        }
        /// <summary>
        /// Has no callback. The native side fills the caller's weight and abscis from itype, the
        /// four scalars and n; the wrapper neither sizes nor checks those arrays.
        /// </summary>
        public static void d01bc(
            int itype, 
            double a, 
            double b, 
            double c, 
            double d, 
            int n, 
            double[] weight, 
            double[] abscis, 
            out int ifail)
        {
            // Only ifail needs a default here; the outputs are arrays owned by the caller.
            ifail = 0;
            try
            {
                byte[] errbuf = new byte[200];
                int errbuf_len = 200;
                // Input status of 1; the value after the call decides whether the message path
                // runs.
                ifail = 1;
                // weight and abscis are passed as they are, so native results land directly in the
                // caller's arrays.
                D01BCFT(ref itype, ref a, ref b, ref c, 
                        ref d, ref n, weight, abscis, errbuf, errbuf_len, ref ifail);
                if (ifail != 0)
                {
                    string errString = "";
                    string methodString = "d01bc";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    String str = encoding.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection mc = Regex.Matches(str, "[a-zA-Z0-9---.\\+]+");
                    // Token count under a name that does not clash with the parameter n.
                    int numnaggs = mc.Count;
                    if (ifail == -399)
                    {
                        errString = String.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under ZENTARA|TalteRia for .NET in the program files menu.
 The TalteRia for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence key.
");
                    }
                    else if (numnaggs > 2)
                    {
                        // Code token; codes 99993 to 99999 apply.
                        String nagerr = mc[1].Value;
                        // ReSharper disable once UnusedVariable
                        var erro = Int32.Parse(nagerr);
                        // No values, ifail 5.
                        if (nagerr == "99994" && numnaggs == 3 && 
                            ifail == 5)
                        {
                            errString = String.Format(@"One or more of the weights are too small to be distinguished from zero on
this machine.
 The underflowing weights are returned as zero, which may be a usable
approximation.
 Possible solutions are to use a smaller value of n; or,
if using normal weights, to change to adjusted weights.");
                        }
                        else if (nagerr == "99995" && numnaggs == 4 && 
                            ifail == 4)
                        {
                            // One value, the largest representable number the native side
                            // reported, kept as text.
                            errString = String.Format(@"One or more of the weights are larger than rmax, the largest floating
point number on this computer (see the method x02alf):
rmax = {0}.
 Possible solutions are to use a smaller value of n; or,
if using adjusted weights to change to normal weights.",mc[3].Value);
                        }
                        else if (nagerr == "99996" && numnaggs == 3 && 
                            ifail == 1)
                        {
                            // Convergence failure with ifail 1 and no values.
                            errString = String.Format(@"The algorithm for computing eigenvalues of a tridiagonal matrix
has failed to converge.");
                        }
                        else if (nagerr == "99997" && numnaggs == 8 && 
                            ifail == 3)
                        {
                            // Eight tokens: a, b, c, d and itype in mc[3] to mc[7].
                            errString = String.Format(@"On entry, a, b, c, or d is not in the allowed range:
 a = {0}, b = {1}
 c = {2}, d = {3} and
 itype = {4}.",mc[3].Value,mc[4].Value,mc[5].Value,mc[6].Value,mc[7].Value);
                        }
                        else if (nagerr == "99998" && numnaggs == 4 && 
                            ifail == 2)
                        {
                            // 99998 and 99999 share ifail 2 and one value; the code separates the
                            // itype check from the n check.
                            errString = String.Format(@"On entry, itype = {0}.
 Constraint: Math.Abs( itype) < 6.",mc[3].Value);
                        }
                        else if (nagerr == "99999" && numnaggs == 4 && 
                            ifail == 2)
                        {
                            errString = String.Format(@"On entry, n = {0}.
 Constraint: n > 0.",mc[3].Value);
                        }
                        else if (nagerr == "99993" && numnaggs == 3 && 
                            ifail == 6)
                        {
                            // ifail 6 with no values; the text is fixed.
                            errString = String.Format(@"Exponential Gauss or Gauss–Hermite adjusted weights with n odd and
 c != 0.0. Theoretically, in these cases: [*** UNKNOWN ELEMENT *** name is  list, NOT DEFINED] In either case, the contribution of the central abscissa to the summation
is indeterminate.In practice, the central weight may not have overflowed or underflowed,
if there is sufficient rounding error in the value of the central abscissa.The weights and abscissa returned may be usable; you must be particularly
careful not to  the central abscissa to its true value without
simultaneously  the central weight to zero or infinity as
appropriate, or the summation will suffer. It would be preferable to use
normal weights, if possible.Note:" + "\u00A0" + @"remember that, when switching from normal weights to adjusted weights
or vice versa, redefinition of f(x) is involved.");
                        }
                    }
                    PrintManager.MessageLogger WarningL = PrintManager.Warning;
                    WarningL("\n  Message \n" + errString + "\n    Call to    " + methodString + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException ex_ZentaraEx)
            {
                // The exception's own code replaces the native status; outputs keep whatever the
                // arrays held.
                ifail = ex_ZentaraEx.ErrorNumber;
                String methodString = "d01bc";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex_ZentaraEx.Message + "\n   Call to   " + methodString + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception ex)
            {
                ifail = -9000;
                String methodString = "d01bc";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex.Message + "\n    Call to   " + methodString + " returned with ifail -9000, execution failed. ");
            }
        }
        /// <summary>
        /// The simplest wrapper: no error buffer and no native status. ifail stays 0 after a normal
        /// return, and only an exception sets it. result and abserr are whatever the native side
        /// wrote.
        /// </summary>
        public static void d01bd(
            D01.D01BD_F f, 
            double a, 
            double b, 
            double epsabs, 
            double epsrel, 
            out double result, 
            out double abserr, 
            out int ifail)
        {
            result = 0.0;
            abserr = 0.0;
            ifail = 0;
            try
            {
                // One-element user arrays fill the native slots; d01bd's callers cannot supply
                // their own.
                int[] iuser = new Int32[1];
                double[] ruser = new Double[1];
                //.. Delegated Methods .. 
                //  Delegated Fortran functions 
                D01BD_FH fh = new D01BD_FH(fh_d01bd_helper_delegate_method);
                // Nothing in this call signals a native failure, so a zero ifail means only that
                // no managed exception occurred.
                D01BDFT(f, fh, ref a, ref b, ref epsabs, ref epsrel, out result, out abserr, iuser, ruser);
            }
            catch (ZentaraException ex_ZentaraEx)
            {
                ifail = ex_ZentaraEx.ErrorNumber;
                String methodString = "d01bd";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex_ZentaraEx.Message + "\n   Call to   " + methodString + " returned with ifail = " + ifail + "\n");
            }
            catch (System.Exception ex)
            {
                // The logged text leaves out the -9000 value, unlike the other wrappers, though
                // ifail is still set to it.
                ifail = -9000;
                String methodString = "d01bd";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex.Message + "\n    Call to   " + methodString + ", execution failed. ");
            }
        }
        /// <summary>
        /// Forwarding helper for d01bd: evaluates f at x once.
        /// </summary>
        private static double fh_d01bd_helper_delegate_method(
            D01.D01BD_F f, 
            ref double x, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr)
        {
            int[] iuser = new int[1];
            double fhresult = f(x);
            return fhresult;
        }
        /// <summary>
        /// Builds three helpers, one per callback, and passes each directly after its user
        /// delegate. ans and npts come back from the native side, and absacc is the only tolerance.
        /// </summary>
        public static void d01da(
            double ya, 
            double yb, 
            D01.D01DA_PHI1 phi1, 
            D01.D01DA_PHI2 phi2, 
            D01.D01DA_F f, 
            double absacc, 
            out double ans, 
            out int npts, 
            out int ifail)
        {
            // Defaults first, so ans and npts are zero if an exception precedes the call.
            ans = 0.0;
            npts = 0;
            ifail = 0;
            try
            {
                //  Local Arrays 
                byte[] errbuf = new byte[200];
                int errbuf_len = 200;
                int[] iuser = new Int32[1];
                double[] ruser = new Double[1];
                //.. Delegated Methods .. 
                //  Delegated Fortran functions 
                D01DA_PHI1H phi1h = new D01DA_PHI1H(phi1h_d01da_helper_delegate_method);
                // Each helper is held in its own local until the extern returns, keeping all three
                // callbacks valid during the call.
                D01DA_PHI2H phi2h = new D01DA_PHI2H(phi2h_d01da_helper_delegate_method);
                D01DA_FH fh = new D01DA_FH(fh_d01da_helper_delegate_method);
                ifail = 1;
                // ya and yb are the method's copies, passed by reference.
                D01DAFT(ref ya, ref yb, phi1, phi1h, phi2, phi2h, f, fh, 
                        ref absacc, out ans, out npts, iuser, ruser, errbuf, errbuf_len, ref ifail);
                if (ifail != 0)
                {
                    string errString = "";
                    string methodString = "d01da";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    String str = encoding.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection mc = Regex.Matches(str, "[a-zA-Z0-9---.\\+]+");
                    // Token count, named to avoid clashing with nothing else in scope; compared
                    // exactly in each branch below.
                    int numnaggs = mc.Count;
                    if (ifail == -399)
                    {
                        errString = String.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under ZENTARA|TalteRia for .NET in the program files menu.
 The TalteRia for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence key.
");
                    }
                    else if (numnaggs > 2)
                    {
                        // Code token, matched against 99997 to 99999.
                        String nagerr = mc[1].Value;
                        // ReSharper disable once UnusedVariable
                        var erro = Int32.Parse(nagerr);
                        // The two inner-integral messages are chosen by ifail's last digit. With
                        // ifail 21, 21 % 10 is 1 and this message applies; with ifail 20 the
                        // remainder is 0 and the next one does. Both need the matching code and
                        // five tokens, and mc[4] supplies n.
                        if (nagerr == "99997" && numnaggs == 5 && 
                            ifail > 0 && ifail % 10 != 0)
                        {
                            errString = String.Format(@"The outer integral has not converged, and n of the inner integrals
have not converged with 255 points: n = {1}.
 ans may still contain an approximate estimate of the integral,
but its reliability will decrease as n increases.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99998" && numnaggs == 5 && 
                            ifail > 0 && ifail % 10 == 0)
                        {
                            errString = String.Format(@"The outer integral has converged, but n of the inner integrals
have not converged with 255 points: n = {1}.
 ans may still contain an approximate estimate of the integral,
but its reliability will decrease as n increases.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99999" && numnaggs == 3 && 
                            ifail == 1)
                        {
                            // ifail exactly 1 with code 99999 and no values.
                            errString = String.Format(@"The outer integral has not converged with 255 points.
However, all the inner integrals have converged, and ans may still contain
an approximate estimate of the integral.");
                        }
                    }
                    // Logged whether or not a branch matched.
                    PrintManager.MessageLogger WarningL = PrintManager.Warning;
                    WarningL("\n  Message \n" + errString + "\n    Call to    " + methodString + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException ex_ZentaraEx)
            {
                ifail = ex_ZentaraEx.ErrorNumber;
                String methodString = "d01da";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex_ZentaraEx.Message + "\n   Call to   " + methodString + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception ex)
            {
                ifail = -9000;
                String methodString = "d01da";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex.Message + "\n    Call to   " + methodString + " returned with ifail -9000, execution failed. ");
            }
        }
        /// <summary>
        /// Forwarding helper for the first y-only function: phi1 is called once with the
        /// dereferenced y.
        /// </summary>
        private static double phi1h_d01da_helper_delegate_method(
            D01.D01DA_PHI1 phi1, 
            ref double y, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr)
        {
            int[] iuser = new int[1];
            double fhresult = phi1(y);
            return fhresult;
        }
        /// <summary>
        /// Forwarding helper for the second y-only function, in the same way.
        /// </summary>
        private static double phi2h_d01da_helper_delegate_method(
            D01.D01DA_PHI2 phi2, 
            ref double y, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr)
        {
            int[] iuser = new int[1];
            double fhresult = phi2(y);
            return fhresult;
        }
        /// <summary>
        /// Forwarding helper for the integrand: x and y are dereferenced and passed in that order.
        /// </summary>
        private static double fh_d01da_helper_delegate_method(
            D01.D01DA_F f, 
            ref double x, 
            ref double y, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr)
        {
            int[] iuser = new int[1];
            double fhresult = f(x, y);
            return fhresult;
        }
        /// <summary>
        /// Sizes its own workspace from maxpts and the length of a, not from ndim; ndim is passed
        /// through as given. minpts is by reference end to end, so a value the native side stores
        /// there reaches the caller.
        /// </summary>
        public static void d01fc(
            int ndim, 
            double[] a, 
            double[] b, 
            ref int minpts, 
            int maxpts, 
            D01.D01FC_FUNCTN functn, 
            double eps, 
            out double acc, 
            out double finval, 
            out int ifail)
        {
            // acc and finval are zeroed first; minpts, being ref, keeps the caller's value until
            // the native call.
            acc = 0.0;
            finval = 0.0;
            ifail = 0;
            try
            {
                //  Local Arrays 
                byte[] errbuf = new byte[200];
                int errbuf_len = 200;
                int[] iuser = new Int32[1];
                double[] ruser = new Double[1];
                // lenwrk = (n + 2) * (1 + maxpts / divisor), where n is a's length and the divisor
                // is built from ZentaraMaths.Power terms plus 2n + 1. Integer division means a
                // maxpts below the divisor still gives n + 2. If Power(x, y) is x to the y, then n
                // = 3 and maxpts = 1000 give a divisor of 8 + 18 + 6 + 1 = 33, 1000 / 33 = 30, and
                // lenwrk = 5 * 31 = 155.
                int lenwrk = (a.GetLength(0) + 2) * (1 + maxpts / (ZentaraMaths.Power(2, a.GetLength(0)) + 2 * ZentaraMaths.Power(a.GetLength(0), 2) + 2 * a.GetLength(0) + 1));
                // The workspace is local and exactly lenwrk long, matching the length passed by
                // reference.
                double[] wrkstr = new Double[lenwrk];
                //.. Delegated Methods .. 
                //  Delegated Fortran functions 
                D01FC_FNCTNH fnctnh = new D01FC_FNCTNH(fnctnh_d01fc_helper_delegate_method);
                ifail = 1;
                // a and b are sent in only. maxpts and lenwrk go by reference from local copies,
                // so native changes to them never reach the caller.
                D01FCFT(ref ndim, a, b, ref minpts, 
                        ref maxpts, functn, fnctnh, ref eps, out acc, ref lenwrk, wrkstr, out finval, iuser, ruser, errbuf, errbuf_len, ref ifail);
                if (ifail != 0)
                {
                    string errString = "";
                    string methodString = "d01fc";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    String str = encoding.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection mc = Regex.Matches(str, "[a-zA-Z0-9---.\\+]+");
                    int n = mc.Count;
                    if (ifail == -399)
                    {
                        errString = String.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under ZENTARA|TalteRia for .NET in the program files menu.
 The TalteRia for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence key.
");
                    }
                    else if (n > 2)
                    {
                        // Code token. Here it can be "00000", which parses to 0 and is still
                        // compared as text.
                        String nagerr = mc[1].Value;
                        // ReSharper disable once UnusedVariable
                        var erro = Int32.Parse(nagerr);
                        // Code 00000 appears twice with ifail 1. The token count separates the
                        // ndim-range message, with one value, from the maxpts-versus-minpts
                        // message, with two.
                        if (nagerr == "00000" && n == 4 && 
                            ifail == 1)
                        {
                            errString = String.Format(@"On entry, value {0} given to ndim not valid.
Correct range is 2 <= ndim <= 15.",mc[3].Value);
                        }
                        else if (nagerr == "00000" && n == 5 && 
                            ifail == 1)
                        {
                            errString = String.Format(@"On entry, maxpts = {0} while
 minpts = {1}.
These parameter s must satisfy maxpts >= minpts.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99992" && n == 3 && 
                            ifail == 3)
                        {
                            // ifail 3 with no values; the text reports that finval and acc still
                            // hold estimates.
                            errString = String.Format(@"lenwrk was too small to complete computation.
 finval and acc contain estimates of integral and
relative error, but acc is greater than eps.");
                        }
                        else if (nagerr == "99993" && n == 5 && 
                            ifail == 2)
                        {
                            // Two values: maxpts and eps, as echoed back.
                            errString = String.Format(@"maxpts too small to obtain requested accuracy eps:
 maxpts = {0} and eps = {1}.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99994" && n == 5 && 
                            ifail == 1)
                        {
                            // 99994 and 99995 share ifail 1 and two values each, the supplied size
                            // and the minimum.
                            errString = String.Format(@"On entry, maxpts is too small.
 maxpts = {0}.
Minimum possible dimension: {1}.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99995" && n == 5 && 
                            ifail == 1)
                        {
                            errString = String.Format(@"On entry, lenwrk is too small.
 lenwrk = {0}.
Minimum possible dimension: {1}.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99996" && n == 4 && 
                            ifail == 1)
                        {
                            errString = String.Format(@"On entry, eps = {0}.
 Constraint: eps > 0.0.",mc[3].Value);
                        }
                        else if (nagerr == "99997" && n == 5 && 
                            ifail == 1)
                        {
                            errString = String.Format(@"On entry, minpts = {0} and
 maxpts = {1}.
 Constraint: minpts <= maxpts.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99998" && n == 4 && 
                            ifail == 1)
                        {
                            // ndim's upper and lower bounds are separate codes, 99998 and 99999.
                            errString = String.Format(@"On entry, ndim = {0}.
 Constraint: ndim <= 15.",mc[3].Value);
                        }
                        else if (nagerr == "99999" && n == 4 && 
                            ifail == 1)
                        {
                            errString = String.Format(@"On entry, ndim = {0}.
 Constraint: ndim >= 2.",mc[3].Value);
                        }
                    }
                    PrintManager.MessageLogger WarningL = PrintManager.Warning;
                    WarningL("\n  Message \n" + errString + "\n    Call to    " + methodString + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException ex_ZentaraEx)
            {
                ifail = ex_ZentaraEx.ErrorNumber;
                String methodString = "d01fc";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex_ZentaraEx.Message + "\n   Call to   " + methodString + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception ex)
            {
                ifail = -9000;
                String methodString = "d01fc";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex.Message + "\n    Call to   " + methodString + " returned with ifail -9000, execution failed. ");
            }
        }
        /// <summary>
        /// Copies ndim doubles from native memory into a new array on each evaluation, then calls
        /// functn. The copy goes one way only, so the native buffer is never modified here.
        /// </summary>
        private static double fnctnh_d01fc_helper_delegate_method(
            D01.D01FC_FUNCTN functn, 
            ref int ndim, 
            IntPtr z_ptr, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr)
        {
            int[] iuser = new int[1];
            double[] z = new double[ndim];
            // ndim comes from the native side by reference, so it alone decides how many values
            // are read from z_ptr.
            Marshal.Copy(z_ptr, z, 0, ndim);
            double fhresult = functn(ndim, z);
            return fhresult;
        }
        /// <summary>
        /// Passes sorder = 1 along with the two callback pairs. vk is the caller's array and is
        /// sent in and read back. The helpers turn each native point block into an m-by-ndim
        /// managed array before calling vecfun or vecreg.
        /// </summary>
        public static void d01gd(
            int ndim, 
            D01.D01GD_VECFUN vecfun, 
            D01.D01GD_VECREG vecreg, 
            int npts, 
            double[] vk, 
            int nrand, 
            int itrans, 
            out double res, 
            out double err, 
            out int ifail)
        {
            // res and err default to 0.0 for the exception paths.
            res = 0.0;
            err = 0.0;
            ifail = 0;
            try
            {
                //  Local Arrays 
                byte[] errbuf = new byte[200];
                int errbuf_len = 200;
                int[] iuser = new Int32[1];
                double[] ruser = new Double[1];
                //.. Delegated Methods .. 
                //  Delegated Fortran functions 
                int sorder = 1;
                // sorder is fixed at 1 by the line above and passed by reference; callers have no
                // way to change it.
                D01GD_VECFNH vecfnh = new D01GD_VECFNH(vecfnh_d01gd_helper_delegate_method);
                D01GD_VCREGH vcregh = new D01GD_VCREGH(vcregh_d01gd_helper_delegate_method);
                ifail = 1;
                // npts, nrand and itrans are the method's copies; native changes to them stay
                // inside this call.
                D01GDFT(ref sorder, ref ndim, vecfun, vecfnh, vecreg, vcregh, ref npts, vk, ref nrand, ref itrans, out res, out err, iuser, ruser, errbuf, errbuf_len, ref ifail);
                if (ifail != 0)
                {
                    string errString = "";
                    string methodString = "d01gd";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    String str = encoding.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection mc = Regex.Matches(str, "[a-zA-Z0-9---.\\+]+");
                    int numnaggs = mc.Count;
                    if (ifail == -399)
                    {
                        errString = String.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under ZENTARA|TalteRia for .NET in the program files menu.
 The TalteRia for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence key.
");
                    }
                    else if (numnaggs > 2)
                    {
                        // Code token, with codes 99997 to 99999 used here.
                        String nagerr = mc[1].Value;
                        // ReSharper disable once UnusedVariable
                        var erro = Int32.Parse(nagerr);
                        if (nagerr == "99997" && numnaggs == 4 && 
                            ifail == 3)
                        {
                            // One value each for the nrand and npts checks, which use ifail 3 and
                            // 2.
                            errString = String.Format(@"On entry, nrand must be at least 1: nrand = {0}.",mc[3].Value);
                        }
                        else if (nagerr == "99998" && numnaggs == 4 && 
                            ifail == 2)
                        {
                            errString = String.Format(@"On entry, npts must be at least 1: npts = {0}.",mc[3].Value);
                        }
                        else if (nagerr == "99999" && numnaggs == 4 && 
                            ifail == 1)
                        {
                            // One value, an ndim outside the 1 to 20 range stated in the text.
                            errString = String.Format(@"On entry, ndim = {0}.
 Constraint: 1 <= ndim <= 20.",mc[3].Value);
                        }
                        else if (numnaggs == 3 && ifail == -999)
                        {
                            // Memory failure is matched on the count and ifail -999 only.
                            errString = String.Format(@"Dynamic memory allocation failed.");
                        }
                    }
                    PrintManager.MessageLogger WarningL = PrintManager.Warning;
                    WarningL("\n  Message \n" + errString + "\n    Call to    " + methodString + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException ex_ZentaraEx)
            {
                ifail = ex_ZentaraEx.ErrorNumber;
                String methodString = "d01gd";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex_ZentaraEx.Message + "\n   Call to   " + methodString + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception ex)
            {
                ifail = -9000;
                String methodString = "d01gd";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex.Message + "\n    Call to   " + methodString + " returned with ifail -9000, execution failed. ");
            }
        }
        /// <summary>
        /// Native points arrive coordinate by coordinate: entry jj*m + ii of the buffer is
        /// coordinate jj of point ii. With m = 3 and ndim = 2, point 1's second coordinate sits at
        /// 1*3 + 1 = 4, and the loop copies it into x[1, 1].
        /// </summary>
        private static void vecfnh_d01gd_helper_delegate_method(
            D01.D01GD_VECFUN vecfun, 
            ref int ndim, 
            IntPtr x_transpose_ptr, 
            IntPtr fv_ptr, 
            ref int m, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr)
        {
            int[] iuser = new int[1];
            // Rows are points and columns are coordinates, the layout vecfun receives.
            double[,] x = new double[m,ndim];
            double[] fv = new double[m];
            // Flat staging buffer holding the native block before it is rearranged.
            double[] x_transpose = new double[m*ndim];
            Marshal.Copy(x_transpose_ptr, x_transpose, 0, m*ndim);
            for (int ii = 0; ii < m; ii++)
            {
                for (int jj = 0; jj < ndim; jj++)
                {
                    x[ii,jj] = x_transpose[jj*m+ii];
                }
            }
            // fv is filled with the native values first, so a vecfun that writes only some entries
            // leaves the rest as they came in.
            Marshal.Copy(fv_ptr, fv, 0, m);
            vecfun(ndim, x, fv, m);
            // Only fv is copied back. x and the staging buffer are discarded, so the callback
            // leaves the native point set unchanged.
            Marshal.Copy(fv, 0, fv_ptr, m);
        }
        /// <summary>
        /// Same transposition as the vecfun helper, plus j passed through by value and two m-length
        /// arrays c and d, copied in before vecreg runs and out after it returns.
        /// </summary>
        private static void vcregh_d01gd_helper_delegate_method(
            D01.D01GD_VECREG vecreg, 
            ref int ndim, 
            IntPtr x_transpose_ptr, 
            ref int j, 
            IntPtr c_ptr, 
            IntPtr d_ptr, 
            ref int m, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr)
        {
            int[] iuser = new int[1];
            // m rows of ndim coordinates, built from the column-grouped native block.
            double[,] x = new double[m,ndim];
            double[] c = new double[m];
            double[] d = new double[m];
            double[] x_transpose = new double[m*ndim];
            Marshal.Copy(x_transpose_ptr, x_transpose, 0, m*ndim);
            for (int ii = 0; ii < m; ii++)
            {
                for (int jj = 0; jj < ndim; jj++)
                {
                    x[ii,jj] = x_transpose[jj*m+ii];
                }
            }
            // c and d start with the native contents, so vecreg sees the incoming values.
            Marshal.Copy(c_ptr, c, 0, m);
            Marshal.Copy(d_ptr, d, 0, m);
            vecreg(ndim, x, j, c, d, m);
            // Both arrays go back in full, all m entries each, whether or not vecreg changed them.
            Marshal.Copy(c, 0, c_ptr, m);
            Marshal.Copy(d, 0, d_ptr, m);
        }
        /// <summary>
        /// Has no callback: the native side fills the caller's vk from ndim and npts, and the
        /// wrapper neither sizes nor checks vk.
        /// </summary>
        public static void d01gy(
            int ndim, 
            int npts, 
            double[] vk, 
            out int ifail)
        {
            ifail = 0;
            try
            {
                byte[] errbuf = new byte[200];
                int errbuf_len = 200;
                ifail = 1;
                // vk is the caller's array, so results land in it directly.
                D01GYFT(ref ndim, 
                        ref npts, vk, errbuf, errbuf_len, ref ifail);
                if (ifail != 0)
                {
                    string errString = "";
                    string methodString = "d01gy";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    String str = encoding.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection mc = Regex.Matches(str, "[a-zA-Z0-9---.\\+]+");
                    int n = mc.Count;
                    if (ifail == -399)
                    {
                        errString = String.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under ZENTARA|TalteRia for .NET in the program files menu.
 The TalteRia for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence key.
");
                    }
                    else if (n > 2)
                    {
                        // Code token, compared with 99996 to 99999.
                        String nagerr = mc[1].Value;
                        // ReSharper disable once UnusedVariable
                        var erro = Int32.Parse(nagerr);
                        // Codes 99996 down to 99999 map to ifail 4 down to 1, with one value each.
                        if (nagerr == "99996" && n == 4 && 
                            ifail == 4)
                        {
                            errString = String.Format(@"The machine precision value as defined by the routine x02aj is insufficient to perform the computation
exactly. Try reducing npts: npts = {0}.",mc[3].Value);
                        }
                        else if (nagerr == "99997" && n == 4 && 
                            ifail == 3)
                        {
                            errString = String.Format(@"On entry, npts = {0}.
 Constraint: npts must be a prime number.",mc[3].Value);
                        }
                        else if (nagerr == "99998" && n == 4 && 
                            ifail == 2)
                        {
                            // One value, the npts that failed the lower bound of 5.
                            errString = String.Format(@"On entry, npts = {0}.
 Constraint: npts >= 5.",mc[3].Value);
                        }
                        else if (nagerr == "99999" && n == 4 && 
                            ifail == 1)
                        {
                            errString = String.Format(@"On entry, ndim = {0}.
 Constraint: ndim >= 1.",mc[3].Value);
                        }
                    }
                    PrintManager.MessageLogger WarningL = PrintManager.Warning;
                    WarningL("\n  Message \n" + errString + "\n    Call to    " + methodString + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException ex_ZentaraEx)
            {
                ifail = ex_ZentaraEx.ErrorNumber;
                String methodString = "d01gy";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex_ZentaraEx.Message + "\n   Call to   " + methodString + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception ex)
            {
                ifail = -9000;
                String methodString = "d01gy";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex.Message + "\n    Call to   " + methodString + " returned with ifail -9000, execution failed. ");
            }
        }
        /// <summary>
        /// Two-parameter form of d01gy, with np1 and np2 in place of npts; vk is again filled in
        /// place.
        /// </summary>
        public static void d01gz(
            int ndim, 
            int np1, 
            int np2, 
            double[] vk, 
            out int ifail)
        {
            ifail = 0;
            try
            {
                byte[] errbuf = new byte[200];
                int errbuf_len = 200;
                ifail = 1;
                // The three integers are local copies; only vk and ifail carry results out.
                D01GZFT(ref ndim, 
                        ref np1, ref np2, vk, errbuf, errbuf_len, ref ifail);
                if (ifail != 0)
                {
                    string errString = "";
                    string methodString = "d01gz";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    String str = encoding.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection mc = Regex.Matches(str, "[a-zA-Z0-9---.\\+]+");
                    int n = mc.Count;
                    if (ifail == -399)
                    {
                        errString = String.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under ZENTARA|TalteRia for .NET in the program files menu.
 The TalteRia for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence key.
");
                    }
                    else if (n > 2)
                    {
                        String nagerr = mc[1].Value;
                        // ReSharper disable once UnusedVariable
                        var erro = Int32.Parse(nagerr);
                        // Two values, np1 and np2, so n is 5.
                        if (nagerr == "99992" && n == 5 && 
                            ifail == 6)
                        {
                            errString = String.Format(@"The machine precision value as defined by the routine x02aj is insufficient to perform the computation
exactly. Try reducing np1 or np2:
 np1 = {0} and np2 = {1}.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99993" && n == 4 && 
                            ifail == 5)
                        {
                            errString = String.Format(@"On entry, np2 = {0}.
 Constraint: np2 must be a prime number.",mc[3].Value);
                        }
                        else if (nagerr == "99994" && n == 4 && 
                            ifail == 4)
                        {
                            errString = String.Format(@"On entry, np1 = {0}.
 Constraint: np1 must be a prime number.",mc[3].Value);
                        }
                        else if (nagerr == "99995" && n == 5 && 
                            ifail == 3)
                        {
                            // Two values for the product check, ifail 3.
                            errString = String.Format(@"On entry, np1* np2 exceeds largest machine integer.
 np1 = {0} and np2 = {1}.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99996" && n == 5 && 
                            ifail == 2)
                        {
                            // ifail 2 covers three codes: the np1-over-np2 ordering, with two
                            // values, and the separate lower bounds on np2 and np1, with one value
                            // each.
                            errString = String.Format(@"On entry, np1 = {0} and np2 = {1}.
 Constraint: np1 > np2.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99997" && n == 4 && 
                            ifail == 2)
                        {
                            errString = String.Format(@"On entry, np2 = {0}.
 Constraint: np2 >= 2.",mc[3].Value);
                        }
                        else if (nagerr == "99998" && n == 4 && 
                            ifail == 2)
                        {
                            errString = String.Format(@"On entry, np1 = {0}.
 Constraint: np1 >= 5.",mc[3].Value);
                        }
                        else if (nagerr == "99999" && n == 4 && 
                            ifail == 1)
                        {
                            // One value, an ndim below 1.
                            errString = String.Format(@"On entry, ndim = {0}.
 Constraint: ndim >= 1.",mc[3].Value);
                        }
                    }
                    PrintManager.MessageLogger WarningL = PrintManager.Warning;
                    WarningL("\n  Message \n" + errString + "\n    Call to    " + methodString + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException ex_ZentaraEx)
            {
                ifail = ex_ZentaraEx.ErrorNumber;
                String methodString = "d01gz";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex_ZentaraEx.Message + "\n   Call to   " + methodString + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception ex)
            {
                ifail = -9000;
                String methodString = "d01gz";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex.Message + "\n    Call to   " + methodString + " returned with ifail -9000, execution failed. ");
            }
        }
        /// <summary>
        /// Integrates f in ndim dimensions, passing radius, the two tolerances, method and icoord
        /// through. f is reached through fh_d01ja_helper_delegate_method, which copies the
        /// coordinates out of native memory. result, esterr and nevals are the outputs.
        /// </summary>
        public static void d01ja(
            D01.D01JA_F f, 
            int ndim, 
            double radius, 
            double epsa, 
            double epsr, 
            int method, 
            int icoord, 
            out double result, 
            out double esterr, 
            out int nevals, 
            out int ifail)
        {
            // Three outputs zeroed before the try, together with ifail.
            result = 0.0;
            esterr = 0.0;
            nevals = 0;
            ifail = 0;
            try
            {
                //  Local Arrays 
                byte[] errbuf = new byte[200];
                int errbuf_len = 200;
                int[] iuser = new Int32[1];
                double[] ruser = new Double[1];
                //.. Delegated Methods .. 
                //  Delegated Fortran functions 
                D01JA_FH fh = new D01JA_FH(fh_d01ja_helper_delegate_method);
                ifail = 1;
                // All scalar inputs go by reference from the method's copies.
                D01JAFT(f, fh, ref ndim, ref radius, ref epsa, ref epsr, 
                        ref method, ref icoord, out result, out esterr, out nevals, iuser, ruser, errbuf, errbuf_len, ref ifail);
                if (ifail != 0)
                {
                    string errString = "";
                    string methodString = "d01ja";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    String str = encoding.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection mc = Regex.Matches(str, "[a-zA-Z0-9---.\\+]+");
                    int n = mc.Count;
                    if (ifail == -399)
                    {
                        errString = String.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under ZENTARA|TalteRia for .NET in the program files menu.
 The TalteRia for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence key.
");
                    }
                    else if (n > 2)
                    {
                        // Code token, 99988 to 99999 in this routine.
                        String nagerr = mc[1].Value;
                        // ReSharper disable once UnusedVariable
                        var erro = Int32.Parse(nagerr);
                        // The argument checks share ifail 4 with one value each; the code picks
                        // the message.
                        if (nagerr == "99990" && n == 4 && 
                            ifail == 4)
                        {
                            errString = String.Format(@"On entry, radius = {0}.
 Constraint: radius >= 0.0.",mc[3].Value);
                        }
                        else if (nagerr == "99991" && n == 4 && 
                            ifail == 4)
                        {
                            // method and icoord must agree: per the three messages, method 3 or 4
                            // needs icoord 2, and icoord 2 needs method 3 or 4.
                            errString = String.Format(@"On entry, method = 4, but icoord != 2: icoord = {0}.",mc[3].Value);
                        }
                        else if (nagerr == "99992" && n == 4 && 
                            ifail == 4)
                        {
                            errString = String.Format(@"On entry, method = 3, but icoord != 2: icoord = {0}.",mc[3].Value);
                        }
                        else if (nagerr == "99993" && n == 4 && 
                            ifail == 4)
                        {
                            errString = String.Format(@"On entry, method != 3 , 4, but icoord = 2:
 method = {0}.",mc[3].Value);
                        }
                        else if (nagerr == "99988" && n == 3 && 
                            ifail == 1)
                        {
                            // 99988 covers both ifail 1 and ifail 2 with the same text; 99989 with
                            // ifail 3 adds advice about method.
                            errString = String.Format(@"The required accuracy could not be achieved.");
                        }
                        else if (nagerr == "99988" && n == 3 && 
                            ifail == 2)
                        {
                            errString = String.Format(@"The required accuracy could not be achieved.");
                        }
                        else if (nagerr == "99989" && n == 3 && 
                            ifail == 3)
                        {
                            errString = String.Format(@"The required accuracy could not be achieved.
 If method = 0 , 1 , 2, then setting method = 3 , 4 may help.");
                        }
                        else if (nagerr == "99998" && n == 4 && 
                            ifail == 4)
                        {
                            // ndim's lower and upper bounds, 2 and 4, are separate codes.
                            errString = String.Format(@"On entry, ndim = {0}.
 Constraint: ndim >= 2.",mc[3].Value);
                        }
                        else if (nagerr == "99999" && n == 4 && 
                            ifail == 4)
                        {
                            errString = String.Format(@"On entry, ndim = {0}.
 Constraint: ndim <= 4.",mc[3].Value);
                        }
                    }
                    PrintManager.MessageLogger WarningL = PrintManager.Warning;
                    WarningL("\n  Message \n" + errString + "\n    Call to    " + methodString + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException ex_ZentaraEx)
            {
                ifail = ex_ZentaraEx.ErrorNumber;
                String methodString = "d01ja";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex_ZentaraEx.Message + "\n   Call to   " + methodString + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception ex)
            {
                ifail = -9000;
                String methodString = "d01ja";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex.Message + "\n    Call to   " + methodString + " returned with ifail -9000, execution failed. ");
            }
        }
        /// <summary>
        /// Same one-way copy as the d01fc helper: ndim doubles in, f called once, nothing written
        /// back.
        /// </summary>
        private static double fh_d01ja_helper_delegate_method(
            D01.D01JA_F f, 
            ref int ndim, 
            IntPtr x_ptr, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr)
        {
            int[] iuser = new int[1];
            double[] x = new double[ndim];
            Marshal.Copy(x_ptr, x, 0, ndim);
            double fhresult = f(ndim, x);
            return fhresult;
        }
        /// <summary>
        /// Copies vert into a transposed local array, calls the native routine, then copies the
        /// local array back into vert, so native changes to the vertices reach the caller. minord
        /// is by reference end to end, and finvls is the caller's array, sent in and read back.
        /// ndim fixes how many rows of vert are used: ndim + 1.
        /// </summary>
        public static void d01pa(
            int ndim, 
            double[,] vert, 
            D01.D01PA_FUNCTN functn, 
            ref int minord, 
            int maxord, 
            double[] finvls, 
            out double esterr, 
            out int ifail)
        {
            // Only esterr and ifail need defaults; the other results go into caller arrays.
            esterr = 0.0;
            ifail = 0;
            try
            {
                //  Local Arrays 
                byte[] errbuf = new byte[200];
                int errbuf_len = 200;
                int[] iuser = new Int32[1];
                double[] ruser = new Double[1];
                // sdvert is 1 and goes to the extern's first parameter, named sorder there. The
                // local sorder fills its ldvert slot and the local ldvert its sdvert slot, because
                // the call below is positional.
                int sdvert = 1;
                // ldvert takes vert's full column count, so every column is copied, not only those
                // the native side may read.
                int ldvert = vert.GetLength(1);
                // ndim + 1 rows of vert are used: ndim = 2 gives 3.
                int sorder = ndim+1;
                // An empty vert whose second dimension is 1, such as new double[0, 1], skips the
                // dimension checks.
                if (vert.Length == 0 && ldvert == 1)
                {
                }
                else
                {
                    // vert must have at least ndim + 1 rows. With ndim = 2 and a 2-row vert this
                    // throws -4000 before the native call, and the catch reports that code as
                    // ifail.
                    if (vert.GetLength(0) < sorder)
                    {
                        throw new ZentaraException("Invalid dimension for array vert : Supplied value for the first dimension is less than the required value ",-4000);
                    }
                    if (vert.GetLength(1) < ldvert)
                    {
                        throw new ZentaraException("Invalid dimension for array vert : Supplied value for the second dimension is less than the required value ",-4000);
                    }
                    if (sorder < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array vert : Supplied value for the first dimension is negative  ",-4000);
                    }
                    if (ldvert < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array vert : Supplied value for the second dimension is negative  ",-4000);
                    }
                }
                // The local array is ldvert by sorder, the transpose of vert's used rows. C#
                // stores rectangular arrays row by row, so offset ii*sorder + jj holds vert[jj,
                // ii]; with sorder 3, vert[2, 1] is at 1*3 + 2 = 5.
                double[,] vert_d01pa = new Double[ldvert, sorder];
                // Skips the copy when vert has no elements, leaving the local array at its default
                // zeros.
                if (vert.GetLength(0) > 0 && vert.GetLength(1) > 0)
                {
                    // txfrm is a constant 0, so the transposing branch is the one that runs.
                    const int txfrm = 0;
                    if (txfrm == 0)
                    {
                        for (int jj = 0; jj < sorder; jj++)
                        {
                            for (int ii = 0; ii < ldvert; ii++)
                            {
                                // Walks every used row of vert and every column, so the whole
                                // ldvert-by-sorder block is filled.
                                vert_d01pa[ii, jj] = vert[jj, ii];
                            }
                        }
                    }
                }
                //.. Delegated Methods .. 
                D01PA_FNCTNH fnctnh = new D01PA_FNCTNH(fnctnh_d01pa_helper_delegate_method);
                // Input status of 1, as in the other wrappers.
                ifail = 1;
                // vert_d01pa is [In][Out] in the extern, so native changes to it come back into
                // the local array before the copy below.
                D01PAFT(ref sdvert, ref ndim, vert_d01pa, ref sorder, ref ldvert, functn, fnctnh, ref minord, ref maxord, finvls, out esterr, iuser, ruser, errbuf, errbuf_len, ref ifail);
                if (ifail != 0)
                {
                    string errString = "";
                    string methodString = "d01pa";
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    String str = encoding.GetString(errbuf);
                    System.Text.RegularExpressions.MatchCollection mc = Regex.Matches(str, "[a-zA-Z0-9---.\\+]+");
                    int n = mc.Count;
                    if (ifail == -399)
                    {
                        errString = String.Format(@"Licence Key not found :
 The installation creates a 'Request or install license key' menu item 
 under ZENTARA|TalteRia for .NET in the program files menu.
 The TalteRia for .NET requires you to get the licence before you start using it.
 Select the 'Request or install license key' menu item and follow the instructions to request a licence key.
");
                    }
                    else if (n > 2)
                    {
                        // Code token; here it can be negative, as the first branch shows.
                        String nagerr = mc[1].Value;
                        // ReSharper disable once UnusedVariable
                        var erro = Int32.Parse(nagerr);
                        // This memory-failure branch also compares the code token, to -999. The
                        // hyphen belongs to the token because the pattern includes it.
                        if (nagerr == "-999" && n == 3 && 
                            ifail == -999)
                        {
                            errString = String.Format(@"Dynamic memory allocation failed.");
                        }
                        else if (nagerr == "99994" && n == 3 && 
                            ifail == 2)
                        {
                            // No values, ifail 2.
                            errString = String.Format(@"The volume of the simplex integration region is too
large or too small to be represented on the machine.");
                        }
                        else if (nagerr == "99995" && n == 5 && 
                            ifail == 1)
                        {
                            // Two values with ifail 1, in the order maxord then minord.
                            errString = String.Format(@"On entry, maxord = {0} and
 minord = {1}.
 Constraint: maxord > minord.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99996" && n == 4 && 
                            ifail == 1)
                        {
                            errString = String.Format(@"On entry, minord = {0}.
 Constraint: minord >= 0.",mc[3].Value);
                        }
                        else if (nagerr == "99997" && n == 5 && 
                            ifail == 1)
                        {
                            // Two values: the supplied second dimension and ndim.
                            errString = String.Format(@"On entry, second dimension of array vert = {0} and ndim = {1}.
 Constraint: second dimension of array vert >= 2*( ndim + 1).",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99998" && n == 5 && 
                            ifail == 1)
                        {
                            errString = String.Format(@"On entry, first dimension of array vert = {0} and ndim = {1}.
 Constraint: first dimension of array vert >= ndim + 1.",mc[3].Value,mc[4].Value);
                        }
                        else if (nagerr == "99999" && n == 4 && 
                            ifail == 1)
                        {
                            // One value: an ndim below the lower bound of 2.
                            errString = String.Format(@"On entry, ndim = {0}.
 Constraint: ndim >= 2.",mc[3].Value);
                        }
                    }
                    PrintManager.MessageLogger WarningL = PrintManager.Warning;
                    WarningL("\n  Message \n" + errString + "\n    Call to    " + methodString + " returned with ifail = " + ifail + "\n");
                }
                // The same dimension checks guard the copy back. A -4000 thrown here skips that
                // copy and leaves vert as it was before the call.
                if (vert.Length == 0 && ldvert == 1)
                {
                }
                else
                {
                    if (vert.GetLength(0) < sorder)
                    {
                        throw new ZentaraException("Invalid dimension for array vert : Supplied value for the first dimension is less than the required value ",-4000);
                    }
                    if (vert.GetLength(1) < ldvert)
                    {
                        throw new ZentaraException("Invalid dimension for array vert : Supplied value for the second dimension is less than the required value ",-4000);
                    }
                    if (sorder < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array vert : Supplied value for the first dimension is negative  ",-4000);
                    }
                    if (ldvert < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array vert : Supplied value for the second dimension is negative  ",-4000);
                    }
                }
                if (vert.GetLength(0) > 0 && vert.GetLength(1) > 0)
                {
                    const int txfrm = 0;
                    if (txfrm == 0)
                    {
                        for (int jj = 0; jj < sorder; jj++)
                        {
                            for (int ii = 0; ii < ldvert; ii++)
                            {
                                // Reverses the earlier copy: vert[jj, ii] takes back element [ii,
                                // jj], so only the first sorder rows of vert are written.
                                vert[jj, ii] = vert_d01pa[ii, jj];
                            }
                        }
                    }
                }
            }
            catch (ZentaraException ex_ZentaraEx)
            {
                ifail = ex_ZentaraEx.ErrorNumber;
                String methodString = "d01pa";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex_ZentaraEx.Message + "\n   Call to   " + methodString + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception ex)
            {
                ifail = -9000;
                String methodString = "d01pa";
                PrintManager.MessageLogger WarningL = PrintManager.Warning;
                WarningL("\n  Message : " + ex.Message + "\n    Call to   " + methodString + " returned with ifail -9000, execution failed. ");
            }
        }
        /// <summary>
        /// Copies ndim coordinates from native memory on each call; changes functn makes to x are
        /// not copied back.
        /// </summary>
        private static double fnctnh_d01pa_helper_delegate_method(
            D01.D01PA_FUNCTN functn, 
            ref int ndim, 
            IntPtr x_ptr, 
            IntPtr iuser_ptr, 
            IntPtr ruser_ptr)
        {
            int[] iuser = new int[1];
            double[] x = new double[ndim];
            Marshal.Copy(x_ptr, x, 0, ndim);
            double fhresult = functn(ndim, x);
            return fhresult;
        }
    }
}
