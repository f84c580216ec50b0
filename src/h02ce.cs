using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static partial class H
    {
        /// <summary>
        /// H02CE_MONIT is a delegate whose instances represent references to Monitoring routines.
        /// </summary>
        /// <param name="intfnd">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: whether an IP solution has been found
        ///   \(intfnd = 0\)
        ///  No IP solution has yet been found.
        ///   
        ///   \(intfnd = 1\)
        ///  An IP solution has been found
        /// </param>
        /// <param name="nodes">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the number of nodes currently in the B&B tree
        /// </param>
        /// <param name="depth">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the current depth of the B&B tree
        /// </param>
        /// <param name="obj">
        ///  
        ///             Type: System.Double
        ///  
        ///INPUT: the objective function of the current LP sub-problem
        /// </param>
        /// <param name="x">
        ///  
        ///             Rank: 1, (n)
        ///             Type: System.Double  
        ///  
        ///INPUT: the values of the variables for the current LP sub-problem
        /// </param>
        /// <param name="bstval">
        ///  
        ///             Type: System.Double
        ///  
        ///INPUT/OUTPUT: the best (or largest) value of the objective function amongst the IP solutions yet found. If no IP solution has yet been found, \(\textit{bstval}\) is set to \(- 10^{bigbnd}\)
        /// </param>
        /// <param name="bstsol">
        ///  
        ///             Rank: 1, (n)
        ///             Type: System.Double  
        ///  
        ///INPUT: the best solution found so far
        /// </param>
        /// <param name="bl">
        ///  
        ///             Rank: 1, (n)
        ///             Type: System.Double  
        ///  
        ///INPUT: the lower bounds on the variables in h02ce
        /// </param>
        /// <param name="bu">
        ///  
        ///             Rank: 1, (n)
        ///             Type: System.Double  
        ///  
        ///INPUT: the upper bounds on the variables in h02ce
        /// </param>
        /// <param name="n">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the number of variables in the current problem
        /// </param>
        /// <param name="halt">
        ///  
        ///             Type: System.Boolean
        ///  
        ///INPUT: whether the search has been asked to halt
        /// </param>
        /// <param name="count">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT/OUTPUT: the value of \(\textit{intfnd}\) when the current integer solution was obtained. \(\textit{count}\) should not be changed by \(\textbf{monit}\)
        /// </param>
        public delegate void H02CE_MONIT(Int32 intfnd, Int32 nodes, Int32 depth, double obj, double[] x, ref double bstval, double[] bstsol, double[] bl, double[] bu, Int32 n, ref bool halt, ref Int32 count);

        /// <summary>
        /// H02CE_QPHX is a delegate whose instances represent references to Qphx routines.
        /// </summary>
        /// <param name="nstate">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the current dimension of the problem
        /// </param>
        /// <param name="ncolh">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the dimension of \(x\). \(ncolh\) must be at least 1
        /// </param>
        /// <param name="x">
        ///  
        ///             Rank: 1, (ncolh)
        ///             Type: System.Double  
        ///  
        ///INPUT: a one-dimensional array containing the point \(x\) at which the quadratic functional is to be evaluated
        /// </param>
        /// <param name="hx">
        ///  
        ///             Rank: 1, (ncolh)
        ///             Type: System.Double  
        ///  
        ///INPUT/OUTPUT: on exit, \(\textit{hx}\) must hold the value of the product of the Hessian with \(x\)
        /// </param>
        public delegate void H02CE_QPHX(Int32 nstate, Int32 ncolh, double[] x, double[] hx);

        /// <summary>
        /// A is passed in sparse column form (a, ha, ka), so no transposition is needed. Strings go
        /// as fixed-width byte blocks with their element lengths.
        /// </summary>
        [DllImport("DTW3A02DA.dll", EntryPoint = "H02CEFT")]
        private static extern void H02CEFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref Int32 n, ref Int32 m, ref Int32 nnz, ref Int32 iobj, ref Int32 ncolh, H02CE_QPHX qphx, H02CE_QPHXH qphxh, 
                [In] double[] a, [In] Int32[] ha, [In] Int32[] ka, 
                [In] double[] bl, [In] double[] bu, byte[] start, int start_len, 
                [In] byte[] names_byteArray,int names_element_len, ref Int32 nname, [In] byte[] crname_byteArray, int crname_element_len, ref Int32 ns, [In, Out] double[] xs, 
                [In] Int32[] intvar, ref Int32 lintvr, ref Int32 mdepth, [In, Out] Int32[] istate, out Int32 miniz, out Int32 minz, out double obj, [Out] double[] clamda, 
                ref Int32 strtgy, [Out] Int32[] iz, ref Int32 leniz, [Out] double[] z, ref Int32 lenz, H02CE_MONIT monit, H02CE_MONITH monith, [In, Out] Int32[] iuser, [In, Out] double[] ruser, [In, Out] Int32[] lwsav_boolean_int_array, [In, Out] Int32[] iwsav, [In, Out] double[] rwsav, byte[] routine_name, int routine_name_len, byte[] errbuf, int errbuf_len, 
                ref Int32 ifail);
        /// <summary>
        /// h02ce solves integer programming (IP) problems. The function uses implicit enumeration and branch and bound methods in conjunction with a linear programming (LP) algorithm.  The LP algorithm may be specialised to solve quadratic programming (QP) problems, that is, when the objective function has a quadratic term. The problem is described by the arguments of h02ce.
        /// </summary>
        /// 
        /// <para>
        /// Terms used for designated problem types which may be supplied by the user  in \(strtgy\):
        /// </para>
        /// <para>
        ///  \(1\) LP only - no Hessian required<!--hr-->
        /// </para>
        /// <para>
        ///  \(2\) LPDU- LP only - no Hessian required<!--hr-->
        /// </para>
        /// <para>
        ///  \(3\) QP - Hessian required<!--hr-->
        /// </para>
        /// <para>
        ///  \(4\) QPDU - Hessian required<!--hr-->
        /// </para>
        /// <para>
        /// Terms used for automatically designated problem types:
        /// </para>
        /// <para>
        ///  \(0\) Automatic checking of LP and QP<!--hs-->
        /// </para>
        /// <para>
        ///  \(-1\) Default (LP for linear function, QP for quadratic)<!--hs-->
        /// </para>
        /// 
        /// Arguments not described in the parameter list are described in the TalteRia for .NET documentation page for h02ce.
        /// 
        /// <param name="n">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the number of variables involved in the problem
        /// </param>
        /// <param name="m">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the number of linear constraints which are to be input to the coefficient matrix \(A\)
        /// </param>
        /// <param name="nnz">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the number of nonzeros in the coefficient matrix \(A\)
        /// </param>
        /// <param name="iobj">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: if \(\text{iobj} = 0\), there is no linear objective row; if \(\text{iobj} > 0\), \(\textit{iobj}\) is the row of \(A\) containing the linear objective
        /// </param>
        /// <param name="ncolh">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the number of columns of the Hessian matrix \(H\)
        /// 
        ///Constraint: \(0 \leq \textit{ncolh} \leq n\)
        /// </param>
        /// <param name="qphx">
        ///              Type: H02CE_QPHX
        ///  
        ///INPUT: qphx is the user-supplied function object of delegate type H02CE_QPHX - see H02CE_QPHX delegate definition
        /// </param>
        /// <param name="a">
        ///  
        ///             Rank: 1, size (nnz)
        ///             Type: System.Double  
        ///  
        ///INPUT: the nonzero elements of \(A\), stored column-wise together with \(ha\) and \(ka\)
        /// </param>
        /// <param name="ha">
        ///  
        ///             Rank: 1, (nnz), size (nnz)
        ///             Type: System.Int32  
        ///  
        ///INPUT: the row indices for the elements stored in \(\textit{a}\)
        /// </param>
        /// <param name="ka">
        ///  
        ///             Rank: 1, (n+1), size (n+1)
        ///             Type: System.Int32  
        ///  
        ///INPUT: the element \(ka[j - 1]\) contains the position in \(a\) of the \(j\)-th column
        /// </param>
        /// <param name="bl">
        ///  
        ///             Rank: 1, (n+m), size (n+m)
        ///             Type: System.Double  
        ///  
        ///INPUT: the lower bounds on the \({n + m}\) variables and constraints
        /// 
        ///Use an element of \(bl\) less than or equal to \(-10^{bigbnd}\) to specify an unbounded variable below
        /// </param>
        /// <param name="bu">
        ///  
        ///             Rank: 1, (n+m), size (n+m)
        ///             Type: System.Double  
        ///  
        ///INPUT: the upper bounds on the \({n + m}\) variables and constraints
        /// 
        ///Use an element of \(bu\) greater than or equal to \(10^{bigbnd}\) to specify an unbounded variable above
        /// </param>
        /// <param name="start">
        ///              Type: System.String
        ///  
        /// On Entry: how the initial status is chosen; only the first character is used.
        ///    If \(\text{start} = W\), the status given in the \(istate\) array is used (warm start)
        ///   
        ///   If \(\text{start} = C\), a cold start is made
        /// </param>
        /// <param name="names">
        ///  
        ///             Rank: 1, (5)
        ///             Type: System.String  
        ///  
        ///INPUT: the five names of the problem, each of up to 8 characters
        /// </param>
        /// <param name="nname">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the number of names stored in the \(\emph{crname}\) array.
        ///  
        /// Constraint: \(\textit{nname} = 1\) or \(\textit{nname}\) = \(n + m\)
        /// </param>
        /// <param name="crname">
        ///  
        ///             Rank: 1, (nname)
        ///             Type: System.String  
        ///  
        ///INPUT: the names of the columns and rows, each of up to 8 characters
        /// </param>
        /// <param name="ns">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT/OUTPUT: the number of superbasic variables
        /// </param>
        /// <param name="xs">
        ///  
        ///             Rank: 1, size (n+m)
        ///             Type: System.Double  
        ///  
        ///INPUT: the initial values of the variables and slacks
        ///OUTPUT: the final values of the variables and slacks
        /// </param>
        /// <param name="intvar">
        ///  
        ///             Rank: 1, (lintvr)
        ///             Type: System.Int32  
        ///  
        ///INPUT: defines which variables are integer variables
        /// </param>
        /// <param name="lintvr">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the dimension of the array \(intvar\)
        /// 
        ///Constraint: \(\text{lintvr} \geq 1\)
        /// </param>
        /// <param name="mdepth">
        ///  
        ///             Type: System.Int32
        ///  
        ///INPUT: the maximum depth of the B&B tree
        /// 
        ///Constraint: \(\text{mdepth} \geq 1\)
        /// </param>
        /// <param name="istate">
        ///  
        ///             Rank: 1, (n+m), size (n+m)
        ///             Type: System.Int32  
        ///  
        ///INPUT/OUTPUT: the status of the variables and constraints, used when \(start = W\)
        /// </param>
        /// <param name="miniz">
        ///              Type: System.Int32
        ///  
        ///OUTPUT: the minimum value of \(\textit{leniz}\) for rerun
        /// </param>
        /// <param name="minz">
        ///              Type: System.Int32
        ///  
        ///OUTPUT: the minimum value of \(\textit{lenz}\) for rerun
        /// </param>
        /// <param name="obj">
        ///              Type: System.Double
        ///  
        ///OUTPUT: the value of the objective function at the final point
        /// </param>
        /// <param name="clamda">
        ///  
        ///             Rank: 1, size(n+m)
        ///             Type: System.Double  
        ///  
        ///OUTPUT: the Lagrange multipliers or optimum dual variables
        /// </param>
        /// <param name="strtgy">
        ///              Type: System.Int32
        ///  
        ///INPUT: the designated problem type, see the list of problem types above.
        /// </param>
        /// <param name="iz">
        ///  
        ///             Rank: 1, (leniz)
        ///             Type: System.Int32  
        ///  
        ///WORKSPACE INPUT/OUTPUT: this workspace array is used by h02ce as an integer workspace. Its length is passed as leniz
        /// </param>
        /// <param name="z">
        ///  
        ///             Rank: 1, (lenz)
        ///             Type: System.Double  
        ///  
        ///WORKSPACE INPUT/OUTPUT: this workspace array is used by h02ce as a real workspace. Its length is passed as lenz
        /// </param>
        /// <param name="monit">
        ///              Type: H02CE_MONIT
        ///  
        ///INPUT: monit is the user-supplied function object of delegate type H02CE_MONIT - see H02CE_MONIT delegate definition.
        /// </param>
        /// <param name="options">
        ///              Type: h02ceOptions
        ///  You should configure h02ce options using an instance of the h02ceOptions class.
        /// </param>
        /// <param name="ifail">
        ///              Type: System.Int32
        ///  
        ///OUTPUT: A code indicating the success of the function.
        /// <para>
        /// Possible values are:
        /// </para>
        /// <list type="table">
        ///  <listheader>
        ///   <term>Value</term>
        ///   <description>Description</description>
        ///  </listheader>
        ///   <item>
        ///    <term>0</term>
        ///    <description>   NE_NOERROR  No error</description>
        ///   </item>
        ///   <item>
        ///    <term>14</term>
        ///    <description>   NW_TOO_SMALL_I  Not enough integer workspace, increase leniz to at least miniz.</description>
        ///   </item>
        ///   <item>
        ///    <term>13</term>
        ///    <description>   NW_SING_BASIS  Singular basis after 15 attempts to factorize.</description>
        ///   </item>
        ///   <item>
        ///    <term>11</term>
        ///    <description>   Not enough integer workspace, increase leniz.</description>
        ///   </item>
        ///   <item>
        ///    <term>10</term>
        ///    <description>   NW_RESID_ERROR  Numerical error trying to satisfy constraints.</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INTEGRITY  On entry, ka[(I_vardef + 1)-1] = "{iv[0]}", ka[(I_vardef)-1] = "{iv[1]}", I_vardef = "{iv[2]}" and m = "{iv[3]}".</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INT_ARG_LT  strtgy "{iv[0]}" strtgy >= 0 and strtgy <= 3.</description>
        ///   </item>
        ///   <item>
        ///    <term>9</term>
        ///    <description>   NW_BAD_PARAM  Invalid input parameter for internal call to the method e04nkf.</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INT_ARG  On entry, I_vardef = "{iv[0]}" and ka[(I_vardef)-1] = "{iv[1]}". Constraint: ka[(I_vardef)-1] >= 1.</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INT_ARG_LT  mdepth "{iv[0]}".
        /// Constraint:
        /// 
        ///  mdepth >= 1.
        ///  </description>
        ///   </item>
        ///   <item>
        ///    <term>3</term>
        ///    <description>   NW_TOO_MANY_CONSTRAINTS  Need to increase depth, mdepth = "{iv[0]}".</description>
        ///   </item>
        ///   <item>
        ///    <term>8</term>
        ///    <description>   NW_INVALID  Hessian appears to be indefinite.</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INTEGRITY  On entry, n = "{iv[0]}", ka[( n + 1)-1] = "{iv[1]}" and nnz = "{iv[2]}". Constraint: ka[( n + 1)-1]  = nnz + 1.</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INT_ARG_LT  On entry, lintvr = "{iv[0]}". Constraint: lintvr >= 1</description>
        ///   </item>
        ///   <item>
        ///    <term> -1</term>
        ///    <description>   NE_FUNCT_REQ  Halted at your request.</description>
        ///   </item>
        ///   <item>
        ///    <term>7</term>
        ///    <description>   NW_TOO_MANY_ACTIVE  Reduced Hessian exceeds assigned dimension.</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INT_ARG_LT  On entry, ka[(1)-1] = "{iv[0]}". Constraint: ka[(1)-1] = 1.</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INT_ARG_LT  On entry, lenz = "{iv[0]}". Constraint: lenz >= 1.</description>
        ///   </item>
        ///   <item>
        ///    <term>2</term>
        ///    <description>   NW_NO_INT_SOL  No integer solutions found.</description>
        ///   </item>
        ///   <item>
        ///    <term>6</term>
        ///    <description>   NW_TOO_MANY_CALLS  Too many iterations. Try increasing Iteration Limit.</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INTEGRITY  On entry, I_vardef = "{iv[0]}", ha[(I_vardef)-1] = "{iv[1]}" and m = "{iv[2]}". Constraint: ha[(I_vardef)-1] > 0 and ha[(I_vardef)-1] <= m.</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INT_ARG_LT  On entry, leniz = "{iv[0]}". Constraint: leniz >= 1.</description>
        ///   </item>
        ///   <item>
        ///    <term>16</term>
        ///    <description>   NE_W_STRANGE  Unexpected error in ZENTARA method – contact ZENTARA .</description>
        ///   </item>
        ///   <item>
        ///    <term>5</term>
        ///    <description>   NW_NO_FEAS_SOL_EXISTS  The problem is infeasible.</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INT_ARG_LT  On entry, ncolh = "{iv[0]}" and n = "{iv[1]}". Constraint: ncolh >= 0 and ncolh <= n.</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INT_ARG  On entry, I_vardef = "{iv[0]}" and istate[I_vardef - 1] = "{iv[1]}". Constraint: istate[I_vardef - 1] >= 0 and istate <= 3 with start = W.</description>
        ///   </item>
        ///   <item>
        ///    <term>15</term>
        ///    <description>   NW_TOO_SMALL_R  Not enough real workspace, increase lenz to at least minz.</description>
        ///   </item>
        ///   <item>
        ///    <term>4</term>
        ///    <description>   NW_INFINITY  The problem is unbounded (or badly scaled).</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INT_ARG_LT  On entry, iobj = "{iv[0]}" and m = "{iv[1]}". Constraint: iobj >= 0 and iobj <= m.</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INT_ARG  On entry, I_vardef = "{iv[0]}" and istate[I_vardef - 1] = "{iv[1]}". Constraint: istate[I_vardef - 1] >= 0 and istate <= 5 with start = C.</description>
        ///   </item>
        ///   <item>
        ///    <term>12</term>
        ///    <description>   NE_W_TOO_SMALL  Not enough real workspace, increase lenz.</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INT_ARG_LT  On entry, nnz = "{iv[0]}", n = "{iv[1]}" and m = "{iv[2]}". Constraint: nnz > 0 and nnz <= n*m</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INT_ARG_LT  On entry,  nname = "{iv[0]}",  n = "{iv[1]}" and  m = "{iv[2]}".
        /// 
        ///  Constraints:
        /// 
        ///  nname = 1 or nname = n + m.
        ///  </description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INT_ARG_LT  On entry,  m = "{iv[0]}".
        ///  Constraint:
        /// 
        ///  m > 0.</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_CHAR_VALUE  On entry,  start = "{iv[0]}".
        /// 
        ///  Constraint:
        /// 
        ///  start = C or W.</description>
        ///   </item>
        ///   <item>
        ///    <term>1</term>
        ///    <description>   NE_INT_ARG_LT  On entry,  n = "{iv[0]}".
        ///  Constraint:
        /// 
        ///  n > 0.</description>
        ///   </item>
        ///   <item>
        ///    <term> -999</term>
        ///    <description>   Dynamic memory allocation failed.</description>
        ///   </item>
        ///   <item>
        ///    <term> -399</term>
        ///    <description>   Your licence key may have expired or may not have been installed correctly.</description>
        ///   </item>
        ///   <item>
        ///    <term> -9000</term>
        ///    <description>   Execution failed.</description>
        ///   </item>
        /// </list>
        /// </param>
        public static void h02ce(Int32 n, Int32 m, Int32 nnz, Int32 iobj, Int32 ncolh, H02CE_QPHX qphx, double[] a, Int32[] ha, Int32[] ka, double[] bl, double[] bu, string start, string[] names, Int32 nname, string[] crname, ref Int32 ns, double[] xs, Int32[] intvar, Int32 lintvr, Int32 mdepth, Int32[] istate, out Int32 miniz, out Int32 minz, out double obj, double[] clamda, Int32 strtgy, Int32[] iz, double[] z, H02CE_MONIT monit, h02ceOptions options, out Int32 ifail)
        {
            // All out values are set first, so they are defined when an exception skips the native
            // call.
            miniz = 0;
            minz = 0;
            obj = 0;
            ifail = 0;
            try
            {
                byte[] error_string = new byte[200];
                Int32 error_string_length = 200;
                // Workspace lengths come from the caller's arrays. When they are too small, the
                // native routine reports the required minimums in miniz and minz.
                Int32 leniz = iz.GetLength(0);
                Int32 lenz = z.GetLength(0);
                int[] extra_ints = new int[1];
                double[] extra_doubles = new double[1];
                // An empty start becomes a single space. Otherwise only the first character is
                // kept, uppercased, so "warm" is sent as "W".
                if (start.Length == 0) // Null string checking
                {
                    start = " ";
                }
                else
                {
                    start = start.Substring(0, 1).ToUpper();
                }

                String routine_name;
                byte[] byteArray0 = new byte[1];
                // start is sent as exactly one byte.
                byte[] start_byteArray = ZentaraUtils.GetByteArrayFromString(start,1, byteArray0);
                byte[] byteArray1 = new byte[6];
                routine_name = "H02CEF";
                byte[] routine_name_byteArray = ZentaraUtils.GetByteArrayFromString(routine_name,6, byteArray1);
                Int32 start_len = 1;
                Int32 names_element_len = 8;
                Int32 crname_element_len = 8;
                Int32 routine_name_len = 6;
                // names is always packed as 5 fields of 8 bytes, 40 bytes in all.
                byte[] namesString = new byte[40];
                byte[] names_byteArray = ZentaraUtils.GetByteArrayFromStringArray(names,5, 8, namesString);
                // crname is packed as nname fields of 8 bytes. For nname = 1 that is 8 bytes, and
                // for nname = n + m it is 8(n + m).
                byte[] crnameString = new byte[nname * (8)];
                byte[] crname_byteArray = ZentaraUtils.GetByteArrayFromStringArray(crname,nname, 8, crnameString);
                // Both helper delegates are local variables in use for the whole native call,
                // which calls them during the search.
                H02CE_QPHXH H02CE_DELEGATE_QPHXH = new H02CE_QPHXH(qphxh_h02ce_helper_delegate_method);
                H02CE_MONITH H02CE_DELEGATE_MONITH = new H02CE_MONITH(monith_h02ce_helper_delegate_method);

                    #region DLL Import
                    // ifail is passed by reference as 1. The caller gets the native routine's
                    // final value.
                    ifail = 1;
                    H02CEFT(options.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref n, ref m, ref nnz, ref iobj, ref ncolh, qphx, H02CE_DELEGATE_QPHXH,a, ha, ka,
                     bl, bu, start_byteArray, start_len, names_byteArray,names_element_len, ref nname, crname_byteArray, crname_element_len, ref ns, xs, intvar,
                     ref lintvr, ref mdepth, istate, out miniz, out minz, out obj, clamda, ref strtgy, iz, ref leniz, z, ref lenz, monit, H02CE_DELEGATE_MONITH,
                     extra_ints, extra_doubles, options.lwsav, options.iwsav, options.rwsav, routine_name_byteArray, routine_name_len, error_string, error_string_length, ref ifail);
                    #endregion

				if (ifail != 0)
                {
                    String str_error_string = "";
                    /* Build the error message from the contents of the error buffer */
                    String name = "h02ce";
                    System.Text.ASCIIEncoding encoding1 = new System.Text.ASCIIEncoding();
                    String cErrString = encoding1.GetString(error_string);
                    // Tokens are runs of letters, digits, '-', '.' or '+'. Zero bytes between or
                    // after them are separators.
                    System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(cErrString, @"[a-zA-Z0-9---.\+]+");
                    int lenString = matches.Count;
                    // The licence code is checked before the buffer is parsed.
                    if ((ifail ==  -399))
                        str_error_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");

                    else if (lenString > 2)
                    {
                        String secondString = matches[1].Value;

                        // A second token that is not an integer makes Parse throw, and the general
                        // handler turns the result into -9000.
                        Int32 digit_6th = Int32.Parse(secondString);
                        
// Many messages share ifail = 1, so the identifier and the token count both have to match.
// Placeholders start at token 3.
if (((secondString == "99970")) && ((lenString == 5)) && ((ifail == 14)))
                        
                            str_error_string = String.Format("Not enough integer workspace, increase leniz to at least miniz.\n leniz = {0} and miniz = {1}.", matches[3].Value, matches[4].Value);
                        
else if (((secondString == "99971")) && ((lenString == 3)) && ((ifail == 13)))
                        
                            str_error_string = String.Format("Singular basis after 15 attempts to factorize.");
                        
else if (((secondString == "99980")) && ((lenString == 3)) && ((ifail == 11)))
                        
                            str_error_string = String.Format("Not enough integer workspace, increase leniz.");
                        
else if (((secondString == "99972")) && ((lenString == 3)) && ((ifail == 10)))
                        
                            str_error_string = String.Format("Numerical error trying to satisfy constraints.");
                        
else if (((secondString == "99990")) && ((lenString == 7)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, ka[(I_vardef + 1)-1] = {0}, ka[(I_vardef)-1] = {1}\nI_vardef = {2} and m = {3}.\n Constraint: ( ka[(I + 1)-1] - ka[(i)-1]) *unknown-operator : leqleq** 0 , m.", matches[3].Value, matches[4].Value, matches[5].Value, matches[6].Value);
                        
else if (((secondString == "99981")) && ((lenString == 4)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, strtgy = {0}.\n Constraint: strtgy >= 0 and strtgy <= 3.", matches[3].Value);
                        
else if (((secondString == "99973")) && ((lenString == 3)) && ((ifail == 9)))
                        
                            str_error_string = String.Format("Invalid input parameter for internal call to the method e04nkf.");
                        
else if (((secondString == "99991")) && ((lenString == 5)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, I_vardef = {0} and ka[(I_vardef)-1] = {1}.\n Constraint: ka[(I_vardef)-1] >= 1.", matches[3].Value, matches[4].Value);
                        
else if (((secondString == "99982")) && ((lenString == 4)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, mdepth = {0}.\n Constraint: mdepth >= 1.", matches[3].Value);
                        
else if (((secondString == "99965")) && ((lenString == 4)) && ((ifail == 3)))
                        
                            str_error_string = String.Format("Need to increase depth, mdepth = {0}.", matches[3].Value);
                        
else if (((secondString == "99974")) && ((lenString == 3)) && ((ifail == 8)))
                        
                            str_error_string = String.Format("Hessian appears to be indefinite.");
                        
else if (((secondString == "99992")) && ((lenString == 6)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, n = {0}, ka[( n + 1)-1] = {1} and\n nnz = {2}.\n Constraint: ka[( n + 1)-1] = nnz + 1.", matches[3].Value, matches[4].Value, matches[5].Value);
                        
else if (((secondString == "99983")) && ((lenString == 4)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, lintvr = {0}.\n Constraint: lintvr >= 1.", matches[3].Value);
                        
else if (((secondString == "99966")) && ((lenString == 3)) && ((ifail ==  -1)))
                        
                            str_error_string = String.Format("Halted at your request.");
                        
else if (((secondString == "99975")) && ((lenString == 3)) && ((ifail == 7)))
                        
                            str_error_string = String.Format("Reduced Hessian exceeds assigned dimension.");
                        
else if (((secondString == "99993")) && ((lenString == 4)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, ka[(1)-1] = {0}.\n Constraint: ka[(1)-1] = 1.", matches[3].Value);
                        
else if (((secondString == "99984")) && ((lenString == 4)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, lenz = {0}.\n Constraint: lenz >= 1.", matches[3].Value);
                        
else if (((secondString == "99967")) && ((lenString == 3)) && ((ifail == 2)))
                        
                            str_error_string = String.Format("No integer solutions found.");
                        
else if (((secondString == "99976")) && ((lenString == 3)) && ((ifail == 6)))
                        
                            str_error_string = String.Format("Too many iterations. Try increasing Iteration Limit.");
                        
else if (((secondString == "99994")) && ((lenString == 6)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, I_vardef = {0}, ha[(I_vardef)-1] = {1} and\n m = {2}.\n Constraint: ha[(I_vardef)-1] > 0 and ha[(I_vardef)-1] <= m.", matches[3].Value, matches[4].Value, matches[5].Value);
                        
else if (((secondString == "99985")) && ((lenString == 4)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, leniz = {0}.\n Constraint: leniz >= 1.", matches[3].Value);
                        
else if (((secondString == "99968")) && ((lenString == 3)) && ((ifail == 16)))
                        
                            str_error_string = String.Format("Unexpected error in ZENTARA method – contact ZENTARA .");
                        
else if (((secondString == "99977")) && ((lenString == 3)) && ((ifail == 5)))
                        
                            str_error_string = String.Format("The problem is infeasible.");
                        
else if (((secondString == "99995")) && ((lenString == 5)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, ncolh = {0} and n = {1}.\n Constraint: ncolh >= 0 and ncolh <= n.", matches[3].Value, matches[4].Value);
                        
else if (((secondString == "99986")) && ((lenString == 5)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, I_vardef = {0}, istate[(I_vardef)-1] = {1}.\n Constraint: istate[(I_vardef)-1] >= 0 and istate <= 3\n" +
                            @"with start = W" +
                            @".", matches[3].Value, matches[4].Value);
                        
else if (((secondString == "99969")) && ((lenString == 5)) && ((ifail == 15)))
                        
                            str_error_string = String.Format("Not enough real workspace, increase lenz to at least minz.\n lenz = {0} and minz = {1}.", matches[3].Value, matches[4].Value);
                        
else if (((secondString == "99978")) && ((lenString == 3)) && ((ifail == 4)))
                        
                            str_error_string = String.Format("The problem is unbounded (or badly scaled).");
                        
else if (((secondString == "99996")) && ((lenString == 5)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, iobj = {0} and m = {1}.\n Constraint: iobj >= 0 and iobj <= m.", matches[3].Value, matches[4].Value);
                        
else if (((secondString == "99987")) && ((lenString == 5)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, I_vardef = {0}, istate[(I_vardef)-1] = {1}.\n Constraint: istate[(I_vardef)-1] >= 0 and istate <= 5\n" +
                            @"with start = C" +
                            @".", matches[3].Value, matches[4].Value);
                        
else if (((secondString == "99979")) && ((lenString == 3)) && ((ifail == 12)))
                        
                            str_error_string = String.Format("Not enough real workspace, increase lenz.");
                        
else if (((secondString == "99997")) && ((lenString == 6)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, nnz = {0}, n = {1} and\n m = {2}.\n Constraint: nnz > 0 and nnz <= n* m", matches[3].Value, matches[4].Value, matches[5].Value);
                        
else if (((secondString == "99988")) && ((lenString == 6)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, nname = {0}, n = {1} and\n m = {2}.\n Constraint: nname = 1 or nname = n + m.", matches[3].Value, matches[4].Value, matches[5].Value);
                        
else if (((secondString == "99998")) && ((lenString == 4)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, m = {0}.\n Constraint: m > 0.", matches[3].Value);
                        
else if (((secondString == "99989")) && ((lenString == 4)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, start = '{0}'.\n Constraint: start = C" +
                            @" , W" +
                            @".", matches[3].Value);
                        
else if (((secondString == "99999")) && ((lenString == 4)) && ((ifail == 1)))
                        
                            str_error_string = String.Format("On entry, n = {0}.\n Constraint: n > 0.", matches[3].Value);
                        
else if (((lenString == 3)) && ((ifail ==  -999)))
                        
                            str_error_string = String.Format("Dynamic memory allocation failed.");
                        
                    }
                    // Every nonzero ifail, including the halt requested through monit, is reported
                    // as a warning only.
                    options.Warning("\n  Message \n" + str_error_string + "\n    Call to    " + name + " returned with ifail = " + ifail + "\n");
                }
            }
            catch (ZentaraException e)
            {
                ifail = e.ErrorNumber;
                String name = "h02ce";
                options.Warning("\n  Message : " + e.Message + "\n   Call to   " + name + " returned with ifail " + ifail + "\n");
            }
            catch (System.Exception e)
            {
                // Failures outside the native call, such as string packing or parsing, become
                // -9000.
                ifail = -9000;
                String name = "h02ce";
                options.Warning("\n  Message : " + e.Message + "\n    Call to   " + name + " returned with ifail -9000, execution failed. ");
            }
            return;
        }

        // This method is a reverse communication interface method for the qphxh parameter of h02ce. It converts between types as needed.
        /// <summary>
        /// </summary>
        /// 
        /// <param name="qphx">
        ///              Type: H02CE_QPHX
        /// </param>
        /// <param name="nstate">
        ///              Type: System.Int32
        /// </param>
        /// <param name="ncolh">
        ///              Type: System.Int32
        /// </param>
        /// <param name="x_ptr">
        ///              Type: System.IntPtr
        /// </param>
        /// <param name="hx_ptr">
        ///              Type: System.IntPtr
        /// </param>
        /// <param name="iuser_ptr">
        ///              Type: System.IntPtr
        /// </param>
        /// <param name="ruser_ptr">
        ///              Type: System.IntPtr
        /// </param>
        /// 
        private delegate void H02CE_QPHXH(H02CE_QPHX qphx, ref Int32 nstate, ref Int32 ncolh, IntPtr  x_ptr, IntPtr  hx_ptr, IntPtr  iuser_ptr, IntPtr  ruser_ptr);

        // This method is a reverse communication interface delegate method. It converts between types as needed.
        private static void qphxh_h02ce_helper_delegate_method(H02CE_QPHX qphx, ref Int32 nstate, ref Int32 ncolh, IntPtr  x_ptr, IntPtr  hx_ptr, IntPtr  iuser_ptr, IntPtr  ruser_ptr)
        {
            // The Hessian product works on ncolh entries, not n, so only that many values cross in
            // each direction.
            double[] x = new double[ncolh];
            double[] hx = new double[ncolh];
            Marshal.Copy(x_ptr, x, 0, ncolh);
            // hx is copied in before the callback, so the callback can read the current native
            // values.
            Marshal.Copy(hx_ptr, hx, 0, ncolh);
            qphx(nstate, ncolh, x, hx);
            // Only hx is written back to native memory, and changes to x are discarded.
            Marshal.Copy(hx, 0, hx_ptr, ncolh);
        }

        // This method is a reverse communication interface method for the monith parameter of h02ce. It converts between types as needed.
        /// <summary>
        /// </summary>
        /// 
        /// <param name="monit">
        ///              Type: H02CE_MONIT
        /// </param>
        /// <param name="intfnd">
        ///              Type: System.Int32
        /// </param>
        /// <param name="nodes">
        ///              Type: System.Int32
        /// </param>
        /// <param name="depth">
        ///              Type: System.Int32
        /// </param>
        /// <param name="obj">
        ///              Type: System.Double
        /// </param>
        /// <param name="x_ptr">
        ///              Type: System.IntPtr
        /// </param>
        /// <param name="bstval">
        ///              Type: System.Double
        /// </param>
        /// <param name="bstsol_ptr">
        ///              Type: System.IntPtr
        /// </param>
        /// <param name="bl_ptr">
        ///              Type: System.IntPtr
        /// </param>
        /// <param name="bu_ptr">
        ///              Type: System.IntPtr
        /// </param>
        /// <param name="n">
        ///              Type: System.Int32
        /// </param>
        /// <param name="halt_boolean_int">
        ///              Type: System.Int32
        /// </param>
        /// <param name="count">
        ///              Type: System.Int32
        /// </param>
        /// <param name="iuser_ptr">
        ///              Type: System.IntPtr
        /// </param>
        /// <param name="ruser_ptr">
        ///              Type: System.IntPtr
        /// </param>
        /// 
        private delegate void H02CE_MONITH(H02CE_MONIT monit, ref Int32 intfnd, ref Int32 nodes, ref Int32 depth, ref double obj, IntPtr  x_ptr, ref double bstval, IntPtr  bstsol_ptr, IntPtr  bl_ptr, IntPtr  bu_ptr, ref Int32 n, ref Int32 halt_boolean_int, ref Int32 count, IntPtr  iuser_ptr, IntPtr  ruser_ptr);

        // This method is a reverse communication interface delegate method. It converts between types as needed.
        private static void monith_h02ce_helper_delegate_method(H02CE_MONIT monit, ref Int32 intfnd, ref Int32 nodes, ref Int32 depth, ref double obj, IntPtr  x_ptr, ref double bstval, IntPtr  bstsol_ptr, IntPtr  bl_ptr, IntPtr  bu_ptr, ref Int32 n, ref Int32 halt_boolean_int, ref Int32 count, IntPtr  iuser_ptr, IntPtr  ruser_ptr)
        {
            // The monitor gets copies of length n that are not written back.
            double[] x = new double[n];
            double[] bstsol = new double[n];
            double[] bl = new double[n];
            double[] bu = new double[n];
            Marshal.Copy(x_ptr, x, 0, n);
            Marshal.Copy(bstsol_ptr, bstsol, 0, n);
            Marshal.Copy(bl_ptr, bl, 0, n);
            Marshal.Copy(bu_ptr, bu, 0, n);
            Boolean halt;
            // Any nonzero native flag counts as true.
            halt = ((halt_boolean_int == 0) ? false : true);
            // bstval and count are passed by reference back to the native caller.
            monit(intfnd, nodes, depth, obj, x, ref bstval, bstsol, bl, bu, n, ref halt, ref count);
            halt_boolean_int = (halt ? 1 : 0);
        }

        /// <summary>
        /// Holds h02ce's saved option state, passed to every h02ce call made with this instance.
        /// </summary>
        public class h02ceOptions
        {
            internal byte[] cwsav;
            internal Int32[] lwsav;
            internal Int32[] iwsav;
            internal double[] rwsav;
            private PrintManager.MessageLogger mlogger;
            /// <summary>
            /// Static, so all h02ceOptions instances share one warning logger, and each constructor
            /// resets it.
            /// </summary>
            private static PrintManager.MessageLogger warning;

            [DllImport("DTW3A02DA.dll", EntryPoint = "H02WBFT")]
            private static extern void H02WBFT(byte[] rname, Int32 rname_len, byte[] cwsav, Int32 cwsav_element_len, ref Int32 lcwsav, Int32[] lwsav, ref Int32 llwsav, Int32[] iwsav, ref Int32 liwsav, double[] rwsav, ref Int32 lrwsav, byte[] errbuf, Int32 errbuf_len, ref Int32 ifail);
            [DllImport("DTW3A02DA.dll", EntryPoint = "E04NMFT")]
            private static extern void E04NMFT(PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, byte[] str, Int32 str_len, ref Int32 dlist, byte[] routine_name, Int32 routine_name_len, Int32[] lwsav, Int32[] iwsav, double[] rwsav, ref Int32 inform);

            /// <summary>
            /// These lengths differ from the other option classes and must match the arrays
            /// allocated in the constructor, because they are passed to the initialiser by
            /// reference.
            /// </summary>
            internal Int32 lcwsav = 1;
            internal Int32 cwsav_element_len = 80;
            internal Int32 llwsav = 20;
            internal Int32 liwsav = 380;
            internal Int32 lrwsav = 285;
            private byte[] errbuf = new byte[200];
            private Int32 errbuf_len = 200;

            /// <summary>
            /// Empty constructor for type H02CE
            /// </summary>
            public h02ceOptions()
            {
                // This resets the class-wide warning logger.
                warning = PrintManager.Warning;
                mlogger = PrintManager.Message;
                // Assign tuned memory for H02CE
                cwsav = new byte[lcwsav * 80];
                // The arrays must exist before H02WBFT writes their initial values.
                lwsav = new Int32[llwsav];
                iwsav = new Int32[liwsav];
                rwsav = new double[lrwsav];

                cwsav_element_len = 80;
                // Initialising routine workspace array
                Int32 ifail = 1;
                // Character arrays for the parameters
                String name;
                byte[] byteArray1 = new byte[6];
                name = "H02CEF";
                byte[] name_byteArray = ZentaraUtils.GetByteArrayFromString(name,6, byteArray1);
                Int32 name_len = 6;
                H02WBFT(name_byteArray, name_len, cwsav, cwsav_element_len, ref lcwsav, lwsav, ref llwsav, iwsav, ref liwsav, rwsav, ref lrwsav,
                 errbuf, errbuf_len, ref ifail);

                String str_error_string = "";
                String name1 = "H02WBF";
                // Initialisation failures only produce a warning; the instance is still created.
                if ((ifail ==  -399))
                {
                    str_error_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n");
                    this.Warning("\n  Message \n" + str_error_string + "\n   routine  " + name1 + " returned with ifail = " + ifail + "\n");
                }
                else if (ifail != 0)
                {
                    this.Warning("\n  Message \n" + str_error_string + "\n   routine  " + name1 + " returned with ifail = " + ifail + "\n");
                }
            }

            /// <summary>
            /// Reads options from a string.
            /// </summary>
            /// 
            /// <param name="str">
            ///              Type: System.String
            ///  
            /// On Entry: A single option string.
            /// </param>
            public void Set(string str)
            {
                // Make the call to the Menu LinkInterface
                Int32 dummylist = 0;
                String routine_name;
                byte[] byteArray0 = new byte[6];
                routine_name = "H02CEF";
                byte[] routine_name_byteArray = ZentaraUtils.GetByteArrayFromString(routine_name,6, byteArray0);
                Int32 routine_name_len = 6;
                Int32 ifail = 1;
                Int32 str_len = str.Length;
                // One option line per call, stored in the saved arrays in place. Later settings
                // override earlier ones.
                E04NMFT(this.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ZentaraUtils.GetByteArrayFromString(str,str.Length, new byte[str.Length]), str_len,
                 ref dummylist, routine_name_byteArray, routine_name_len, lwsav, iwsav, rwsav, ref ifail);

                String str_error_string = "";
                String name = "E04NMF";
                // Parse failures only produce a warning.
                if ((ifail ==  -399))
                {
                    str_error_string = String.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence file.\n");
                    this.Warning("\n  Message \n" + str_error_string + "\n   routine  " + name + " returned with ifail = " + ifail + "\n");
                }
                else if (ifail != 0)
                {
                    this.Warning("\n  Message \n" + str_error_string + "\n   routine  " + name + " returned with ifail = " + ifail + "\n");
                }
                return;
            }

            /// <summary>
            /// Reads options from a file.
            /// </summary>
            ///
            /// <param name="sr">
            ///              Type: DataReader
            ///  
            /// The sr DataReader to read the options file.
            /// </param>
            public void Set(DataReader sr)
            {
                // Lines before the first line starting with "Begin" are skipped.
                Regex routineStart = new Regex(@"^\s*Begin");
                // The block ends at a line starting with "End" or "*".
                Regex routineEnd = new Regex(@"^\s*(\*|End)");

                // Find list start
                string line = sr.ReadLine();
                if (!routineStart.IsMatch(line))
                {
                    line = sr.ReadLine();
                    while (!routineStart.IsMatch(line))
                        line = sr.ReadLine();
                }

                // The "Begin" line is not applied as an option.
                line = sr.ReadLine();
                // End of input also ends the block.
                while ((line != null) && !routineEnd.IsMatch(line))
                {
                    Set(line);
                    line = sr.ReadLine();
                }
            }

            public PrintManager.MessageLogger Message
            {
                get { return mlogger; }
                set { mlogger = value; }
            }

            /// <summary>
            /// Backed by the static field, so setting it affects every h02ceOptions instance.
            /// </summary>
            public PrintManager.MessageLogger Warning
            {
                get { return warning; }
                set { warning = value; }
            }
        }
    }
}
