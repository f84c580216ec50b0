/*
 * Wraps three native optimization routines and their option stores for .NET callers. e05jb runs a
 * coordinate-search minimizer that uses only function values, e05uc minimizes a smooth function
 * under linear and nonlinear constraints from many starting points, and e05us does the same for a
 * sum of squares. Each entry method checks array shapes, copies two- and three-dimensional arrays
 * into transposed or flat buffers whose memory matches column-major order, calls the native
 * routine with the user delegates and private helper delegates, and copies results back. The
 * helpers run on each native callback, turning native pointers into managed arrays, calling the
 * user delegate and writing outputs back. An options object must be built first, because its
 * constructor initialises the native option storage that Set changes and the entry method reads;
 * failures come back as ifail, and nonzero codes are decoded from a text buffer into a warning.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using System.Runtime.InteropServices;

namespace TalteRia
{
    /// <summary>
    /// Zentara Class
    /// </summary>
    public static class E05
    {
        #region External Functions

        /// <summary>
        /// Native entry for e05jb. Arrays marked [In, Out] are copied back after the call, and list
        /// must arrive already transposed so its memory is column-major, with sdlist as its second
        /// dimension. objfun and monit are passed beside the helpers objfunh and monith, whose
        /// signatures take the matching user delegate as their first parameter. errbuf receives up
        /// to errbuf_len bytes of error text, and ifail carries the status in both directions.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "E05JBFT")]
        private static extern void E05JBFT(ref Int32 sorder,
               [MarshalAs(UnmanagedType.FunctionPtr)]PrintManager.MessageLogger print_rec,
               [MarshalAs(UnmanagedType.FunctionPtr)]PrintManager.PRINT_RECH print_rech,
               ref Int32 n,
               E05.E05JB_OBJFUN objfun,
               [MarshalAs(UnmanagedType.FunctionPtr)]E05.E05JB_OBJFUNH objfunh,
               ref Int32 ibound,
               ref Int32 iinit,
               [In, Out]Double[] bl, [In, Out]Double[] bu,
               ref Int32 sdlist, [In, Out]Double[,] list, [In, Out]Int32[] numpts, [In, Out]Int32[] initpt,
               E05.E05JB_MONIT monit,
               [MarshalAs(UnmanagedType.FunctionPtr)]E05.E05JB_MONITH monith,
               [Out]Double[] x,
               [Out]out Double obj,
               [In, Out]Double[] comm, ref Int32 lcomm, [In, Out]Int32[] iuser,
               [In, Out]Double[] ruser, Byte[] errbuf, Int32 errbuf_len,ref Int32 ifail);
        
        /// <summary>
        /// Native entry for e05uc. The two-dimensional results (x, objgrd, c, clamda, istate) are
        /// received into transposed managed buffers and the three-dimensional cjac and r into flat
        /// buffers, so each is in column-major order with the ld and sd arguments as its
        /// dimensions. routine_name carries a six-byte routine name, iopts and opts carry the
        /// option arrays from e05ucOptions, and repeat arrives as an integer because the bool is
        /// converted before the call.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "E05UCFT")]
        private static extern void E05UCFT(ref Int32 sorder,
               [MarshalAs(UnmanagedType.FunctionPtr)]PrintManager.MessageLogger print_rec,
               [MarshalAs(UnmanagedType.FunctionPtr)]PrintManager.PRINT_RECH print_rech,
               ref Int32 n,
               ref Int32 nclin,
               ref Int32 ncnln,
               [In] Double[,] a,
               ref Int32 lda,
               [In] Double[] bl,
               [In] Double[] bu,
               E05.E05UC_CONFUN confun,
               [MarshalAs(UnmanagedType.FunctionPtr)]E05.E05UC_CONFUNH confunh,
               E05.E05UC_OBJFUN objfun,
               [MarshalAs(UnmanagedType.FunctionPtr)]E05.E05UC_OBJFUNH objfunh,
               ref Int32 npts,
               [Out]Double[,] x,
               ref Int32 ldx,
               E05.E05UC_START start,
               [MarshalAs(UnmanagedType.FunctionPtr)]E05.E05UC_STARTH starth,
               ref Int32 repeat_boolean_int,
               ref Int32 nb,
               [Out]Double[] objf,
               [Out]Double[,] objgrd,
               ref Int32 ldobjd,
               [Out]Int32[] iter,
               [Out]Double[,] c,
               ref Int32 ldc,
               [Out]Double[] cjac,
               ref Int32 ldcjac,
               ref Int32 sdcjac,
               [Out]Double[] r,
               ref Int32 ldr,
               ref Int32 sdr,
               [Out]Double[,] clamda,
               ref Int32 ldclda,
               [Out]Int32[,] istate,
               ref Int32 listat,
               [In, Out]Int32[] iopts, [In, Out]Double[] opts, [In, Out]Int32[] iuser, [In, Out]Double[] ruser,
               [Out]Int32[] info,
               Byte[] routine_name, Int32 routine_name_len,
               Byte[] errbuf, Int32 errbuf_len,ref Int32 ifail);
        
        /// <summary>
        /// Native starting-point generator used by e05ucz. quas must be passed transposed as [npts,
        /// n], so each point occupies n consecutive doubles; repeat arrives as an integer and mode
        /// is passed in and out by reference.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "E05UCZT")]
        private static extern void E05UCZT(ref Int32 npts,
               [In, Out] Double[,] quas, ref Int32 n, ref Int32 repeat_boolean_int, [In] Double[] bl, [In] Double[] bu,
               [In, Out]Int32[] iuser, [In, Out]Double[] ruser, ref Int32 mode);
        
        /// <summary>
        /// Native entry for e05us. It follows E05UCFT, adding m, y and the residual outputs f and
        /// fjac and leaving out objgrd and r; fjac, like cjac, is received as a flat column-major
        /// buffer of nb * sdfjac * ldfjac doubles.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "E05USFT")]
        private static extern void E05USFT(ref Int32 sorder,
               [MarshalAs(UnmanagedType.FunctionPtr)]PrintManager.MessageLogger print_rec,
               [MarshalAs(UnmanagedType.FunctionPtr)]PrintManager.PRINT_RECH print_rech,
               ref Int32 m,
               ref Int32 n,
               ref Int32 nclin,
               ref Int32 ncnln,
               [In]Double[,] a,
               ref Int32 lda,
               [In]Double[] bl,
               [In]Double[] bu,
               [In]Double[] y,
               E05.E05US_CONFUN confun,
               [MarshalAs(UnmanagedType.FunctionPtr)]E05.E05US_CONFUNH confunh,
               E05.E05US_OBJFUN objfun,
               [MarshalAs(UnmanagedType.FunctionPtr)]E05.E05US_OBJFUNH objfunh,
               ref Int32 npts,
               [Out]Double[,] x,
               ref Int32 ldx,
               E05.E05US_START start,
               [MarshalAs(UnmanagedType.FunctionPtr)]E05.E05US_STARTH starth,
               ref Int32 repeat1_boolean_int,
               ref Int32 nb,
               [Out]Double[] objf,
               [Out]Double[,] f,
               [Out]Double[] fjac,
               ref Int32 ldfjac,
               ref Int32 sdfjac,
               [Out]Int32[] iter,
               [Out]Double[,] c,
               ref Int32 ldc,
               [Out]Double[] cjac,
               ref Int32 ldcjac,
               ref Int32 sdcjac,
               [Out]Double[,] clamda,
               ref Int32 ldclda,
               [Out]Int32[,] istate,
               ref Int32 listat,
               [In, Out]Int32[] iopts, [In, Out]Double[] opts, [In, Out]Int32[] iuser, [In, Out]Double[] ruser,
               [Out]Int32[] info,
               Byte[] routine_name, Int32 routine_name_len,
               Byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
        
        #endregion
        /// <summary>
        /// Monitoring routine for E05JBF.
        /// E05JBK monitors the optimization procedure for routine E05JBF,
        /// the global optimization technique.   It may also be used to pass
        /// information about progress to the user's objective function.  
        /// E05JBK will be called automatically each time a basket point is
        /// updated (once for each starting guess for which a local minimum
        /// is found) and each time a new best point is found.
        /// </summary>
        /// <param name="n">  
        /// the number of variables being minimized.  
        /// </param>
        /// <param name="ncall">  
        /// the number of function evaluations made up to that point.  
        /// </param>
        /// <param name="xbest">  
        /// the best global estimate of the minimum.  
        /// </param>
        /// <param name="icount">  
        /// counters describing the progress of the search.
        /// </param>
        /// <param name="list">  
        /// the initialization list of points.
        /// </param>
        /// <param name="numpts">  
        /// the number of points to be used along each dimension of
        /// the section list.
        /// </param>
        /// <param name="initpt">  
        /// a numbering indicating which point to use along each
        /// dimension.
        /// </param>
        /// <param name="nbaskt">  
        /// the number of points in the current basket.
        /// </param>
        /// <param name="xbaskt">  
        /// the points in the current basket (local minima).
        /// </param>
        /// <param name="boxl">  
        /// lower bound for each box containing a remaining sample point.
        /// </param>
        /// <param name="boxu">  
        /// upper bound for each box containing a remaining sample point.
        /// </param>
        /// <param name="nstate">  
        /// the sub-program state.
        /// </param>
        /// <param name="inform">  
        /// set to a negative value if E05JBK should cease computation.
        /// </param>
        public static void e05jbk(Int32 n, Int32 ncall, Double[] xbest, Int32[] icount, Double[,] list, Int32[] numpts, Int32[] initpt, Int32 nbaskt, Double[,] xbaskt, Double[] boxl, Double[] boxu, Int32 nstate, out Int32 inform){
            //Set default return vals
            inform = 0;
            // Leaving inform at 0 lets the search continue: a monitor built from this method never
            // asks for termination and reads none of its inputs.
            return;
        }

        //e05jb - delegate
        /// <summary>
        /// e05jb delegate, Computes the objective function for E05JBF.
        /// OBJFUN must be supplied by the user in order to calculate the value
        /// of the objective function f(x) at a given vector x.
        /// </summary>
        /// <param name="n">  
        /// the number of non-fixed variables in the problem.
        /// </param>
        /// <param name="x">  
        /// the variables x1 , x2 , . . . , xn at which the objective
        /// function is to be evaluated.
        /// </param>
        /// <param name="f">  
        /// the value of the objective function F(x) at x.
        /// </param>
        /// <param name="nstate">  
        /// the sub-program state.
        /// </param>
        /// <param name="inform">  
        /// indicates whether E05JBF should continue with the current
        /// iteration.
        /// </param>
        public delegate void E05JB_OBJFUN(Int32 n, Double[] x, out Double f, Int32 nstate, out Int32 inform);
        /// <summary>
        /// Form of the objective callback that the native side sees: x arrives as a raw pointer to
        /// n doubles, while f and inform go back through out parameters. iuser_ptr and ruser_ptr
        /// point at the one-element arrays e05jb allocates; objfunh_e05jb_helper_delegate_method
        /// does not pass them on.
        /// </summary>
        private delegate void E05JB_OBJFUNH(E05.E05JB_OBJFUN objfun, ref Int32 n, IntPtr x_ptr, out Double f, ref Int32 nstate, IntPtr iuser_ptr, IntPtr ruser_ptr, out Int32 inform);
        //e05jb end delegate
               
        //e05jb Second delegate
        /// <summary>
        /// Monitoring delegate for E05JBF.
        /// It is called each time a basket point is updated and each time a
        /// new best point is found.
        /// </summary>
        /// <param name="n">  
        /// the number of variables being minimized.  
        /// </param>
        /// <param name="ncall">  
        /// the number of function evaluations made up to that point.  
        /// </param>
        /// <param name="xbest">  
        /// the best global estimate of the minimum.  
        /// </param>
        /// <param name="icount">  
        /// counters describing the progress of the search.
        /// </param>
        /// <param name="list">  
        /// the initialization list of points.
        /// </param>
        /// <param name="numpts">  
        /// the number of points to be used along each dimension of
        /// the section list.
        /// </param>
        /// <param name="initpt">  
        /// a numbering indicating which point to use along each
        /// dimension.
        /// </param>
        /// <param name="nbaskt">  
        /// the number of points in the current basket.
        /// </param>
        /// <param name="xbaskt">  
        /// the points in the current basket (local minima).
        /// </param>
        /// <param name="boxl">  
        /// lower bound for each box containing a remaining sample point.
        /// </param>
        /// <param name="boxu">  
        /// upper bound for each box containing a remaining sample point.
        /// </param>
        /// <param name="nstate">  
        /// the sub-program state.
        /// </param>
        /// <param name="inform">  
        /// set to a negative value if the computation should cease.
        /// </param>
        public delegate void E05JB_MONIT(Int32 n, Int32 ncall, Double[] xbest, Int32[] icount, Double[,] list, Int32[] numpts, Int32[] initpt, Int32 nbaskt, Double[,] xbaskt, Double[] boxl, Double[] boxu, Int32 nstate, out Int32 inform);
        /// <summary>
        /// Form of the monitor callback that the native side sees. list and xbaskt arrive as
        /// pointers to column-major data of n rows by ninit and by nbaskt columns. ninit, f0, delta
        /// and cviol are received by monith_e05jb_helper_delegate_method but are not part of
        /// E05JB_MONIT, so they do not reach the user monitor.
        /// </summary>
        private delegate void E05JB_MONITH(E05.E05JB_MONIT monit, ref Int32 n, ref Int32 ncall, IntPtr xbest_ptr, IntPtr icount_ptr, ref Int32 ninit, IntPtr list_transpose_ptr, IntPtr numpts_ptr, IntPtr initpt_ptr, ref Int32 nbaskt, IntPtr xbaskt_transpose_ptr, IntPtr boxl_ptr, IntPtr boxu_ptr, ref Double f0, ref Double delta, ref Double cviol, ref Int32 nstate, IntPtr iuser_ptr, IntPtr ruser_ptr, out Int32 inform);
        //e05jb end secondt delegate
        
        /// <summary>
        /// Global optimization of a general function using a
        /// multi-level coordinate search method (comprehensive).
        /// E05JBF searches for the global minimum of a nonlinear function
        /// using only function values.  Derivatives of the function are not required or used.
        /// </summary>
        /// <param name="n">  
        /// the number of non-fixed decision variables.
        /// </param>
        /// <param name="objfun">  
        /// E05JB_OBJFUN: objfun must compute the objective function f(x)
        /// at a specified point x.
        /// </param>
        /// <param name="ibound">  
        /// an indicator of how bl and bu should be used.
        /// </param>
        /// <param name="iinit">  
        /// selects which initialization method to use.
        /// </param>
        /// <param name="bl">  
        /// the lower bounds on x.
        /// </param>
        /// <param name="bu">  
        /// the upper bounds on x.
        /// </param>
        /// <param name="list">  
        /// the initialization list of points.
        /// </param>
        /// <param name="numpts">  
        /// the number of points along each variable in the section list.
        /// </param>
        /// <param name="initpt">  
        /// a numbering indicating which point to use along each dimension.
        /// </param>
        /// <param name="monit">  
        /// E05JB_MONIT: monit is made available for monitoring computation progress.
        /// </param>
        /// <param name="x">  
        /// the estimate of the global minimum.
        /// </param>
        /// <param name="obj">  
        /// the lowest objective value found by E05JBF.
        /// </param>
        /// <param name="ifail">  
        /// ifail = 0 unless the routine detects an error.
        /// </param>
        /// <param name="options">
        /// The optional parameter list.
        /// </param>
        public static void e05jb(Int32 n, E05.E05JB_OBJFUN objfun, Int32 ibound, Int32 iinit, Double[] bl, Double[] bu, Double[,] list, Int32[] numpts, Int32[] initpt, E05.E05JB_MONIT monit, Double[] x, out Double obj, E05.e05jbOptions options, out Int32 ifail){
            // obj and ifail are out parameters, so they are given values before anything can
            // throw; if an exception ends the method early, obj stays 0.0.
            obj = 0.0;
            ifail = 0;
            // routine and errorbuf hold the routine name and readable message that are written
            // into the warning text when the call fails.
            string routine = "", errorbuf = "";
            // The native routine writes its error text into this 200-byte buffer, and errbuf_len
            // tells it the capacity; the text is later split into tokens to pick a readable
            // message.
            byte[] errbuf = new byte[200];
            Int32 errbuf_len = 200;
            // encoding, mc, mcval, mccnt and myNum are only given values when ifail is nonzero
            // after the native call.
            System.Text.ASCIIEncoding encoding;
            MatchCollection mc;
            string mcval;
            int mccnt;
            int myNum;
            // iuser and ruser are one-element arrays passed to the native call; the helper methods
            // receive pointers to them but do not hand them to the user delegates.
            Int32[] iuser = new Int32[1];
            double[] ruser = new double[1];
            // sorder is passed by reference as the first native argument, with the value 1 in each
            // of the three entry methods in this class.
            int sorder = 1;
            // sdlist and lcomm are assigned inside the try, so a null list raises
            // NullReferenceException there and is reported through the general catch as ifail
            // -9000.
            Int32 sdlist;
            Int32 lcomm;
 
            try {
                // sdlist is taken from the caller's array, so the second dimension of list is
                // whatever length the caller allocated; it becomes both the first dimension of the
                // transpose and the sdlist argument.
                sdlist = list.GetLength(1);
                // lcomm is the length of the option store built by the e05jbOptions constructor
                // (100 elements), so options must be a constructed object before this call.
                lcomm = options.comm.Length;
            
                //Code for Array Allocation for twoD.
                if(list.Length == 0 && sdlist == 1) {
                }
                else {
                    // The checks are skipped only for an empty list whose second dimension is 1,
                    // such as new double[0, 1]; any other list needs at least n rows. For example,
                    // n = 3 with a [2, 5] list throws the library exception with number -4000,
                    // which the catch below turns into ifail = -4000 and a warning.
                    if(list.GetLength(0) < n) {
                        throw new ZentaraException("Invalid dimension for array list : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if(list.GetLength(1) < sdlist) {
                        throw new ZentaraException("Invalid dimension for array list : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    // n is tested for sign only after GetLength(0) < n, so a negative n passes
                    // that first test and is stopped here instead.
                    if(n < 0) {
                        throw new ZentaraException("Invalid dimension for array list : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if(sdlist < 0) {
                        throw new ZentaraException("Invalid dimension for array list : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                // The transpose has shape [sdlist, n]. In C# row-major memory, list_transpose[j,
                // i] sits at offset j * n + i, which is the column-major position of row i, column
                // j of an n-by-sdlist array. With n = 2 and sdlist = 3, list[1, 2] goes to
                // list_transpose[2, 1], offset 2 * 2 + 1 = 5.
                Double[,] list_transpose = new double[sdlist, n];
                // The copy is skipped when either dimension of list is zero, leaving the transpose
                // filled with zeros.
                if(list.GetLength(0) > 0 && list.GetLength(1) > 0) {
                    for(Int32 i = 0; i < n; i++) {
                        for(Int32 j = 0; j < sdlist; j++) {
                            list_transpose[j, i] = list[i, j];
                        }
                    }
                }
                // Helper delegates adapt native pointer arguments to the managed user delegates;
                // they are held in locals for the whole native call.
                E05JB_OBJFUNH objfunh_delegate;
                objfunh_delegate = new E05JB_OBJFUNH(objfunh_e05jb_helper_delegate_method);
                E05JB_MONITH monith_delegate;
                monith_delegate = new E05JB_MONITH(monith_e05jb_helper_delegate_method);
            
                // ifail goes in as 1 and comes back as the native status; 0 means success and any
                // other value leads to the message decoding below.
                ifail = 1;
                // x, numpts, initpt, bl, bu and the transposed list are passed as managed arrays
                // and obj is filled through its out parameter. options.Message is the logger
                // handed to the native side, and options.comm carries the settings made with the
                // options object's Set methods.
                E05JBFT(ref sorder, options.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref n, objfun, objfunh_delegate, ref ibound, ref iinit, bl, bu, ref sdlist, list_transpose, numpts, initpt, monit, monith_delegate, x, out obj, options.comm, ref lcomm, iuser, ruser, errbuf, errbuf_len, ref ifail);
                // On failure the buffer is decoded as ASCII and split by the regex into runs of
                // letters, digits, '-', '.' and '+'. Here the second token, mc[1], is the numeric
                // message code and tokens from index 3 on are values placed into the message.
                if(ifail != 0) {
                    errorbuf = "";
                    routine = "e05jb";
                    encoding = new System.Text.ASCIIEncoding();
                    mc = Regex.Matches(encoding.GetString(errbuf), @"[a-zA-Z0-9---.\+]+");
                    mccnt = mc.Count;
                    // ifail = -399 yields a fixed licence message without looking at the buffer
                    // tokens.
                    if(ifail == -399) {
                        errorbuf = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n";
                    }
                    else if(mccnt > 2) {
                        // match the errorcode 
                        mcval = mc[1].Value;
                        // mc[1] must be an integer: Int32.Parse throws FormatException otherwise,
                        // and the general catch reports that as ifail -9000, skipping the
                        // copy-back of list.
                        myNum = Int32.Parse(mcval);
                        // Each branch matches three things: the code token, the exact token count
                        // and the ifail value, and the count fixes how many trailing tokens exist
                        // for the placeholders. For instance, tokens whose second entry is 1110,
                        // four tokens in all and ifail = 2 give the n > 0 message with mc[3] shown
                        // as n. If no branch matches, errorbuf stays empty and only the routine
                        // name and ifail are reported.
                        if((mcval == "1010") && (mccnt == 4) && (ifail == 1)) { errorbuf = String.Format("On entry, dimension of array comm = {0}.\n Constraint: dimension of array comm >= 100.", mc[3].Value); }
                        else if((mcval == "1011") && (mccnt == 3) && (ifail == 1)) { errorbuf = String.Format("Initialization method the method e05jaf\nhas not been called."); }
                        else if((mcval == "1110") && (mccnt == 4) && (ifail == 2)) { errorbuf = String.Format("On entry, n = {0}.\n Constraint: n > 0.", mc[3].Value); }
                        else if((mcval == "1127") && (mccnt == 3) && (ifail == 2)) { errorbuf = String.Format("The number of non-fixed variables nr = 0.\n Constraint: nr > 0."); }
                        else if((mcval == "1111") && (mccnt == 4) && (ifail == 2)) { errorbuf = String.Format("On entry, ibound = {0}.\n Constraint: ibound = 0 , 1 , 2 , 3.", mc[3].Value); }
                        else if((mcval == "1112") && (mccnt == 6) && (ifail == 2)) { errorbuf = String.Format("On entry, ibound = 0 , 3 and bl[(i)-1] = {0},\n bu[(i)-1] = {1} and i = {2}.\n Constraint: if ibound = 0 then for( int i_vardef = 1;i_vardef <= n;i_vardef++) { bl[(i_vardef)-1] <= bu[(i_vardef)-1]; };\nif ibound = 3 then bl[(1)-1] < bu[(1)-1].", mc[3].Value, mc[4].Value, mc[5].Value); }
                        else if((mcval == "1113") && (mccnt == 4) && (ifail == 2)) { errorbuf = String.Format("On entry, ibound = 3 and bl[(1)-1] = bu[(1)-1] = {0}.\n Constraint: if ibound = 3 then bl[(1)-1] < bu[(1)-1].", mc[3].Value); }
                        else if((mcval == "1114") && (mccnt == 4) && (ifail == 2)) { errorbuf = String.Format("On entry, iinit = {0}.\n Constraint: iinit = 0 , 1 , 2 , 3 , 4.", mc[3].Value); }
                        else if((mcval == "1115") && (mccnt == 5) && (ifail == 2)) { errorbuf = String.Format("On entry, iinit = {0} and\nsecond dimension of array list = {1}.\n Constraint: if iinit != 2 then second dimension of array list >= 3.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "1116") && (mccnt == 4) && (ifail == 2)) { errorbuf = String.Format("On entry, iinit = 2 and second dimension of array list = {0}.\n Constraint: if iinit = 2 then second dimension of array list >= 192.", mc[3].Value); }
                        else if((mcval == "1118") && (mccnt == 5) && (ifail == 2)) { errorbuf = String.Format("On entry, user-supplied numpts[(i)-1] = {0},\ni = {1}.\n Constraint: if x[(i)-1] is not fixed then for( int i_vardef = 1;i_vardef <= n;i_vardef++) { numpts[(i_vardef)-1] >= 3; }.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "1119") && (mccnt == 6) && (ifail == 2)) { errorbuf = String.Format("On entry, user-supplied numpts[(i)-1] = {0},\ni = {1} and second dimension of array list = {2}.\n Constraint: if x[(i)-1] is not fixed then\n for( int i_vardef = 1;i_vardef <= n;i_vardef++) { numpts[(i_vardef)-1] <= second dimension of array list; }.", mc[3].Value, mc[4].Value, mc[5].Value); }
                        else if((mcval == "1120") && (mccnt == 5) && (ifail == 2)) { errorbuf = String.Format("On entry, user-supplied initpt[(i)-1] = {0},\ni = {1}.\n Constraint: if x[(i)-1] is not fixed then\n for( int i_vardef = 1;i_vardef <= n;i_vardef++) { initpt[(i_vardef)-1] >= 1; }.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "1121") && (mccnt == 6) && (ifail == 2)) { errorbuf = String.Format("On entry, user-supplied initpt[(i)-1] = {0},\ni = {1} and second dimension of array list = {2}.\n Constraint: if x[(i)-1] is not fixed then\n for( int i_vardef = 1;i_vardef <= n;i_vardef++) { initpt[(i_vardef)-1] <= second dimension of array list; }.", mc[3].Value, mc[4].Value, mc[5].Value); }
                        else if((mcval == "1122") && (mccnt == 6) && (ifail == 2)) { errorbuf = String.Format("On entry, user-supplied section list[i , : ]\ncontained ndist distinct elements, and ndist < numpts[(i)-1]:\nndist = {0}, numpts[(i)-1] = {1},\ni = {2}.", mc[3].Value, mc[4].Value, mc[5].Value); }
                        else if((mcval == "1123") && (mccnt == 7) && (ifail == 2)) { errorbuf = String.Format("On entry, user-supplied list[(i)-1 , (j)-1] = {0},\ni = {1}, j = {2}, and\n bl[(i)-1] = {3}.\n Constraint: if x[(i)-1] is not fixed then\n for( int i_vardef = 1;i_vardef <= n;i_vardef++) { for( int j_vardef = 1;j_vardef <= numpts[(i_vardef)-1];j_vardef++) { list[(i_vardef)-1 , (j_vardef)-1] >= bl[(i_vardef)-1]; }; }.", mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value); }
                        else if((mcval == "1124") && (mccnt == 7) && (ifail == 2)) { errorbuf = String.Format("On entry, user-supplied list[(i)-1 , (j)-1] = {0},\ni = {1}, j = {2}, and\n bu[(i)-1] = {3}.\n Constraint: if x[(i)-1] is not fixed then\n for( int i_vardef = 1;i_vardef <= n;i_vardef++) { for( int j_vardef = 1;j_vardef <= numpts[(i_vardef)-1];j_vardef++) { list[(i_vardef)-1 , (j_vardef)-1] <= bu[(i_vardef)-1]; }; }.", mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value); }
                        else if((mcval == "1125") && (mccnt == 5) && (ifail == 2)) { errorbuf = String.Format("On entry, user-supplied section list[i , : ]\nwas not in ascending order: numpts[(i)-1] = {0},\ni = {1}.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "9908") && (mccnt == 5) && (ifail == 2)) { errorbuf = String.Format("A value of Splits Limit (smax) smaller than nr + 3 was set:\nsmax = {0}, nr = {1}.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "1210") && (mccnt == 3) && (ifail == 3)) { errorbuf = String.Format("A finite initialization list could not be computed internally.\nConsider reformulating the bounds on the problem,\ntry providing your own initialization list, use the randomization option\n( iinit = 4) or vary the value of\nInfinite Bound Size."); }
                        else if((mcval == "1211") && (mccnt == 3) && (ifail == 3)) { errorbuf = String.Format("The user-supplied initialization list contained infinite values,\nas determined by the optional parameter Infinite Bound Size."); }
                        else if((mcval == "1310") && (mccnt == 3) && (ifail == 4)) { errorbuf = String.Format("The division procedure completed but your target value\n could not be reached.\n Despite every sub-box being processed Splits Limit times,\n the target value you provided in Target Objective Value could not\n be found to the tolerances given in Target Objective Error and\n Target Objective Safeguard. You could try reducing Splits Limit\n or the objective tolerances."); }
                        else if((mcval == "1410") && (mccnt == 3) && (ifail == 5)) { errorbuf = String.Format("The function evaluations limit was exceeded.\n Approximately Function Evaluations Limit function calls\n have been made without your chosen termination criterion\n being satisfied."); }
                        else if((mcval == "1510") && (mccnt == 3) && (ifail == 6)) { errorbuf = String.Format("User-supplied monitoring method requested termination."); }
                        else if((mcval == "1511") && (mccnt == 3) && (ifail == 6)) { errorbuf = String.Format("User-supplied objective function requested termination."); }
                        else if((mcval == "1699") && (mccnt == 3) && (ifail == 7)) { errorbuf = String.Format("An error occurred during initialization.\nIt is likely that points from the initialization list are\nvery close together. Try relaxing the bounds on the variables or\nuse a different initialization method."); }
                        else if((mcval == "1600") && (mccnt == 4) && (ifail == 7)) { errorbuf = String.Format("An error occurred during linesearching.\nIt is likely that your objective function is badly scaled: try rescaling it.\nAlso, try relaxing the bounds or use a different initialization method.\nIf the problem persists, please contact ZENTARA quoting error code\n{0}.", mc[3].Value); }
                        else if((mccnt == 3) && (ifail == -999)) { errorbuf = String.Format("Dynamic memory allocation failed."); }
                    }
                    // The warning goes to the static handler shared by all e05jbOptions instances,
                    // and execution continues to the copy-back below, so x, obj and list keep
                    // whatever the native call left in them.
                    options.Warning("\n  Message \n" + errorbuf + "\n    Call to    " + routine + " returned with ifail = " + ifail + "\n");
                }

                //Code for Array Deallocation for twoD.
                if(list.Length == 0 && sdlist == 1) {
                }
                else {
                    // The same shape checks run again before the copy-back; they pass whenever the
                    // earlier ones did, because neither list nor n has changed since.
                    if(list.GetLength(0) < n) {
                        throw new ZentaraException("Invalid dimension for array list : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if(list.GetLength(1) < sdlist) {
                        throw new ZentaraException("Invalid dimension for array list : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if(n < 0) {
                        throw new ZentaraException("Invalid dimension for array list : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if(sdlist < 0) {
                        throw new ZentaraException("Invalid dimension for array list : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                // Copying list_transpose back into list returns any change the native routine made
                // to the initialization list, using the inverse of the index mapping applied
                // before the call.
                if(list.GetLength(0) > 0 && list.GetLength(1) > 0) {
                    for(Int32 i = 0; i < n; i++) {
                        for(Int32 j = 0; j < sdlist; j++) {
                            list[i, j] = list_transpose[j, i];
                        }
                    }
                }
            }
            catch(ZentaraException ne) {
                // Shape errors raised by the wrapper itself arrive with their own number, -4000
                // for every check in this method, and are reported through options.Warning instead
                // of being rethrown.
                ifail = ne.ErrorNumber;
                routine = "e05jb";
                options.Warning("\n  Message : " + ne.Message + "\n   Call to   " + routine + " returned with ifail " + ifail + "\n");
            }
            catch(Exception ex) {
                // Any other exception, such as a null list or a FormatException while reading the
                // error code, ends as ifail -9000. If options itself is null, the Warning call
                // here throws again and that exception leaves the method.
                ifail = -9000;
                routine = "e05jb";
                options.Warning("\n  Message : " + ex.Message + "\n    Call to   " + routine + " returned with ifail -9000, execution failed. ");
            }
        }

        /// <summary>
        /// Runs on each objective evaluation requested by the native code: it copies n doubles from
        /// x_ptr into a new managed array and forwards to the user delegate. Because x is a copy,
        /// changes the user makes to it never reach native memory; f and inform return directly
        /// through the out parameters.
        /// </summary>
        private static void objfunh_e05jb_helper_delegate_method(E05.E05JB_OBJFUN objfun, ref Int32 n, IntPtr x_ptr, out Double f, ref Int32 nstate, IntPtr iuser_ptr, IntPtr ruser_ptr, out Int32 inform) {
            // A new array is allocated on every call, so the objective always receives x with
            // exactly n elements.
            double[] x = new Double[n];
            Marshal.Copy(x_ptr, x, 0, n);
            
            objfun(n, x, out f, nstate, out inform) ;
        }
        
        /// <summary>
        /// Rebuilds every monitor argument from native memory: vectors are copied directly and list
        /// and xbaskt are unpacked from column-major buffers. Only inform travels back, so edits
        /// the monitor makes to any of the arrays stay in the managed copies.
        /// </summary>
        private static void monith_e05jb_helper_delegate_method(E05.E05JB_MONIT monit, ref Int32 n, ref Int32 ncall, IntPtr xbest_ptr, IntPtr icount_ptr, ref Int32 ninit, IntPtr list_transpose_ptr, IntPtr numpts_ptr, IntPtr initpt_ptr, ref Int32 nbaskt, IntPtr xbaskt_transpose_ptr, IntPtr boxl_ptr, IntPtr boxu_ptr, ref Double f0, ref Double delta, ref Double cviol, ref Int32 nstate, IntPtr iuser_ptr, IntPtr ruser_ptr, out Int32 inform) {
            // Declare an intermediate array
            double[] xbest = new double[n];
            // icount is always read as six integers, whatever the value of n.
            Int32[] icount = new Int32[6];
            // list is [n, ninit] and xbaskt is [n, nbaskt], so each column holds one point.
            double[,] list = new double[n, ninit];
            Int32[] numpts = new Int32[n];
            Int32[] initpt = new Int32[n];
            double[,] xbaskt = new double[n, nbaskt];
            double[] boxl = new double[n];
            double[] boxu = new double[n];
            
            // Flat staging buffers receive the raw column-major data before it is spread into the
            // two-dimensional arrays.
            double[] list_transpose_temp_array = new double[n * ninit];
            double[] xbaskt_transpose_temp_array = new double[n * nbaskt];
            Marshal.Copy(xbest_ptr, xbest, 0, n);
            Marshal.Copy(icount_ptr, icount, 0, 6);
            Marshal.Copy(list_transpose_ptr, list_transpose_temp_array, 0, n * ninit);
            for(Int32 fini = 0; fini < n; fini++) {
                for(Int32 fini2 = 0; fini2 < ninit; fini2++) {
                    // Column-major index: row fini, column fini2 sits at fini2 * n + fini. With n
                    // = 3, list[2, 1] is read from offset 1 * 3 + 2 = 5.
                    list[fini, fini2] = list_transpose_temp_array[fini2 * n + fini];
                }
            };
            Marshal.Copy(numpts_ptr, numpts, 0, n);
            Marshal.Copy(initpt_ptr, initpt, 0, n);
            Marshal.Copy(xbaskt_transpose_ptr, xbaskt_transpose_temp_array, 0, n * nbaskt);
            for(Int32 fini = 0; fini < n; fini++) {
                for(Int32 fini2 = 0; fini2 < nbaskt; fini2++) {
                    // xbaskt uses the same mapping over nbaskt columns; when nbaskt is 0 the array
                    // is [n, 0] and the inner loop never runs.
                    xbaskt[fini, fini2] = xbaskt_transpose_temp_array[fini2 * n + fini];
                }
            };
            Marshal.Copy(boxl_ptr, boxl, 0, n);
            Marshal.Copy(boxu_ptr, boxu, 0, n);
            
            // nbaskt and nstate are passed by value; inform is the only value returned to the
            // native caller.
            monit(n, ncall, xbest, icount, list, numpts, initpt, nbaskt, xbaskt, boxl, boxu, nstate, out inform) ;
        }

        /// <summary>
        /// e05jbOptions class used to initialize and set the optional parameters of e05jb
        /// </summary>
        public class e05jbOptions
        {
            /// <summary>
            /// comm is the option store: the constructor initialises it through E05JAFT, each Set
            /// call edits it, and e05jb passes it to the native routine, using its length as lcomm.
            /// </summary>
            internal Double[] comm;
            /// <summary>
            /// Logger handed to the native calls for printed output; it is per instance, so each
            /// options object can carry its own.
            /// </summary>
            private PrintManager.MessageLogger mlogger;
            /// <summary>
            /// warning is static, so a handler set through Warning on any instance, or the reset
            /// done by every constructor, applies to all e05jbOptions objects.
            /// </summary>
            private static PrintManager.MessageLogger warning;

            #region IMPORTS
            /// <summary>
            /// E05JAFT initialises comm; the next three imports store one option given with a
            /// character, integer or real value, and E05JDFT stores one option from a whole keyword
            /// = value string.
            /// </summary>
            [DllImport("DTW3A02DA.dll", EntryPoint = "E05JAFT")]
            private static extern void E05JAFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, Double[] comm, ref Int32 lcomm, Byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
            [DllImport("DTW3A02DA.dll", EntryPoint = "E05JEFT")]
            private static extern void E05JEFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, Byte[] optstr, Int32 optstr_len, Byte[] cvalue, Int32 cvalue_len, Double[] comm, ref Int32 lcomm, Byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
            [DllImport("DTW3A02DA.dll", EntryPoint = "E05JFFT")]
            private static extern void E05JFFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, Byte[] optstr, Int32 optstr_len, ref Int32 ivalue, Double[] comm, ref Int32 lcomm, Byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
            [DllImport("DTW3A02DA.dll", EntryPoint = "E05JGFT")]
            private static extern void E05JGFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, Byte[] optstr, Int32 optstr_len, ref Double rvalue, Double[] comm, ref Int32 lcomm, Byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
            [DllImport("DTW3A02DA.dll", EntryPoint = "E05JDFT")]
            private static extern void E05JDFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, Byte[] optstr, Int32 optstr_len, Double[] comm, ref Int32 lcomm, Byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
            #endregion
            /// <summary>
            /// Field initialisers run before the constructor body, so comm is allocated with 100
            /// elements; lcomm is passed to each native call by reference.
            /// </summary>
            internal Int32 lcomm = 100;
            /// <summary>
            /// Per-instance buffer, reused by the constructor and every Set call, into which the
            /// native side writes error text.
            /// </summary>
            private Byte[] errbuf = new Byte[200];
            private Int32 errbuf_len = 200;

            /// <summary>
            /// Initializes a new instance of the e05jbOptions class.
            /// </summary>
            public e05jbOptions()
            {
                // Assigning the static warning here resets the handler for every instance, so a
                // custom Warning only stays in place if it is set after the last e05jbOptions is
                // constructed.
                warning = PrintManager.Warning;
                mlogger = PrintManager.Message;
                // comm must be allocated before E05JAFT runs, because the native routine receives
                // it to initialise.
                comm = new Double[lcomm];
                int ifail = 1;
                // Message is read at this point and handed over as the print logger, so only later
                // native calls see a logger set afterwards through Message.
                E05JAFT(Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, comm, ref lcomm, errbuf, errbuf_len, ref ifail);

                string errorbuf = "";
                string routine = "E05JAF";
                // -399 yields the licence message; any other nonzero code is decoded from errbuf
                // below.
                if(ifail == -399) {
                    errorbuf = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n";
                    Warning("\n  Message \n" + errorbuf + "\n   routine  " + routine + " returned with ifail = " + ifail + "\n");
                }
                else if(ifail != 0 ) {
                    // generate an array of error info
                    System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                    // Zero bytes decode to NUL characters that the regex does not match, so unused
                    // space at the end of the buffer adds no tokens.
                    errorbuf = encoding.GetString(errbuf);
                    MatchCollection mc = Regex.Matches(errorbuf, @"[a-zA-Z0-9---.\+]+");
                    errorbuf = "";
                    int mccnt = mc.Count;
                    // In the options methods the code is the third token, mc[2], and the branches
                    // need at least four tokens before they index it.
                    if(mccnt > 3) {
                        // match the errorcode 
                        string mcval = mc[2].Value;
                        // A non-integer third token makes Int32.Parse throw FormatException, and
                        // the constructor has no catch, so the exception reaches the code that
                        // called new e05jbOptions().
                        int myNum = Int32.Parse(mcval);
                        if((mcval == "1002") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, lcomm = . Constraint: lcomm >= 100.", mc[4].Value); }
                        else if((mccnt == 4) && (ifail == -999)) { errorbuf = String.Format("Dynamic memory allocation failed."); }
                    }
                    // A failure is only reported, never thrown, so the object is still created and
                    // comm holds whatever the native call left.
                    Warning("\n  Message \n" + errorbuf + "\n   routine  " + routine + " returned with ifail = " + ifail + "\n");
                }
            }

            /// <summary>
            /// Sets a character valued optional parameter.
            /// </summary>
            /// <param name="optstr">
            /// The name of the optional parameter.
            /// </param>
            /// <param name="cvalue">
            /// The value of the optional parameter.
            /// </param>
            public void Set(string optstr, string cvalue)
            {
                // Stores a character option in comm; e05jb reads it from there, so options must be
                // set before e05jb is called with this object.
                int ifail = 1;
                // Both strings are passed as byte arrays of their own length, with that length
                // passed alongside each.
                int cvalue_len = cvalue.Length;
                int optstr_len = optstr.Length;
                // comm and lcomm are the instance fields, so each Set changes the store this
                // object later hands to e05jb.
                E05JEFT(Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ZentaraUtils.GetByteArrayFromString(optstr, optstr.Length,new byte[optstr.Length]), optstr_len, ZentaraUtils.GetByteArrayFromString(cvalue, cvalue.Length,new byte[cvalue.Length]), cvalue_len, comm, ref lcomm, errbuf, errbuf_len, ref ifail);
                string errorbuf = "";
                string routine = "E05JEF";
                if(ifail == -399) {
                    errorbuf = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n";
                    Warning("\n  Message \n" + errorbuf + "\n   routine  " + routine + " returned with ifail = " + ifail + "\n");
                }
                else if(ifail != 0 ) {
                    // generate an array of error info
                    System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                    errorbuf = encoding.GetString(errbuf);
                    MatchCollection mc = Regex.Matches(errorbuf, @"[a-zA-Z0-9---.\+]+");
                    errorbuf = "";
                    int mccnt = mc.Count;
                    // Codes 9910 and 9912 carry the rejected value as mc[4]; code 1000 reports
                    // that the option store was never initialised.
                    if(mccnt > 3) {
                        // match the errorcode 
                        string mcval = mc[2].Value;
                        int myNum = Int32.Parse(mcval);
                        if((mcval == "1000") && (mccnt == 4) && (ifail == 1)) { errorbuf = String.Format("Initialization method has not been called."); }
                        else if((mcval == "1001") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, lcomm = . Constraint: lcomm >= 100.", mc[4].Value); }
                        else if((mcval == "1101") && (mccnt == 4) && (ifail == 2)) { errorbuf = String.Format("The supplied optional is invalid.A keyword or keyword combination was not recognized."); }
                        else if((mcval == "9910") && (mccnt == 5) && (ifail == 3)) { errorbuf = String.Format("Attempt to assign an illegal value of (lcsrch): lcsrch = '{0}'.", mc[4].Value); }
                        else if((mcval == "9912") && (mccnt == 5) && (ifail == 3)) { errorbuf = String.Format("Attempt to assign an illegal value of (repeat): repeat = '{0}'.", mc[4].Value); }
                        else if((mccnt == 4) && (ifail == -999)) { errorbuf = String.Format("Dynamic memory allocation failed."); }
                    }
                    // As in the constructor, a rejected option only produces a warning; comm stays
                    // as the native side returned it and the caller gets no status.
                    Warning("\n  Message \n" + errorbuf + "\n   routine  " + routine + " returned with ifail = " + ifail + "\n");
                }
            }

            /// <summary>
            /// Sets an integer valued optional parameter.
            /// </summary>
            /// <param name="optstr">
            /// The name of the optional parameter.
            /// </param>
            /// <param name="ivalue">
            /// The value of the optional parameter.
            /// </param>
            public void Set(string optstr, Int32 ivalue)
            {
                // Stores an integer option. ivalue is passed by reference to the native side, but
                // it is this method's own parameter copy, so the caller's variable is never
                // changed.
                int ifail = 1;
                int optstr_len = optstr.Length;
                E05JFFT(Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ZentaraUtils.GetByteArrayFromString(optstr, optstr.Length,new byte[optstr.Length]), optstr_len, ref ivalue, comm, ref lcomm, errbuf, errbuf_len, ref ifail);
                string errorbuf = "";
                string routine = "E05JFF";
                if(ifail == -399) {
                    errorbuf = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n";
                    Warning("\n  Message \n" + errorbuf + "\n   routine  " + routine + " returned with ifail = " + ifail + "\n");
                }
                else if(ifail != 0 ) {
                    // generate an array of error info
                    System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                    errorbuf = encoding.GetString(errbuf);
                    MatchCollection mc = Regex.Matches(errorbuf, @"[a-zA-Z0-9---.\+]+");
                    errorbuf = "";
                    int mccnt = mc.Count;
                    // Besides the shared codes, 9901, 9903 and 9906 report a non-positive value,
                    // shown from mc[4].
                    if(mccnt > 3) {
                        // match the errorcode 
                        string mcval = mc[2].Value;
                        int myNum = Int32.Parse(mcval);
                        if((mcval == "1000") && (mccnt == 4) && (ifail == 1)) { errorbuf = String.Format("Initialization method has not been called."); }
                        else if((mcval == "1001") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, lcomm = . Constraint: lcomm >= 100.", mc[4].Value); }
                        else if((mcval == "1101") && (mccnt == 4) && (ifail == 2)) { errorbuf = String.Format("The supplied optional is invalid.A keyword or keyword combination was not recognized."); }
                        else if((mcval == "9901") && (mccnt == 5) && (ifail == 3)) { errorbuf = String.Format("Attempt to assign a non-positive value of (nf): nf = {0}.", mc[4].Value); }
                        else if((mcval == "9903") && (mccnt == 5) && (ifail == 3)) { errorbuf = String.Format("Attempt to assign a non-positive value of (stclim): stclim = {0}.", mc[4].Value); }
                        else if((mcval == "9906") && (mccnt == 5) && (ifail == 3)) { errorbuf = String.Format("Attempt to assign a non-positive value of (loclim): loclim = {0}.", mc[4].Value); }
                        else if((mccnt == 4) && (ifail == -999)) { errorbuf = String.Format("Dynamic memory allocation failed."); }
                    }
                    // The warning is the only sign of failure; nothing is thrown or returned.
                    Warning("\n  Message \n" + errorbuf + "\n   routine  " + routine + " returned with ifail = " + ifail + "\n");
                }
            }

            /// <summary>
            /// Sets a real valued optional parameter.
            /// </summary>
            /// <param name="optstr">
            /// The name of the optional parameter.
            /// </param>
            /// <param name="rvalue">
            /// The value of the optional parameter.
            /// </param>
            public void Set(string optstr, Double rvalue)
            {
                // Stores a real option; as with the integer overload, rvalue is a parameter copy,
                // so passing it by reference leaves the caller's variable unchanged.
                int ifail = 1;
                int optstr_len = optstr.Length;
                E05JGFT(Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ZentaraUtils.GetByteArrayFromString(optstr, optstr.Length,new byte[optstr.Length]), optstr_len, ref rvalue, comm, ref lcomm, errbuf, errbuf_len, ref ifail);
                string errorbuf = "";
                string routine = "E05JGF";
                if(ifail == -399) {
                    errorbuf = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n";
                    Warning("\n  Message \n" + errorbuf + "\n   routine  " + routine + " returned with ifail = " + ifail + "\n");
                }
                else if(ifail != 0 ) {
                    // generate an array of error info
                    System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                    errorbuf = encoding.GetString(errbuf);
                    MatchCollection mc = Regex.Matches(errorbuf, @"[a-zA-Z0-9---.\+]+");
                    errorbuf = "";
                    int mccnt = mc.Count;
                    // Codes 9902, 9904, 9905 and 9907 report an out-of-range or too-small real
                    // value, shown from mc[4].
                    if(mccnt > 3) {
                        // match the errorcode 
                        string mcval = mc[2].Value;
                        int myNum = Int32.Parse(mcval);
                        if((mcval == "1000") && (mccnt == 4) && (ifail == 1)) { errorbuf = String.Format("Initialization method has not been called."); }
                        else if((mcval == "1001") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, lcomm = . Constraint: lcomm >= 100.", mc[4].Value); }
                        else if((mcval == "1101") && (mccnt == 4) && (ifail == 2)) { errorbuf = String.Format("The supplied optional is invalid.A keyword or keyword combination was not recognized."); }
                        else if((mcval == "9902") && (mccnt == 5) && (ifail == 3)) { errorbuf = String.Format("Attempt to assign an out-of-bounds value of (infbnd): infbnd = {0}.", mc[4].Value); }
                        else if((mcval == "9904") && (mccnt == 5) && (ifail == 3)) { errorbuf = String.Format("Attempt to assign too small a value of (objerr): objerr = {0}.", mc[4].Value); }
                        else if((mcval == "9905") && (mccnt == 5) && (ifail == 3)) { errorbuf = String.Format("Attempt to assign too small a value of (objsfg): objsfg = {0}.", mc[4].Value); }
                        else if((mcval == "9907") && (mccnt == 5) && (ifail == 3)) { errorbuf = String.Format("Attempt to assign too small a value of (loctol): loctol = {0}.", mc[4].Value); }
                        else if((mccnt == 4) && (ifail == -999)) { errorbuf = String.Format("Dynamic memory allocation failed."); }
                    }
                    // Failures only produce a warning; comm keeps whatever the native call left.
                    Warning("\n  Message \n" + errorbuf + "\n   routine  " + routine + " returned with ifail = " + ifail + "\n");
                }
            }

            /// <summary>
            /// Sets an optional parameter from a "keyword = value" string.
            /// </summary>
            /// <param name="optstr">
            /// The option string.
            /// </param>
            public void Set(string optstr)
            {
                // Accepts a whole keyword = value line. Set(DataReader) uses this overload for
                // every option line, so its code table covers the errors of the three typed
                // overloads together plus code 9701 for a value that cannot be parsed.
                int ifail = 1;
                int optstr_len = optstr.Length;
                E05JDFT(Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ZentaraUtils.GetByteArrayFromString(optstr, optstr.Length,new byte[optstr.Length]), optstr_len, comm, ref lcomm, errbuf, errbuf_len, ref ifail);
                string errorbuf = "";
                string routine = "E05JDF";
                if(ifail == -399) {
                    errorbuf = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n";
                    Warning("\n  Message \n" + errorbuf + "\n   routine  " + routine + " returned with ifail = " + ifail + "\n");
                }
                else if(ifail != 0 ) {
                    // generate an array of error info
                    System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                    errorbuf = encoding.GetString(errbuf);
                    MatchCollection mc = Regex.Matches(errorbuf, @"[a-zA-Z0-9---.\+]+");
                    errorbuf = "";
                    int mccnt = mc.Count;
                    // With four or fewer tokens no branch is tried and the warning carries an
                    // empty message with just the routine name and ifail.
                    if(mccnt > 3) {
                        // match the errorcode 
                        string mcval = mc[2].Value;
                        int myNum = Int32.Parse(mcval);
                        if((mcval == "1000") && (mccnt == 4) && (ifail == 1)) { errorbuf = String.Format("Initialization method has not been called."); }
                        else if((mcval == "1001") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, lcomm = . Constraint: lcomm >= 100.", mc[4].Value); }
                        else if((mcval == "1101") && (mccnt == 4) && (ifail == 2)) { errorbuf = String.Format("The supplied optional is invalid.A keyword or keyword combination was not recognized."); }
                        else if((mcval == "9901") && (mccnt == 5) && (ifail == 3)) { errorbuf = String.Format("Attempt to assign a non-positive value of (nf): nf = {0}.", mc[4].Value); }
                        else if((mcval == "9902") && (mccnt == 5) && (ifail == 3)) { errorbuf = String.Format("Attempt to assign an out-of-bounds value of (infbnd): infbnd = {0}.", mc[4].Value); }
                        else if((mcval == "9903") && (mccnt == 5) && (ifail == 3)) { errorbuf = String.Format("Attempt to assign a non-positive value of (stclim): stclim = {0}.", mc[4].Value); }
                        else if((mcval == "9904") && (mccnt == 5) && (ifail == 3)) { errorbuf = String.Format("Attempt to assign too small a value of (objerr): objerr = {0}.", mc[4].Value); }
                        else if((mcval == "9905") && (mccnt == 5) && (ifail == 3)) { errorbuf = String.Format("Attempt to assign too small a value of (objsfg): objsfg = {0}.", mc[4].Value); }
                        else if((mcval == "9906") && (mccnt == 5) && (ifail == 3)) { errorbuf = String.Format("Attempt to assign a non-positive value of (loclim): loclim = {0}.", mc[4].Value); }
                        else if((mcval == "9907") && (mccnt == 5) && (ifail == 3)) { errorbuf = String.Format("Attempt to assign too small a value of (loctol): loctol = {0}.", mc[4].Value); }
                        else if((mcval == "9910") && (mccnt == 5) && (ifail == 3)) { errorbuf = String.Format("Attempt to assign an illegal value of (lcsrch): lcsrch = '{0}'.", mc[4].Value); }
                        else if((mcval == "9912") && (mccnt == 5) && (ifail == 3)) { errorbuf = String.Format("Attempt to assign an illegal value of (repeat): repeat = '{0}'.", mc[4].Value); }
                        else if((mcval == "9701") && (mccnt == 4) && (ifail == 5)) { errorbuf = String.Format("The value to be set could not be parsed. Check thatit specifies a valid integer or real value."); }
                        else if((mccnt == 4) && (ifail == -999)) { errorbuf = String.Format("Dynamic memory allocation failed."); }
                    }
                    // Each rejected line produces its own warning; nothing is thrown, so a caller
                    // reading many lines continues past bad ones.
                    Warning("\n  Message \n" + errorbuf + "\n   routine  " + routine + " returned with ifail = " + ifail + "\n");
                }
            }

            /// <summary>
            /// Reads options from DataReader class
            /// </summary>
            /// <param name="sr">
            /// Predefined data reader class to that is assigned with the option initilization file
            /// </param>
            public void Set(DataReader sr)
            {
                // Begin is matched only at the start of a line after optional white space; the end
                // marker is a line that starts with '*' or End after optional white space.
                Regex Optbeg = new Regex(@"^\s*Begin");
                Regex Optend = new Regex(@"^\s*(\*|End)");
                string str;
                // Lines before the first Begin line are skipped. If ReadLine returns null before
                // any Begin line appears, IsMatch receives null and throws ArgumentNullException,
                // which this method does not catch.
                str = sr.ReadLine();
                if (Optbeg.IsMatch(str) == false)
                {
                    str = sr.ReadLine();
                    while (Optbeg.IsMatch(str) == false)
                    {
                        str = sr.ReadLine();
                    }
                }
                //Extract options from the options file
                str = sr.ReadLine();
                // Every line after Begin goes to Set(string) until a null line or an end marker,
                // so input without End still stops at its end. For example, Begin, two option
                // lines and End give exactly two Set calls.
                while (str != null && Optend.IsMatch(str) == false)
                {
                    // Each line goes through the native keyword parser; a bad line only raises a
                    // warning and reading continues with the next one.
                    Set(str);
                    str = sr.ReadLine();
                }
            }

            /// <summary>
            /// Set the Delegate that writes messages to the log file
            /// </summary>
            /// <returns>
            /// Returns the delegate
            /// </returns>
            public PrintManager.MessageLogger Message
            {
                // Read whenever a native call is made (constructor, each Set and e05jb), so a new
                // logger takes effect from the next call.
                get { return mlogger; }
                set
                {
                    mlogger = value;
                }
            }

            /// <summary>
            /// Warnings are always sent to this warning message handler.
            /// </summary>
            /// <returns>
            /// Returns the delegate MessageLogger for writing the warning message.
            /// </returns>
            public PrintManager.MessageLogger Warning
            {
                // Both get and set act on the static field, so this property reads and writes one
                // handler shared by every e05jbOptions.
                get { return warning; }
                set
                {
                    warning = value;
                }
            }
        }
        
        //e05jb end overload
        #region E05UC - Minimization of a smooth function subject to linear/nonlinear constraints, only requires function values
        /// <summary>
        /// E05UC delegate, Evaluates the nonlinear constraint functions.
        /// </summary>
        /// <param name="mode">
        /// Indicates which values must be assigned during each call of confun.
        /// </param>
        /// <param name="ncnln">
        /// The number of nonlinear constraints.
        /// </param>
        /// <param name="n">
        /// The number of variables in the problem.
        /// </param>
        /// <param name="needc">
        /// Indicates which constraint values must be set by confun.
        /// </param>
        /// <param name="x">
        /// The point at which c and cjsl are to be evaluated.
        /// </param>
        /// <param name="c">
        /// The values of the constraint functions for those values of i with needc[(i) - 1] > 0.
        /// </param>
        /// <param name="cjsl">
        /// The Jacobian of the constraint functions.
        /// </param>
        /// <param name="nstate">
        /// The sub-program state.
        /// </param>
        public delegate void E05UC_CONFUN(ref Int32 mode, Int32 ncnln, Int32 n, Int32[] needc, Double[] x, Double[] c, Double[,] cjsl, Int32 nstate);
        /// <summary>
        /// Form of the constraint callback that the native side sees: needc, x and c arrive as
        /// pointers and the constraint Jacobian as a column-major block with leading dimension
        /// ldcjsl; confunh_e05uc_helper_delegate_method unpacks them for E05UC_CONFUN.
        /// </summary>
        private delegate void E05UC_CONFUNH(E05.E05UC_CONFUN confun, ref Int32 mode, ref Int32 ncnln, ref Int32 n, ref Int32 ldcjsl, IntPtr needc_ptr, IntPtr x_ptr, IntPtr c_ptr, IntPtr cjsl_transpose_ptr, ref Int32 nstate, IntPtr iuser_ptr, IntPtr ruser_ptr);

        /// <summary>
        /// E05UC delegate, Evaluates the objective function and obtains its gradient vector. 
        /// </summary>
        /// <param name="mode">
        /// Indicates which values must be assigned during each call of objfun.
        /// </param>
        /// <param name="n">
        /// The number of variables in the problem.
        /// </param>
        /// <param name="x">
        /// The point at which the objective function is to be evaluated.
        /// </param>
        /// <param name="objf">
        /// objf must contain the value of the objective function.
        /// </param>
        /// <param name="objgrd">
        /// The gradient of the objective function.
        /// </param>
        /// <param name="nstate">
        /// The sub-program state.
        /// </param>
        public delegate void E05UC_OBJFUN(ref Int32 mode, Int32 n, Double[] x, ref Double objf, Double[] objgrd, Int32 nstate);
        /// <summary>
        /// Form of the objective callback that the native side sees: objf is passed by reference,
        /// so the user's value goes straight back, while x and objgrd are pointers to n doubles.
        /// </summary>
        private delegate void E05UC_OBJFUNH(E05.E05UC_OBJFUN objfun, ref Int32 mode, ref Int32 n, IntPtr x_ptr, ref Double objf, IntPtr objgrd_ptr, ref Int32 nstate, IntPtr iuser_ptr, IntPtr ruser_ptr);
        
        /// <summary>
        /// E05UC delegate, Starting value(s) for x.
        /// </summary>
        /// <param name="npts">
        /// The number of starting points.
        /// </param>
        /// <param name="quas">
        /// The starting points.
        /// </param>
        /// <param name="n">
        /// The number of variables in the problem.
        /// </param>
        /// <param name="repeat">
        /// Whether repeatable starting points are required.
        /// </param>
        /// <param name="bl">
        /// The lower bounds for x0.
        /// </param>
        /// <param name="bu">
        /// The upper bounds for x0.
        /// </param>
        /// <param name="mode">
        /// Set to a negative value to terminate the computation.
        /// </param>
        public delegate void E05UC_START(Int32 npts, Double[,] quas, Int32 n, Boolean repeat, Double[] bl, Double[] bu, ref Int32 mode);
        /// <summary>
        /// Form of the start callback that the native side sees: quas arrives column-major as npts
        /// points of n values, and repeat as an integer the helper turns into a bool.
        /// </summary>
        private delegate void E05UC_STARTH(E05.E05UC_START start, ref Int32 npts, IntPtr quas_transpose_ptr, ref Int32 n, ref Int32 repeat_boolean_int, IntPtr bl_ptr, IntPtr bu_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr, ref Int32 mode);

        /// <summary>
        /// Minimization of a smooth function subject to linear and nonlinear constraints,
        /// from a number of starting points.
        /// </summary>
        public static void e05uc(Int32 n, Int32 nclin, Int32 ncnln, Double[,] a, Double[] bl, Double[] bu, E05.E05UC_CONFUN confun, E05.E05UC_OBJFUN objfun, Int32 npts, Double[,] x, E05.E05UC_START start, Boolean repeat, Int32 nb, Double[] objf, Double[,] objgrd, Int32[] iter, Double[,] c, Double[,,] cjac, Int32 sdcjac, Double[,,] r, Int32 sdr, Double[,] clamda, Int32[,] istate, E05.e05ucOptions options, Int32[] info, out Int32 ifail){
            // ifail is the only out parameter; all result arrays belong to the caller and are
            // filled by the copy-back after the native call.
            ifail = 0;
            string routine = "", errorbuf = "";
            byte[] errbuf = new byte[200];
            Int32 errbuf_len = 200;
            System.Text.ASCIIEncoding encoding;
            MatchCollection mc;
            string mcval;
            int mccnt;
            int myNum;
            // One-element iuser and ruser arrays satisfy the native signature; the helpers receive
            // pointers to them but do not forward them.
            Int32[] iuser = new Int32[1];
            double[] ruser = new double[1];
            int sorder = 1;
            // routine_name and all leading dimensions are assigned inside the try, so a failure
            // while preparing them is reported as ifail rather than thrown.
            string routineS;
            byte[] routine_name;
            Int32 routine_name_len;
            Int32 lda, ldx, ldobjd, ldc, ldcjac, ldr, ldclda, listat, repeat_boolean_int, sda;

            try {
                // The six-character routine name goes to the native routine as a six-byte array
                // with its length passed separately.
                routineS = "E05UCF";
                routine_name = ZentaraUtils.GetByteArrayFromString(routineS, 6, new byte[6]);
                // Leading dimensions follow the problem size, not the caller's arrays: lda =
                // nclin, ldx = ldobjd = ldr = n, ldc = ldcjac = ncnln, and ldclda = listat = n +
                // nclin + ncnln. With n = 4, nclin = 2 and ncnln = 1, clamda and istate hold 7
                // rows per solution.
                lda = nclin;
                ldx = n;
                ldobjd = n;
                ldc = ncnln;
                ldcjac = ncnln;
                ldr = n;
                ldclda = n + nclin + ncnln;
                listat = n + nclin + ncnln;
                // The native side takes repeat as an integer, converted from the bool by a library
                // helper.
                repeat_boolean_int = ZentaraUtils.getIntValFromBool(repeat);
                routine_name_len = 6;
                // a has n columns only when linear constraints exist; with nclin = 0 its second
                // dimension is taken as 1, so a_transpose becomes [1, 0].
                if(nclin > 0) {
                    sda = n;
                }
                else {
                    sda = 1;
                }

                //Code for Array Allocation for twoD.
                if(a.Length == 0 && sda == 1) {
                }
                else {
                    // Unless a is empty with sda = 1, for example new double[0, 1] when nclin = 0,
                    // it needs at least nclin rows and sda columns; otherwise the library
                    // exception -4000 is thrown and caught below.
                    if(a.GetLength(0) < lda) {
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if(a.GetLength(1) < sda) {
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if(lda < 0) {
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if(sda < 0) {
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                // The [sda, lda] copy lays a out column-major: a[i, j] lands at offset j * lda +
                // i. With nclin = 2 and n = 3, a[1, 2] is stored at a_transpose[2, 1], offset 2 *
                // 2 + 1 = 5.
                Double[,] a_transpose = new double[sda, lda];
                // Only the leading nclin-by-sda block of a is copied; extra rows or columns
                // supplied by the caller are ignored.
                if(a.GetLength(0) > 0 && a.GetLength(1) > 0) {
                    for(Int32 i = 0; i < lda; i++) {
                        for(Int32 j = 0; j < sda; j++) {
                            a_transpose[j, i] = a[i, j];
                        }
                    }
                }
                // These checks only test sizes for sign before the staging buffers are allocated;
                // the caller's own output arrays are checked after the native call, during
                // copy-back. A negative size can only come from a negative nb, n, nclin, ncnln,
                // sdcjac or sdr.
                if(nb < 0) {
                    throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000);
                }
                if(ldx < 0) {
                    throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000);
                }
                if(nb < 0) {
                    throw new ZentaraException("Invalid dimension for array objgrd : Supplied value for the first dimension is negative  ", -4000);
                }
                if(ldobjd < 0) {
                    throw new ZentaraException("Invalid dimension for array objgrd : Supplied value for the second dimension is negative  ", -4000);
                }
                if(nb < 0) {
                    throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is negative  ", -4000);
                }
                if(ldc < 0) {
                    throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is negative  ", -4000);
                }
                if(nb < 0) {
                    throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the first dimension is negative  ", -4000);
                }
                if(sdcjac < 0) {
                    throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the second dimension is negative  ", -4000);
                }
                if(ldcjac < 0) {
                    throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the third dimension is negative  ", -4000);
                }
                if(nb < 0) {
                    throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is negative  ", -4000);
                }
                if(sdr < 0) {
                    throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is negative  ", -4000);
                }
                if(ldr < 0) {
                    throw new ZentaraException("Invalid dimension for array r : Supplied value for the third dimension is negative  ", -4000);
                }
                if(nb < 0) {
                    throw new ZentaraException("Invalid dimension for array clamda : Supplied value for the first dimension is negative  ", -4000);
                }
                if(ldclda < 0) {
                    throw new ZentaraException("Invalid dimension for array clamda : Supplied value for the second dimension is negative  ", -4000);
                }
                if(nb < 0) {
                    throw new ZentaraException("Invalid dimension for array istate : Supplied value for the first dimension is negative  ", -4000);
                }
                if(listat < 0) {
                    throw new ZentaraException("Invalid dimension for array istate : Supplied value for the second dimension is negative  ", -4000);
                }
                // Each two-dimensional result is staged as [nb, rows], so in memory every solution
                // is one contiguous column of the native layout; cjac and r are flat arrays of nb
                // * sd * ld doubles. All start zeroed.
                Double[,] x_transpose = new double[nb, ldx];
                Double[,] objgrd_transpose = new double[nb, ldobjd];
                Double[,] c_transpose = new double[nb, ldc];
                // With nb = 2, sdcjac = 3 and ncnln = 2, cjac_temp_array holds 2 * 3 * 2 = 12
                // doubles.
                Double[] cjac_temp_array = new double[nb * sdcjac * ldcjac];
                Double[] r_temp_array = new double[nb * sdr * ldr];
                Double[,] clamda_transpose = new double[nb, ldclda];
                Int32[,] istate_transpose = new Int32[nb, listat];
                // Each helper delegate is passed next to the user delegate it forwards to.
                E05UC_CONFUNH confunh_delegate = new E05UC_CONFUNH(confunh_e05uc_helper_delegate_method);
                E05UC_OBJFUNH objfunh_delegate = new E05UC_OBJFUNH(objfunh_e05uc_helper_delegate_method);
                E05UC_STARTH starth_delegate = new E05UC_STARTH(starth_e05uc_helper_delegate_method);

                // ifail goes in as 1 and is replaced by the native status.
                ifail = 1;
                // objf, iter and info are passed directly because they are one-dimensional;
                // everything two- or three-dimensional goes through the staging buffers.
                // options.iopts and options.opts must come from an e05ucOptions constructor, which
                // prepares them for this routine.
                E05UCFT(ref sorder, options.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref n, ref nclin, ref ncnln, a_transpose, ref lda, bl, bu, confun, confunh_delegate, objfun, objfunh_delegate, ref npts, x_transpose, ref ldx, start, starth_delegate, ref repeat_boolean_int, ref nb, objf, objgrd_transpose, ref ldobjd, iter, c_transpose, ref ldc, cjac_temp_array, ref ldcjac, ref sdcjac, r_temp_array, ref ldr, ref sdr, clamda_transpose, ref ldclda, istate_transpose, ref listat, options.iopts, options.opts, iuser, ruser, info, routine_name, routine_name_len, errbuf, errbuf_len, ref ifail);
                if(ifail != 0) {
                    errorbuf = "";
                    routine = "e05uc";
                    encoding = new System.Text.ASCIIEncoding();
                    // The buffer is split into tokens; mc[1] holds the numeric code and later
                    // tokens fill the message placeholders.
                    mc = Regex.Matches(encoding.GetString(errbuf), @"[a-zA-Z0-9---.\+]+");
                    mccnt = mc.Count;
                    if(ifail == -399) {
                        errorbuf = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n";
                    }
                    else if(mccnt > 2) {
                        // match the errorcode 
                        mcval = mc[1].Value;
                        // A code token that is not an integer makes Int32.Parse throw
                        // FormatException, which the general catch reports as ifail -9000; the
                        // copy-back of every output array is then skipped.
                        myNum = Int32.Parse(mcval);
                        // Input errors arrive with ifail = 1 and codes between 99982 and 99999,
                        // each with a fixed token count; ifail 2, 3, 4, 7, 8, 9 and 10 are matched
                        // on token count alone. For ifail = 8, mc[3] is the number of solutions
                        // obtained, so a value of 3 reads Only 3 solutions obtained.
                        if((mcval == "-999") && (mccnt == 3) && (ifail == -999)) { errorbuf = String.Format("Dynamic memory allocation failed."); }
                        else if((mcval == "99982") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, nb = {0} and\n npts = {1}.\n Constraint: 1 <= nb <= npts.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "99985") && (mccnt == 4) && (ifail == 1)) { errorbuf = String.Format("On entry, bl[(i)-1] > bu[(i)-1]: i = {0}.\n Constraint: bl[(i)-1] <= bu[(i)-1], for all i.", mc[3].Value); }
                        else if((mcval == "99986") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, first dimension of array cjac = {0} and\n ncnln = {1}.\n Constraint: first dimension of array cjac >= ncnln.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "99987") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, first dimension of array a = {0} and\n nclin = {1}.\n Constraint: first dimension of array a >= nclin.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "99988") && (mccnt == 4) && (ifail == 1)) { errorbuf = String.Format("On entry, ncnln = {0}.\n Constraint: ncnln >= 0.", mc[3].Value); }
                        else if((mcval == "99989") && (mccnt == 4) && (ifail == 1)) { errorbuf = String.Format("On entry, nclin = {0}.\n Constraint: nclin >= 0.", mc[3].Value); }
                        else if((mcval == "99990") && (mccnt == 4) && (ifail == 1)) { errorbuf = String.Format("On entry, n = {0}.\n Constraint: n > 0.", mc[3].Value); }
                        else if((mcval == "99991") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, sdr = {0} and\n n = {1}.\n Constraint: sdr >= n.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "99992") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, first dimension of array r = {0} and\n n = {1}.\n Constraint: first dimension of array r >= n.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "99993") && (mccnt == 7) && (ifail == 1)) { errorbuf = String.Format("On entry, first dimension of array clamda = {0}, n = {1},\n nclin = {2} and ncnln = {3}.\n Constraint: first dimension of array clamda >= n + nclin + ncnln.", mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value); }
                        else if((mcval == "99994") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, first dimension of array objgrd = {0} and\n n = {1}.\n Constraint: first dimension of array objgrd >= n.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "99996") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, ncnln > 0, sdcjac = {0} and\n n = {1}.\n Constraint: if ncnln > 0, sdcjac >= n.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "99997") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, first dimension of array x = {0} and\n n = {1}.\n Constraint: first dimension of array x >= n.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "99998") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, first dimension of array c = {0} and\n ncnln = {1}.\n Constraint: first dimension of array c >= ncnln.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "99999") && (mccnt == 7) && (ifail == 1)) { errorbuf = String.Format("On entry, first dimension of array istate = {0}, n = {1},\n nclin = {2} and ncnln = {3}.\n Constraint: first dimension of array istate >= n + nclin + ncnln.", mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value); }
                        else if((mccnt == 3) && (ifail == 2)) { errorbuf = String.Format("No solution obtained. Linear constraints may be infeasible."); }
                        else if((mccnt == 3) && (ifail == 3)) { errorbuf = String.Format("No solution obtained. Nonlinear constraints may be infeasible."); }
                        else if((mccnt == 3) && (ifail == 4)) { errorbuf = String.Format("No solution obtained. Many potential solutions reach iteration limit."); }
                        else if((mccnt == 3) && (ifail == 7)) { errorbuf = String.Format("User-supplied derivatives probably wrong."); }
                        else if((mccnt == 4) && (ifail == 8)) { errorbuf = String.Format("Only {0} solutions obtained.", mc[3].Value); }
                        else if((mccnt == 4) && (ifail == 9)) { errorbuf = String.Format("User terminated computation from start procedure:\nmode = {0}.", mc[3].Value); }
                        else if((mccnt == 3) && (ifail == 10)) { errorbuf = String.Format("Failed to initialize optional parameter arrays."); }
                    }
                    // After the warning the method still copies all outputs, so results returned
                    // with a nonzero ifail reach the caller's arrays.
                    options.Warning("\n  Message \n" + errorbuf + "\n    Call to    " + routine + " returned with ifail = " + ifail + "\n");
                }

                //Code for Array Deallocation for twoD.
                if(x.Length == 0 && nb == 1) {
                }
                else {
                    // From here each result is checked against the caller's array and copied back
                    // in order: x, objgrd, c, cjac, r, clamda, istate. A failing check throws
                    // -4000, so arrays earlier in that order are already filled, later ones are
                    // untouched, and the native ifail is replaced by -4000.
                    if(x.GetLength(0) < ldx) {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if(x.GetLength(1) < nb) {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if(ldx < 0) {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if(nb < 0) {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                // x must be at least [n, nb]; column j receives solution j, copied from row j of
                // x_transpose.
                if(x.GetLength(0) > 0 && x.GetLength(1) > 0) {
                    for(Int32 i = 0; i < ldx; i++) {
                        for(Int32 j = 0; j < nb; j++) {
                            x[i, j] = x_transpose[j, i];
                        }
                    }
                }
                if(objgrd.Length == 0 && nb == 1) {
                }
                else {
                    // objgrd is laid out like x, with n gradient entries per solution in one
                    // column each.
                    if(objgrd.GetLength(0) < ldobjd) {
                        throw new ZentaraException("Invalid dimension for array objgrd : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if(objgrd.GetLength(1) < nb) {
                        throw new ZentaraException("Invalid dimension for array objgrd : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if(ldobjd < 0) {
                        throw new ZentaraException("Invalid dimension for array objgrd : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if(nb < 0) {
                        throw new ZentaraException("Invalid dimension for array objgrd : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                if(objgrd.GetLength(0) > 0 && objgrd.GetLength(1) > 0) {
                    for(Int32 i = 0; i < ldobjd; i++) {
                        for(Int32 j = 0; j < nb; j++) {
                            objgrd[i, j] = objgrd_transpose[j, i];
                        }
                    }
                }
                if(c.Length == 0 && nb == 1) {
                }
                else {
                    // c needs ncnln rows; with ncnln = 0 the loop copies nothing, yet c must still
                    // pass the shape checks unless it is empty with nb = 1.
                    if(c.GetLength(0) < ldc) {
                        throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if(c.GetLength(1) < nb) {
                        throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if(ldc < 0) {
                        throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if(nb < 0) {
                        throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                if(c.GetLength(0) > 0 && c.GetLength(1) > 0) {
                    for(Int32 i = 0; i < ldc; i++) {
                        for(Int32 j = 0; j < nb; j++) {
                            c[i, j] = c_transpose[j, i];
                        }
                    }
                }
                //Code for Array Deallocation for threeD.
                if(cjac.Length == 0 && sdcjac == 1) {
                }
                else {
                    // cjac is [ncnln, sdcjac, nb] and its flat buffer is column-major across all
                    // three dimensions.
                    if(cjac.GetLength(0) < ldcjac) {
                        throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if(cjac.GetLength(1) < sdcjac) {
                        throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if(cjac.GetLength(2) < nb) {
                        throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the third dimension is less than the required value ", -4000);
                    }
                    if(ldcjac < 0) {
                        throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if(sdcjac < 0) {
                        throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the second dimension is negative  ", -4000);
                    }
                    if(nb < 0) {
                        throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the third dimension is negative  ", -4000);
                    }
                }
                // Only the first two dimensions are tested for zero before the triple loop; with
                // nb = 0 the innermost loop runs no times.
                if(cjac.GetLength(0) > 0 && cjac.GetLength(1) > 0) {
                    for(Int32 i = 0; i < ldcjac; i++) {
                        for(Int32 j = 0; j < sdcjac; j++) {
                            for(Int32 k = 0; k < nb; k++) {
                                // Flat index i + j * ldcjac + k * sdcjac * ldcjac: with ldcjac = 2
                                // and sdcjac = 3, cjac[1, 2, 1] comes from 1 + 4 + 6 = 11.
                                cjac[i, j, k] = cjac_temp_array[i + j * ldcjac + k * sdcjac * ldcjac];
                            }
                        }
                    }
                }
                // r follows the same three-dimensional rule with ldr = n and the caller's sdr; it
                // may be skipped only when empty with sdr = 1.
                if(r.Length == 0 && sdr == 1) {
                }
                else {
                    if(r.GetLength(0) < ldr) {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if(r.GetLength(1) < sdr) {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if(r.GetLength(2) < nb) {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the third dimension is less than the required value ", -4000);
                    }
                    if(ldr < 0) {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if(sdr < 0) {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is negative  ", -4000);
                    }
                    if(nb < 0) {
                        throw new ZentaraException("Invalid dimension for array r : Supplied value for the third dimension is negative  ", -4000);
                    }
                }
                if(r.GetLength(0) > 0 && r.GetLength(1) > 0) {
                    for(Int32 i = 0; i < ldr; i++) {
                        for(Int32 j = 0; j < sdr; j++) {
                            for(Int32 k = 0; k < nb; k++) {
                                // With ldr = 3 and sdr = 3, r[2, 0, 1] is read from offset 2 + 0 +
                                // 9 = 11.
                                r[i, j, k] = r_temp_array[i + j * ldr + k * sdr * ldr];
                            }
                        }
                    }
                }
                if(clamda.Length == 0 && nb == 1) {
                }
                else {
                    // clamda and istate both need n + nclin + ncnln rows per solution, one per
                    // variable bound, linear constraint and nonlinear constraint in that count.
                    if(clamda.GetLength(0) < ldclda) {
                        throw new ZentaraException("Invalid dimension for array clamda : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if(clamda.GetLength(1) < nb) {
                        throw new ZentaraException("Invalid dimension for array clamda : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if(ldclda < 0) {
                        throw new ZentaraException("Invalid dimension for array clamda : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if(nb < 0) {
                        throw new ZentaraException("Invalid dimension for array clamda : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                if(clamda.GetLength(0) > 0 && clamda.GetLength(1) > 0) {
                    for(Int32 i = 0; i < ldclda; i++) {
                        for(Int32 j = 0; j < nb; j++) {
                            clamda[i, j] = clamda_transpose[j, i];
                        }
                    }
                }
                if(istate.Length == 0 && nb == 1) {
                }
                else {
                    if(istate.GetLength(0) < listat) {
                        throw new ZentaraException("Invalid dimension for array istate : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if(istate.GetLength(1) < nb) {
                        throw new ZentaraException("Invalid dimension for array istate : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if(listat < 0) {
                        throw new ZentaraException("Invalid dimension for array istate : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if(nb < 0) {
                        throw new ZentaraException("Invalid dimension for array istate : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                if(istate.GetLength(0) > 0 && istate.GetLength(1) > 0) {
                    for(Int32 i = 0; i < listat; i++) {
                        for(Int32 j = 0; j < nb; j++) {
                            // istate holds integers but uses the same transpose mapping as the
                            // double outputs.
                            istate[i, j] = istate_transpose[j, i];
                        }
                    }
                }
            }
            catch(ZentaraException ne) {
                // Wrapper shape errors, whether raised before or after the native call, end here
                // as ifail -4000 with a warning.
                ifail = ne.ErrorNumber;
                routine = "e05uc";
                options.Warning("\n  Message : " + ne.Message + "\n   Call to   " + routine + " returned with ifail " + ifail + "\n");
            }
            catch(Exception ex) {
                // Any other exception becomes ifail -9000; if options is null the Warning call
                // throws again and that exception leaves the method.
                ifail = -9000;
                routine = "e05uc";
                options.Warning("\n  Message : " + ex.Message + "\n    Call to   " + routine + " returned with ifail -9000, execution failed. ");
            }
        }

        /// <summary>
        /// Runs on each constraint evaluation: it copies needc, x, c and the current Jacobian block
        /// from native memory, calls the user delegate, then writes c and the Jacobian back. needc
        /// and x are not written back, so changes the user makes to them are discarded.
        /// </summary>
        private static void confunh_e05uc_helper_delegate_method(E05.E05UC_CONFUN confun, ref Int32 mode, ref Int32 ncnln, ref Int32 n, ref Int32 ldcjsl, IntPtr needc_ptr, IntPtr x_ptr, IntPtr c_ptr, IntPtr cjsl_transpose_ptr, ref Int32 nstate, IntPtr iuser_ptr, IntPtr ruser_ptr) {
            Int32[] needc = new Int32[ncnln];
            double[] x = new double[n];
            double[] c = new double[ncnln];
            // The unpack loops use Math.Max(1, ncnln) as both row count and column stride; with
            // ncnln = 0 they still visit row 0 of each of the n columns.
            double[,] cjsl = new double[ldcjsl, n];
            double[] cjsl_transpose_temp_array = new double[ldcjsl * n];
            Marshal.Copy(needc_ptr, needc, 0, ncnln);
            Marshal.Copy(x_ptr, x, 0, n);
            Marshal.Copy(c_ptr, c, 0, ncnln);
            // The Jacobian is copied in before the user call, so entries the user leaves unset go
            // back to native memory unchanged.
            Marshal.Copy(cjsl_transpose_ptr, cjsl_transpose_temp_array, 0, ldcjsl * n);
            for(Int32 fini = 0; fini < Math.Max(1, ncnln); fini++) {
                for(Int32 fini2 = 0; fini2 < n; fini2++) {
                    // Column-major mapping with stride Math.Max(1, ncnln): with ncnln = 2, cjsl[1,
                    // 3] is read from offset 3 * 2 + 1 = 7.
                    cjsl[fini, fini2] = cjsl_transpose_temp_array[fini2 * Math.Max(1, ncnln) + fini];
                }
            }

            // mode is passed by reference, so a value the user assigns is seen by the native side
            // when the helper returns.
            confun(ref mode, ncnln, n, needc, x, c, cjsl, nstate);

            // The same mapping repacks cjsl, so the write-back is the exact inverse of the unpack.
            for(Int32 fini = 0; fini < Math.Max(1, ncnln); fini++) {
                for(Int32 fini2 = 0; fini2 < n; fini2++) {
                    cjsl_transpose_temp_array[fini2 * Math.Max(1, ncnln) + fini] = cjsl[fini, fini2];
                }
            }
            // c is copied back whole; entries the user skipped keep the values read in above.
            Marshal.Copy(c, 0, c_ptr, ncnln);
            Marshal.Copy(cjsl_transpose_temp_array, 0, cjsl_transpose_ptr, ldcjsl * n);
        }

        /// <summary>
        /// Runs on each objective evaluation: x and the current gradient are copied from native
        /// memory, the user fills objf and objgrd, and only objgrd needs an explicit copy back
        /// because objf is a by-reference double.
        /// </summary>
        private static void objfunh_e05uc_helper_delegate_method(E05.E05UC_OBJFUN objfun, ref Int32 mode, ref Int32 n, IntPtr x_ptr, ref Double objf, IntPtr objgrd_ptr, ref Int32 nstate, IntPtr iuser_ptr, IntPtr ruser_ptr) {
            double[] x = new double[n];
            double[] objgrd = new double[n];
            Marshal.Copy(x_ptr, x, 0, n);
            // Reading objgrd in first means gradient entries the user does not assign are returned
            // unchanged.
            Marshal.Copy(objgrd_ptr, objgrd, 0, n);

            objfun(ref mode, n, x, ref objf, objgrd, nstate);

            Marshal.Copy(objgrd, 0, objgrd_ptr, n);
        }

        /// <summary>
        /// Runs when the native routine asks for starting points: it unpacks quas from column-major
        /// layout, lets the user fill or change it, and repacks it into the same native buffer.
        /// </summary>
        private static void starth_e05uc_helper_delegate_method(E05.E05UC_START start, ref Int32 npts, IntPtr quas_transpose_ptr, ref Int32 n, ref Int32 repeat_boolean_int, IntPtr bl_ptr, IntPtr bu_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr, ref Int32 mode) {
            double[,] quas = new double[n, npts];
            double[] bl = new double[n];
            double[] bu = new double[n];
            double[] quas_transpose_temp_array = new double[n * npts];
            Marshal.Copy(quas_transpose_ptr, quas_transpose_temp_array, 0, n * npts);
            for(Int32 fini = 0; fini < n; fini++) {
                for(Int32 fini2 = 0; fini2 < npts; fini2++) {
                    // With n = 2, point 3 (column fini2 = 3) starts at offset 6, so quas[0, 3]
                    // reads element 6 and quas[1, 3] element 7.
                    quas[fini, fini2] = quas_transpose_temp_array[fini2 * n + fini];
                }
            }
            Marshal.Copy(bl_ptr, bl, 0, n);
            Marshal.Copy(bu_ptr, bu, 0, n);
            // Any nonzero integer counts as true.
            Boolean repeat = repeat_boolean_int != 0;

            // bl and bu are copies, so changing them inside start does not alter the bounds held
            // by the native side; mode is shared by reference.
            start(npts, quas, n, repeat, bl, bu, ref mode);

            for(Int32 fini = 0; fini < n; fini++) {
                for(Int32 fini2 = 0; fini2 < npts; fini2++) {
                    quas_transpose_temp_array[fini2 * n + fini] = quas[fini, fini2];
                }
            }
            // Only quas is written back, so the starting points are the sole data the user returns
            // besides mode.
            Marshal.Copy(quas_transpose_temp_array, 0, quas_transpose_ptr, n * npts);
        }

        /// <summary>
        /// Generates starting points for e05uc using the quasi-random number generator.
        /// </summary>
        public static void e05ucz(Int32 npts, Double[,] quas, Int32 n, Boolean repeat, Double[] bl, Double[] bu, ref Int32 mode){
            // iuser and ruser are one-element arrays required by the native signature.
            Int32[] iuser = new Int32[1];
            double[] ruser = new double[1];
            Int32 repeat_boolean_int = ZentaraUtils.getIntValFromBool(repeat);
            // Before the call, shape errors throw the library exception -4000 straight to the
            // caller, since nothing here catches it; quas may be empty only with npts = 1.
            if(quas.Length == 0 && npts == 1) {
            }
            else {
                if(quas.GetLength(0) < n) {
                    throw new ZentaraException("Invalid dimension for array quas : Supplied value for the first dimension is less than the required value ", -4000);
                }
                if(quas.GetLength(1) < npts) {
                    throw new ZentaraException("Invalid dimension for array quas : Supplied value for the second dimension is less than the required value ", -4000);
                }
                if(n < 0) {
                    throw new ZentaraException("Invalid dimension for array quas : Supplied value for the first dimension is negative  ", -4000);
                }
                if(npts < 0) {
                    throw new ZentaraException("Invalid dimension for array quas : Supplied value for the second dimension is negative  ", -4000);
                }
            }
            // quas is [n, npts] with one point per column; the [npts, n] transpose gives the
            // column-major layout the generator works on.
            Double[,] quas_transpose = new double[npts, n];
            // The current contents are copied in, so quas serves as both input and output.
            for(Int32 i = 0; i < n; i++) {
                for(Int32 j = 0; j < npts; j++) {
                    quas_transpose[j, i] = quas[i, j];
                }
            }
            // mode is passed by reference and reaches the caller through this method's own ref
            // parameter.
            E05UCZT(ref npts, quas_transpose, ref n, ref repeat_boolean_int, bl, bu, iuser, ruser, ref mode);
            if(quas.Length == 0 && npts == 1) {
            }
            else {
                if(quas.GetLength(0) < n) {
                    // These post-call checks throw plain Exception rather than ZentaraException,
                    // because this method has no catch that converts them to ifail.
                    throw new Exception("Invalid dimension for array quas : Supplied value for the first dimension is less than the required value ");
                }
                if(quas.GetLength(1) < npts) {
                    throw new Exception("Invalid dimension for array quas : Supplied value for the second dimension is less than the required value ");
                }
                if(n < 0) {
                    throw new Exception("Invalid dimension for array quas : Supplied value for the first dimension is negative  ");
                }
                if(npts < 0) {
                    throw new Exception("Invalid dimension for array quas : Supplied value for the second dimension is negative  ");
                }
            }
            // Copy-back restores the [n, npts] shape; with n = 2, quas_transpose[4, 1] becomes
            // quas[1, 4].
            for(Int32 i = 0; i < n; i++) {
                for(Int32 j = 0; j < npts; j++) {
                    quas[i, j] = quas_transpose[j, i];
                }
            }
        }

        /// <summary>
        /// E05UC_Class class used to setup options and call routine
        /// </summary>
        public class e05ucOptions
        {
            /// <summary>
            /// iopts and opts are the option arrays passed to e05uc; the constructor prepares them,
            /// Set changes them and Get reads from them.
            /// </summary>
            internal Int32[] iopts;
            internal Double[] opts;
            private PrintManager.MessageLogger mlogger;
            /// <summary>
            /// Static like the other options classes: one warning handler serves every e05ucOptions
            /// instance and is reset by each constructor.
            /// </summary>
            private static PrintManager.MessageLogger warning;

            #region IMPORTS
            /// <summary>
            /// E05ZKFT applies one keyword = value string to the option arrays; E05ZLFT reads one
            /// option back in integer, real or character form.
            /// </summary>
            [DllImport("DTW3A02DA.dll", EntryPoint = "E05ZKFT")]
            private static extern void E05ZKFT(PrintManager.MessageLogger print_rec,
                                               [MarshalAs(UnmanagedType.FunctionPtr)]PrintManager.PRINT_RECH print_rech,
                                               Byte[] optstr, Int32 optstr_len, Int32[] iopts, ref Int32 liopts, Double[] opts, ref Int32 lopts, Byte[] routine_name, Int32 routine_name_len, Byte[] errbuf, Int32 errbuf_len,
                                               ref Int32 ifail);
    
            [DllImport("DTW3A02DA.dll", EntryPoint = "E05ZLFT")]
            private static extern void E05ZLFT(Byte[] optstr, Int32 optstr_len, ref Int32 ivalue, ref Double rvalue, Byte[] cvalue, Int32 cvalue_len, ref Int32 optype, Int32[] iopts, ref Int32 liopts, Double[] opts, ref Int32 lopts, Byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
            #endregion
            /// <summary>
            /// Field initialisers fix the array lengths at 740 integers and 485 doubles before the
            /// constructor allocates them.
            /// </summary>
            internal Int32 liopts = 740;
            internal Int32 lopts = 485;
            private Byte[] errbuf = new Byte[200];
            private Int32 errbuf_len = 200;

            /// <summary>
            /// Initializes a new instance of the e05ucOptions class.
            /// </summary>
            public e05ucOptions()
            {
                warning = PrintManager.Warning;
                mlogger = PrintManager.Message;
                iopts = new Int32[liopts];
                opts = new Double[lopts];
                int ifail = 1;
                string routineS = "E05ZKF";
                int routineSlen = routineS.Length;
                // The string Initialize = e05uc goes through the same keyword parser as ordinary
                // options and asks it to prepare the arrays for e05uc; every later Set on this
                // object changes those arrays.
                string s = "Initialize = e05uc";
                int slen = s.Length;
                // The routine name E05ZKF is sent with this call, while Set sends E05UCF.
                E05ZKFT(Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ZentaraUtils.GetByteArrayFromString(s, s.Length,new byte[s.Length]), slen, iopts, ref liopts, opts, ref lopts, ZentaraUtils.GetByteArrayFromString(routineS, routineS.Length,new byte[routineS.Length]), routineSlen, errbuf, errbuf_len, ref ifail);

                string errorbuf = "";
                string routine = "E05ZKF";
                if(ifail == -399) {
                    errorbuf = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n";
                    Warning("\n  Message \n" + errorbuf + "\n   routine  " + routine + " returned with ifail = " + ifail + "\n");
                }
                else if(ifail != 0 ) {
                  // generate an array of error info
                    System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                    errorbuf = encoding.GetString(errbuf);
                    MatchCollection mc = Regex.Matches(errorbuf, @"[a-zA-Z0-9---.\+]+");
                    errorbuf = "";
                    int mccnt = mc.Count;
                    // Option errors carry a symbolic code in mc[2] rather than a number, so no
                    // integer parse happens here. IFMT_OPT_IVALUE_SET and IFMT_OPT_RVALUE_SET
                    // appear twice and are told apart by ifail 15 or 16 versus 13.
                    if(mccnt > 3) {
                        // match the errorcode 
                        string mcval = mc[2].Value;
                        if((mcval == "IFMT_OPTS_CORRUPT") && (mccnt == 4) && (ifail == 21)) { errorbuf = String.Format("On entry, either the option arrays have not been initialized or they have been corrupted."); }
                        else if((mcval == "IFMT_OPTS_NOT_INIT") && (mccnt == 4) && (ifail == 21)) { errorbuf = String.Format("On entry, either the option arrays have not been initialized or they have been corrupted."); }
                        else if((mcval == "IFMT_OPTS_NOT_LINKED") && (mccnt == 4) && (ifail == 21)) { errorbuf = String.Format("On entry, either the option arrays have not been initialized or they have been corrupted."); }
                        else if((mcval == "IFMT_OPTS_TOO_SMALL") && (mccnt == 6) && (ifail == 51)) { errorbuf = String.Format("On entry, lopts = . Constraint: lopts >= {1}.", mc[4].Value, mc[5].Value); }
                        else if((mcval == "IFMT_OPTS_TOO_SMALL") && (mccnt == 6) && (ifail == 31)) { errorbuf = String.Format("On entry, liopts = . Constraint: liopts >= {1}.", mc[4].Value, mc[5].Value); }
                        else if((mcval == "IFMT_OPT_CVALUE_NOREC") && (mccnt == 5) && (ifail == 17)) { errorbuf = String.Format("On entry, the optval supplied for the character optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_CVALUE_REC_NOUSE") && (mccnt == 5) && (ifail == 17)) { errorbuf = String.Format("On entry, the optional in optstr was not recognized: optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_GARBAGE") && (mccnt == 5) && (ifail == 13)) { errorbuf = String.Format("The option in optstr is associated with a numerical value.However, the optval, '{0}', present in optstrcould not be fully interpreted.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_ABS_LESS") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_ABS_MORE") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_BOUND") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_LESS") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_MORE") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_SET") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_NOMATCH") && (mccnt == 5) && (ifail == 21)) { errorbuf = String.Format("On entry, the optional in optstr was not recognized: optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_NONNUM") && (mccnt == 5) && (ifail == 13)) { errorbuf = String.Format("The option in optstr is associated with a numerical value.However, the optval, '{0}', present in optstrcould not be fully interpreted.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_NO_EQUAL") && (mccnt == 5) && (ifail == 12)) { errorbuf = String.Format("On entry, the expected delimiter  was not found in optstr: optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RNAME") && (mccnt == 5) && (ifail == 9908)) { errorbuf = String.Format("(ifail = ierr_opt_rname) && (matchKeyAsInt = ifmt_opt_rname) On entry, the option in optstr has been detected as ,however the optval, '{0}', associated with optstr has not beenrecognized as a valid method name.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_ABS_LESS") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_ABS_MORE") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_BOUND") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_LESS") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_MORE") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_SET") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_UNKNOWN") && (mccnt == 5) && (ifail == 11)) { errorbuf = String.Format("On entry, the optional in optstr was not recognized: optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_SET") && (mccnt == 5) && (ifail == 13)) { errorbuf = String.Format("On entry, could not convert the specified optval to an integer: optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_SET") && (mccnt == 5) && (ifail == 13)) { errorbuf = String.Format("On entry, could not convert the specified optval to a real: optstr = '{0}'.", mc[4].Value); }
                        else if((mccnt == 4) && (ifail == -999)) { errorbuf = String.Format("Dynamic memory allocation failed."); }
                    }
                    // A failed initialisation only produces a warning; the object is still created
                    // with whatever the native call left in iopts and opts.
                    Warning("\n  Message \n" + errorbuf + "\n   routine  " + routine + " returned with ifail = " + ifail + "\n");
                }
            }

            /// <summary>
            /// Assign commonly used options.
            /// </summary>
            /// <param name="optstr">
            /// The option string, of the form "keyword = value".
            /// </param>
            public void Set(string optstr)
            {
                // Local liopts and lopts hide the fields with equal values and are passed by
                // reference, so changes the native side makes to them never reach the fields.
                Int32 liopts = 740;
                Int32 lopts = 485;
                // Ordinary options are applied under routine name E05UCF.
                string routineS = "E05UCF";
                int routineSlen = routineS.Length;
                int ifail = 1;
                int optstr_len = optstr.Length;
                // iopts and opts are the instance arrays, so the change lands in the store this
                // object later hands to e05uc.
                E05ZKFT(Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ZentaraUtils.GetByteArrayFromString(optstr, optstr.Length,new byte[optstr.Length]), optstr_len, iopts, ref liopts, opts, ref lopts, ZentaraUtils.GetByteArrayFromString(routineS, routineS.Length,new byte[routineS.Length]), routineSlen, errbuf, errbuf_len, ref ifail);
                string errorbuf = "";
                string routine = "E05ZKF";
                if(ifail == -399) {
                    errorbuf = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n";
                    Warning("\n  Message \n" + errorbuf + "\n   routine  " + routine + " returned with ifail = " + ifail + "\n");
                }
                else if(ifail != 0 ) {
                  // generate an array of error info
                    System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                    errorbuf = encoding.GetString(errbuf);
                    MatchCollection mc = Regex.Matches(errorbuf, @"[a-zA-Z0-9---.\+]+");
                    errorbuf = "";
                    int mccnt = mc.Count;
                    // The same symbolic table as the constructor is used; with four or fewer
                    // tokens the warning carries an empty message.
                    if(mccnt > 3) {
                        // match the errorcode 
                        string mcval = mc[2].Value;
                        if((mcval == "IFMT_OPTS_CORRUPT") && (mccnt == 4) && (ifail == 21)) { errorbuf = String.Format("On entry, either the option arrays have not been initialized or they have been corrupted."); }
                        else if((mcval == "IFMT_OPTS_NOT_INIT") && (mccnt == 4) && (ifail == 21)) { errorbuf = String.Format("On entry, either the option arrays have not been initialized or they have been corrupted."); }
                        else if((mcval == "IFMT_OPTS_NOT_LINKED") && (mccnt == 4) && (ifail == 21)) { errorbuf = String.Format("On entry, either the option arrays have not been initialized or they have been corrupted."); }
                        else if((mcval == "IFMT_OPTS_TOO_SMALL") && (mccnt == 6) && (ifail == 51)) { errorbuf = String.Format("On entry, lopts = . Constraint: lopts >= {1}.", mc[4].Value, mc[5].Value); }
                        else if((mcval == "IFMT_OPTS_TOO_SMALL") && (mccnt == 6) && (ifail == 31)) { errorbuf = String.Format("On entry, liopts = . Constraint: liopts >= {1}.", mc[4].Value, mc[5].Value); }
                        else if((mcval == "IFMT_OPT_CVALUE_NOREC") && (mccnt == 5) && (ifail == 17)) { errorbuf = String.Format("On entry, the optval supplied for the character optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_CVALUE_REC_NOUSE") && (mccnt == 5) && (ifail == 17)) { errorbuf = String.Format("On entry, the optional in optstr was not recognized: optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_GARBAGE") && (mccnt == 5) && (ifail == 13)) { errorbuf = String.Format("The option in optstr is associated with a numerical value.However, the optval, '{0}', present in optstrcould not be fully interpreted.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_ABS_LESS") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_ABS_MORE") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_BOUND") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_LESS") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_MORE") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_SET") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_NOMATCH") && (mccnt == 5) && (ifail == 21)) { errorbuf = String.Format("On entry, the optional in optstr was not recognized: optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_NONNUM") && (mccnt == 5) && (ifail == 13)) { errorbuf = String.Format("The option in optstr is associated with a numerical value.However, the optval, '{0}', present in optstrcould not be fully interpreted.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_NO_EQUAL") && (mccnt == 5) && (ifail == 12)) { errorbuf = String.Format("On entry, the expected delimiter  was not found in optstr: optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RNAME") && (mccnt == 5) && (ifail == 9908)) { errorbuf = String.Format("(ifail = ierr_opt_rname) && (matchKeyAsInt = ifmt_opt_rname) On entry, the option in optstr has been detected as ,however the optval, '{0}', associated with optstr has not beenrecognized as a valid method name.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_ABS_LESS") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_ABS_MORE") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_BOUND") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_LESS") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_MORE") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_SET") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_UNKNOWN") && (mccnt == 5) && (ifail == 11)) { errorbuf = String.Format("On entry, the optional in optstr was not recognized: optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_SET") && (mccnt == 5) && (ifail == 13)) { errorbuf = String.Format("On entry, could not convert the specified optval to an integer: optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_SET") && (mccnt == 5) && (ifail == 13)) { errorbuf = String.Format("On entry, could not convert the specified optval to a real: optstr = '{0}'.", mc[4].Value); }
                        else if((mccnt == 4) && (ifail == -999)) { errorbuf = String.Format("Dynamic memory allocation failed."); }
                    }
                    // Rejected options only raise a warning; no status reaches the caller.
                    Warning("\n  Message \n" + errorbuf + "\n   routine  " + routine + " returned with ifail = " + ifail + "\n");
                }
            }

            /// <summary>
            /// Reads options from DataReader class
            /// </summary>
            /// <param name="sr">
            /// Predefined data reader class to that is assigned with the option initilization file
            /// </param>
            public void Set(DataReader sr)
            {
                // Same reading rules as the e05jb options: skip to a Begin line, then apply each
                // line until a null line, End or a line starting with '*'.
                Regex Optbeg = new Regex(@"^\s*Begin");
                Regex Optend = new Regex(@"^\s*(\*|End)");
                string str;
                str = sr.ReadLine();
                if (Optbeg.IsMatch(str) == false)
                {
                    str = sr.ReadLine();
                    while (Optbeg.IsMatch(str) == false)
                    {
                        str = sr.ReadLine();
                    }
                }
                //Extract options from the options file
                str = sr.ReadLine();
                // Each line is applied through Set(string), so a bad line warns and reading
                // continues.
                while (str != null && Optend.IsMatch(str) == false)
                {
                    Set(str);
                    str = sr.ReadLine();
                }
            }

            /// <summary>
            /// Set the Delegate that writes messages to the log file
            /// </summary>
            /// <returns>
            /// Returns the delegate
            /// </returns>
            public PrintManager.MessageLogger Message
                 {
                // Read whenever the constructor or Set calls the native parser, so a new logger
                // applies from the next call; e05uc also reads it.
                get { return mlogger; }
                set
                {
                    mlogger = value;
                }
            }

            /// <summary>
            /// Warnings are always sent to this warning message handler.
            /// </summary>
            /// <returns>
            /// Returns the delegate MessageLogger for writing the warning message.
            /// </returns>
            public PrintManager.MessageLogger Warning
            {
                // Get and set act on the static field shared by all e05ucOptions instances.
                get { return warning; }
                set
                {
                    warning = value;
                }
            }

            /// <summary>
            /// Extract commonly used option parameters
            /// </summary>
            /// <param name="optstr">
            /// Keyword/optional
            /// </param>
            /// <param name="ivalue">
            /// Integer value
            /// </param>
            public void Get(string optstr, out Int32 ivalue)
            {
                // Reads one option from iopts and opts; ivalue starts at 0 and the native call
                // fills it through the reference. No status is checked after the call, so this
                // method never warns.
                ivalue = 0;
                Double rvalue = 0.0;
                // 40-byte buffer for a character value; only the string overload reads it
                // afterwards.
                Byte[] siy8er = new Byte[40];
                Int32 cvalue_len = siy8er.Length;
                // optype goes in as 1 in all three Get overloads.
                Int32 optype = 1;
                // Local liopts and lopts carry the same lengths as the fields and are passed by
                // reference.
                Int32 liopts = 740;
                Int32 lopts = 485;
                Int32 ifail = 1;
                Int32 mystrlen = optstr.Length;
                E05ZLFT(ZentaraUtils.GetByteArrayFromString(optstr, mystrlen, new byte[mystrlen]), mystrlen, ref ivalue, ref rvalue, siy8er, cvalue_len, ref optype, iopts, ref liopts, opts, ref lopts, errbuf, errbuf_len, ref ifail);
             }

             /// <summary>
             /// Extract commonly used option parameters
             /// </summary>
             /// <param name="optstr">
             /// Keyword/optional
             /// </param>
             /// <param name="rvalue">
             /// Real value
             /// </param>
             public void Get(string optstr, out Double rvalue)
             {
                 // Same native call as the integer overload; here rvalue is the result and ivalue
                 // only a scratch slot.
                 Int32 ivalue = 0;
                 rvalue = 0.0;
                 Byte[] siy8er = new Byte[40];
                 Int32 cvalue_len = siy8er.Length;
                 Int32 optype = 1;
                 Int32 liopts = 740;
                 Int32 lopts = 485;
                 Int32 ifail = 1;
                 Int32 mystrlen = optstr.Length;
                 E05ZLFT(ZentaraUtils.GetByteArrayFromString(optstr, mystrlen, new byte[mystrlen]), mystrlen, ref ivalue, ref rvalue, siy8er, cvalue_len, ref optype, iopts, ref liopts, opts, ref lopts, errbuf, errbuf_len, ref ifail);
             }

             /// <summary>
             /// Extract commonly used option parameters
             /// </summary>
             /// <param name="optstr">
             /// Keyword/optional
             /// </param>
             /// <param name="cvalue">
             /// Optional char return value
             /// </param>
             public void Get(string optstr, ref string cvalue)
             {
                 Int32 ivalue = 0;
                 Double rvalue = 0.0;
                 cvalue = "";
                 // The character result is limited to the 40 bytes of siy8er.
                 Byte[] siy8er = new Byte[40];
                 Int32 cvalue_len = siy8er.Length;
                 Int32 optype = 1;
                 Int32 liopts = 740;
                 Int32 lopts = 485;
                 Int32 ifail = 1;
                 Int32 mystrlen = optstr.Length;
                 E05ZLFT(ZentaraUtils.GetByteArrayFromString(optstr, mystrlen, new byte[mystrlen]), mystrlen, ref ivalue, ref rvalue, siy8er, cvalue_len, ref optype, iopts, ref liopts, opts, ref lopts, errbuf, errbuf_len, ref ifail);
                 // The bytes are turned into a string and trimmed, removing surrounding padding
                 // and white space.
                 cvalue = ZentaraUtils.getStringFromByteArray(siy8er).Trim();
             }
        }
             

        #endregion

        #region E05US - Minimization of a smooth sum of squares subject to linear/nonlinear constraints, only requires function values
        /// <summary>
        /// E05US delegate, function that evaluates the vector of constraint functions 
        /// </summary>
        /// <param name="mode"> 
        /// Indicates which values must be assigned during each call of confun 
        /// </param> 
        /// <param name="ncnln"> 
        /// The number of nonlinear constraints 
        /// </param> 
        /// <param name="n"> 
        /// The number of variables in the problem 
        /// </param> 
        /// <param name="needc"> 
        /// Indicates which constraint values must be set by confun. 
        /// </param> 
        /// <param name="x"> 
        /// The vector of variables at which the constraint functions are to be evaluated 
        /// </param> 
        /// <param name="c"> 
        /// The values of the constraint functions for those values of i with needc[(i) - 1] > 0. 
        /// </param> 
        /// <param name="cjsl"> 
        /// The Jacobian of the constraint functions.
        /// </param> 
        /// <param name="nstate"> 
        /// The sub-program state. 
        /// </param> 
        public delegate void E05US_CONFUN(ref Int32 mode, Int32 ncnln, Int32 n, Int32[] needc, Double[] x, Double[] c, Double[,] cjsl, Int32 nstate);
        /// <summary>
        /// Form of the constraint callback that the native side sees for e05us; it has the same
        /// layout as the e05uc version.
        /// </summary>
        private delegate void E05US_CONFUNH(E05.E05US_CONFUN confun, ref Int32 mode, ref Int32 ncnln, ref Int32 n, ref Int32 ldcjsl, IntPtr needc_ptr, IntPtr x_ptr, IntPtr c_ptr, IntPtr cjsl_transpose_ptr, ref Int32 nstate, IntPtr iuser_ptr, IntPtr ruser_ptr);
        
        /// <summary>
        /// Evaluates the subfunctions of the sum of squares and their Jacobian.
        /// </summary>
        /// <param name="mode"> 
        /// Indicates which values must be assigned during each call of objfun. 
        /// </param> 
        /// <param name="m"> 
        /// The number of terms in the sum of squares 
        /// </param> 
        /// <param name="n"> 
        /// The number of variables in the problem 
        /// </param> 
        /// <param name="needfi"> 
        /// Indicates if only a subset of the vector of functions f(x) is required 
        /// </param> 
        /// <param name="x"> 
        /// The point at which the objective function is to be evaluated 
        /// </param> 
        /// <param name="f"> 
        /// f must contain the values of the component functionsf(x) at the point given in x
        /// </param> 
        /// <param name="fjsl"> 
        /// The Jacobian of the component functions.
        /// </param>
        /// <param name="nstate"> 
        /// The sub-program state. 
        /// </param> 
        public delegate void E05US_OBJFUN(ref Int32 mode, Int32 m, Int32 n, Int32 needfi, Double[] x, Double[] f, Double[,] fjsl, Int32 nstate);
        /// <summary>
        /// Form of the residual callback that the native side sees: needfi is one integer passed
        /// through, f holds m values and the Jacobian block has ldfjsl rows by n columns.
        /// </summary>
        private delegate void E05US_OBJFUNH(E05.E05US_OBJFUN objfun, ref Int32 mode, ref Int32 m, ref Int32 n, ref Int32 ldfjsl, ref Int32 needfi, IntPtr x_ptr, IntPtr f_ptr, IntPtr fjsl_transpose_ptr, ref Int32 nstate, IntPtr iuser_ptr, IntPtr ruser_ptr);
               
        /// <summary>
        /// Supplies the starting points.
        /// </summary>
        /// <param name="npts"> 
        /// The number of starting points.
        /// </param> 
        /// <param name="quas"> 
        /// The starting points.
        /// </param> 
        /// <param name="n"> 
        /// the number of variables in the problem. 
        /// </param> 
        /// <param name="repeat1"> 
        /// Whether repeatable starting points are required.
        /// </param> 
        /// <param name="bl"> 
        /// the lower bounds of x0 
        /// </param> 
        /// <param name="bu"> 
        /// the upper bounds of x0
        /// </param> 
        /// <param name="mode"> 
        /// Set to a negative value to terminate the computation.
        /// </param> 
        public delegate void E05US_START(Int32 npts, Double[,] quas, Int32 n, Boolean repeat1, Double[] bl, Double[] bu, ref Int32 mode);
        /// <summary>
        /// Form of the start callback that the native side sees for e05us; repeat1 arrives as an
        /// integer.
        /// </summary>
        private delegate void E05US_STARTH(E05.E05US_START start, ref Int32 npts, IntPtr quas_transpose_ptr, ref Int32 n, ref Int32 repeat1_boolean_int, IntPtr bl_ptr, IntPtr bu_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr, ref Int32 mode);

        /// <summary>
        /// Minimization of a smooth sum of squares subject to linear and nonlinear constraints,
        /// from a number of starting points.
        /// </summary>
        public static void e05us(Int32 m, Int32 n, Int32 nclin, Int32 ncnln, Double[,] a, Double[] bl, Double[] bu, Double[] y, E05.E05US_CONFUN confun, E05.E05US_OBJFUN objfun, Int32 npts, Double[,] x, E05.E05US_START start, Boolean repeat1, Int32 nb, Double[] objf, Double[,] f, Double[,,] fjac, Int32 sdfjac, Int32[] iter, Double[,] c, Double[,,] cjac, Int32 sdcjac, Double[,] clamda, Int32[,] istate, E05.e05usOptions options, Int32[] info, out Int32 ifail){
            // ifail is the only out parameter; every result array belongs to the caller and is
            // filled by the copy-back.
            ifail = 0;
            string routine = "", errorbuf = "";
            byte[] errbuf = new byte[200];
            Int32 errbuf_len = 200;
            System.Text.ASCIIEncoding encoding;
            MatchCollection mc;
            string mcval;
            int mccnt;
            int myNum;
            Int32[] iuser = new Int32[1];
            double[] ruser = new double[1];
            int sorder = 1;
            string routineS;
            byte[] routine_name;
            Int32 routine_name_len;
            // Declared outside the try, assigned inside it, so failures while sizing are reported
            // as ifail.
            Int32 lda, ldx, ldfjac, ldc, ldcjac, ldclda, listat, repeat1_boolean_int, sda;

            try {
                routineS = "E05USF";
                routine_name = ZentaraUtils.GetByteArrayFromString(routineS, 6, new byte[6]);
                // Same sizing rules as e05uc with ldfjac = m added: with m = 5 and n = 3, each
                // solution has 5 residuals in f and a 5-by-sdfjac block in fjac.
                lda = nclin;
                ldx = n;
                ldfjac = m;
                ldc = ncnln;
                ldcjac = ncnln;
                ldclda = n + nclin + ncnln;
                listat = n + nclin + ncnln;
                repeat1_boolean_int = ZentaraUtils.getIntValFromBool(repeat1);
                routine_name_len = 6;
                // a has n columns only when nclin > 0; with nclin = 0, sda = 1 and a_transpose
                // becomes [1, 0].
                if(nclin > 0) {
                    sda = n;
                }
                else {
                    sda = 1;
                }

                //Code for Array Allocation for twoD.
                if(a.Length == 0 && sda == 1) {
                }
                else {
                    // Unless a is empty with sda = 1, it needs at least nclin rows and sda
                    // columns, or -4000 is raised.
                    if(a.GetLength(0) < lda) {
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if(a.GetLength(1) < sda) {
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if(lda < 0) {
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if(sda < 0) {
                        throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                // Same column-major copy as in e05uc: a[i, j] lands at offset j * nclin + i.
                Double[,] a_transpose = new double[sda, lda];
                if(a.GetLength(0) > 0 && a.GetLength(1) > 0) {
                    for(Int32 i = 0; i < lda; i++) {
                        for(Int32 j = 0; j < sda; j++) {
                            a_transpose[j, i] = a[i, j];
                        }
                    }
                }
                // ldfjac is m, so a negative m is rejected by both the f and fjac checks.
                if(nb < 0) {
                    throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000);
                }
                if(ldx < 0) {
                    throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000);
                }
                if(nb < 0) {
                    throw new ZentaraException("Invalid dimension for array f : Supplied value for the first dimension is negative  ", -4000);
                }
                if(m < 0) {
                    throw new ZentaraException("Invalid dimension for array f : Supplied value for the second dimension is negative  ", -4000);
                }
                if(nb < 0) {
                    throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is negative  ", -4000);
                }
                if(sdfjac < 0) {
                    throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is negative  ", -4000);
                }
                if(ldfjac < 0) {
                    throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the third dimension is negative  ", -4000);
                }
                if(nb < 0) {
                    throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is negative  ", -4000);
                }
                if(ldc < 0) {
                    throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is negative  ", -4000);
                }
                if(nb < 0) {
                    throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the first dimension is negative  ", -4000);
                }
                if(sdcjac < 0) {
                    throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the second dimension is negative  ", -4000);
                }
                if(ldcjac < 0) {
                    throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the third dimension is negative  ", -4000);
                }
                if(nb < 0) {
                    throw new ZentaraException("Invalid dimension for array clamda : Supplied value for the first dimension is negative  ", -4000);
                }
                if(ldclda < 0) {
                    throw new ZentaraException("Invalid dimension for array clamda : Supplied value for the second dimension is negative  ", -4000);
                }
                if(nb < 0) {
                    throw new ZentaraException("Invalid dimension for array istate : Supplied value for the first dimension is negative  ", -4000);
                }
                if(listat < 0) {
                    throw new ZentaraException("Invalid dimension for array istate : Supplied value for the second dimension is negative  ", -4000);
                }
                // f_transpose is [nb, m], giving m residuals per solution as one native column;
                // fjac_temp_array holds nb * sdfjac * m doubles.
                Double[,] x_transpose = new double[nb, ldx];
                Double[,] f_transpose = new double[nb, m];
                Double[] fjac_temp_array = new double[nb * sdfjac * ldfjac];
                Double[,] c_transpose = new double[nb, ldc];
                Double[] cjac_temp_array = new double[nb * sdcjac * ldcjac];
                Double[,] clamda_transpose = new double[nb, ldclda];
                Int32[,] istate_transpose = new Int32[nb, listat];
                E05US_CONFUNH confunh_delegate = new E05US_CONFUNH(confunh_e05us_helper_delegate_method);
                E05US_OBJFUNH objfunh_delegate = new E05US_OBJFUNH(objfunh_e05us_helper_delegate_method);
                E05US_STARTH starth_delegate = new E05US_STARTH(starth_e05us_helper_delegate_method);

                ifail = 1;
                // y is passed straight through as an input vector beside bl and bu; results come
                // back in the staging buffers and in objf, iter and info.
                E05USFT(ref sorder, options.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref m, ref n, ref nclin, ref ncnln, a_transpose, ref lda, bl, bu, y, confun, confunh_delegate, objfun, objfunh_delegate, ref npts, x_transpose, ref ldx, start, starth_delegate, ref repeat1_boolean_int, ref nb, objf, f_transpose, fjac_temp_array, ref ldfjac, ref sdfjac, iter, c_transpose, ref ldc, cjac_temp_array, ref ldcjac, ref sdcjac, clamda_transpose, ref ldclda, istate_transpose, ref listat, options.iopts, options.opts, iuser, ruser, info, routine_name, routine_name_len, errbuf, errbuf_len, ref ifail);
                if(ifail != 0) {
                    errorbuf = "";
                    routine = "e05us";
                    encoding = new System.Text.ASCIIEncoding();
                    mc = Regex.Matches(encoding.GetString(errbuf), @"[a-zA-Z0-9---.\+]+");
                    mccnt = mc.Count;
                    if(ifail == -399) {
                        errorbuf = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n";
                    }
                    else if(mccnt > 2) {
                        // match the errorcode 
                        mcval = mc[1].Value;
                        // A non-integer code token throws FormatException, reported as ifail -9000
                        // with no copy-back.
                        myNum = Int32.Parse(mcval);
                        // The ifail = 1 codes include 99981 for sdfjac, 99984 for the first
                        // dimension of fjac and 99994 for m, besides the codes shared with e05uc.
                        if((mcval == "-999") && (mccnt == 3) && (ifail == -999)) { errorbuf = String.Format("Dynamic memory allocation failed."); }
                        else if((mcval == "99981") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, sdfjac = {0} and\n n = {1}.\n Constraint: sdfjac >= n.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "99982") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, nb = {0} and\n npts = {1}.\n Constraint: 1 <= nb <= npts.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "99984") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, first dimension of array fjac = {0} and\n m = {1}.\n Constraint: first dimension of array fjac >= m.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "99985") && (mccnt == 4) && (ifail == 1)) { errorbuf = String.Format("On entry, bl[(i)-1] > bu[(i)-1]: i = {0}.\n Constraint: bl[(i)-1] <= bu[(i)-1], for all i.", mc[3].Value); }
                        else if((mcval == "99986") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, first dimension of array cjac = {0} and\n ncnln = {1}.\n Constraint: first dimension of array cjac >= ncnln.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "99987") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, first dimension of array a = {0} and\n nclin = {1}.\n Constraint: first dimension of array a >= nclin.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "99988") && (mccnt == 4) && (ifail == 1)) { errorbuf = String.Format("On entry, ncnln = {0}.\n Constraint: ncnln >= 0.", mc[3].Value); }
                        else if((mcval == "99989") && (mccnt == 4) && (ifail == 1)) { errorbuf = String.Format("On entry, nclin = {0}.\n Constraint: nclin >= 0.", mc[3].Value); }
                        else if((mcval == "99990") && (mccnt == 4) && (ifail == 1)) { errorbuf = String.Format("On entry, n = {0}.\n Constraint: n > 0.", mc[3].Value); }
                        else if((mcval == "99993") && (mccnt == 7) && (ifail == 1)) { errorbuf = String.Format("On entry, first dimension of array clamda = {0}, n = {1},\n nclin = {2} and ncnln = {3}.\n Constraint: first dimension of array clamda >= n + nclin + ncnln.", mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value); }
                        else if((mcval == "99994") && (mccnt == 4) && (ifail == 1)) { errorbuf = String.Format("On entry, m = {0}.\n Constraint: m > 0.", mc[3].Value); }
                        else if((mcval == "99996") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, ncnln > 0, sdcjac = {0} and\n n = {1}.\n Constraint: if ncnln > 0, sdcjac >= n.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "99997") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, first dimension of array x = {0} and\n n = {1}.\n Constraint: first dimension of array x >= n.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "99998") && (mccnt == 5) && (ifail == 1)) { errorbuf = String.Format("On entry, first dimension of array c = {0} and\n ncnln = {1}.\n Constraint: first dimension of array c >= ncnln.", mc[3].Value, mc[4].Value); }
                        else if((mcval == "99999") && (mccnt == 7) && (ifail == 1)) { errorbuf = String.Format("On entry, first dimension of array istate = {0}, n = {1},\n nclin = {2} and ncnln = {3}.\n Constraint: first dimension of array istate >= n + nclin + ncnln.", mc[3].Value, mc[4].Value, mc[5].Value, mc[6].Value); }
                        else if((mccnt == 3) && (ifail == 2)) { errorbuf = String.Format("No solution obtained. Linear constraints may be infeasible."); }
                        else if((mccnt == 3) && (ifail == 3)) { errorbuf = String.Format("No solution obtained. Nonlinear constraints may be infeasible."); }
                        else if((mccnt == 3) && (ifail == 4)) { errorbuf = String.Format("No solution obtained. Many potential solutions reach iteration limit."); }
                        else if((mccnt == 3) && (ifail == 7)) { errorbuf = String.Format("User-supplied derivatives probably wrong."); }
                        else if((mccnt == 4) && (ifail == 8)) { errorbuf = String.Format("Only {0} solutions obtained.", mc[3].Value); }
                        else if((mccnt == 4) && (ifail == 9)) { errorbuf = String.Format("User terminated computation from start procedure:\nmode = {0}.", mc[3].Value); }
                        else if((mccnt == 3) && (ifail == 10)) { errorbuf = String.Format("Failed to initialize optional parameter arrays."); }
                    }
                    // Outputs are still copied after the warning, so results returned with a
                    // nonzero ifail reach the caller.
                    options.Warning("\n  Message \n" + errorbuf + "\n    Call to    " + routine + " returned with ifail = " + ifail + "\n");
                }

                //Code for Array Deallocation for twoD.
                if(x.Length == 0 && nb == 1) {
                }
                else {
                    // Copy-back order here is x, f, fjac, c, cjac, clamda, istate; as in e05uc, a
                    // shape failure midway leaves earlier arrays filled and sets ifail to -4000.
                    if(x.GetLength(0) < ldx) {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if(x.GetLength(1) < nb) {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if(ldx < 0) {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if(nb < 0) {
                        throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                if(x.GetLength(0) > 0 && x.GetLength(1) > 0) {
                    for(Int32 i = 0; i < ldx; i++) {
                        for(Int32 j = 0; j < nb; j++) {
                            x[i, j] = x_transpose[j, i];
                        }
                    }
                }
                if(f.Length == 0 && nb == 1) {
                }
                else {
                    // f must be at least [m, nb].
                    if(f.GetLength(0) < m) {
                        throw new ZentaraException("Invalid dimension for array f : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if(f.GetLength(1) < nb) {
                        throw new ZentaraException("Invalid dimension for array f : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if(m < 0) {
                        throw new ZentaraException("Invalid dimension for array f : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if(nb < 0) {
                        throw new ZentaraException("Invalid dimension for array f : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                if(f.GetLength(0) > 0 && f.GetLength(1) > 0) {
                    for(Int32 i = 0; i < m; i++) {
                        for(Int32 j = 0; j < nb; j++) {
                            f[i, j] = f_transpose[j, i];
                        }
                    }
                }
                //Code for Array Deallocation for threeD.
                if(fjac.Length == 0 && sdfjac == 1) {
                }
                else {
                    if(fjac.GetLength(0) < ldfjac) {
                        throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if(fjac.GetLength(1) < sdfjac) {
                        throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if(fjac.GetLength(2) < nb) {
                        throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the third dimension is less than the required value ", -4000);
                    }
                    if(ldfjac < 0) {
                        throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if(sdfjac < 0) {
                        throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the second dimension is negative  ", -4000);
                    }
                    if(nb < 0) {
                        throw new ZentaraException("Invalid dimension for array fjac : Supplied value for the third dimension is negative  ", -4000);
                    }
                }
                if(fjac.GetLength(0) > 0 && fjac.GetLength(1) > 0) {
                    for(Int32 i = 0; i < ldfjac; i++) {
                        for(Int32 j = 0; j < sdfjac; j++) {
                            for(Int32 k = 0; k < nb; k++) {
                                // With ldfjac = 4 and sdfjac = 3, fjac[3, 1, 1] comes from 3 + 4 +
                                // 12 = 19.
                                fjac[i, j, k] = fjac_temp_array[i + j * ldfjac + k * sdfjac * ldfjac];
                            }
                        }
                    }
                }
                if(c.Length == 0 && nb == 1) {
                }
                else {
                    if(c.GetLength(0) < ldc) {
                        throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if(c.GetLength(1) < nb) {
                        throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if(ldc < 0) {
                        throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if(nb < 0) {
                        throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                if(c.GetLength(0) > 0 && c.GetLength(1) > 0) {
                    for(Int32 i = 0; i < ldc; i++) {
                        for(Int32 j = 0; j < nb; j++) {
                            c[i, j] = c_transpose[j, i];
                        }
                    }
                }
                // cjac uses the same rules and index formula as in e05uc.
                if(cjac.Length == 0 && sdcjac == 1) {
                }
                else {
                    if(cjac.GetLength(0) < ldcjac) {
                        throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if(cjac.GetLength(1) < sdcjac) {
                        throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if(cjac.GetLength(2) < nb) {
                        throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the third dimension is less than the required value ", -4000);
                    }
                    if(ldcjac < 0) {
                        throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if(sdcjac < 0) {
                        throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the second dimension is negative  ", -4000);
                    }
                    if(nb < 0) {
                        throw new ZentaraException("Invalid dimension for array cjac : Supplied value for the third dimension is negative  ", -4000);
                    }
                }
                if(cjac.GetLength(0) > 0 && cjac.GetLength(1) > 0) {
                    for(Int32 i = 0; i < ldcjac; i++) {
                        for(Int32 j = 0; j < sdcjac; j++) {
                            for(Int32 k = 0; k < nb; k++) {
                                cjac[i, j, k] = cjac_temp_array[i + j * ldcjac + k * sdcjac * ldcjac];
                            }
                        }
                    }
                }
                if(clamda.Length == 0 && nb == 1) {
                }
                else {
                    if(clamda.GetLength(0) < ldclda) {
                        throw new ZentaraException("Invalid dimension for array clamda : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if(clamda.GetLength(1) < nb) {
                        throw new ZentaraException("Invalid dimension for array clamda : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if(ldclda < 0) {
                        throw new ZentaraException("Invalid dimension for array clamda : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if(nb < 0) {
                        throw new ZentaraException("Invalid dimension for array clamda : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                if(clamda.GetLength(0) > 0 && clamda.GetLength(1) > 0) {
                    for(Int32 i = 0; i < ldclda; i++) {
                        for(Int32 j = 0; j < nb; j++) {
                            // Column j of clamda receives the values for solution j.
                            clamda[i, j] = clamda_transpose[j, i];
                        }
                    }
                }
                if(istate.Length == 0 && nb == 1) {
                }
                else {
                    if(istate.GetLength(0) < listat) {
                        throw new ZentaraException("Invalid dimension for array istate : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if(istate.GetLength(1) < nb) {
                        throw new ZentaraException("Invalid dimension for array istate : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if(listat < 0) {
                        throw new ZentaraException("Invalid dimension for array istate : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if(nb < 0) {
                        throw new ZentaraException("Invalid dimension for array istate : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                if(istate.GetLength(0) > 0 && istate.GetLength(1) > 0) {
                    for(Int32 i = 0; i < listat; i++) {
                        for(Int32 j = 0; j < nb; j++) {
                            istate[i, j] = istate_transpose[j, i];
                        }
                    }
                }
            }
            catch(ZentaraException ne) {
                // Wrapper shape errors end here as ifail -4000 with a warning.
                ifail = ne.ErrorNumber;
                routine = "e05us";
                options.Warning("\n  Message : " + ne.Message + "\n   Call to   " + routine + " returned with ifail " + ifail + "\n");
            }
            catch(Exception ex) {
                // Other exceptions become ifail -9000; a null options makes the Warning call throw
                // out of the method.
                ifail = -9000;
                routine = "e05us";
                options.Warning("\n  Message : " + ex.Message + "\n    Call to   " + routine + " returned with ifail -9000, execution failed. ");
            }
        }

        /// <summary>
        /// Same unpack, call and write-back as the e05uc constraint helper: c and the Jacobian
        /// return to native memory, needc and x do not.
        /// </summary>
        private static void confunh_e05us_helper_delegate_method(E05.E05US_CONFUN confun, ref Int32 mode, ref Int32 ncnln, ref Int32 n, ref Int32 ldcjsl, IntPtr needc_ptr, IntPtr x_ptr, IntPtr c_ptr, IntPtr cjsl_transpose_ptr, ref Int32 nstate, IntPtr iuser_ptr, IntPtr ruser_ptr) {
            Int32[] needc = new Int32[ncnln];
            double[] x = new double[n];
            double[] c = new double[ncnln];
            double[,] cjsl = new double[ldcjsl, n];
            double[] cjsl_transpose_temp_array = new double[ldcjsl * n];
            Marshal.Copy(needc_ptr, needc, 0, ncnln);
            Marshal.Copy(x_ptr, x, 0, n);
            Marshal.Copy(c_ptr, c, 0, ncnln);
            Marshal.Copy(cjsl_transpose_ptr, cjsl_transpose_temp_array, 0, ldcjsl * n);
            for(Int32 fini = 0; fini < Math.Max(1, ncnln); fini++) {
                for(Int32 fini2 = 0; fini2 < n; fini2++) {
                    // Stride Math.Max(1, ncnln) again; with ncnln = 3, cjsl[2, 1] is read from
                    // offset 1 * 3 + 2 = 5.
                    cjsl[fini, fini2] = cjsl_transpose_temp_array[fini2 * Math.Max(1, ncnln) + fini];
                }
            }

            // mode is shared by reference with the native caller.
            confun(ref mode, ncnln, n, needc, x, c, cjsl, nstate);

            for(Int32 fini = 0; fini < Math.Max(1, ncnln); fini++) {
                for(Int32 fini2 = 0; fini2 < n; fini2++) {
                    cjsl_transpose_temp_array[fini2 * Math.Max(1, ncnln) + fini] = cjsl[fini, fini2];
                }
            }
            // c and the repacked Jacobian are written back in full, so entries the user leaves
            // alone keep their incoming values.
            Marshal.Copy(c, 0, c_ptr, ncnln);
            Marshal.Copy(cjsl_transpose_temp_array, 0, cjsl_transpose_ptr, ldcjsl * n);
        }

        /// <summary>
        /// Runs on each residual evaluation: x, f and the Jacobian block are copied in, the user
        /// fills f and fjsl, and both are written back. This helper uses ldfjsl itself as row count
        /// and column stride.
        /// </summary>
        private static void objfunh_e05us_helper_delegate_method(E05.E05US_OBJFUN objfun, ref Int32 mode, ref Int32 m, ref Int32 n, ref Int32 ldfjsl, ref Int32 needfi, IntPtr x_ptr, IntPtr f_ptr, IntPtr fjsl_transpose_ptr, ref Int32 nstate, IntPtr iuser_ptr, IntPtr ruser_ptr) {
            double[] x = new double[n];
            double[] f = new double[m];
            double[,] fjsl = new double[ldfjsl, n];
            double[] fjsl_transpose_temp_array = new double[ldfjsl * n];
            Marshal.Copy(x_ptr, x, 0, n);
            Marshal.Copy(f_ptr, f, 0, m);
            Marshal.Copy(fjsl_transpose_ptr, fjsl_transpose_temp_array, 0, ldfjsl * n);
            for(Int32 fini = 0; fini < ldfjsl; fini++) {
                for(Int32 fini2 = 0; fini2 < n; fini2++) {
                    // With ldfjsl = 4, fjsl[2, 1] is read from offset 1 * 4 + 2 = 6.
                    fjsl[fini, fini2] = fjsl_transpose_temp_array[fini2 * ldfjsl + fini];
                }
            }

            // needfi is forwarded as a plain value, while mode travels back by reference.
            objfun(ref mode, m, n, needfi, x, f, fjsl, nstate);

            for(Int32 fini = 0; fini < ldfjsl; fini++) {
                for(Int32 fini2 = 0; fini2 < n; fini2++) {
                    fjsl_transpose_temp_array[fini2 * ldfjsl + fini] = fjsl[fini, fini2];
                }
            }
            // f and the Jacobian are written back whole; x is not, so edits to it are discarded.
            Marshal.Copy(f, 0, f_ptr, m);
            Marshal.Copy(fjsl_transpose_temp_array, 0, fjsl_transpose_ptr, ldfjsl * n);
        }

        /// <summary>
        /// Same start-point exchange as the e05uc helper: unpack quas, let the user fill it, repack
        /// it into the native buffer.
        /// </summary>
        private static void starth_e05us_helper_delegate_method(E05.E05US_START start, ref Int32 npts, IntPtr quas_transpose_ptr, ref Int32 n, ref Int32 repeat1_boolean_int, IntPtr bl_ptr, IntPtr bu_ptr, IntPtr iuser_ptr, IntPtr ruser_ptr, ref Int32 mode) {
            double[,] quas = new double[n, npts];
            double[] bl = new double[n];
            double[] bu = new double[n];
            double[] quas_transpose_temp_array = new double[n * npts];
            Marshal.Copy(quas_transpose_ptr, quas_transpose_temp_array, 0, n * npts);
            for(Int32 fini = 0; fini < n; fini++) {
                for(Int32 fini2 = 0; fini2 < npts; fini2++) {
                    quas[fini, fini2] = quas_transpose_temp_array[fini2 * n + fini];
                }
            }
            Marshal.Copy(bl_ptr, bl, 0, n);
            Marshal.Copy(bu_ptr, bu, 0, n);
            // Any nonzero integer counts as true.
            Boolean repeat1 = repeat1_boolean_int != 0;

            start(npts, quas, n, repeat1, bl, bu, ref mode);

            for(Int32 fini = 0; fini < n; fini++) {
                for(Int32 fini2 = 0; fini2 < npts; fini2++) {
                    quas_transpose_temp_array[fini2 * n + fini] = quas[fini, fini2];
                }
            }
            // Only quas returns to native memory; bl and bu are copies.
            Marshal.Copy(quas_transpose_temp_array, 0, quas_transpose_ptr, n * npts);
        }

        /// <summary>
        /// Class for E05USOptions
        /// </summary>
        public class e05usOptions
        {
            /// <summary>
            /// iopts and opts are the option arrays passed to e05us; the constructor prepares them
            /// and Set and Get act on them.
            /// </summary>
            internal Int32[] iopts;
            internal Double[] opts;
            private PrintManager.MessageLogger mlogger;
            /// <summary>
            /// Static, so one warning handler serves every e05usOptions and each constructor resets
            /// it.
            /// </summary>
            private static PrintManager.MessageLogger warning;

            #region IMPORTS
            [DllImport("DTW3A02DA.dll", EntryPoint = "E05ZKFT")]
            private static extern void E05ZKFT(PrintManager.MessageLogger print_rec,[MarshalAs(UnmanagedType.FunctionPtr)]PrintManager.PRINT_RECH print_rech, Byte[] optstr, Int32 optstr_len, Int32[] iopts, ref Int32 liopts, Double[] opts, ref Int32 lopts, Byte[] routine_name, Int32 routine_name_len, Byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
            [DllImport("DTW3A02DA.dll", EntryPoint = "E05ZLFT")]
            private static extern void E05ZLFT(Byte[] optstr, Int32 optstr_len, ref Int32 ivalue, ref Double rvalue, Byte[] cvalue, Int32 cvalue_len, ref Int32 optype, Int32[] iopts, ref Int32 liopts, Double[] opts, ref Int32 lopts, Byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
            #endregion

            /// <summary>
            /// Array lengths of 740 and 485 are fixed by field initialisers before the constructor
            /// allocates the arrays.
            /// </summary>
            internal Int32 liopts = 740;
            internal Int32 lopts = 485;
            private Byte[] errbuf = new Byte[200];
            private Int32 errbuf_len = 200;
            /// <summary>
            /// Initializes a new instance of the e05usOptions class.
            /// </summary>
            public e05usOptions()
            {
                // Resetting the static handler here affects every existing e05usOptions instance.
                warning = PrintManager.Warning;
                mlogger = PrintManager.Message; 
                iopts = new Int32[liopts];
                opts = new Double[lopts];
                int ifail = 1;
                string routineS = "E05ZKF";
                int routineSlen = routineS.Length;
                // Initialize = e05us asks the keyword parser to prepare the arrays for e05us, so
                // these options suit e05us only.
                string s = "Initialize = e05us";
                int slen = s.Length;
                E05ZKFT(Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ZentaraUtils.GetByteArrayFromString(s, s.Length,new byte[s.Length]), slen, iopts, ref liopts, opts, ref lopts, ZentaraUtils.GetByteArrayFromString(routineS, routineS.Length,new byte[routineS.Length]), routineSlen, errbuf, errbuf_len, ref ifail);

                string errorbuf = "";
                string routine = "E05ZKF";
                if(ifail == -399) {
                    errorbuf = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n";
                    Warning("\n  Message \n" + errorbuf + "\n   routine  " + routine + " returned with ifail = " + ifail + "\n");
                }
                else if(ifail != 0 ) {
                  // generate an array of error info
                    System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                    errorbuf = encoding.GetString(errbuf);
                    MatchCollection mc = Regex.Matches(errorbuf, @"[a-zA-Z0-9---.\+]+");
                    errorbuf = "";
                    int mccnt = mc.Count;
                    // The code is the symbolic token mc[2]; no integer parse takes place, so
                    // unknown tokens just leave the message empty.
                    if(mccnt > 3) {
                        // match the errorcode 
                        string mcval = mc[2].Value;
                        if((mcval == "IFMT_OPTS_CORRUPT") && (mccnt == 4) && (ifail == 21)) { errorbuf = String.Format("On entry, either the option arrays have not been initialized or they have been corrupted."); }
                        else if((mcval == "IFMT_OPTS_NOT_INIT") && (mccnt == 4) && (ifail == 21)) { errorbuf = String.Format("On entry, either the option arrays have not been initialized or they have been corrupted."); }
                        else if((mcval == "IFMT_OPTS_NOT_LINKED") && (mccnt == 4) && (ifail == 21)) { errorbuf = String.Format("On entry, either the option arrays have not been initialized or they have been corrupted."); }
                        else if((mcval == "IFMT_OPTS_TOO_SMALL") && (mccnt == 6) && (ifail == 51)) { errorbuf = String.Format("On entry, lopts = . Constraint: lopts >= {1}.", mc[4].Value, mc[5].Value); }
                        else if((mcval == "IFMT_OPTS_TOO_SMALL") && (mccnt == 6) && (ifail == 31)) { errorbuf = String.Format("On entry, liopts = . Constraint: liopts >= {1}.", mc[4].Value, mc[5].Value); }
                        else if((mcval == "IFMT_OPT_CVALUE_NOREC") && (mccnt == 5) && (ifail == 17)) { errorbuf = String.Format("On entry, the optval supplied for the character optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_CVALUE_REC_NOUSE") && (mccnt == 5) && (ifail == 17)) { errorbuf = String.Format("On entry, the optional in optstr was not recognized: optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_GARBAGE") && (mccnt == 5) && (ifail == 13)) { errorbuf = String.Format("The option in optstr is associated with a numerical value.However, the optval, '{0}', present in optstrcould not be fully interpreted.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_ABS_LESS") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_ABS_MORE") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_BOUND") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_LESS") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_MORE") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_SET") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_NOMATCH") && (mccnt == 5) && (ifail == 21)) { errorbuf = String.Format("On entry, the optional in optstr was not recognized: optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_NONNUM") && (mccnt == 5) && (ifail == 13)) { errorbuf = String.Format("The option in optstr is associated with a numerical value.However, the optval, '{0}', present in optstrcould not be fully interpreted.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_NO_EQUAL") && (mccnt == 5) && (ifail == 12)) { errorbuf = String.Format("On entry, the expected delimiter  was not found in optstr: optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RNAME") && (mccnt == 5) && (ifail == 9908)) { errorbuf = String.Format("(ifail = ierr_opt_rname) && (matchKeyAsInt = ifmt_opt_rname) On entry, the option in optstr has been detected as ,however the optval, '{0}', associated with optstr has not beenrecognized as a valid method name.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_ABS_LESS") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_ABS_MORE") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_BOUND") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_LESS") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_MORE") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_SET") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_UNKNOWN") && (mccnt == 5) && (ifail == 11)) { errorbuf = String.Format("On entry, the optional in optstr was not recognized: optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_SET") && (mccnt == 5) && (ifail == 13)) { errorbuf = String.Format("On entry, could not convert the specified optval to an integer: optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_SET") && (mccnt == 5) && (ifail == 13)) { errorbuf = String.Format("On entry, could not convert the specified optval to a real: optstr = '{0}'.", mc[4].Value); }
                        else if((mccnt == 4) && (ifail == -999)) { errorbuf = String.Format("Dynamic memory allocation failed."); }
                    }
                    // Initialisation failures only warn; the object is still created.
                    Warning("\n  Message \n" + errorbuf + "\n   routine  " + routine + " returned with ifail = " + ifail + "\n");
                }
            }

            /// <summary>
            /// Assign commonly used options.
            /// </summary>
            /// <param name="optstr">
            /// The option string, of the form "keyword = value".
            /// </param>
            public void Set(string optstr)
            {
                // Local copies of the array lengths are passed by reference, leaving the fields
                // untouched.
                Int32 liopts = 740;
                Int32 lopts = 485;
                // Options are applied under routine name E05USF.
                string routineS = "E05USF";
                int routineSlen = routineS.Length;
                int ifail = 1;
                int optstr_len = optstr.Length;
                E05ZKFT(Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ZentaraUtils.GetByteArrayFromString(optstr, optstr.Length,new byte[optstr.Length]), optstr_len, iopts, ref liopts, opts, ref lopts, ZentaraUtils.GetByteArrayFromString(routineS, routineS.Length,new byte[routineS.Length]), routineSlen, errbuf, errbuf_len, ref ifail);
                string errorbuf = "";
                string routine = "E05ZKF";
                if(ifail == -399) {
                    errorbuf = "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n";
                    Warning("\n  Message \n" + errorbuf + "\n   routine  " + routine + " returned with ifail = " + ifail + "\n");
                }
                else if(ifail != 0 ) {
                  // generate an array of error info
                    System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                    errorbuf = encoding.GetString(errbuf);
                    MatchCollection mc = Regex.Matches(errorbuf, @"[a-zA-Z0-9---.\+]+");
                    errorbuf = "";
                    int mccnt = mc.Count;
                    // Same symbolic code table as the constructor, keyed on mc[2], token count and
                    // ifail.
                    if(mccnt > 3) {
                        // match the errorcode 
                        string mcval = mc[2].Value;
                        if((mcval == "IFMT_OPTS_CORRUPT") && (mccnt == 4) && (ifail == 21)) { errorbuf = String.Format("On entry, either the option arrays have not been initialized or they have been corrupted."); }
                        else if((mcval == "IFMT_OPTS_NOT_INIT") && (mccnt == 4) && (ifail == 21)) { errorbuf = String.Format("On entry, either the option arrays have not been initialized or they have been corrupted."); }
                        else if((mcval == "IFMT_OPTS_NOT_LINKED") && (mccnt == 4) && (ifail == 21)) { errorbuf = String.Format("On entry, either the option arrays have not been initialized or they have been corrupted."); }
                        else if((mcval == "IFMT_OPTS_TOO_SMALL") && (mccnt == 6) && (ifail == 51)) { errorbuf = String.Format("On entry, lopts = . Constraint: lopts >= {1}.", mc[4].Value, mc[5].Value); }
                        else if((mcval == "IFMT_OPTS_TOO_SMALL") && (mccnt == 6) && (ifail == 31)) { errorbuf = String.Format("On entry, liopts = . Constraint: liopts >= {1}.", mc[4].Value, mc[5].Value); }
                        else if((mcval == "IFMT_OPT_CVALUE_NOREC") && (mccnt == 5) && (ifail == 17)) { errorbuf = String.Format("On entry, the optval supplied for the character optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_CVALUE_REC_NOUSE") && (mccnt == 5) && (ifail == 17)) { errorbuf = String.Format("On entry, the optional in optstr was not recognized: optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_GARBAGE") && (mccnt == 5) && (ifail == 13)) { errorbuf = String.Format("The option in optstr is associated with a numerical value.However, the optval, '{0}', present in optstrcould not be fully interpreted.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_ABS_LESS") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_ABS_MORE") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_BOUND") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_LESS") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_MORE") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_SET") && (mccnt == 5) && (ifail == 15)) { errorbuf = String.Format("On entry, the optval supplied for the integer optional is notvalid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_NOMATCH") && (mccnt == 5) && (ifail == 21)) { errorbuf = String.Format("On entry, the optional in optstr was not recognized: optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_NONNUM") && (mccnt == 5) && (ifail == 13)) { errorbuf = String.Format("The option in optstr is associated with a numerical value.However, the optval, '{0}', present in optstrcould not be fully interpreted.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_NO_EQUAL") && (mccnt == 5) && (ifail == 12)) { errorbuf = String.Format("On entry, the expected delimiter  was not found in optstr: optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RNAME") && (mccnt == 5) && (ifail == 9908)) { errorbuf = String.Format("(ifail = ierr_opt_rname) && (matchKeyAsInt = ifmt_opt_rname) On entry, the option in optstr has been detected as ,however the optval, '{0}', associated with optstr has not beenrecognized as a valid method name.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_ABS_LESS") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_ABS_MORE") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_BOUND") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_LESS") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_MORE") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_SET") && (mccnt == 5) && (ifail == 16)) { errorbuf = String.Format("On entry, the optval supplied for the real optional is not valid. optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_UNKNOWN") && (mccnt == 5) && (ifail == 11)) { errorbuf = String.Format("On entry, the optional in optstr was not recognized: optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_IVALUE_SET") && (mccnt == 5) && (ifail == 13)) { errorbuf = String.Format("On entry, could not convert the specified optval to an integer: optstr = '{0}'.", mc[4].Value); }
                        else if((mcval == "IFMT_OPT_RVALUE_SET") && (mccnt == 5) && (ifail == 13)) { errorbuf = String.Format("On entry, could not convert the specified optval to a real: optstr = '{0}'.", mc[4].Value); }
                        else if((mccnt == 4) && (ifail == -999)) { errorbuf = String.Format("Dynamic memory allocation failed."); }
                    }
                    // A rejected option only raises a warning and the arrays keep what the native
                    // call left.
                    Warning("\n  Message \n" + errorbuf + "\n   routine  " + routine + " returned with ifail = " + ifail + "\n");
                }
            }

            /// <summary>
            /// Reads options from DataReader class
            /// </summary>
            /// <param name="sr">
            /// Predefined data reader class to that is assigned with the option initilization file
            /// </param>
            public void Set(DataReader sr)
            {
                // Skips to the first Begin line, then applies lines until a null line, End or a
                // line starting with '*'; a null before Begin makes IsMatch throw.
                Regex Optbeg = new Regex(@"^\s*Begin");
                Regex Optend = new Regex(@"^\s*(\*|End)");
                string str;
                str = sr.ReadLine();
                if (Optbeg.IsMatch(str) == false)
                {
                    str = sr.ReadLine();
                    while (Optbeg.IsMatch(str) == false)
                    {
                        str = sr.ReadLine();
                    }
                }
                //Extract options from the options file
                str = sr.ReadLine();
                while (str != null && Optend.IsMatch(str) == false)
                {
                    // Each line is applied through Set(string), so bad lines warn and reading
                    // continues.
                    Set(str);
                    str = sr.ReadLine();
                }
            }

                /// <summary>
                /// Set the Delegate that writes messages to the log file
                /// </summary>
                /// <returns>
                /// Returns the delegate
                /// </returns>
                public PrintManager.MessageLogger Message
                {
                    // Read on each native parser call and by e05us, so a new logger applies from
                    // the next call.
                    get { return mlogger; }
                    set
                    {
                        mlogger = value;
                    }
                }

                /// <summary>
                /// Warnings are always sent to this warning message handler.
                /// </summary>
                /// <returns>
                /// Returns the delegate MessageLogger for writing the warning message.
                /// </returns>
                public PrintManager.MessageLogger Warning
                {
                    // Shared static handler for all e05usOptions instances.
                    get { return warning; }
                    set
                    {
                        warning = value;
                    }
                }

             /// <summary>
             /// Extract commonly used option parameters
             /// </summary>
             /// <param name="optstr">
             /// Keyword/optional
             /// </param>
             /// <param name="ivalue">
             /// Integer value
             /// </param>
             public void Get(string optstr, out Int32 ivalue)
             {
                // Reads one option as an integer into ivalue, starting from 0; no status is
                // checked, so nothing is reported for an unknown keyword.
                ivalue = 0;
                Double rvalue = 0;
                Byte[] siy8er = new Byte[40];
                Int32 cvalue_len = siy8er.Length;
                Int32 optype = 1;
                Int32 liopts = 740;
                Int32 lopts = 485;
                Int32 ifail = 1;
                Int32 mystrlen = optstr.Length;
                // The local liopts and lopts copies are passed by reference with the same lengths
                // as the fields.
                E05ZLFT(ZentaraUtils.GetByteArrayFromString(optstr, mystrlen, new byte[mystrlen]), mystrlen, ref ivalue, ref rvalue, siy8er, cvalue_len, ref optype, iopts, ref liopts, opts, ref lopts, errbuf, errbuf_len, ref ifail);
             }

             /// <summary>
             /// Extract commonly used option parameters
             /// </summary>
             /// <param name="optstr">
             /// Keyword/optional
             /// </param>
             /// <param name="rvalue">
             /// Real value
             /// </param>
             public void Get(string optstr, out Double rvalue)
             {
                 Int32 ivalue = 0;
                 // Real-valued read; ivalue is only a scratch slot for the shared native call.
                 rvalue = 0;
                 Byte[] siy8er = new Byte[40];
                 Int32 cvalue_len = siy8er.Length;
                 Int32 optype = 1;
                 Int32 liopts = 740;
                 Int32 lopts = 485;
                 Int32 ifail = 1;
                 Int32 mystrlen = optstr.Length;
                 E05ZLFT(ZentaraUtils.GetByteArrayFromString(optstr, mystrlen, new byte[mystrlen]), mystrlen, ref ivalue, ref rvalue, siy8er, cvalue_len, ref optype, iopts, ref liopts, opts, ref lopts, errbuf, errbuf_len, ref ifail);
             }

             /// <summary>
             /// Extract commonly used option parameters
             /// </summary>
             /// <param name="optstr">
             /// Keyword/optional
             /// </param>
             /// <param name="cvalue">
             /// Optional char return value
             /// </param>
             public void Get(string optstr, ref string cvalue)
             {
                 Int32 ivalue = 0;
                 Double rvalue = 0;
                 cvalue = "";
                 // The character result is limited to the 40 bytes of siy8er.
                 Byte[] siy8er = new Byte[40];
                 Int32 cvalue_len = siy8er.Length;
                 Int32 optype = 1;
                 Int32 liopts = 740;
                 Int32 lopts = 485;
                 Int32 ifail = 1;
                 Int32 mystrlen = optstr.Length;
                 E05ZLFT(ZentaraUtils.GetByteArrayFromString(optstr, mystrlen, new byte[mystrlen]), mystrlen, ref ivalue, ref rvalue, siy8er, cvalue_len, ref optype, iopts, ref liopts, opts, ref lopts, errbuf, errbuf_len, ref ifail);
                 // The bytes are turned into a string and trimmed before being returned through
                 // cvalue.
                 cvalue = ZentaraUtils.getStringFromByteArray(siy8er).Trim();
             }
        }
        

        #endregion
    }
}
