/*
 * Wraps fifteen native linear-algebra entry points behind static methods that take C# row-major
 * arrays; going by their failure texts, they include least-squares, eigenvalue and singular-value
 * routines. Each method cuts its option strings to one upper-case letter, checks the array sizes
 * and copies each 2-D input into a transposed buffer so its memory is in column order. It also
 * allocates transposed buffers for 2-D outputs, validates the scalar arguments and then calls the
 * native routine. Most methods call it twice: first with lwork = -1 to read the needed workspace
 * length from work[0], then with a buffer of that length. Afterwards the buffers the routine may
 * change are transposed back into the caller's arrays. Failures come back through the out info
 * value and a PrintManager warning, not an exception.
 */
using System;
using System.Runtime.InteropServices;

namespace TalteRia
{
    public static class F08
    {

        /// <summary>
        /// Native entry point behind f08aa. The arguments follow the order the wrapper builds: the
        /// int form of true, sorder, the one-byte trans buffer and its length slot, the sizes, the
        /// transposed a and b buffers each followed by its leading dimension, then work, lwork and
        /// info. [In, Out] on a and b asks the marshaller to carry the routine's changes back into
        /// the managed buffers.
        /// </summary>
        [DllImport(@"DTW3A02DA.dll", EntryPoint =  "F08AAFT")]
        private static extern  void F08AAFT (ref int call_vendor_boolean_int, ref int sorder, byte[] trans, int trans_len, ref int m, ref int n, ref int nrhs, [In, Out] double[,] a, ref int lda, [In, Out] double[,] b, ref int ldb, [Out] double[] work, ref int lwork, out int info); 

        /// <summary>
        /// Treats a as an m-by-n matrix and b as having nrhs columns, runs the native routine on
        /// transposed copies and writes both arrays back in place. a needs at least Max(1,m) rows
        /// and Max(1,n) columns, and b needs at least Max(1,m,n) rows and Max(1,nrhs) columns.
        /// Larger arrays are accepted and only their leading block is used. On return info is 0,
        /// the routine's own code, or a wrapper code: -4000 for array sizes, -6000 for arguments,
        /// -9000 for any other exception.
        /// </summary>
        public static void f08aa(string trans, int m, int n, int nrhs, double[,] a, double[,] b, out int info)
        {
            /*
             Arguments (in list form)
             
                trans == name == Argument 1
                m == name == Argument 2
                n == name == Argument 3
                nrhs == name == Argument 4
                a == name == Argument 5
                b == name == Argument 6
             */
            /*Initialize Variables */
            
            info = 0; /* required by fortran interface */
            // Stays true; getIntValFromBool turns it into the int sent as the first argument of
            // both native calls.
            bool bool_for_call_vendor_boolean_int = true;
            // Fixed at 1 and passed by reference to both native calls, alongside the
            // column-ordered buffers built below.
            int sorder = 1;
            string variable_string;int temp_integer_for_next_2d_size;byte[] trans_utf_8;int a_dim_1;int b_dim_1;
            double[,] a_reverse_array;
            double[,] b_reverse_array;
            int lwork;double[] work;

            try
            {
		// Only the first character is kept, upper-cased, so "transpose" becomes "T" and "n"
		// becomes "N". An empty string becomes a single space, which the trans check later rejects
		// with -6000. A null trans throws on .Length and ends in the general handler with info
		// -9000.
		trans = ((trans.Length > 0) ? trans.Substring(0, 1).ToUpper() : " ");

		temp_integer_for_next_2d_size = 1;
		// One-byte buffer for the letter; the array that ZentaraUtils.GetByteArrayFromString
		// returns replaces it and is the one actually sent.
		trans_utf_8 = new byte[1];
		trans_utf_8 = ZentaraUtils.GetByteArrayFromString(trans, 1, trans_utf_8);

		// Row count read from a, and the lda passed to the routine. Max keeps it at least 1, so m
		// = 0 still gives a one-row buffer and a usable leading dimension; m = 4 gives 4.
		a_dim_1 = System.Math.Max(1,m);
		// b must hold the larger of m and n rows: m = 5, n = 3 gives 5; m = 2, n = 4 gives 4; m =
		// n = 0 gives 1. The same value is passed as ldb.
		b_dim_1 = System.Math.Max(System.Math.Max(1,m),n);

		temp_integer_for_next_2d_size = ZentaraUtils.getIntValFromBool(bool_for_call_vendor_boolean_int);int zentara_bool_flag_for_vendor = temp_integer_for_next_2d_size;
		// Sent in the length slot after each character buffer; every such buffer here holds
		// exactly one letter.
		int utf8_string_flag_for_vendor = 1;
            

            /*Pre_code for 2d arrays*/

		if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// The enclosing size checks are skipped when a is empty and n is at most 1, so new
			// double[0,0] with n = 0 is accepted. Otherwise a must reach a_dim_1 rows; extra rows
			// are allowed and ignored.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			// Columns needed are Max(1,n), so n = 0 still requires one column once the empty-array
			// exemption does not apply.
			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
                }
		// Transposed buffer: a[i,j] is stored at [j,i], which in row-major memory lays each column
		// of a out contiguously. That is the column-major order the routine reads with leading
		// dimension a_dim_1. For a = [[1,2,3],[4,5,6]] the buffer is 3-by-2 with memory order
		// 1,4,2,5,3,6.
		a_reverse_array = new double[System.Math.Max(1,n),a_dim_1]; /* because we need to transpose for vendor */


		// If either dimension of a is zero nothing is copied and the routine sees a zero-filled
		// buffer. Otherwise the checks above guarantee that the a_dim_1 by Max(1,n) block exists,
		// so the loop stays in bounds.
		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0;j<System.Math.Max(1,n);++j) {
			    a_reverse_array[j,i] = a[i,j] ;

		        }
		    }
		}
		if(!((b.Length == 0 && System.Math.Max(1,nrhs) == 1))){

			// Same pattern as for a, with b_dim_1 rows and Max(1,nrhs) columns; the block is
			// skipped when b is empty and nrhs is at most 1.
			if (b.GetLength(0)<b_dim_1) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (b.GetLength(1)<System.Math.Max(1,nrhs)) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (b_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,nrhs) < 0) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  ", -4000);
                        }
                }
		// b_dim_1 becomes the second index so each column of b lies contiguous in memory; m = 5, n
		// = 3, nrhs = 2 gives a 2-by-5 buffer.
		b_reverse_array = new double[System.Math.Max(1,nrhs),b_dim_1]; /* because we need to transpose for vendor */


		// Copies the leading b_dim_1 by Max(1,nrhs) block; a b with a zero dimension leaves the
		// buffer all zeros.
		if (!((b.GetLength(0) == 0) || (b.GetLength(1) == 0))) {

		    for(int i=0;i<b_dim_1;++i) {
		        for(int j=0;j<System.Math.Max(1,nrhs);++j) {
			    b_reverse_array[j,i] = b[i,j] ;

		        }
		    }
		}

		// By the usual workspace-query convention, -1 puts the first native call in query mode:
		// the routine reports the work length it wants in work[0], so two elements are enough for
		// now.
		lwork = -1;
		work = new double[2];


            /* Parameter Validation */

            variable_string = ""; /* required for use in error messages */
            /* Checking Validation for `trans` */

            if (!(trans=="N" || trans=="T"))
            {
			// Reached for any letter other than N or T, including the space from an empty string.
			// The argument checks run after the buffers are built, so when a size check also fails
			// the caller sees -4000 rather than -6000.
			variable_string = " : parameter  trans has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `m` */
            if (m < 0)
            {
		        // A negative m passes the size checks because Max(1,m) clamps a_dim_1 to 1; it is
		        // stopped only here, with -6000.
		        variable_string = " : parameter  m has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }
            /* Checking Validation for `n` */
            if (n < 0)
            {
		        variable_string = " : parameter  n has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }
            /* Checking Validation for `nrhs` */
            if (nrhs < 0)
            {
		        variable_string = " : parameter  nrhs has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }

		// First, sizing call. The second call overwrites its info, so a status from this call
		// never reaches the caller on its own.
		F08AAFT(ref zentara_bool_flag_for_vendor, ref sorder, trans_utf_8, utf8_string_flag_for_vendor, ref m, ref n, ref nrhs, a_reverse_array, ref a_dim_1, b_reverse_array, ref b_dim_1, work, ref lwork, out info);

		// The wanted length comes back as a double and is truncated to int; 132.0 gives a
		// 132-element buffer.
		lwork = (int) work[0];
		work = new double[lwork];
		
		// Main call with the sized buffer; it works on a_reverse_array and b_reverse_array and
		// sets the info that is returned.
		F08AAFT(ref zentara_bool_flag_for_vendor, ref sorder, trans_utf_8, utf8_string_flag_for_vendor, ref m, ref n, ref nrhs, a_reverse_array, ref a_dim_1, b_reverse_array, ref b_dim_1, work, ref lwork, out info);
		


            // A non-zero status only produces a warning. Execution continues and the buffers are
            // still copied back below, so callers must test info rather than wait for an
            // exception.
            if (info != 0)
            {
				string fail_reason="";
				string fail_method="f08aa";

			// -399 gets a licence-key text; any other negative code keeps an empty reason and only
			// its number is printed.
			if(info == -399) {
				fail_reason = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
			}
			if (info>0) {
                		// A positive info is put into the text as the index of the zero diagonal
                		// element; info = 2 names element 2.
                		fail_reason = string.Format("Diagonal element {0} of the triangular factor of A is\nzero, so that A does not have full rank; the least squares solution could\nnot be computed.", info); 
			}
                        // Printed through PrintManager.Warning with the method name and the raw
                        // info value.
                        PrintManager.Warning("\n  Message \n" + fail_reason + "\n    Call to    " + fail_method + " returned with info = " + info + "\n");
                     
	 	}
	/* transpose modified 2d arrays to gather the output*/

	if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// These repeat the checks made before the call; nothing in between changes a's shape,
			// so they give the same verdict.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		// Undoes the transposition, writing the routine's output over the leading a_dim_1 by
		// Max(1,n) block of the caller's a; elements outside that block keep their old values.
		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0; j <System.Math.Max(1,n);++j)  {
			    a[i,j] = a_reverse_array[j,i] ;
	                }
		    }
		}

	if(!((b.Length == 0 && System.Math.Max(1,nrhs) == 1))){

			// b is checked again and then copied back over its leading b_dim_1 by Max(1,nrhs)
			// block.
			if (b.GetLength(0)<b_dim_1) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (b.GetLength(1)<System.Math.Max(1,nrhs)) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (b_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,nrhs) < 0) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		// When b has a zero dimension the routine's b output is not copied anywhere.
		if (!((b.GetLength(0) == 0) || (b.GetLength(1) == 0))) {

		    for(int i=0;i<b_dim_1;++i) {
		        for(int j=0; j <System.Math.Max(1,nrhs);++j)  {
			    b[i,j] = b_reverse_array[j,i] ;
	                }
		    }
		}

            }

            catch (ZentaraException nex)
            {
                // Errors raised by the wrapper carry their own code, -4000 for array sizes and
                // -6000 for arguments. The code becomes info and the message is printed, not
                // rethrown.
                info = nex.ErrorNumber;
                string cc_name = "f08aa";

               	PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + cc_name + " returned with info " + info + "\n" );

	    }
	    catch (Exception ex)
            {
                	// Anything else, such as a null array or string argument or a failure to reach
                	// the native entry point, is reported as -9000.
                	info = -9000;
                string cc_name = "f08aa";

		PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + cc_name + " returned with info -9000, execution failed. " );


            }

	}


        /// <summary>
        /// Native entry point behind f08ag. a and tau are marked [In], so the marshaller does not
        /// carry them back; only c, work and info return data.
        /// </summary>
        [DllImport(@"DTW3A02DA.dll", EntryPoint =  "F08AGFT")]
        private static extern  void F08AGFT (ref int call_vendor_boolean_int, ref int sorder, byte[] side, int side_len, byte[] trans, int trans_len, ref int m, ref int n, ref int k, [In] double[,] a, ref int lda, [In] double[] tau, [In, Out] double[,] c, ref int ldc, [Out] double[] work, ref int lwork, out int info); 

        /// <summary>
        /// Uses a (with k columns) and tau to update c in place, on the side chosen by side and
        /// with trans N or T. a's required rows depend on side: Max(1,m) for L and Max(1,n) for R.
        /// c needs Max(1,m) rows and Max(1,n) columns. Only c is written back; the wrapper never
        /// copies into a.
        /// </summary>
        public static void f08ag(string side, string trans, int m, int n, int k, double[,] a, double[] tau, double[,] c, out int info)
        {
            /*
             Arguments (in list form)
             
                side == name == Argument 1
                trans == name == Argument 2
                m == name == Argument 3
                n == name == Argument 4
                k == name == Argument 5
                a == name == Argument 6
                tau == name == Argument 7
                c == name == Argument 8
             */
            /*Initialize Variables */
            
            info = 0; /* required by fortran interface */
            bool bool_for_call_vendor_boolean_int = true;
            int sorder = 1;
            string variable_string;int temp_integer_for_next_2d_size;byte[] side_utf_8; byte[] trans_utf_8;int a_dim_1;int c_dim_1;
            double[,] a_reverse_array;
            double[,] c_reverse_array;
            int lwork;double[] work;

            try
            {
		// Both option strings keep only their first letter, upper-cased; empty strings become a
		// space that the checks below reject.
		side = ((side.Length > 0) ? side.Substring(0, 1).ToUpper() : " ");
		trans = ((trans.Length > 0) ? trans.Substring(0, 1).ToUpper() : " ");

		temp_integer_for_next_2d_size = 1;
		side_utf_8 = new byte[1];
		side_utf_8 = ZentaraUtils.GetByteArrayFromString(side, 1, side_utf_8);

		trans_utf_8 = new byte[1];
		trans_utf_8 = ZentaraUtils.GetByteArrayFromString(trans, 1, trans_utf_8);

// a's required rows follow side: L gives Max(1,m), R gives Max(1,n). Any other letter leaves 0, so
// the size checks cannot fail, a zero-width buffer is built, nothing is copied, and the side check
// later throws -6000. Example: m = 6, n = 4 and side "right" give 4.
a_dim_1 = 0;
if (side == "L") {
a_dim_1 =System.Math.Max(1,m);
} else if (side =="R") {
a_dim_1 =System.Math.Max(1,n);
}

		// c's rows depend only on m, whichever side is chosen, and this value is also the ldc
		// passed to the routine.
		c_dim_1 = System.Math.Max(1,m);

		temp_integer_for_next_2d_size = ZentaraUtils.getIntValFromBool(bool_for_call_vendor_boolean_int);int zentara_bool_flag_for_vendor = temp_integer_for_next_2d_size;
		int utf8_string_flag_for_vendor = 1;
            

            /*Pre_code for 2d arrays*/

		if(!((a.Length == 0 && System.Math.Max(1,k) == 1))){

			// Skipped when a is empty and k is at most 1. Otherwise a must have a_dim_1 rows and
			// Max(1,k) columns: side L with m = 6 and k = 3 needs at least 6-by-3.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,k)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,k) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
                }
		// k-by-a_dim_1 transposed copy: each of a's k columns becomes one contiguous row of the
		// buffer, read with lda a_dim_1.
		a_reverse_array = new double[System.Math.Max(1,k),a_dim_1]; /* because we need to transpose for vendor */


		// A zero dimension in a leaves the buffer zero-filled.
		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0;j<System.Math.Max(1,k);++j) {
			    a_reverse_array[j,i] = a[i,j] ;

		        }
		    }
		}
		if(!((c.Length == 0 && System.Math.Max(1,n) == 1))){

			// c needs at least Max(1,m) rows and Max(1,n) columns; the block is skipped when c is
			// empty and n is at most 1.
			if (c.GetLength(0)<c_dim_1) {
				throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (c.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (c_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is negative  ", -4000);
                        }
                }
		// Transposed copy of c; the routine's changes to this buffer are what end up in the
		// caller's c.
		c_reverse_array = new double[System.Math.Max(1,n),c_dim_1]; /* because we need to transpose for vendor */


		if (!((c.GetLength(0) == 0) || (c.GetLength(1) == 0))) {

		    for(int i=0;i<c_dim_1;++i) {
		        for(int j=0;j<System.Math.Max(1,n);++j) {
			    c_reverse_array[j,i] = c[i,j] ;

		        }
		    }
		}

		// Workspace-size query for the first native call; work[0] will hold the wanted length.
		lwork = -1;
		work = new double[2];


            /* Parameter Validation */

            variable_string = ""; /* required for use in error messages */
            /* Checking Validation for `side` */

            if (!(side=="L" || side=="R"))
            {
			// Only L and R pass. The a_dim_1 choice above and the k bound below both depend on
			// this letter.
			variable_string = " : parameter  side has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `trans` */

            if (!(trans=="N" || trans=="T"))
            {
			// Only N or T are accepted here.
			variable_string = " : parameter  trans has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `m` */
            if (m < 0)
            {
		        variable_string = " : parameter  m has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }
            /* Checking Validation for `n` */
            if (n < 0)
            {
		        variable_string = " : parameter  n has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }
            /* Checking Validation for `k` */
            if (side == "L")
            {
                if (m < k || k < 0)
                {
			// With side L, k must lie in 0..m: m = 5 accepts k = 5 and rejects k = 6 or k = -1.
			variable_string = " : parameter  k has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

                }
            }
            else if (side == "R")
            {
                if (n < k || k < 0)
                {
			// With side R the bound is n instead: n = 4 accepts k = 0 through 4.
			variable_string = " : parameter  k has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

                }
            }

		// tau is one-dimensional, so it needs no reordering and is passed as given.
		// a_reverse_array goes to both calls but is never read back afterwards.
		F08AGFT(ref zentara_bool_flag_for_vendor, ref sorder, side_utf_8, utf8_string_flag_for_vendor, trans_utf_8, utf8_string_flag_for_vendor, ref m, ref n, ref k, a_reverse_array, ref a_dim_1, tau, c_reverse_array, ref c_dim_1, work, ref lwork, out info);

		// Truncates the reported length to int for the real call.
		lwork = (int) work[0];
		work = new double[lwork];
		
		// Main call; c_reverse_array holds the result and the returned info comes from this call
		// alone.
		F08AGFT(ref zentara_bool_flag_for_vendor, ref sorder, side_utf_8, utf8_string_flag_for_vendor, trans_utf_8, utf8_string_flag_for_vendor, ref m, ref n, ref k, a_reverse_array, ref a_dim_1, tau, c_reverse_array, ref c_dim_1, work, ref lwork, out info);
		


            // Only -399 gets a reason text here; any other non-zero code, positive or negative, is
            // printed with an empty reason.
            if (info != 0)
            {
				string fail_reason="";
				string fail_method="f08ag";

			if(info == -399) {
				fail_reason = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
			}
                        PrintManager.Warning("\n  Message \n" + fail_reason + "\n    Call to    " + fail_method + " returned with info = " + info + "\n");
                     
	 	}
	/* transpose modified 2d arrays to gather the output*/

	if(!((c.Length == 0 && System.Math.Max(1,n) == 1))){

			// Same checks on c as before the call; c's shape is untouched, so the verdict cannot
			// change.
			if (c.GetLength(0)<c_dim_1) {
				throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (c.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (c_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		// Writes the transposed result back into the leading Max(1,m) by Max(1,n) block of c; a
		// receives nothing.
		if (!((c.GetLength(0) == 0) || (c.GetLength(1) == 0))) {

		    for(int i=0;i<c_dim_1;++i) {
		        for(int j=0; j <System.Math.Max(1,n);++j)  {
			    c[i,j] = c_reverse_array[j,i] ;
	                }
		    }
		}

            }

            catch (ZentaraException nex)
            {
                // The -4000 and -6000 codes raised above end here; the method returns normally
                // with that info.
                info = nex.ErrorNumber;
                string cc_name = "f08ag";

               	PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + cc_name + " returned with info " + info + "\n" );

	    }
	    catch (Exception ex)
            {
                	// A null argument reached in managed code, or a missing native entry point,
                	// ends here as -9000.
                	info = -9000;
                string cc_name = "f08ag";

		PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + cc_name + " returned with info -9000, execution failed. " );


            }

	}


        /// <summary>
        /// Complex counterpart of the f08aa entry point: a, b and work are Complex buffers, and
        /// [In, Out] carries changes to a and b back.
        /// </summary>
        [DllImport(@"DTW3A02DA.dll", EntryPoint =  "F08ANFT")]
        private static extern  void F08ANFT (ref int call_vendor_boolean_int, ref int sorder, byte[] trans, int trans_len, ref int m, ref int n, ref int nrhs, [In, Out] Complex[,] a, ref int lda, [In, Out] Complex[,] b, ref int ldb, [Out] Complex[] work, ref int lwork, out int info); 

        /// <summary>
        /// Same shape rules and flow as f08aa with Complex elements. a needs Max(1,m) by Max(1,n)
        /// and b needs Max(1,m,n) by Max(1,nrhs), and both are overwritten in place. trans takes N
        /// or C instead of N or T.
        /// </summary>
        public static void f08an(string trans, int m, int n, int nrhs, Complex[,] a, Complex[,] b, out int info)
        {
            /*
             Arguments (in list form)
             
                trans == name == Argument 1
                m == name == Argument 2
                n == name == Argument 3
                nrhs == name == Argument 4
                a == name == Argument 5
                b == name == Argument 6
             */
            /*Initialize Variables */
            
            info = 0; /* required by fortran interface */
            bool bool_for_call_vendor_boolean_int = true;
            int sorder = 1;
            string variable_string;int temp_integer_for_next_2d_size;byte[] trans_utf_8;int a_dim_1;int b_dim_1;
            Complex[,] a_reverse_array;
            Complex[,] b_reverse_array;
            int lwork;Complex[] work;

            try
            {
		// First letter, upper-cased: "c" and "conjugate" both become "C". An empty string becomes
		// a space and is rejected later.
		trans = ((trans.Length > 0) ? trans.Substring(0, 1).ToUpper() : " ");

		temp_integer_for_next_2d_size = 1;
		trans_utf_8 = new byte[1];
		trans_utf_8 = ZentaraUtils.GetByteArrayFromString(trans, 1, trans_utf_8);

		a_dim_1 = System.Math.Max(1,m);
		// The larger of m and n rows, at least 1: m = 3, n = 7 gives 7.
		b_dim_1 = System.Math.Max(System.Math.Max(1,m),n);

		temp_integer_for_next_2d_size = ZentaraUtils.getIntValFromBool(bool_for_call_vendor_boolean_int);int zentara_bool_flag_for_vendor = temp_integer_for_next_2d_size;
		int utf8_string_flag_for_vendor = 1;
            

            /*Pre_code for 2d arrays*/

		if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// Size checks for a, skipped when a is empty and n is at most 1.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
                }
		// Complex transposed buffer, n-by-m and at least 1-by-1, that holds each column of a
		// contiguously for the routine.
		a_reverse_array = new Complex[System.Math.Max(1,n),a_dim_1]; /* because we need to transpose for vendor */


		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0;j<System.Math.Max(1,n);++j) {
			    a_reverse_array[j,i] = a[i,j] ;

		        }
		    }
		}
		if(!((b.Length == 0 && System.Math.Max(1,nrhs) == 1))){

			// b must reach b_dim_1 rows and Max(1,nrhs) columns; extra rows or columns are left
			// untouched.
			if (b.GetLength(0)<b_dim_1) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (b.GetLength(1)<System.Math.Max(1,nrhs)) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (b_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,nrhs) < 0) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  ", -4000);
                        }
                }
		// Transposed Complex copy of b with leading dimension b_dim_1.
		b_reverse_array = new Complex[System.Math.Max(1,nrhs),b_dim_1]; /* because we need to transpose for vendor */


		if (!((b.GetLength(0) == 0) || (b.GetLength(1) == 0))) {

		    for(int i=0;i<b_dim_1;++i) {
		        for(int j=0;j<System.Math.Max(1,nrhs);++j) {
			    b_reverse_array[j,i] = b[i,j] ;

		        }
		    }
		}

		lwork = -1;
		// Two-element Complex buffer for the size query; only the real part of work[0] is read
		// back.
		work = new Complex[2];


            /* Parameter Validation */

            variable_string = ""; /* required for use in error messages */
            /* Checking Validation for `trans` */

            if (!(trans=="N" || trans=="C"))
            {
			// Accepts N or C; T, valid in the real version, is rejected here with -6000.
			variable_string = " : parameter  trans has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `m` */
            if (m < 0)
            {
		        // Negative sizes are only caught here, after the buffers were built with
		        // Max-clamped dimensions.
		        variable_string = " : parameter  m has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }
            /* Checking Validation for `n` */
            if (n < 0)
            {
		        variable_string = " : parameter  n has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }
            /* Checking Validation for `nrhs` */
            if (nrhs < 0)
            {
		        variable_string = " : parameter  nrhs has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }

		F08ANFT(ref zentara_bool_flag_for_vendor, ref sorder, trans_utf_8, utf8_string_flag_for_vendor, ref m, ref n, ref nrhs, a_reverse_array, ref a_dim_1, b_reverse_array, ref b_dim_1, work, ref lwork, out info);

		// The wanted length is taken from the real part of work[0] and truncated; a reply of 64 +
		// 0i gives 64 elements.
		lwork = (int) work[0].re;
		work = new Complex[lwork];
		
		// Main call; its info replaces the query's.
		F08ANFT(ref zentara_bool_flag_for_vendor, ref sorder, trans_utf_8, utf8_string_flag_for_vendor, ref m, ref n, ref nrhs, a_reverse_array, ref a_dim_1, b_reverse_array, ref b_dim_1, work, ref lwork, out info);
		


            if (info != 0)
            {
				string fail_reason="";
				string fail_method="f08an";

			if(info == -399) {
				fail_reason = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
			}
			if (info>0) {
                		// A positive info is reported as the index of a zero diagonal element;
                		// info = 3 names element 3.
                		fail_reason = string.Format("Diagonal element {0} of the triangular factor of A is\nzero, so that A does not have full rank; the least squares solution could\nnot be computed.", info); 
			}
                        PrintManager.Warning("\n  Message \n" + fail_reason + "\n    Call to    " + fail_method + " returned with info = " + info + "\n");
                     
	 	}
	/* transpose modified 2d arrays to gather the output*/

	if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0; j <System.Math.Max(1,n);++j)  {
			    // After the repeated size checks, copies the result back into the caller's a.
			    a[i,j] = a_reverse_array[j,i] ;
	                }
		    }
		}

	if(!((b.Length == 0 && System.Math.Max(1,nrhs) == 1))){

			if (b.GetLength(0)<b_dim_1) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (b.GetLength(1)<System.Math.Max(1,nrhs)) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (b_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,nrhs) < 0) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((b.GetLength(0) == 0) || (b.GetLength(1) == 0))) {

		    for(int i=0;i<b_dim_1;++i) {
		        for(int j=0; j <System.Math.Max(1,nrhs);++j)  {
			    // Same for b, over its leading b_dim_1 by Max(1,nrhs) block.
			    b[i,j] = b_reverse_array[j,i] ;
	                }
		    }
		}

            }

            catch (ZentaraException nex)
            {
                // The wrapper codes -4000 or -6000 become info here.
                info = nex.ErrorNumber;
                string cc_name = "f08an";

               	PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + cc_name + " returned with info " + info + "\n" );

	    }
	    catch (Exception ex)
            {
                	// Any other exception becomes -9000 and is printed with its message.
                	info = -9000;
                string cc_name = "f08an";

		PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + cc_name + " returned with info -9000, execution failed. " );


            }

	}


        /// <summary>
        /// Native entry point behind f08be. It has no lwork argument, so work must be sized before
        /// the single call. jpvt is [In, Out] and tau is [Out].
        /// </summary>
        [DllImport(@"DTW3A02DA.dll", EntryPoint =  "F08BEFT")]
        private static extern  void F08BEFT (ref int call_vendor_boolean_int, ref int sorder, ref int m, ref int n, [In, Out] double[,] a, ref int lda, [In, Out] int[] jpvt, [Out] double[] tau, [Out] double[] work, out int info); 

        /// <summary>
        /// Runs the routine on an m-by-n a, passes jpvt and tau through as the caller's own arrays,
        /// and writes a back. a needs at least Max(1,m) rows and Max(1,n) columns. Unlike most
        /// methods here, it calls the native side once, with a work buffer of 3*n elements.
        /// </summary>
        public static void f08be(int m, int n, double[,] a, int[] jpvt, double[] tau, out int info)
        {
            /*
             Arguments (in list form)
             
                m == name == Argument 1
                n == name == Argument 2
                a == name == Argument 3
                jpvt == name == Argument 4
                tau == name == Argument 5
             */
            /*Initialize Variables */
            
            info = 0; /* required by fortran interface */
            bool bool_for_call_vendor_boolean_int = true;
            int sorder = 1;
            string variable_string;int temp_integer_for_next_2d_size;int a_dim_1;
            double[,] a_reverse_array;

            try
            {

		temp_integer_for_next_2d_size = 1;
		// Row count and lda, at least 1.
		a_dim_1 = System.Math.Max(1,m);

		temp_integer_for_next_2d_size = ZentaraUtils.getIntValFromBool(bool_for_call_vendor_boolean_int);int zentara_bool_flag_for_vendor = temp_integer_for_next_2d_size;
            

            /*Pre_code for 2d arrays*/

		if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// Skipped for an empty a with n at most 1; otherwise a must cover Max(1,m) by
			// Max(1,n).
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
                }
		// Transposed copy, so each column of a is contiguous for the routine.
		a_reverse_array = new double[System.Math.Max(1,n),a_dim_1]; /* because we need to transpose for vendor */


		// A zero-sized a leaves the buffer zero-filled.
		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0;j<System.Math.Max(1,n);++j) {
			    a_reverse_array[j,i] = a[i,j] ;

		        }
		    }
		}

		// Guards the work length. Because this runs before the n check, a negative n is reported
		// here as -8000 rather than -6000; n = -1 gives -3 and throws. An n big enough for 3*n to
		// overflow int can also land here.
		if(3 * n < 0){

		throw new ZentaraException("The expression 3*n evaluates to a negative value", -8000);
		}

		// Fixed work length of 3*n: n = 4 gives 12, and n = 0 gives an empty array.
		double[] work = new double[3 * n];


            /* Parameter Validation */

            /* Checking Validation for `m` */
            if (m < 0)
            {
		        // A negative m passes the size checks because a_dim_1 is clamped to 1, so it is
		        // stopped only here.
		        variable_string = " : parameter  m has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }
            /* Checking Validation for `n` */
            if (n < 0)
            {
		        variable_string = " : parameter  n has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }

		// Single native call with the preset work buffer; jpvt and tau are handed over as the
		// caller's own arrays.
		F08BEFT(ref zentara_bool_flag_for_vendor, ref sorder, ref m, ref n, a_reverse_array, ref a_dim_1, jpvt, tau, work, out info);

	
            // Only -399 gets a reason; other non-zero codes are printed with an empty reason.
            if (info != 0)
            {
				string fail_reason="";
				string fail_method="f08be";

			if(info == -399) {
				fail_reason = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
			}
                        PrintManager.Warning("\n  Message \n" + fail_reason + "\n    Call to    " + fail_method + " returned with info = " + info + "\n");
                     
	 	}
	/* transpose modified 2d arrays to gather the output*/

	if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// Repeated size checks before the copy-back.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0; j <System.Math.Max(1,n);++j)  {
			    // Writes the transposed result back over the leading Max(1,m) by Max(1,n) block of
			    // a.
			    a[i,j] = a_reverse_array[j,i] ;
	                }
		    }
		}

            }

            catch (ZentaraException nex)
            {
                // The -4000, -6000 and -8000 codes raised above end here as info.
                info = nex.ErrorNumber;
                string cc_name = "f08be";

               	PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + cc_name + " returned with info " + info + "\n" );

	    }
	    catch (Exception ex)
            {
                	// Other exceptions, such as a null a, become -9000.
                	info = -9000;
                string cc_name = "f08be";

		PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + cc_name + " returned with info -9000, execution failed. " );


            }

	}


        /// <summary>
        /// Same as the f08be entry point plus an lwork argument, which allows the two-call size
        /// query.
        /// </summary>
        [DllImport(@"DTW3A02DA.dll", EntryPoint =  "F08BFFT")]
        private static extern  void F08BFFT (ref int call_vendor_boolean_int, ref int sorder, ref int m, ref int n, [In, Out] double[,] a, ref int lda, [In, Out] int[] jpvt, [Out] double[] tau, [Out] double[] work, ref int lwork, out int info); 

        /// <summary>
        /// Same inputs and outputs as f08be, but the work buffer is sized by asking the routine
        /// first instead of using 3*n, so there is no -8000 check.
        /// </summary>
        public static void f08bf(int m, int n, double[,] a, int[] jpvt, double[] tau, out int info)
        {
            /*
             Arguments (in list form)
             
                m == name == Argument 1
                n == name == Argument 2
                a == name == Argument 3
                jpvt == name == Argument 4
                tau == name == Argument 5
             */
            /*Initialize Variables */
            
            info = 0; /* required by fortran interface */
            bool bool_for_call_vendor_boolean_int = true;
            int sorder = 1;
            string variable_string;int temp_integer_for_next_2d_size;int a_dim_1;
            double[,] a_reverse_array;
            int lwork;double[] work;

            try
            {

		temp_integer_for_next_2d_size = 1;
		// Row count and lda, at least 1.
		a_dim_1 = System.Math.Max(1,m);

		temp_integer_for_next_2d_size = ZentaraUtils.getIntValFromBool(bool_for_call_vendor_boolean_int);int zentara_bool_flag_for_vendor = temp_integer_for_next_2d_size;
            

            /*Pre_code for 2d arrays*/

		if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// Size checks for a, skipped for an empty a with n at most 1.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
                }
		// Transposed buffer with each of a's columns contiguous.
		a_reverse_array = new double[System.Math.Max(1,n),a_dim_1]; /* because we need to transpose for vendor */


		// No copy if a has a zero dimension.
		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0;j<System.Math.Max(1,n);++j) {
			    a_reverse_array[j,i] = a[i,j] ;

		        }
		    }
		}

		// Query mode: the first call only reports the needed work length.
		lwork = -1;
		work = new double[2];


            /* Parameter Validation */

            /* Checking Validation for `m` */
            if (m < 0)
            {
		        // A negative m gets this far because Max clamped a_dim_1; it is reported as -6000.
		        variable_string = " : parameter  m has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }
            /* Checking Validation for `n` */
            if (n < 0)
            {
		        variable_string = " : parameter  n has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }

		// First call; jpvt and tau are passed to both calls.
		F08BFFT(ref zentara_bool_flag_for_vendor, ref sorder, ref m, ref n, a_reverse_array, ref a_dim_1, jpvt, tau, work, ref lwork, out info);

		// Length from work[0], truncated to int.
		lwork = (int) work[0];
		work = new double[lwork];
		
		// Main call whose info is returned.
		F08BFFT(ref zentara_bool_flag_for_vendor, ref sorder, ref m, ref n, a_reverse_array, ref a_dim_1, jpvt, tau, work, ref lwork, out info);
		


            // Only -399 gets a reason text.
            if (info != 0)
            {
				string fail_reason="";
				string fail_method="f08bf";

			if(info == -399) {
				fail_reason = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
			}
                        PrintManager.Warning("\n  Message \n" + fail_reason + "\n    Call to    " + fail_method + " returned with info = " + info + "\n");
                     
	 	}
	/* transpose modified 2d arrays to gather the output*/

	if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// Repeat of the checks on a before its copy-back.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0; j <System.Math.Max(1,n);++j)  {
			    // Copies the result back into a's leading Max(1,m) by Max(1,n) block.
			    a[i,j] = a_reverse_array[j,i] ;
	                }
		    }
		}

            }

            catch (ZentaraException nex)
            {
                // Wrapper codes -4000 and -6000 end here as info.
                info = nex.ErrorNumber;
                string cc_name = "f08bf";

               	PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + cc_name + " returned with info " + info + "\n" );

	    }
	    catch (Exception ex)
            {
                	// Other exceptions become -9000.
                	info = -9000;
                string cc_name = "f08bf";

		PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + cc_name + " returned with info -9000, execution failed. " );


            }

	}


        /// <summary>
        /// Native entry point behind f08fa: one square a with its leading dimension, w for results,
        /// and the queried work buffer.
        /// </summary>
        [DllImport(@"DTW3A02DA.dll", EntryPoint =  "F08FAFT")]
        private static extern  void F08FAFT (ref int call_vendor_boolean_int, ref int sorder, byte[] jobz, int jobz_len, byte[] uplo, int uplo_len, ref int n, [In, Out] double[,] a, ref int lda, [Out] double[] w, [Out] double[] work, ref int lwork, out int info); 

        /// <summary>
        /// Runs the routine on a square n-by-n a, with jobz N or V and uplo U or L. The routine
        /// fills w directly, and a is copied back. a needs at least Max(1,n) rows and columns. A
        /// positive info reports a convergence failure, but a is copied back regardless.
        /// </summary>
        public static void f08fa(string jobz, string uplo, int n, double[,] a, double[] w, out int info)
        {
            /*
             Arguments (in list form)
             
                jobz == name == Argument 1
                uplo == name == Argument 2
                n == name == Argument 3
                a == name == Argument 4
                w == name == Argument 5
             */
            /*Initialize Variables */
            
            info = 0; /* required by fortran interface */
            bool bool_for_call_vendor_boolean_int = true;
            int sorder = 1;
            string variable_string;int temp_integer_for_next_2d_size;byte[] jobz_utf_8; byte[] uplo_utf_8;int a_dim_1;
            double[,] a_reverse_array;
            int lwork;double[] work;

            try
            {
		// Both flags are cut to one upper-case letter; empty strings become a space and are
		// rejected below.
		jobz = ((jobz.Length > 0) ? jobz.Substring(0, 1).ToUpper() : " ");
		uplo = ((uplo.Length > 0) ? uplo.Substring(0, 1).ToUpper() : " ");

		temp_integer_for_next_2d_size = 1;
		jobz_utf_8 = new byte[1];
		jobz_utf_8 = ZentaraUtils.GetByteArrayFromString(jobz, 1, jobz_utf_8);

		uplo_utf_8 = new byte[1];
		uplo_utf_8 = ZentaraUtils.GetByteArrayFromString(uplo, 1, uplo_utf_8);

		// a is square, so the same Max(1,n) serves as rows, columns and lda.
		a_dim_1 = System.Math.Max(1,n);

		temp_integer_for_next_2d_size = ZentaraUtils.getIntValFromBool(bool_for_call_vendor_boolean_int);int zentara_bool_flag_for_vendor = temp_integer_for_next_2d_size;
		int utf8_string_flag_for_vendor = 1;
            

            /*Pre_code for 2d arrays*/

		if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// Skipped for an empty a with n at most 1; n = 0 with new double[0,0] passes.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
                }
		// Transposed n-by-n copy, at least 1-by-1.
		a_reverse_array = new double[System.Math.Max(1,n),a_dim_1]; /* because we need to transpose for vendor */


		// Nothing is copied when a has a zero dimension.
		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0;j<System.Math.Max(1,n);++j) {
			    a_reverse_array[j,i] = a[i,j] ;

		        }
		    }
		}

		// Sets up the work-size query.
		lwork = -1;
		work = new double[2];


            /* Parameter Validation */

            variable_string = ""; /* required for use in error messages */
            /* Checking Validation for `jobz` */

            if (!(jobz=="N" || jobz=="V"))
            {
			// jobz must be N or V after normalization.
			variable_string = " : parameter  jobz has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `uplo` */

            if (!(uplo=="U" || uplo=="L"))
            {
			// uplo must be U or L.
			variable_string = " : parameter  uplo has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `n` */
            if (n < 0)
            {
		        // A negative n passes the clamped size checks and is stopped here.
		        variable_string = " : parameter  n has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }

		// First call, in query mode; w is passed directly because one-dimensional results need no
		// transposition.
		F08FAFT(ref zentara_bool_flag_for_vendor, ref sorder, jobz_utf_8, utf8_string_flag_for_vendor, uplo_utf_8, utf8_string_flag_for_vendor, ref n, a_reverse_array, ref a_dim_1, w, work, ref lwork, out info);

		// Truncated length for the real work buffer.
		lwork = (int) work[0];
		work = new double[lwork];
		
		// Main call; a_reverse_array and w hold its output.
		F08FAFT(ref zentara_bool_flag_for_vendor, ref sorder, jobz_utf_8, utf8_string_flag_for_vendor, uplo_utf_8, utf8_string_flag_for_vendor, ref n, a_reverse_array, ref a_dim_1, w, work, ref lwork, out info);
		


            if (info != 0)
            {
				string fail_reason="";
				string fail_method="f08fa";

			if(info == -399) {
				fail_reason = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
			}
			if (info>0) {
                		// A positive info is inserted as the count of elements that did not
                		// converge; info = 2 reports 2.
                		fail_reason = string.Format("The algorithm failed to converge; {0} off-diagonal\nelements of an intermediate tridiagonal form did not converge to zero.", info); 
			}
                        PrintManager.Warning("\n  Message \n" + fail_reason + "\n    Call to    " + fail_method + " returned with info = " + info + "\n");
                     
	 	}
	/* transpose modified 2d arrays to gather the output*/

	if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// Repeated checks before the copy-back.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0; j <System.Math.Max(1,n);++j)  {
			    // Copies the routine's a back to the caller even when info reported a failure.
			    a[i,j] = a_reverse_array[j,i] ;
	                }
		    }
		}

            }

            catch (ZentaraException nex)
            {
                // Wrapper codes -4000 and -6000 end here as info.
                info = nex.ErrorNumber;
                string cc_name = "f08fa";

               	PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + cc_name + " returned with info " + info + "\n" );

	    }
	    catch (Exception ex)
            {
                	// Other exceptions become -9000.
                	info = -9000;
                string cc_name = "f08fa";

		PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + cc_name + " returned with info -9000, execution failed. " );


            }

	}


        /// <summary>
        /// Native entry point behind f08fb. z is [Out] only, so the routine writes it without
        /// reading it. m comes back as an out value, and iwork and jfail are integer arrays.
        /// </summary>
        [DllImport(@"DTW3A02DA.dll", EntryPoint =  "F08FBFT")]
        private static extern  void F08FBFT (ref int call_vendor_boolean_int, ref int sorder, byte[] jobz, int jobz_len, byte[] range, int range_len, byte[] uplo, int uplo_len, ref int n, [In, Out] double[,] a, ref int lda, ref double vl, ref double vu, ref int il, ref int iu, ref double abstol, out int m, [Out] double[] w, [Out] double[,] z, ref int ldz, [Out] double[] work, ref int lwork, [Out] int[] iwork, [Out] int[] jfail, out int info); 

        public static void f08fb(string jobz, string range, string uplo, int n, double[,] a, double vl, double vu, int il, int iu, double abstol, out int m, double[] w, double[,] z, int[] jfail, out int info)
        {
            /*
             Arguments (in list form)
             
                jobz == name == Argument 1
                range == name == Argument 2
                uplo == name == Argument 3
                n == name == Argument 4
                a == name == Argument 5
                vl == name == Argument 6
                vu == name == Argument 7
                il == name == Argument 8
                iu == name == Argument 9
                abstol == name == Argument 10
                m == name == Argument 11
                w == name == Argument 12
                z == name == Argument 13
                jfail == name == Argument 14
             */
            /*Initialize Variables */
            m = 0;info = 0; /* required by fortran interface */
            bool bool_for_call_vendor_boolean_int = true;
            int sorder = 1;
            string variable_string;int temp_integer_for_next_2d_size;byte[] jobz_utf_8; byte[] range_utf_8; byte[] uplo_utf_8;int a_dim_1;int z_dim_1;int z_dim_2;
            double[,] a_reverse_array;
            double[,] z_reverse_array;
            int lwork;double[] work;int[] iwork;

            try
            {
		// The three one-letter flags are upper-cased; empty strings become a space and fail the
		// checks below.
		jobz = ((jobz.Length > 0) ? jobz.Substring(0, 1).ToUpper() : " ");
		range = ((range.Length > 0) ? range.Substring(0, 1).ToUpper() : " ");
		uplo = ((uplo.Length > 0) ? uplo.Substring(0, 1).ToUpper() : " ");

		temp_integer_for_next_2d_size = 1;
		jobz_utf_8 = new byte[1];
		jobz_utf_8 = ZentaraUtils.GetByteArrayFromString(jobz, 1, jobz_utf_8);

		range_utf_8 = new byte[1];
		range_utf_8 = ZentaraUtils.GetByteArrayFromString(range, 1, range_utf_8);

		uplo_utf_8 = new byte[1];
		uplo_utf_8 = ZentaraUtils.GetByteArrayFromString(uplo, 1, uplo_utf_8);

		// Square a: Max(1,n) is rows, columns and lda.
		a_dim_1 = System.Math.Max(1,n);

		temp_integer_for_next_2d_size =0 ;
		// z's row count, which is also the ldz passed to the routine, is Max(1,n) only when jobz
		// is V and 1 otherwise. The test sees the normalized letter, so "v" counts.
		if (jobz == "V")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		z_dim_1 = temp_integer_for_next_2d_size;

		temp_integer_for_next_2d_size = ZentaraUtils.getIntValFromBool(bool_for_call_vendor_boolean_int);int zentara_bool_flag_for_vendor = temp_integer_for_next_2d_size;
		int utf8_string_flag_for_vendor = 1;
		 // z's column count follows the same rule, so z is n-by-n with vectors (n = 4 gives
		 // 4-by-4) and 1-by-1 without.
		 temp_integer_for_next_2d_size = 0;
		z_dim_2 = temp_integer_for_next_2d_size;
		if (jobz == "V")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		z_dim_2 = temp_integer_for_next_2d_size;
            

            /*Pre_code for 2d arrays*/

		if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// Size checks on a, skipped for an empty a with n at most 1.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
                }
		// Transposed copy of a with contiguous columns.
		a_reverse_array = new double[System.Math.Max(1,n),a_dim_1]; /* because we need to transpose for vendor */


		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0;j<System.Math.Max(1,n);++j) {
			    a_reverse_array[j,i] = a[i,j] ;

		        }
		    }
		}
		if (z_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array z : Supplied value for the first dimension is negative  ", -4000);
                        }

		if (z_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array z : Supplied value for the second dimension is negative  ", -4000);
                        }
		// z is output only: the buffer is allocated zero-filled and the caller's z is not read
		// before the call.
		z_reverse_array = new double[z_dim_2,z_dim_1]; /* because we need to transpose for vendor */


		if(System.Math.Max(1,5 * n) < 0){

		throw new ZentaraException("The expression Math.Max(1,(5*n)) evaluates to a negative value", -8000);
		}

		// Integer workspace of Max(1,5*n): n = 4 gives 20, and n = 0 gives 1.
		iwork = new int[System.Math.Max(1,5 * n)];

		// Size query for the double work buffer.
		lwork = -1;
		work = new double[2];


            /* Parameter Validation */

            variable_string = ""; /* required for use in error messages */
            /* Checking Validation for `jobz` */

            if (!(jobz=="N" || jobz=="V"))
            {
			// jobz must be N or V.
			variable_string = " : parameter  jobz has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `range` */

            if (!(range=="A" || range=="V" || range=="I"))
            {
			// range must be A, V or I.
			variable_string = " : parameter  range has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `uplo` */

            if (!(uplo=="U" || uplo=="L"))
            {
			// uplo must be U or L.
			variable_string = " : parameter  uplo has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `n` */
            if (n < 0)
            {
		        // n is checked here; the size checks above used Max(1,n) and so passed for a
		        // negative n.
		        variable_string = " : parameter  n has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }
            /* Checking Validation for `vl` */
            if (range == "V")
            {
                if (!((vl < vu)))
                {
			// With range V the interval must be strictly increasing: vl = 1, vu = 2 passes, and vl
			// = vu = 1 fails. A failure is reported under vl, whose test comes first.
			variable_string = " : parameter  vl has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

                }
            }
            /* Checking Validation for `vu` */
            if (range == "V")
            {
                if (!((vl < vu)))
                {
			variable_string = " : parameter  vu has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

                }
            }
            /* Checking Validation for `il` */
            if (range == "I")
            {
                if (n == 0)
                {
                    if (!((il == 1)) || !((iu == 0)))
                    {
			variable_string = " : parameter  il has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

                    }
                }
                else if (n > 0)
                {
                    if (!((1 <= il)) || !((il <= iu)) || !((iu <= n)))
                    {
			variable_string = " : parameter  il has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

                    }
                }
            }
            /* Checking Validation for `iu` */
            if (range == "I")
            {
                if (n == 0)
                {
                    if (!((il == 1)) || !((iu == 0)))
                    {
			variable_string = " : parameter  iu has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

                    }
                }
                else if (n > 0)
                {
                    if (!((1 <= il)) || !((il <= iu)) || !((iu <= n)))
                    {
			variable_string = " : parameter  iu has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

                    }
                }
            }
            /* Checking Validation for `m` */
            if (!((0 <= m)) || !((m <= n)))
            {
			variable_string = " : parameter  m has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

		// First call, in query mode; m is an out argument here and in the main call.
		F08FBFT(ref zentara_bool_flag_for_vendor, ref sorder, jobz_utf_8, utf8_string_flag_for_vendor, range_utf_8, utf8_string_flag_for_vendor, uplo_utf_8, utf8_string_flag_for_vendor, ref n, a_reverse_array, ref a_dim_1, ref vl, ref vu, ref il, ref iu, ref abstol, out m, w, z_reverse_array, ref z_dim_1, work, ref lwork, iwork, jfail, out info);

		// Truncated length from work[0].
		lwork = (int) work[0];
		work = new double[lwork];
		
		// Main call; it sets m, fills w and jfail directly, and writes a_reverse_array and
		// z_reverse_array.
		F08FBFT(ref zentara_bool_flag_for_vendor, ref sorder, jobz_utf_8, utf8_string_flag_for_vendor, range_utf_8, utf8_string_flag_for_vendor, uplo_utf_8, utf8_string_flag_for_vendor, ref n, a_reverse_array, ref a_dim_1, ref vl, ref vu, ref il, ref iu, ref abstol, out m, w, z_reverse_array, ref z_dim_1, work, ref lwork, iwork, jfail, out info);
		


            if (info != 0)
            {
				string fail_reason="";
				string fail_method="f08fb";

			if(info == -399) {
				fail_reason = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
			}
			if (info>0) {
                		// A positive info is reported as the number of eigenvectors that did not
                		// converge.
                		fail_reason = string.Format("The algorithm failed to converge; {0} eigenvectors did\nnot converge.", info); 
			}
                        PrintManager.Warning("\n  Message \n" + fail_reason + "\n    Call to    " + fail_method + " returned with info = " + info + "\n");
                     
	 	}
	/* transpose modified 2d arrays to gather the output*/

	if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// Repeated size checks on a before its copy-back.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0; j <System.Math.Max(1,n);++j)  {
			    // a is written back before z is even checked.
			    a[i,j] = a_reverse_array[j,i] ;
	                }
		    }
		}

	if(!((z.Length == 0 && z_dim_2 == 1))){

			// This is z's first size check, and it runs only after the routine finished and a was
			// written back. An undersized z therefore reports -4000 while a already holds output.
			// The check is skipped when z is empty and only one column is required.
			if (z.GetLength(0)<z_dim_1) {
				throw new ZentaraException("Invalid dimension for array z : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (z.GetLength(1)<z_dim_2) {
				throw new ZentaraException("Invalid dimension for array z : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (z_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array z : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (z_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array z : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((z.GetLength(0) == 0) || (z.GetLength(1) == 0))) {

		    for(int i=0;i<z_dim_1;++i) {
		        for(int j=0; j <z_dim_2;++j)  {
			    // Undoes the transposition into the leading z_dim_1 by z_dim_2 block; with jobz N
			    // only z[0,0] is written.
			    z[i,j] = z_reverse_array[j,i] ;
	                }
		    }
		}

            }

            catch (ZentaraException nex)
            {
                // Wrapper codes -4000 and -6000 end here as info.
                info = nex.ErrorNumber;
                string cc_name = "f08fb";

               	PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + cc_name + " returned with info " + info + "\n" );

	    }
	    catch (Exception ex)
            {
                	// Other exceptions become -9000.
                	info = -9000;
                string cc_name = "f08fb";

		PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + cc_name + " returned with info -9000, execution failed. " );


            }

	}


        [DllImport(@"DTW3A02DA.dll", EntryPoint =  "F08FLFT")]
        private static extern  void F08FLFT (ref int call_vendor_boolean_int, byte[] job, int job_len, ref int m, ref int n, [In] double[] d, [Out] double[] sep, out int info); 

        public static void f08fl(string job, int m, int n, double[] d, double[] sep, out int info)
        {
            /*
             Arguments (in list form)
             
                job == name == Argument 1
                m == name == Argument 2
                n == name == Argument 3
                d == name == Argument 4
                sep == name == Argument 5
             */
            /*Initialize Variables */
            
            info = 0; /* required by fortran interface */
            bool bool_for_call_vendor_boolean_int = true;
            string variable_string;int temp_integer_for_next_2d_size;byte[] job_utf_8;
            try
            {
		job = ((job.Length > 0) ? job.Substring(0, 1).ToUpper() : " ");

		job_utf_8 = new byte[1];
		job_utf_8 = ZentaraUtils.GetByteArrayFromString(job, 1, job_utf_8);


		temp_integer_for_next_2d_size = ZentaraUtils.getIntValFromBool(bool_for_call_vendor_boolean_int);int zentara_bool_flag_for_vendor = temp_integer_for_next_2d_size;
		int utf8_string_flag_for_vendor = 1;
            

            /* Parameter Validation */

            variable_string = ""; /* required for use in error messages */
            /* Checking Validation for `job` */

            if (!(job=="E" || job=="L" || job=="R"))
            {
			variable_string = " : parameter  job has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `m` */
            if (m < 0)
            {
		        variable_string = " : parameter  m has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }
            /* Checking Validation for `n` */
            if (job == "L" || job == "R")
            {
                if (n < 0)
                {
		        variable_string = " : parameter  n has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
                }
            }

		F08FLFT(ref zentara_bool_flag_for_vendor, job_utf_8, utf8_string_flag_for_vendor, ref m, ref n, d, sep, out info);

	
            if (info != 0)
            {
				string fail_reason="";
				string fail_method="f08fl";

			if(info == -399) {
				fail_reason = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
			}
                        PrintManager.Warning("\n  Message \n" + fail_reason + "\n    Call to    " + fail_method + " returned with info = " + info + "\n");
                     
	 	}

            }

            catch (ZentaraException nex)
            {
                info = nex.ErrorNumber;
                string cc_name = "f08fl";

               	PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + cc_name + " returned with info " + info + "\n" );

	    }
	    catch (Exception ex)
            {
                	info = -9000;
                string cc_name = "f08fl";

		PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + cc_name + " returned with info -9000, execution failed. " );


            }

	}


        /// <summary>
        /// Complex counterpart of the f08fb entry point: a, z and work are Complex, w stays double,
        /// and an extra double rwork is passed.
        /// </summary>
        [DllImport(@"DTW3A02DA.dll", EntryPoint =  "F08FPFT")]
        private static extern  void F08FPFT (ref int call_vendor_boolean_int, ref int sorder, byte[] jobz, int jobz_len, byte[] range, int range_len, byte[] uplo, int uplo_len, ref int n, [In, Out] Complex[,] a, ref int lda, ref double vl, ref double vu, ref int il, ref int iu, ref double abstol, out int m, [Out] double[] w, [Out] Complex[,] z, ref int ldz, [Out] Complex[] work, ref int lwork, [Out] double[] rwork, [Out] int[] iwork, [Out] int[] jfail, out int info); 

        /// <summary>
        /// Same flow and argument rules as f08fb for a Complex a and z. It takes range A, V or I,
        /// returns m and w, and sizes z n-by-n when jobz is V and 1-by-1 otherwise. a and z are
        /// copied back in place.
        /// </summary>
        public static void f08fp(string jobz, string range, string uplo, int n, Complex[,] a, double vl, double vu, int il, int iu, double abstol, out int m, double[] w, Complex[,] z, int[] jfail, out int info)
        {
            /*
             Arguments (in list form)
             
                jobz == name == Argument 1
                range == name == Argument 2
                uplo == name == Argument 3
                n == name == Argument 4
                a == name == Argument 5
                vl == name == Argument 6
                vu == name == Argument 7
                il == name == Argument 8
                iu == name == Argument 9
                abstol == name == Argument 10
                m == name == Argument 11
                w == name == Argument 12
                z == name == Argument 13
                jfail == name == Argument 14
             */
            /*Initialize Variables */
            m = 0;info = 0; /* required by fortran interface */
            bool bool_for_call_vendor_boolean_int = true;
            int sorder = 1;
            string variable_string;int temp_integer_for_next_2d_size;byte[] jobz_utf_8; byte[] range_utf_8; byte[] uplo_utf_8;int a_dim_1;int z_dim_1;int z_dim_2;
            Complex[,] a_reverse_array;
            Complex[,] z_reverse_array;
            int lwork;Complex[] work;double[] rwork;int[] iwork;

            try
            {
		// Flags are cut to one upper-case letter each.
		jobz = ((jobz.Length > 0) ? jobz.Substring(0, 1).ToUpper() : " ");
		range = ((range.Length > 0) ? range.Substring(0, 1).ToUpper() : " ");
		uplo = ((uplo.Length > 0) ? uplo.Substring(0, 1).ToUpper() : " ");

		temp_integer_for_next_2d_size = 1;
		jobz_utf_8 = new byte[1];
		jobz_utf_8 = ZentaraUtils.GetByteArrayFromString(jobz, 1, jobz_utf_8);

		range_utf_8 = new byte[1];
		range_utf_8 = ZentaraUtils.GetByteArrayFromString(range, 1, range_utf_8);

		uplo_utf_8 = new byte[1];
		uplo_utf_8 = ZentaraUtils.GetByteArrayFromString(uplo, 1, uplo_utf_8);

		// Square a with lda Max(1,n).
		a_dim_1 = System.Math.Max(1,n);

		temp_integer_for_next_2d_size =0 ;
		// z rows, and ldz, are Max(1,n) with jobz V and 1 otherwise.
		if (jobz == "V")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		z_dim_1 = temp_integer_for_next_2d_size;

		temp_integer_for_next_2d_size = ZentaraUtils.getIntValFromBool(bool_for_call_vendor_boolean_int);int zentara_bool_flag_for_vendor = temp_integer_for_next_2d_size;
		int utf8_string_flag_for_vendor = 1;
		 temp_integer_for_next_2d_size = 0;
		z_dim_2 = temp_integer_for_next_2d_size;
		// z columns follow the same rule.
		if (jobz == "V")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		z_dim_2 = temp_integer_for_next_2d_size;
            

            /*Pre_code for 2d arrays*/

		if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// Size checks for a, skipped for an empty a with n at most 1.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
                }
		// Transposed Complex copy of a.
		a_reverse_array = new Complex[System.Math.Max(1,n),a_dim_1]; /* because we need to transpose for vendor */


		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0;j<System.Math.Max(1,n);++j) {
			    a_reverse_array[j,i] = a[i,j] ;

		        }
		    }
		}
		if (z_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array z : Supplied value for the first dimension is negative  ", -4000);
                        }

		if (z_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array z : Supplied value for the second dimension is negative  ", -4000);
                        }
		// Zero-filled z buffer; the caller's z is not read.
		z_reverse_array = new Complex[z_dim_2,z_dim_1]; /* because we need to transpose for vendor */


		if(System.Math.Max(1,7 * n) < 0){

		throw new ZentaraException("The expression Math.Max(1,(7*n)) evaluates to a negative value", -8000);
		}

		// Real workspace of Max(1,7*n): n = 3 gives 21, and n = 0 gives 1.
		rwork = new double[System.Math.Max(1,7 * n)];

		if(System.Math.Max(1,5 * n) < 0){

		throw new ZentaraException("The expression Math.Max(1,(5*n)) evaluates to a negative value", -8000);
		}

		// Integer workspace of Max(1,5*n): n = 3 gives 15.
		iwork = new int[System.Math.Max(1,5 * n)];

		lwork = -1;
		// Two-element Complex buffer for the size query.
		work = new Complex[2];


            /* Parameter Validation */

            variable_string = ""; /* required for use in error messages */
            /* Checking Validation for `jobz` */

            if (!(jobz=="N" || jobz=="V"))
            {
			variable_string = " : parameter  jobz has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `range` */

            if (!(range=="A" || range=="V" || range=="I"))
            {
			// range must be A, V or I.
			variable_string = " : parameter  range has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `uplo` */

            if (!(uplo=="U" || uplo=="L"))
            {
			variable_string = " : parameter  uplo has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `n` */
            if (n < 0)
            {
		        // A negative n stops here with -6000.
		        variable_string = " : parameter  n has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }
            /* Checking Validation for `vl` */
            if (range == "V")
            {
                if (!((vl < vu)))
                {
			// With range V the interval needs vl < vu strictly; a failure is named under vl.
			variable_string = " : parameter  vl has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

                }
            }
            /* Checking Validation for `vu` */
            if (range == "V")
            {
                if (!((vl < vu)))
                {
			variable_string = " : parameter  vu has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

                }
            }
            /* Checking Validation for `il` */
            if (range == "I")
            {
                if (n == 0)
                {
                    if (!((il == 1)) || !((iu == 0)))
                    {
			variable_string = " : parameter  il has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

                    }
                }
                else if (n > 0)
                {
                    if (!((1 <= il)) || !((il <= iu)) || !((iu <= n)))
                    {
			variable_string = " : parameter  il has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

                    }
                }
            }
            /* Checking Validation for `iu` */
            if (range == "I")
            {
                if (n == 0)
                {
                    if (!((il == 1)) || !((iu == 0)))
                    {
			variable_string = " : parameter  iu has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

                    }
                }
                else if (n > 0)
                {
                    if (!((1 <= il)) || !((il <= iu)) || !((iu <= n)))
                    {
			variable_string = " : parameter  iu has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

                    }
                }
            }
            /* Checking Validation for `m` */
            if (!((0 <= m)) || !((m <= n)))
            {
			variable_string = " : parameter  m has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

		// Query call; rwork and iwork are passed to both calls.
		F08FPFT(ref zentara_bool_flag_for_vendor, ref sorder, jobz_utf_8, utf8_string_flag_for_vendor, range_utf_8, utf8_string_flag_for_vendor, uplo_utf_8, utf8_string_flag_for_vendor, ref n, a_reverse_array, ref a_dim_1, ref vl, ref vu, ref il, ref iu, ref abstol, out m, w, z_reverse_array, ref z_dim_1, work, ref lwork, rwork, iwork, jfail, out info);

		// Length from the real part of work[0], truncated.
		lwork = (int) work[0].re;
		work = new Complex[lwork];
		
		// Main call that sets m, w, jfail and info.
		F08FPFT(ref zentara_bool_flag_for_vendor, ref sorder, jobz_utf_8, utf8_string_flag_for_vendor, range_utf_8, utf8_string_flag_for_vendor, uplo_utf_8, utf8_string_flag_for_vendor, ref n, a_reverse_array, ref a_dim_1, ref vl, ref vu, ref il, ref iu, ref abstol, out m, w, z_reverse_array, ref z_dim_1, work, ref lwork, rwork, iwork, jfail, out info);
		


            if (info != 0)
            {
				string fail_reason="";
				string fail_method="f08fp";

			if(info == -399) {
				fail_reason = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
			}
			if (info>0) {
                		// A positive info is reported as a count of unconverged eigenvectors.
                		fail_reason = string.Format("The algorithm failed to converge; {0} eigenvectors did\nnot converge.", info); 
			}
                        PrintManager.Warning("\n  Message \n" + fail_reason + "\n    Call to    " + fail_method + " returned with info = " + info + "\n");
                     
	 	}
	/* transpose modified 2d arrays to gather the output*/

	if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0; j <System.Math.Max(1,n);++j)  {
			    // a is copied back first.
			    a[i,j] = a_reverse_array[j,i] ;
	                }
		    }
		}

	if(!((z.Length == 0 && z_dim_2 == 1))){

			// z's only size check, run after the routine and after a's copy-back; it is skipped
			// when z is empty and only one column is required.
			if (z.GetLength(0)<z_dim_1) {
				throw new ZentaraException("Invalid dimension for array z : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (z.GetLength(1)<z_dim_2) {
				throw new ZentaraException("Invalid dimension for array z : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (z_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array z : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (z_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array z : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((z.GetLength(0) == 0) || (z.GetLength(1) == 0))) {

		    for(int i=0;i<z_dim_1;++i) {
		        for(int j=0; j <z_dim_2;++j)  {
			    // Writes the leading z_dim_1 by z_dim_2 block of z.
			    z[i,j] = z_reverse_array[j,i] ;
	                }
		    }
		}

            }

            catch (ZentaraException nex)
            {
                // Wrapper codes -4000 and -6000 end here as info.
                info = nex.ErrorNumber;
                string cc_name = "f08fp";

               	PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + cc_name + " returned with info " + info + "\n" );

	    }
	    catch (Exception ex)
            {
                	// Other exceptions become -9000.
                	info = -9000;
                string cc_name = "f08fp";

		PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + cc_name + " returned with info -9000, execution failed. " );


            }

	}


        /// <summary>
        /// Native entry point behind f08kb: s is filled directly, and u and vt are output-only
        /// buffers, each with its own leading dimension.
        /// </summary>
        [DllImport(@"DTW3A02DA.dll", EntryPoint =  "F08KBFT")]
        private static extern  void F08KBFT (ref int call_vendor_boolean_int, ref int sorder, byte[] jobu, int jobu_len, byte[] jobvt, int jobvt_len, ref int m, ref int n, [In, Out] double[,] a, ref int lda, [Out] double[] s, [Out] double[,] u, ref int ldu, [Out] double[,] vt, ref int ldvt, [Out] double[] work, ref int lwork, out int info); 

        /// <summary>
        /// Runs the routine on an m-by-n a with jobu and jobvt each A, S, O or N. s is returned
        /// directly, and u, vt and a are returned in place. The sizes of u and vt follow those
        /// letters; with O or N they are 1-by-1 placeholders, and an empty u or vt is accepted. A
        /// positive info signals a convergence failure.
        /// </summary>
        public static void f08kb(string jobu, string jobvt, int m, int n, double[,] a, double[] s, double[,] u, double[,] vt, out int info)
        {
            /*
             Arguments (in list form)
             
                jobu == name == Argument 1
                jobvt == name == Argument 2
                m == name == Argument 3
                n == name == Argument 4
                a == name == Argument 5
                s == name == Argument 6
                u == name == Argument 7
                vt == name == Argument 8
             */
            /*Initialize Variables */
            
            info = 0; /* required by fortran interface */
            bool bool_for_call_vendor_boolean_int = true;
            int sorder = 1;
            string variable_string;int temp_integer_for_next_2d_size;byte[] jobu_utf_8; byte[] jobvt_utf_8;int a_dim_1;int u_dim_1;int u_dim_2;int vt_dim_1;int vt_dim_2;
            double[,] a_reverse_array;
            double[,] u_reverse_array;
            double[,] vt_reverse_array;
            int lwork;double[] work;

            try
            {
		// Both job letters are cut to one upper-case character.
		jobu = ((jobu.Length > 0) ? jobu.Substring(0, 1).ToUpper() : " ");
		jobvt = ((jobvt.Length > 0) ? jobvt.Substring(0, 1).ToUpper() : " ");

		temp_integer_for_next_2d_size = 1;
		jobu_utf_8 = new byte[1];
		jobu_utf_8 = ZentaraUtils.GetByteArrayFromString(jobu, 1, jobu_utf_8);

		jobvt_utf_8 = new byte[1];
		jobvt_utf_8 = ZentaraUtils.GetByteArrayFromString(jobvt, 1, jobvt_utf_8);

		// a's rows and lda, at least 1.
		a_dim_1 = System.Math.Max(1,m);

		 temp_integer_for_next_2d_size = 0;
		// u's row count and ldu: Max(1,m) for A or S, otherwise 1.
		if (jobu == "A")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,m);
		}
		else if (jobu == "S")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,m);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		u_dim_1 = temp_integer_for_next_2d_size;
		 temp_integer_for_next_2d_size = 0;
		// vt's row count and ldvt: Max(1,n) for A, Max(1,min(m,n)) for S, otherwise 1. m = 3, n =
		// 5 with S gives 3.
		if (jobvt == "A")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else if (jobvt == "S")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,System.Math.Min(m,n));
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		vt_dim_1 = temp_integer_for_next_2d_size;

		temp_integer_for_next_2d_size = ZentaraUtils.getIntValFromBool(bool_for_call_vendor_boolean_int);int zentara_bool_flag_for_vendor = temp_integer_for_next_2d_size;
		int utf8_string_flag_for_vendor = 1;
		 temp_integer_for_next_2d_size = 0;
		// u's column count: Max(1,m) for A, Max(1,min(m,n)) for S, otherwise 1. m = 6, n = 4 gives
		// u 6-by-6 for A and 6-by-4 for S.
		if (jobu == "A")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,m);
		}
		else if (jobu == "S")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,System.Math.Min(m,n));
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		u_dim_2 = temp_integer_for_next_2d_size;
		 temp_integer_for_next_2d_size = 0;
		// vt's column count is Max(1,n) for both A and S. m = 6, n = 4 gives vt 4-by-4 either way,
		// while m = 3, n = 5 gives 5-by-5 for A and 3-by-5 for S.
		if (jobvt == "A")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else if (jobvt == "S")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		vt_dim_2 = temp_integer_for_next_2d_size;
            

            /*Pre_code for 2d arrays*/

		if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// Size checks for a, skipped for an empty a with n at most 1.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
                }
		// Transposed copy of a with lda a_dim_1.
		a_reverse_array = new double[System.Math.Max(1,n),a_dim_1]; /* because we need to transpose for vendor */


		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0;j<System.Math.Max(1,n);++j) {
			    a_reverse_array[j,i] = a[i,j] ;

		        }
		    }
		}
		if (u_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array u : Supplied value for the first dimension is negative  ", -4000);
                        }

		if (u_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array u : Supplied value for the second dimension is negative  ", -4000);
                        }
		// Zero-filled u buffer; the caller's u is not read in.
		u_reverse_array = new double[u_dim_2,u_dim_1]; /* because we need to transpose for vendor */

		if (vt_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array vt : Supplied value for the first dimension is negative  ", -4000);
                        }

		if (vt_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array vt : Supplied value for the second dimension is negative  ", -4000);
                        }
		// Zero-filled vt buffer, transposed like the others.
		vt_reverse_array = new double[vt_dim_2,vt_dim_1]; /* because we need to transpose for vendor */

		// Work-size query.
		lwork = -1;
		work = new double[2];


            /* Parameter Validation */

            variable_string = ""; /* required for use in error messages */
            /* Checking Validation for `jobu` */

            if (!((jobu=="A" || jobu=="S" || jobu=="O" || jobu=="N")))
            {
			// jobu must be A, S, O or N; O and N both leave u as a 1-by-1 placeholder here.
			variable_string = " : parameter  jobu has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `jobvt` */

            if (!((jobvt=="A" || jobvt=="S" || jobvt=="O" || jobvt=="N")))
            {
			// jobvt takes the same four letters.
			variable_string = " : parameter  jobvt has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `m` */
            if (m < 0)
            {
		        // A negative m is stopped here.
		        variable_string = " : parameter  m has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }
            /* Checking Validation for `n` */
            if (n < 0)
            {
		        variable_string = " : parameter  n has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }

		// Query call; s is passed directly to both calls.
		F08KBFT(ref zentara_bool_flag_for_vendor, ref sorder, jobu_utf_8, utf8_string_flag_for_vendor, jobvt_utf_8, utf8_string_flag_for_vendor, ref m, ref n, a_reverse_array, ref a_dim_1, s, u_reverse_array, ref u_dim_1, vt_reverse_array, ref vt_dim_1, work, ref lwork, out info);

		// Truncated length from work[0].
		lwork = (int) work[0];
		work = new double[lwork];
		
		// Main call; its info is the one returned.
		F08KBFT(ref zentara_bool_flag_for_vendor, ref sorder, jobu_utf_8, utf8_string_flag_for_vendor, jobvt_utf_8, utf8_string_flag_for_vendor, ref m, ref n, a_reverse_array, ref a_dim_1, s, u_reverse_array, ref u_dim_1, vt_reverse_array, ref vt_dim_1, work, ref lwork, out info);
		


            if (info != 0)
            {
				string fail_reason="";
				string fail_method="f08kb";

			if(info == -399) {
				fail_reason = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
			}
			if (info>0) {
                		// A positive info gets a fixed text; the count itself appears only in the
                		// printed info value.
                		fail_reason = string.Format("If F08KB did not converge, info specifies how many superdiagonals of an\nintermediate bidiagonal form did not converge to zero.", ""); 
			}
                        PrintManager.Warning("\n  Message \n" + fail_reason + "\n    Call to    " + fail_method + " returned with info = " + info + "\n");
                     
	 	}
	/* transpose modified 2d arrays to gather the output*/

	if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// Repeated size checks for a.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0; j <System.Math.Max(1,n);++j)  {
			    // a is copied back before u and vt are checked.
			    a[i,j] = a_reverse_array[j,i] ;
	                }
		    }
		}

	if(!((u.Length == 0 && u_dim_2 == 1))){

			// u's only size check, done after the routine has run. An undersized u reports -4000
			// with a already overwritten and vt untouched. The check is skipped when u is empty
			// and only one column is required.
			if (u.GetLength(0)<u_dim_1) {
				throw new ZentaraException("Invalid dimension for array u : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (u.GetLength(1)<u_dim_2) {
				throw new ZentaraException("Invalid dimension for array u : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (u_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array u : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (u_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array u : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((u.GetLength(0) == 0) || (u.GetLength(1) == 0))) {

		    for(int i=0;i<u_dim_1;++i) {
		        for(int j=0; j <u_dim_2;++j)  {
			    // Writes the leading u_dim_1 by u_dim_2 block of u.
			    u[i,j] = u_reverse_array[j,i] ;
	                }
		    }
		}

	if(!((vt.Length == 0 && vt_dim_2 == 1))){

			// vt is checked the same way, after u has been written.
			if (vt.GetLength(0)<vt_dim_1) {
				throw new ZentaraException("Invalid dimension for array vt : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (vt.GetLength(1)<vt_dim_2) {
				throw new ZentaraException("Invalid dimension for array vt : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (vt_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array vt : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (vt_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array vt : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((vt.GetLength(0) == 0) || (vt.GetLength(1) == 0))) {

		    for(int i=0;i<vt_dim_1;++i) {
		        for(int j=0; j <vt_dim_2;++j)  {
			    // Writes the leading vt_dim_1 by vt_dim_2 block of vt.
			    vt[i,j] = vt_reverse_array[j,i] ;
	                }
		    }
		}

            }

            catch (ZentaraException nex)
            {
                // Wrapper codes -4000 and -6000 end here as info.
                info = nex.ErrorNumber;
                string cc_name = "f08kb";

               	PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + cc_name + " returned with info " + info + "\n" );

	    }
	    catch (Exception ex)
            {
                	// Other exceptions become -9000.
                	info = -9000;
                string cc_name = "f08kb";

		PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + cc_name + " returned with info -9000, execution failed. " );


            }

	}


        /// <summary>
        /// Complex counterpart of the f08kb entry point, with s still double and an extra double
        /// rwork.
        /// </summary>
        [DllImport(@"DTW3A02DA.dll", EntryPoint =  "F08KPFT")]
        private static extern  void F08KPFT (ref int call_vendor_boolean_int, ref int sorder, byte[] jobu, int jobu_len, byte[] jobvt, int jobvt_len, ref int m, ref int n, [In, Out] Complex[,] a, ref int lda, [Out] double[] s, [Out] Complex[,] u, ref int ldu, [Out] Complex[,] vt, ref int ldvt, [Out] Complex[] work, ref int lwork, [Out] double[] rwork, out int info); 

        /// <summary>
        /// Same flow and size rules as f08kb for a Complex a, u and vt. s is filled directly, and a
        /// real rwork of Max(1,5*min(m,n)) is supplied.
        /// </summary>
        public static void f08kp(string jobu, string jobvt, int m, int n, Complex[,] a, double[] s, Complex[,] u, Complex[,] vt, out int info)
        {
            /*
             Arguments (in list form)
             
                jobu == name == Argument 1
                jobvt == name == Argument 2
                m == name == Argument 3
                n == name == Argument 4
                a == name == Argument 5
                s == name == Argument 6
                u == name == Argument 7
                vt == name == Argument 8
             */
            /*Initialize Variables */
            
            info = 0; /* required by fortran interface */
            bool bool_for_call_vendor_boolean_int = true;
            int sorder = 1;
            string variable_string;int temp_integer_for_next_2d_size;byte[] jobu_utf_8; byte[] jobvt_utf_8;int a_dim_1;int u_dim_1;int u_dim_2;int vt_dim_1;int vt_dim_2;
            Complex[,] a_reverse_array;
            Complex[,] u_reverse_array;
            Complex[,] vt_reverse_array;
            int lwork;Complex[] work;double[] rwork;

            try
            {
		// Job letters are cut to one upper-case character.
		jobu = ((jobu.Length > 0) ? jobu.Substring(0, 1).ToUpper() : " ");
		jobvt = ((jobvt.Length > 0) ? jobvt.Substring(0, 1).ToUpper() : " ");

		temp_integer_for_next_2d_size = 1;
		jobu_utf_8 = new byte[1];
		jobu_utf_8 = ZentaraUtils.GetByteArrayFromString(jobu, 1, jobu_utf_8);

		jobvt_utf_8 = new byte[1];
		jobvt_utf_8 = ZentaraUtils.GetByteArrayFromString(jobvt, 1, jobvt_utf_8);

		// a's rows and lda.
		a_dim_1 = System.Math.Max(1,m);

		 temp_integer_for_next_2d_size = 0;
		// u rows: Max(1,m) for A or S, else 1.
		if (jobu == "A")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,m);
		}
		else if (jobu == "S")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,m);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		u_dim_1 = temp_integer_for_next_2d_size;
		 temp_integer_for_next_2d_size = 0;
		// vt rows: Max(1,n) for A, Max(1,min(m,n)) for S, else 1.
		if (jobvt == "A")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else if (jobvt == "S")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,System.Math.Min(m,n));
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		vt_dim_1 = temp_integer_for_next_2d_size;

		temp_integer_for_next_2d_size = ZentaraUtils.getIntValFromBool(bool_for_call_vendor_boolean_int);int zentara_bool_flag_for_vendor = temp_integer_for_next_2d_size;
		int utf8_string_flag_for_vendor = 1;
		 temp_integer_for_next_2d_size = 0;
		// u columns: Max(1,m) for A, Max(1,min(m,n)) for S, else 1. m = 2, n = 5 with S gives u
		// 2-by-2.
		if (jobu == "A")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,m);
		}
		else if (jobu == "S")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,System.Math.Min(m,n));
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		u_dim_2 = temp_integer_for_next_2d_size;
		 temp_integer_for_next_2d_size = 0;
		// vt columns: Max(1,n) for A and S. m = 2, n = 5 with S gives vt 2-by-5.
		if (jobvt == "A")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else if (jobvt == "S")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		vt_dim_2 = temp_integer_for_next_2d_size;
            

            /*Pre_code for 2d arrays*/

		if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// Size checks on a.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
                }
		// Transposed Complex copy of a.
		a_reverse_array = new Complex[System.Math.Max(1,n),a_dim_1]; /* because we need to transpose for vendor */


		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0;j<System.Math.Max(1,n);++j) {
			    a_reverse_array[j,i] = a[i,j] ;

		        }
		    }
		}
		if (u_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array u : Supplied value for the first dimension is negative  ", -4000);
                        }

		if (u_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array u : Supplied value for the second dimension is negative  ", -4000);
                        }
		// Output-only u buffer.
		u_reverse_array = new Complex[u_dim_2,u_dim_1]; /* because we need to transpose for vendor */

		if (vt_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array vt : Supplied value for the first dimension is negative  ", -4000);
                        }

		if (vt_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array vt : Supplied value for the second dimension is negative  ", -4000);
                        }
		// Output-only vt buffer.
		vt_reverse_array = new Complex[vt_dim_2,vt_dim_1]; /* because we need to transpose for vendor */


		if(System.Math.Max(1,5 * System.Math.Min(m,n)) < 0){

		throw new ZentaraException("The expression Math.Max(1,(5*Math.Min(m,n))) evaluates to a negative value", -8000);
		}

		// Real workspace of Max(1,5*min(m,n)): m = 6, n = 4 gives 20, and m = 0 gives 1.
		rwork = new double[System.Math.Max(1,5 * System.Math.Min(m,n))];

		lwork = -1;
		// Complex buffer for the size query.
		work = new Complex[2];


            /* Parameter Validation */

            variable_string = ""; /* required for use in error messages */
            /* Checking Validation for `jobu` */

            if (!((jobu=="A" || jobu=="S" || jobu=="O" || jobu=="N")))
            {
			// jobu must be A, S, O or N.
			variable_string = " : parameter  jobu has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `jobvt` */

            if (!((jobvt=="A" || jobvt=="S" || jobvt=="O" || jobvt=="N")))
            {
			variable_string = " : parameter  jobvt has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `m` */
            if (m < 0)
            {
		        // A negative m or n passes the clamped size checks and stops here.
		        variable_string = " : parameter  m has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }
            /* Checking Validation for `n` */
            if (n < 0)
            {
		        variable_string = " : parameter  n has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }

		// Query call; rwork is passed to both calls.
		F08KPFT(ref zentara_bool_flag_for_vendor, ref sorder, jobu_utf_8, utf8_string_flag_for_vendor, jobvt_utf_8, utf8_string_flag_for_vendor, ref m, ref n, a_reverse_array, ref a_dim_1, s, u_reverse_array, ref u_dim_1, vt_reverse_array, ref vt_dim_1, work, ref lwork, rwork, out info);

		// Length from the real part of work[0], truncated.
		lwork = (int) work[0].re;
		work = new Complex[lwork];
		
		// Main call.
		F08KPFT(ref zentara_bool_flag_for_vendor, ref sorder, jobu_utf_8, utf8_string_flag_for_vendor, jobvt_utf_8, utf8_string_flag_for_vendor, ref m, ref n, a_reverse_array, ref a_dim_1, s, u_reverse_array, ref u_dim_1, vt_reverse_array, ref vt_dim_1, work, ref lwork, rwork, out info);
		


            if (info != 0)
            {
				string fail_reason="";
				string fail_method="f08kp";

			if(info == -399) {
				fail_reason = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
			}
			if (info>0) {
                		// The text has no placeholder, so the count shows only in the printed info
                		// value.
                		fail_reason = string.Format("If F08KP did not converge, info specifies how many superdiagonals of an\nintermediate bidiagonal form did not converge to zero.", info); 
			}
                        PrintManager.Warning("\n  Message \n" + fail_reason + "\n    Call to    " + fail_method + " returned with info = " + info + "\n");
                     
	 	}
	/* transpose modified 2d arrays to gather the output*/

	if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// Repeated size checks for a.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0; j <System.Math.Max(1,n);++j)  {
			    // a is copied back first.
			    a[i,j] = a_reverse_array[j,i] ;
	                }
		    }
		}

	if(!((u.Length == 0 && u_dim_2 == 1))){

			// First and only size check on u, after the routine ran and a was written.
			if (u.GetLength(0)<u_dim_1) {
				throw new ZentaraException("Invalid dimension for array u : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (u.GetLength(1)<u_dim_2) {
				throw new ZentaraException("Invalid dimension for array u : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (u_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array u : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (u_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array u : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((u.GetLength(0) == 0) || (u.GetLength(1) == 0))) {

		    for(int i=0;i<u_dim_1;++i) {
		        for(int j=0; j <u_dim_2;++j)  {
			    // Writes the leading block of u.
			    u[i,j] = u_reverse_array[j,i] ;
	                }
		    }
		}

	if(!((vt.Length == 0 && vt_dim_2 == 1))){

			// vt is checked after u has been written.
			if (vt.GetLength(0)<vt_dim_1) {
				throw new ZentaraException("Invalid dimension for array vt : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (vt.GetLength(1)<vt_dim_2) {
				throw new ZentaraException("Invalid dimension for array vt : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (vt_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array vt : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (vt_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array vt : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((vt.GetLength(0) == 0) || (vt.GetLength(1) == 0))) {

		    for(int i=0;i<vt_dim_1;++i) {
		        for(int j=0; j <vt_dim_2;++j)  {
			    // Writes the leading block of vt.
			    vt[i,j] = vt_reverse_array[j,i] ;
	                }
		    }
		}

            }

            catch (ZentaraException nex)
            {
                // Wrapper codes -4000, -6000 and -8000 end here as info.
                info = nex.ErrorNumber;
                string cc_name = "f08kp";

               	PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + cc_name + " returned with info " + info + "\n" );

	    }
	    catch (Exception ex)
            {
                	// Other exceptions become -9000.
                	info = -9000;
                string cc_name = "f08kp";

		PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + cc_name + " returned with info -9000, execution failed. " );


            }

	}


        /// <summary>
        /// Native entry point behind f08nb: wr and wi are filled directly, vl and vr are
        /// output-only buffers with their own leading dimensions, and ilo, ihi and abnrm come back
        /// as out values.
        /// </summary>
        [DllImport(@"DTW3A02DA.dll", EntryPoint =  "F08NBFT")]
        private static extern  void F08NBFT (ref int call_vendor_boolean_int, ref int sorder, byte[] balanc, int balanc_len, byte[] jobvl, int jobvl_len, byte[] jobvr, int jobvr_len, byte[] sense, int sense_len, ref int n, [In, Out] double[,] a, ref int lda, [Out] double[] wr, [Out] double[] wi, [Out] double[,] vl, ref int ldvl, [Out] double[,] vr, ref int ldvr, out int ilo, out int ihi, [Out] double[] scale, out double abnrm, [Out] double[] rconde, [Out] double[] rcondv, [Out] double[] work, ref int lwork, [Out] int[] iwork, out int info); 

        /// <summary>
        /// Runs the routine on a square n-by-n a with four option letters: balanc N/P/S/B, jobvl
        /// and jobvr N/V, and sense N/E/V/B. wr, wi, scale, rconde and rcondv are filled directly,
        /// and a, vl and vr are copied back. vl and vr need Max(1,n) by Max(1,n) when their job
        /// letter is V; otherwise a 1-by-1 or empty array is accepted.
        /// </summary>
        public static void f08nb(string balanc, string jobvl, string jobvr, string sense, int n, double[,] a, double[] wr, double[] wi, double[,] vl, double[,] vr, out int ilo, out int ihi, double[] scale, out double abnrm, double[] rconde, double[] rcondv, out int info)
        {
            /*
             Arguments (in list form)
             
                balanc == name == Argument 1
                jobvl == name == Argument 2
                jobvr == name == Argument 3
                sense == name == Argument 4
                n == name == Argument 5
                a == name == Argument 6
                wr == name == Argument 7
                wi == name == Argument 8
                vl == name == Argument 9
                vr == name == Argument 10
                ilo == name == Argument 11
                ihi == name == Argument 12
                scale == name == Argument 13
                abnrm == name == Argument 14
                rconde == name == Argument 15
                rcondv == name == Argument 16
             */
            /*Initialize Variables */
            ilo = 0;ihi = 0;abnrm = 0;info = 0; /* required by fortran interface */
            bool bool_for_call_vendor_boolean_int = true;
            int sorder = 1;
            string variable_string;int temp_integer_for_next_2d_size;byte[] balanc_utf_8; byte[] jobvl_utf_8; byte[] jobvr_utf_8; byte[] sense_utf_8;int a_dim_1;int vl_dim_1;int vl_dim_2;int vr_dim_1;int vr_dim_2;
            double[,] a_reverse_array;
            double[,] vl_reverse_array;
            double[,] vr_reverse_array;
            int lwork;double[] work;int[] iwork;

            try
            {
		// The four flags are cut to one upper-case letter; empty strings become a space and fail
		// the checks.
		balanc = ((balanc.Length > 0) ? balanc.Substring(0, 1).ToUpper() : " ");
		jobvl = ((jobvl.Length > 0) ? jobvl.Substring(0, 1).ToUpper() : " ");
		jobvr = ((jobvr.Length > 0) ? jobvr.Substring(0, 1).ToUpper() : " ");
		sense = ((sense.Length > 0) ? sense.Substring(0, 1).ToUpper() : " ");

		temp_integer_for_next_2d_size = 1;
		balanc_utf_8 = new byte[1];
		balanc_utf_8 = ZentaraUtils.GetByteArrayFromString(balanc, 1, balanc_utf_8);

		jobvl_utf_8 = new byte[1];
		jobvl_utf_8 = ZentaraUtils.GetByteArrayFromString(jobvl, 1, jobvl_utf_8);

		jobvr_utf_8 = new byte[1];
		jobvr_utf_8 = ZentaraUtils.GetByteArrayFromString(jobvr, 1, jobvr_utf_8);

		sense_utf_8 = new byte[1];
		sense_utf_8 = ZentaraUtils.GetByteArrayFromString(sense, 1, sense_utf_8);

		// Square a with lda Max(1,n).
		a_dim_1 = System.Math.Max(1,n);

		 temp_integer_for_next_2d_size = 0;
		// vl rows and ldvl: Max(1,n) with jobvl V, else 1.
		if (jobvl == "V")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		vl_dim_1 = temp_integer_for_next_2d_size;
		 temp_integer_for_next_2d_size = 0;
		// vr rows and ldvr follow the same rule with jobvr.
		if (jobvr == "V")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		vr_dim_1 = temp_integer_for_next_2d_size;

		temp_integer_for_next_2d_size = ZentaraUtils.getIntValFromBool(bool_for_call_vendor_boolean_int);int zentara_bool_flag_for_vendor = temp_integer_for_next_2d_size;
		int utf8_string_flag_for_vendor = 1;
		 temp_integer_for_next_2d_size = 0;
		// vl columns follow jobvl, so n = 5 with V gives a 5-by-5 vl and any other letter gives
		// 1-by-1.
		if (jobvl == "V")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		vl_dim_2 = temp_integer_for_next_2d_size;
		 temp_integer_for_next_2d_size = 0;
		// vr columns follow jobvr in the same way.
		if (jobvr == "V")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		vr_dim_2 = temp_integer_for_next_2d_size;
            

            /*Pre_code for 2d arrays*/

		if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// Size checks on a, skipped for an empty a with n at most 1.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
                }
		// Transposed copy of a.
		a_reverse_array = new double[System.Math.Max(1,n),a_dim_1]; /* because we need to transpose for vendor */


		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0;j<System.Math.Max(1,n);++j) {
			    a_reverse_array[j,i] = a[i,j] ;

		        }
		    }
		}
		if (vl_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the first dimension is negative  ", -4000);
                        }

		if (vl_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the second dimension is negative  ", -4000);
                        }
		// Output-only vl buffer; the caller's vl is not read.
		vl_reverse_array = new double[vl_dim_2,vl_dim_1]; /* because we need to transpose for vendor */

		if (vr_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the first dimension is negative  ", -4000);
                        }

		if (vr_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the second dimension is negative  ", -4000);
                        }
		// Output-only vr buffer.
		vr_reverse_array = new double[vr_dim_2,vr_dim_1]; /* because we need to transpose for vendor */


		if(System.Math.Max(1,2 * n - 1) < 0){

		throw new ZentaraException("The expression Math.Max(1,(2*n - 1)) evaluates to a negative value", -8000);
		}

		// Integer workspace of Max(1,2*n-1): n = 5 gives 9, and n = 0 gives -1, clamped to 1.
		iwork = new int[System.Math.Max(1,2 * n - 1)];

		lwork = -1;
		// Two-element buffer for the size query.
		work = new double[2];


            /* Parameter Validation */

            variable_string = ""; /* required for use in error messages */
            /* Checking Validation for `balanc` */

            if (!((balanc=="N" || balanc=="P" || balanc=="S" || balanc=="B")))
            {
			// balanc must be N, P, S or B.
			variable_string = " : parameter  balanc has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `jobvl` */

            if (!((jobvl=="N" || jobvl=="V")))
            {
			// jobvl must be N or V; the sizes above were chosen on the same letter.
			variable_string = " : parameter  jobvl has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `jobvr` */

            if (!((jobvr=="N" || jobvr=="V")))
            {
			variable_string = " : parameter  jobvr has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `sense` */

            if (!((sense=="N" || sense=="E" || sense=="V" || sense=="B")))
            {
			// sense must be N, E, V or B.
			variable_string = " : parameter  sense has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `n` */
            if (n < 0)
            {
		        // A negative n stops here.
		        variable_string = " : parameter  n has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }

		// Query call; ilo, ihi and abnrm are out values assigned by each call.
		F08NBFT(ref zentara_bool_flag_for_vendor, ref sorder, balanc_utf_8, utf8_string_flag_for_vendor, jobvl_utf_8, utf8_string_flag_for_vendor, jobvr_utf_8, utf8_string_flag_for_vendor, sense_utf_8, utf8_string_flag_for_vendor, ref n, a_reverse_array, ref a_dim_1, wr, wi, vl_reverse_array, ref vl_dim_1, vr_reverse_array, ref vr_dim_1, out ilo, out ihi, scale, out abnrm, rconde, rcondv, work, ref lwork, iwork, out info);

		// Truncated length from work[0].
		lwork = (int) work[0];
		work = new double[lwork];
		
		// Main call; its ilo, ihi, abnrm and info are the ones returned.
		F08NBFT(ref zentara_bool_flag_for_vendor, ref sorder, balanc_utf_8, utf8_string_flag_for_vendor, jobvl_utf_8, utf8_string_flag_for_vendor, jobvr_utf_8, utf8_string_flag_for_vendor, sense_utf_8, utf8_string_flag_for_vendor, ref n, a_reverse_array, ref a_dim_1, wr, wi, vl_reverse_array, ref vl_dim_1, vr_reverse_array, ref vr_dim_1, out ilo, out ihi, scale, out abnrm, rconde, rcondv, work, ref lwork, iwork, out info);
		


            if (info != 0)
            {
				string fail_reason="";
				string fail_method="f08nb";

			if(info == -399) {
				fail_reason = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
			}
			if (info>0) {
                		// A positive info is inserted into a text saying which elements of wr and
                		// wi converged. Example: info = 3 with n = 5 points at elements 3 to 5,
                		// besides 1 to ilo - 1.
                		fail_reason = string.Format("The QR algorithm failed to compute all\nthe eigenvalues, and no eigenvectors or condition numbers have been\ncomputed; elements 1 to ilo - 1 and {0} to n of\n wr and wi contain eigenvalues which have converged.", info); 
			}
                        PrintManager.Warning("\n  Message \n" + fail_reason + "\n    Call to    " + fail_method + " returned with info = " + info + "\n");
                     
	 	}
	/* transpose modified 2d arrays to gather the output*/

	if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// Repeated checks on a.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0; j <System.Math.Max(1,n);++j)  {
			    // a is copied back first.
			    a[i,j] = a_reverse_array[j,i] ;
	                }
		    }
		}

	// vl is checked here for the first time, after the routine ran and a was written. The block is
	// skipped when vl is empty and only one row is required, that is when jobvl is not V or n is
	// at most 1.
	if(!((vl.Length == 0 && vl_dim_1 == 1))){

			if (vl.GetLength(0)<vl_dim_1) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (vl.GetLength(1)<vl_dim_2) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (vl_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (vl_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((vl.GetLength(0) == 0) || (vl.GetLength(1) == 0))) {

		    for(int i=0;i<vl_dim_1;++i) {
		        for(int j=0; j <vl_dim_2;++j)  {
			    // Writes the leading vl_dim_1 by vl_dim_2 block of vl.
			    vl[i,j] = vl_reverse_array[j,i] ;
	                }
		    }
		}

	// vr is checked likewise, after vl was written; the block is skipped when vr is empty and only
	// one row is required.
	if(!((vr.Length == 0 && vr_dim_1 == 1))){

			if (vr.GetLength(0)<vr_dim_1) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (vr.GetLength(1)<vr_dim_2) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (vr_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (vr_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((vr.GetLength(0) == 0) || (vr.GetLength(1) == 0))) {

		    for(int i=0;i<vr_dim_1;++i) {
		        for(int j=0; j <vr_dim_2;++j)  {
			    // Writes the leading block of vr.
			    vr[i,j] = vr_reverse_array[j,i] ;
	                }
		    }
		}

            }

            catch (ZentaraException nex)
            {
                // Wrapper codes -4000, -6000 and -8000 end here as info.
                info = nex.ErrorNumber;
                string cc_name = "f08nb";

               	PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + cc_name + " returned with info " + info + "\n" );

	    }
	    catch (Exception ex)
            {
                	// Other exceptions become -9000.
                	info = -9000;
                string cc_name = "f08nb";

		PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + cc_name + " returned with info -9000, execution failed. " );


            }

	}


        /// <summary>
        /// Complex counterpart of the f08nb entry point: one Complex w replaces wr and wi, and a
        /// double rwork replaces iwork.
        /// </summary>
        [DllImport(@"DTW3A02DA.dll", EntryPoint =  "F08NPFT")]
        private static extern  void F08NPFT (ref int call_vendor_boolean_int, ref int sorder, byte[] balanc, int balanc_len, byte[] jobvl, int jobvl_len, byte[] jobvr, int jobvr_len, byte[] sense, int sense_len, ref int n, [In, Out] Complex[,] a, ref int lda, [Out] Complex[] w, [Out] Complex[,] vl, ref int ldvl, [Out] Complex[,] vr, ref int ldvr, out int ilo, out int ihi, [Out] double[] scale, out double abnrm, [Out] double[] rconde, [Out] double[] rcondv, [Out] Complex[] work, ref int lwork, [Out] double[] rwork, out int info); 

        /// <summary>
        /// Same flow and size rules as f08nb for a Complex a, vl and vr. w, scale, rconde and
        /// rcondv are filled directly, and ilo, ihi and abnrm are out values.
        /// </summary>
        public static void f08np(string balanc, string jobvl, string jobvr, string sense, int n, Complex[,] a, Complex[] w, Complex[,] vl, Complex[,] vr, out int ilo, out int ihi, double[] scale, out double abnrm, double[] rconde, double[] rcondv, out int info)
        {
            /*
             Arguments (in list form)
             
                balanc == name == Argument 1
                jobvl == name == Argument 2
                jobvr == name == Argument 3
                sense == name == Argument 4
                n == name == Argument 5
                a == name == Argument 6
                w == name == Argument 7
                vl == name == Argument 8
                vr == name == Argument 9
                ilo == name == Argument 10
                ihi == name == Argument 11
                scale == name == Argument 12
                abnrm == name == Argument 13
                rconde == name == Argument 14
                rcondv == name == Argument 15
             */
            /*Initialize Variables */
            ilo = 0;ihi = 0;abnrm = 0;info = 0; /* required by fortran interface */
            bool bool_for_call_vendor_boolean_int = true;
            int sorder = 1;
            string variable_string;int temp_integer_for_next_2d_size;byte[] balanc_utf_8; byte[] jobvl_utf_8; byte[] jobvr_utf_8; byte[] sense_utf_8;int a_dim_1;int vl_dim_1;int vl_dim_2;int vr_dim_1;int vr_dim_2;
            Complex[,] a_reverse_array;
            Complex[,] vl_reverse_array;
            Complex[,] vr_reverse_array;
            int lwork;Complex[] work;double[] rwork;

            try
            {
		// Flags are cut to one upper-case letter.
		balanc = ((balanc.Length > 0) ? balanc.Substring(0, 1).ToUpper() : " ");
		jobvl = ((jobvl.Length > 0) ? jobvl.Substring(0, 1).ToUpper() : " ");
		jobvr = ((jobvr.Length > 0) ? jobvr.Substring(0, 1).ToUpper() : " ");
		sense = ((sense.Length > 0) ? sense.Substring(0, 1).ToUpper() : " ");

		temp_integer_for_next_2d_size = 1;
		balanc_utf_8 = new byte[1];
		balanc_utf_8 = ZentaraUtils.GetByteArrayFromString(balanc, 1, balanc_utf_8);

		jobvl_utf_8 = new byte[1];
		jobvl_utf_8 = ZentaraUtils.GetByteArrayFromString(jobvl, 1, jobvl_utf_8);

		jobvr_utf_8 = new byte[1];
		jobvr_utf_8 = ZentaraUtils.GetByteArrayFromString(jobvr, 1, jobvr_utf_8);

		sense_utf_8 = new byte[1];
		sense_utf_8 = ZentaraUtils.GetByteArrayFromString(sense, 1, sense_utf_8);

		// Square a with lda Max(1,n).
		a_dim_1 = System.Math.Max(1,n);

		 temp_integer_for_next_2d_size = 0;
		// vl rows: Max(1,n) with jobvl V, else 1.
		if (jobvl == "V")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		vl_dim_1 = temp_integer_for_next_2d_size;
		 temp_integer_for_next_2d_size = 0;
		// vr rows: Max(1,n) with jobvr V, else 1.
		if (jobvr == "V")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		vr_dim_1 = temp_integer_for_next_2d_size;

		temp_integer_for_next_2d_size = ZentaraUtils.getIntValFromBool(bool_for_call_vendor_boolean_int);int zentara_bool_flag_for_vendor = temp_integer_for_next_2d_size;
		int utf8_string_flag_for_vendor = 1;
		 temp_integer_for_next_2d_size = 0;
		// vl columns follow the same rule.
		if (jobvl == "V")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		vl_dim_2 = temp_integer_for_next_2d_size;
		 temp_integer_for_next_2d_size = 0;
		// vr columns follow the same rule.
		if (jobvr == "V")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		vr_dim_2 = temp_integer_for_next_2d_size;
            

            /*Pre_code for 2d arrays*/

		if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// Size checks on a.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
                }
		// Transposed Complex copy of a.
		a_reverse_array = new Complex[System.Math.Max(1,n),a_dim_1]; /* because we need to transpose for vendor */


		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0;j<System.Math.Max(1,n);++j) {
			    a_reverse_array[j,i] = a[i,j] ;

		        }
		    }
		}
		if (vl_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the first dimension is negative  ", -4000);
                        }

		if (vl_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the second dimension is negative  ", -4000);
                        }
		// Output-only vl buffer.
		vl_reverse_array = new Complex[vl_dim_2,vl_dim_1]; /* because we need to transpose for vendor */

		if (vr_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the first dimension is negative  ", -4000);
                        }

		if (vr_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the second dimension is negative  ", -4000);
                        }
		// Output-only vr buffer.
		vr_reverse_array = new Complex[vr_dim_2,vr_dim_1]; /* because we need to transpose for vendor */


		if(System.Math.Max(1,2 * n) < 0){

		throw new ZentaraException("The expression Math.Max(1,(2*n)) evaluates to a negative value", -8000);
		}

		// Real workspace of Max(1,2*n): n = 5 gives 10, and n = 0 gives 1.
		rwork = new double[System.Math.Max(1,2 * n)];

		lwork = -1;
		// Complex buffer for the size query.
		work = new Complex[2];


            /* Parameter Validation */

            variable_string = ""; /* required for use in error messages */
            /* Checking Validation for `balanc` */

            if (!((balanc=="N" || balanc=="P" || balanc=="S" || balanc=="B")))
            {
			// balanc must be N, P, S or B.
			variable_string = " : parameter  balanc has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `jobvl` */

            if (!((jobvl=="N" || jobvl=="V")))
            {
			variable_string = " : parameter  jobvl has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `jobvr` */

            if (!((jobvr=="N" || jobvr=="V")))
            {
			variable_string = " : parameter  jobvr has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `sense` */

            if (!((sense=="N" || sense=="E" || sense=="V" || sense=="B")))
            {
			// sense must be N, E, V or B.
			variable_string = " : parameter  sense has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `n` */
            if (n < 0)
            {
		        // A negative n stops here.
		        variable_string = " : parameter  n has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }

		// Query call.
		F08NPFT(ref zentara_bool_flag_for_vendor, ref sorder, balanc_utf_8, utf8_string_flag_for_vendor, jobvl_utf_8, utf8_string_flag_for_vendor, jobvr_utf_8, utf8_string_flag_for_vendor, sense_utf_8, utf8_string_flag_for_vendor, ref n, a_reverse_array, ref a_dim_1, w, vl_reverse_array, ref vl_dim_1, vr_reverse_array, ref vr_dim_1, out ilo, out ihi, scale, out abnrm, rconde, rcondv, work, ref lwork, rwork, out info);

		// Length from the real part of work[0], truncated.
		lwork = (int) work[0].re;
		work = new Complex[lwork];
		
		// Main call whose outputs are returned.
		F08NPFT(ref zentara_bool_flag_for_vendor, ref sorder, balanc_utf_8, utf8_string_flag_for_vendor, jobvl_utf_8, utf8_string_flag_for_vendor, jobvr_utf_8, utf8_string_flag_for_vendor, sense_utf_8, utf8_string_flag_for_vendor, ref n, a_reverse_array, ref a_dim_1, w, vl_reverse_array, ref vl_dim_1, vr_reverse_array, ref vr_dim_1, out ilo, out ihi, scale, out abnrm, rconde, rcondv, work, ref lwork, rwork, out info);
		


            if (info != 0)
            {
				string fail_reason="";
				string fail_method="f08np";

			if(info == -399) {
				fail_reason = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
			}
			if (info>0) {
                		// A positive info is inserted as the index from which the values in w
                		// converged.
                		fail_reason = string.Format("The QR algorithm failed to compute all\nthe eigenvalues, and no eigenvectors or condition numbers have been\ncomputed; elements 1 to ilo - 1 and {0} to n of\n w contain eigenvalues which have converged.", info); 
			}
                        PrintManager.Warning("\n  Message \n" + fail_reason + "\n    Call to    " + fail_method + " returned with info = " + info + "\n");
                     
	 	}
	/* transpose modified 2d arrays to gather the output*/

	if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0; j <System.Math.Max(1,n);++j)  {
			    // a is copied back first.
			    a[i,j] = a_reverse_array[j,i] ;
	                }
		    }
		}

	if(!((vl.Length == 0 && vl_dim_1 == 1))){

			// vl's first size check, after the routine ran; it is skipped when vl is empty and
			// only one row is required.
			if (vl.GetLength(0)<vl_dim_1) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (vl.GetLength(1)<vl_dim_2) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (vl_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (vl_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((vl.GetLength(0) == 0) || (vl.GetLength(1) == 0))) {

		    for(int i=0;i<vl_dim_1;++i) {
		        for(int j=0; j <vl_dim_2;++j)  {
			    // Writes vl's leading block.
			    vl[i,j] = vl_reverse_array[j,i] ;
	                }
		    }
		}

	if(!((vr.Length == 0 && vr_dim_1 == 1))){

			// vr is checked after vl was written.
			if (vr.GetLength(0)<vr_dim_1) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (vr.GetLength(1)<vr_dim_2) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (vr_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (vr_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((vr.GetLength(0) == 0) || (vr.GetLength(1) == 0))) {

		    for(int i=0;i<vr_dim_1;++i) {
		        for(int j=0; j <vr_dim_2;++j)  {
			    // Writes vr's leading block.
			    vr[i,j] = vr_reverse_array[j,i] ;
	                }
		    }
		}

            }

            catch (ZentaraException nex)
            {
                // Wrapper codes -4000, -6000 and -8000 end here as info.
                info = nex.ErrorNumber;
                string cc_name = "f08np";

               	PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + cc_name + " returned with info " + info + "\n" );

	    }
	    catch (Exception ex)
            {
                	// Other exceptions become -9000.
                	info = -9000;
                string cc_name = "f08np";

		PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + cc_name + " returned with info -9000, execution failed. " );


            }

	}


        /// <summary>
        /// Native entry point behind f08wb. It takes two square buffers a and b and fills alphar,
        /// alphai, beta, lscale, rscale, rconde and rcondv directly. vl and vr are output-only
        /// buffers, and ilo, ihi, abnrm and bbnrm are out values. iwork and bwork are integer
        /// workspaces.
        /// </summary>
        [DllImport(@"DTW3A02DA.dll", EntryPoint =  "F08WBFT")]
        private static extern  void F08WBFT (ref int call_vendor_boolean_int, ref int sorder, byte[] balanc, int balanc_len, byte[] jobvl, int jobvl_len, byte[] jobvr, int jobvr_len, byte[] sense, int sense_len, ref int n, [In, Out] double[,] a, ref int lda, [In, Out] double[,] b, ref int ldb, [Out] double[] alphar, [Out] double[] alphai, [Out] double[] beta, [Out] double[,] vl, ref int ldvl, [Out] double[,] vr, ref int ldvr, out int ilo, out int ihi, [Out] double[] lscale, [Out] double[] rscale, out double abnrm, out double bbnrm, [Out] double[] rconde, [Out] double[] rcondv, [Out] double[] work, ref int lwork, [Out] int[] iwork, [Out] int[] bwork, out int info); 

        /// <summary>
        /// Runs the routine on the pair of square n-by-n arrays a and b with balanc, jobvl, jobvr
        /// and sense letters. a, b, vl and vr are written back in place, and the one-dimensional
        /// results are filled directly. a and b each need Max(1,n) rows and columns, and vl and vr
        /// need that size when their job letter is V. A positive info is split into three failure
        /// cases by its value relative to n.
        /// </summary>
        public static void f08wb(string balanc, string jobvl, string jobvr, string sense, int n, double[,] a, double[,] b, double[] alphar, double[] alphai, double[] beta, double[,] vl, double[,] vr, out int ilo, out int ihi, double[] lscale, double[] rscale, out double abnrm, out double bbnrm, double[] rconde, double[] rcondv, out int info)
        {
            /*
             Arguments (in list form)
             
                balanc == name == Argument 1
                jobvl == name == Argument 2
                jobvr == name == Argument 3
                sense == name == Argument 4
                n == name == Argument 5
                a == name == Argument 6
                b == name == Argument 7
                alphar == name == Argument 8
                alphai == name == Argument 9
                beta == name == Argument 10
                vl == name == Argument 11
                vr == name == Argument 12
                ilo == name == Argument 13
                ihi == name == Argument 14
                lscale == name == Argument 15
                rscale == name == Argument 16
                abnrm == name == Argument 17
                bbnrm == name == Argument 18
                rconde == name == Argument 19
                rcondv == name == Argument 20
             */
            /*Initialize Variables */
            ilo = 0;ihi = 0;abnrm = 0;bbnrm = 0;info = 0; /* required by fortran interface */
            bool bool_for_call_vendor_boolean_int = true;
            int sorder = 1;
            string variable_string;int temp_integer_for_next_2d_size;byte[] balanc_utf_8; byte[] jobvl_utf_8; byte[] jobvr_utf_8; byte[] sense_utf_8;int a_dim_1;int b_dim_1;int vl_dim_1;int vl_dim_2;int vr_dim_1;int vr_dim_2;int iwork_dim_1;
            double[,] a_reverse_array;
            double[,] b_reverse_array;
            double[,] vl_reverse_array;
            double[,] vr_reverse_array;
            int lwork;double[] work;int[] iwork;

            try
            {
		// Flags are cut to one upper-case letter each.
		balanc = ((balanc.Length > 0) ? balanc.Substring(0, 1).ToUpper() : " ");
		jobvl = ((jobvl.Length > 0) ? jobvl.Substring(0, 1).ToUpper() : " ");
		jobvr = ((jobvr.Length > 0) ? jobvr.Substring(0, 1).ToUpper() : " ");
		sense = ((sense.Length > 0) ? sense.Substring(0, 1).ToUpper() : " ");

		temp_integer_for_next_2d_size = 1;
		balanc_utf_8 = new byte[1];
		balanc_utf_8 = ZentaraUtils.GetByteArrayFromString(balanc, 1, balanc_utf_8);

		jobvl_utf_8 = new byte[1];
		jobvl_utf_8 = ZentaraUtils.GetByteArrayFromString(jobvl, 1, jobvl_utf_8);

		jobvr_utf_8 = new byte[1];
		jobvr_utf_8 = ZentaraUtils.GetByteArrayFromString(jobvr, 1, jobvr_utf_8);

		sense_utf_8 = new byte[1];
		sense_utf_8 = ZentaraUtils.GetByteArrayFromString(sense, 1, sense_utf_8);

		// a and b are both square with leading dimension Max(1,n).
		a_dim_1 = System.Math.Max(1,n);

		b_dim_1 = System.Math.Max(1,n);

		 temp_integer_for_next_2d_size = 0;
		// vl rows and ldvl: Max(1,n) with jobvl V, else 1.
		if (jobvl == "V")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		vl_dim_1 = temp_integer_for_next_2d_size;
		 temp_integer_for_next_2d_size = 0;
		// vr rows and ldvr follow the same rule with jobvr.
		if (jobvr == "V")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		vr_dim_1 = temp_integer_for_next_2d_size;

		temp_integer_for_next_2d_size = ZentaraUtils.getIntValFromBool(bool_for_call_vendor_boolean_int);int zentara_bool_flag_for_vendor = temp_integer_for_next_2d_size;
		int utf8_string_flag_for_vendor = 1;
		 temp_integer_for_next_2d_size = 0;
		// vl columns follow jobvl.
		if (jobvl == "V")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		vl_dim_2 = temp_integer_for_next_2d_size;
		 temp_integer_for_next_2d_size = 0;
		// vr columns follow jobvr.
		if (jobvr == "V")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		vr_dim_2 = temp_integer_for_next_2d_size;
            

            /*Pre_code for 2d arrays*/

		if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// Size checks on a.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
                }
		// Transposed copy of a.
		a_reverse_array = new double[System.Math.Max(1,n),a_dim_1]; /* because we need to transpose for vendor */


		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0;j<System.Math.Max(1,n);++j) {
			    a_reverse_array[j,i] = a[i,j] ;

		        }
		    }
		}
		if(!((b.Length == 0 && System.Math.Max(1,n) == 1))){

			// b must also cover Max(1,n) by Max(1,n); the block is skipped for an empty b with n
			// at most 1.
			if (b.GetLength(0)<b_dim_1) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (b.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (b_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  ", -4000);
                        }
                }
		// Transposed copy of b with leading dimension b_dim_1.
		b_reverse_array = new double[System.Math.Max(1,n),b_dim_1]; /* because we need to transpose for vendor */


		if (!((b.GetLength(0) == 0) || (b.GetLength(1) == 0))) {

		    for(int i=0;i<b_dim_1;++i) {
		        for(int j=0;j<System.Math.Max(1,n);++j) {
			    b_reverse_array[j,i] = b[i,j] ;

		        }
		    }
		}
		if (vl_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the first dimension is negative  ", -4000);
                        }

		if (vl_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the second dimension is negative  ", -4000);
                        }
		// Output-only vl buffer.
		vl_reverse_array = new double[vl_dim_2,vl_dim_1]; /* because we need to transpose for vendor */

		if (vr_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the first dimension is negative  ", -4000);
                        }

		if (vr_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the second dimension is negative  ", -4000);
                        }
		// Output-only vr buffer.
		vr_reverse_array = new double[vr_dim_2,vr_dim_1]; /* because we need to transpose for vendor */

		iwork_dim_1 = 0;
		// iwork holds n + 6 elements with no clamp. n = 4 gives 10, n = -3 gives 3 and goes on to
		// the n check, and n = -7 gives -1 and throws -8000 here first.
		iwork_dim_1 = n + 6;
		if(iwork_dim_1 < 0){

		throw new ZentaraException("The expression iworkdim evaluates to a negative value", -8000);
		}
		iwork = new int[iwork_dim_1];

		if(System.Math.Max(1,n) < 0){

		throw new ZentaraException("The expression Math.Max(1,n) evaluates to a negative value", -8000);
		}

		// Integer workspace of Max(1,n).
		int[] bwork = new int[System.Math.Max(1,n)];

		lwork = -1;
		// Size-query buffer.
		work = new double[2];


            /* Parameter Validation */

            variable_string = ""; /* required for use in error messages */
            /* Checking Validation for `balanc` */

            if (!((balanc=="N" || balanc=="P" || balanc=="S" || balanc=="B")))
            {
			// balanc must be N, P, S or B.
			variable_string = " : parameter  balanc has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `jobvl` */

            if (!((jobvl=="N" || jobvl=="V")))
            {
			variable_string = " : parameter  jobvl has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `jobvr` */

            if (!((jobvr=="N" || jobvr=="V")))
            {
			variable_string = " : parameter  jobvr has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `sense` */

            if (!((sense=="N" || sense=="E" || sense=="V" || sense=="B")))
            {
			// sense must be N, E, V or B.
			variable_string = " : parameter  sense has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `n` */
            if (n < 0)
            {
		        // A negative n from -6 to -1 reaches here and gets -6000.
		        variable_string = " : parameter  n has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }

		// Query call; alphar, alphai, beta, lscale, rscale, rconde and rcondv are the caller's
		// arrays, passed directly.
		F08WBFT(ref zentara_bool_flag_for_vendor, ref sorder, balanc_utf_8, utf8_string_flag_for_vendor, jobvl_utf_8, utf8_string_flag_for_vendor, jobvr_utf_8, utf8_string_flag_for_vendor, sense_utf_8, utf8_string_flag_for_vendor, ref n, a_reverse_array, ref a_dim_1, b_reverse_array, ref b_dim_1, alphar, alphai, beta, vl_reverse_array, ref vl_dim_1, vr_reverse_array, ref vr_dim_1, out ilo, out ihi, lscale, rscale, out abnrm, out bbnrm, rconde, rcondv, work, ref lwork, iwork, bwork, out info);

		// Truncated length from work[0].
		lwork = (int) work[0];
		work = new double[lwork];
		
		// Main call whose info is classified below.
		F08WBFT(ref zentara_bool_flag_for_vendor, ref sorder, balanc_utf_8, utf8_string_flag_for_vendor, jobvl_utf_8, utf8_string_flag_for_vendor, jobvr_utf_8, utf8_string_flag_for_vendor, sense_utf_8, utf8_string_flag_for_vendor, ref n, a_reverse_array, ref a_dim_1, b_reverse_array, ref b_dim_1, alphar, alphai, beta, vl_reverse_array, ref vl_dim_1, vr_reverse_array, ref vr_dim_1, out ilo, out ihi, lscale, rscale, out abnrm, out bbnrm, rconde, rcondv, work, ref lwork, iwork, bwork, out info);
		


            if (info != 0)
            {
				string fail_reason="";
				string fail_method="f08wb";

			if(info == -399) {
				fail_reason = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
			}
			// A positive info is split by n. Values 1..n are a QZ failure with the index in the
			// text, n + 1 and n + 2 get fixed texts, and larger values keep an empty reason. With
			// n = 4, info 3, 5 and 6 pick the three texts in turn, and 7 prints no reason.
			if (info>0 && info<=n) {
                		fail_reason = string.Format("The QZ iteration failed. No eigenvectors have been calculated but alphar[j],\n alphai[j] and beta[j] should be correct from element\n{0}.", info); 
			}
			else  if (info==n+1) {
                		fail_reason = string.Format("The QZ iteration failed with an unexpected error, please contact Vendor Support .", ""); 
			}
			else  if (info==n+2) {
                		fail_reason = string.Format("A failure occurred in the method f08ykf while computing generalized eigenvectors.", ""); 
			}
                        PrintManager.Warning("\n  Message \n" + fail_reason + "\n    Call to    " + fail_method + " returned with info = " + info + "\n");
                     
	 	}
	/* transpose modified 2d arrays to gather the output*/

	if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// Repeated checks on a.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0; j <System.Math.Max(1,n);++j)  {
			    // a is copied back.
			    a[i,j] = a_reverse_array[j,i] ;
	                }
		    }
		}

	if(!((b.Length == 0 && System.Math.Max(1,n) == 1))){

			// Repeated checks on b.
			if (b.GetLength(0)<b_dim_1) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (b.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (b_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((b.GetLength(0) == 0) || (b.GetLength(1) == 0))) {

		    for(int i=0;i<b_dim_1;++i) {
		        for(int j=0; j <System.Math.Max(1,n);++j)  {
			    // b is copied back.
			    b[i,j] = b_reverse_array[j,i] ;
	                }
		    }
		}

	if(!((vl.Length == 0 && vl_dim_1 == 1))){

			// vl's first size check, after a and b have been written back; it is skipped when vl
			// is empty and only one row is required.
			if (vl.GetLength(0)<vl_dim_1) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (vl.GetLength(1)<vl_dim_2) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (vl_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (vl_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((vl.GetLength(0) == 0) || (vl.GetLength(1) == 0))) {

		    for(int i=0;i<vl_dim_1;++i) {
		        for(int j=0; j <vl_dim_2;++j)  {
			    // Writes vl's leading block.
			    vl[i,j] = vl_reverse_array[j,i] ;
	                }
		    }
		}

	if(!((vr.Length == 0 && vr_dim_1 == 1))){

			// vr is checked after vl was written.
			if (vr.GetLength(0)<vr_dim_1) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (vr.GetLength(1)<vr_dim_2) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (vr_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (vr_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((vr.GetLength(0) == 0) || (vr.GetLength(1) == 0))) {

		    for(int i=0;i<vr_dim_1;++i) {
		        for(int j=0; j <vr_dim_2;++j)  {
			    // Writes vr's leading block.
			    vr[i,j] = vr_reverse_array[j,i] ;
	                }
		    }
		}

            }

            catch (ZentaraException nex)
            {
                // Wrapper codes -4000, -6000 and -8000 end here as info.
                info = nex.ErrorNumber;
                string cc_name = "f08wb";

               	PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + cc_name + " returned with info " + info + "\n" );

	    }
	    catch (Exception ex)
            {
                	// Other exceptions become -9000.
                	info = -9000;
                string cc_name = "f08wb";

		PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + cc_name + " returned with info -9000, execution failed. " );


            }

	}


        /// <summary>
        /// Complex counterpart of the f08wb entry point: alpha and beta are Complex, and a double
        /// rwork is added to the integer workspaces.
        /// </summary>
        [DllImport(@"DTW3A02DA.dll", EntryPoint =  "F08WPFT")]
        private static extern  void F08WPFT (ref int call_vendor_boolean_int, ref int sorder, byte[] balanc, int balanc_len, byte[] jobvl, int jobvl_len, byte[] jobvr, int jobvr_len, byte[] sense, int sense_len, ref int n, [In, Out] Complex[,] a, ref int lda, [In, Out] Complex[,] b, ref int ldb, [Out] Complex[] alpha, [Out] Complex[] beta, [Out] Complex[,] vl, ref int ldvl, [Out] Complex[,] vr, ref int ldvr, out int ilo, out int ihi, [Out] double[] lscale, [Out] double[] rscale, out double abnrm, out double bbnrm, [Out] double[] rconde, [Out] double[] rcondv, [Out] Complex[] work, ref int lwork, [Out] double[] rwork, [Out] int[] iwork, [Out] int[] bwork, out int info); 

        /// <summary>
        /// Same flow as f08wb for a Complex a, b, vl and vr, with alpha and beta filled directly.
        /// Its workspaces differ: rwork has 6*n elements, iwork Max(1,n+2) and bwork Max(1,n).
        /// </summary>
        public static void f08wp(string balanc, string jobvl, string jobvr, string sense, int n, Complex[,] a, Complex[,] b, Complex[] alpha, Complex[] beta, Complex[,] vl, Complex[,] vr, out int ilo, out int ihi, double[] lscale, double[] rscale, out double abnrm, out double bbnrm, double[] rconde, double[] rcondv, out int info)
        {
            /*
             Arguments (in list form)
             
                balanc == name == Argument 1
                jobvl == name == Argument 2
                jobvr == name == Argument 3
                sense == name == Argument 4
                n == name == Argument 5
                a == name == Argument 6
                b == name == Argument 7
                alpha == name == Argument 8
                beta == name == Argument 9
                vl == name == Argument 10
                vr == name == Argument 11
                ilo == name == Argument 12
                ihi == name == Argument 13
                lscale == name == Argument 14
                rscale == name == Argument 15
                abnrm == name == Argument 16
                bbnrm == name == Argument 17
                rconde == name == Argument 18
                rcondv == name == Argument 19
             */
            /*Initialize Variables */
            ilo = 0;ihi = 0;abnrm = 0;bbnrm = 0;info = 0; /* required by fortran interface */
            bool bool_for_call_vendor_boolean_int = true;
            int sorder = 1;
            string variable_string;int temp_integer_for_next_2d_size;byte[] balanc_utf_8; byte[] jobvl_utf_8; byte[] jobvr_utf_8; byte[] sense_utf_8;int a_dim_1;int b_dim_1;int vl_dim_1;int vl_dim_2;int vr_dim_1;int vr_dim_2;
            Complex[,] a_reverse_array;
            Complex[,] b_reverse_array;
            Complex[,] vl_reverse_array;
            Complex[,] vr_reverse_array;
            int lwork;Complex[] work;double[] rwork;int[] iwork;

            try
            {
		// Flags are cut to one upper-case letter.
		balanc = ((balanc.Length > 0) ? balanc.Substring(0, 1).ToUpper() : " ");
		jobvl = ((jobvl.Length > 0) ? jobvl.Substring(0, 1).ToUpper() : " ");
		jobvr = ((jobvr.Length > 0) ? jobvr.Substring(0, 1).ToUpper() : " ");
		sense = ((sense.Length > 0) ? sense.Substring(0, 1).ToUpper() : " ");

		temp_integer_for_next_2d_size = 1;
		balanc_utf_8 = new byte[1];
		balanc_utf_8 = ZentaraUtils.GetByteArrayFromString(balanc, 1, balanc_utf_8);

		jobvl_utf_8 = new byte[1];
		jobvl_utf_8 = ZentaraUtils.GetByteArrayFromString(jobvl, 1, jobvl_utf_8);

		jobvr_utf_8 = new byte[1];
		jobvr_utf_8 = ZentaraUtils.GetByteArrayFromString(jobvr, 1, jobvr_utf_8);

		sense_utf_8 = new byte[1];
		sense_utf_8 = ZentaraUtils.GetByteArrayFromString(sense, 1, sense_utf_8);

		// Square a and b share leading dimension Max(1,n).
		a_dim_1 = System.Math.Max(1,n);

		b_dim_1 = System.Math.Max(1,n);

		 temp_integer_for_next_2d_size = 0;
		// vl rows: Max(1,n) with jobvl V, else 1.
		if (jobvl == "V")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		vl_dim_1 = temp_integer_for_next_2d_size;
		 temp_integer_for_next_2d_size = 0;
		// vr rows follow the same rule with jobvr.
		if (jobvr == "V")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		vr_dim_1 = temp_integer_for_next_2d_size;

		temp_integer_for_next_2d_size = ZentaraUtils.getIntValFromBool(bool_for_call_vendor_boolean_int);int zentara_bool_flag_for_vendor = temp_integer_for_next_2d_size;
		int utf8_string_flag_for_vendor = 1;
		 temp_integer_for_next_2d_size = 0;
		// vl columns follow jobvl.
		if (jobvl == "V")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		vl_dim_2 = temp_integer_for_next_2d_size;
		 temp_integer_for_next_2d_size = 0;
		// vr columns follow jobvr.
		if (jobvr == "V")
		{
			temp_integer_for_next_2d_size  = System.Math.Max(1,n);
		}
		else
		{
			 temp_integer_for_next_2d_size = 1;
		}
		vr_dim_2 = temp_integer_for_next_2d_size;
            

            /*Pre_code for 2d arrays*/

		if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			// Size checks on a.
			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
                }
		// Transposed Complex copy of a.
		a_reverse_array = new Complex[System.Math.Max(1,n),a_dim_1]; /* because we need to transpose for vendor */


		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0;j<System.Math.Max(1,n);++j) {
			    a_reverse_array[j,i] = a[i,j] ;

		        }
		    }
		}
		if(!((b.Length == 0 && System.Math.Max(1,n) == 1))){

			// Size checks on b.
			if (b.GetLength(0)<b_dim_1) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (b.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (b_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  ", -4000);
                        }
                }
		// Transposed Complex copy of b.
		b_reverse_array = new Complex[System.Math.Max(1,n),b_dim_1]; /* because we need to transpose for vendor */


		if (!((b.GetLength(0) == 0) || (b.GetLength(1) == 0))) {

		    for(int i=0;i<b_dim_1;++i) {
		        for(int j=0;j<System.Math.Max(1,n);++j) {
			    b_reverse_array[j,i] = b[i,j] ;

		        }
		    }
		}
		if (vl_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the first dimension is negative  ", -4000);
                        }

		if (vl_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the second dimension is negative  ", -4000);
                        }
		// Output-only vl buffer.
		vl_reverse_array = new Complex[vl_dim_2,vl_dim_1]; /* because we need to transpose for vendor */

		if (vr_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the first dimension is negative  ", -4000);
                        }

		if (vr_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the second dimension is negative  ", -4000);
                        }
		// Output-only vr buffer.
		vr_reverse_array = new Complex[vr_dim_2,vr_dim_1]; /* because we need to transpose for vendor */

		// Runs before the n check, so a negative n normally ends here as -8000: n = -1 gives -6.
		if(6 * n < 0){

		throw new ZentaraException("The expression 6*n evaluates to a negative value", -8000);
		}

		// Real workspace of exactly 6*n with no clamp: n = 3 gives 18, and n = 0 gives an empty
		// array.
		rwork = new double[6 * n];

		if(System.Math.Max(1,n + 2) < 0){

		throw new ZentaraException("The expression Math.Max(1,(n + 2)) evaluates to a negative value", -8000);
		}

		// Integer workspace of Max(1,n+2): n = 3 gives 5.
		iwork = new int[System.Math.Max(1,n + 2)];

		if(System.Math.Max(1,n) < 0){

		throw new ZentaraException("The expression Math.Max(1,n) evaluates to a negative value", -8000);
		}

		// Max(1,n) integers.
		int[] bwork = new int[System.Math.Max(1,n)];

		lwork = -1;
		// Complex buffer for the size query.
		work = new Complex[2];


            /* Parameter Validation */

            variable_string = ""; /* required for use in error messages */
            /* Checking Validation for `balanc` */

            if (!((balanc=="N" || balanc=="P" || balanc=="S" || balanc=="B")))
            {
			// balanc must be N, P, S or B.
			variable_string = " : parameter  balanc has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `jobvl` */

            if (!((jobvl=="N" || jobvl=="V")))
            {
			variable_string = " : parameter  jobvl has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `jobvr` */

            if (!((jobvr=="N" || jobvr=="V")))
            {
			variable_string = " : parameter  jobvr has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `sense` */

            if (!((sense=="N" || sense=="E" || sense=="V" || sense=="B")))
            {
			// sense must be N, E, V or B.
			variable_string = " : parameter  sense has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);

            }

            /* Checking Validation for `n` */
            if (n < 0)
            {
		        variable_string = " : parameter  n has invalid value";
			throw new ZentaraException("Invalid Parameters  " + variable_string, -6000);
            }

		// Query call.
		F08WPFT(ref zentara_bool_flag_for_vendor, ref sorder, balanc_utf_8, utf8_string_flag_for_vendor, jobvl_utf_8, utf8_string_flag_for_vendor, jobvr_utf_8, utf8_string_flag_for_vendor, sense_utf_8, utf8_string_flag_for_vendor, ref n, a_reverse_array, ref a_dim_1, b_reverse_array, ref b_dim_1, alpha, beta, vl_reverse_array, ref vl_dim_1, vr_reverse_array, ref vr_dim_1, out ilo, out ihi, lscale, rscale, out abnrm, out bbnrm, rconde, rcondv, work, ref lwork, rwork, iwork, bwork, out info);

		// Length from the real part of work[0], truncated.
		lwork = (int) work[0].re;
		work = new Complex[lwork];
		
		// Main call; alpha, beta and the scaling and condition arrays are filled directly.
		F08WPFT(ref zentara_bool_flag_for_vendor, ref sorder, balanc_utf_8, utf8_string_flag_for_vendor, jobvl_utf_8, utf8_string_flag_for_vendor, jobvr_utf_8, utf8_string_flag_for_vendor, sense_utf_8, utf8_string_flag_for_vendor, ref n, a_reverse_array, ref a_dim_1, b_reverse_array, ref b_dim_1, alpha, beta, vl_reverse_array, ref vl_dim_1, vr_reverse_array, ref vr_dim_1, out ilo, out ihi, lscale, rscale, out abnrm, out bbnrm, rconde, rcondv, work, ref lwork, rwork, iwork, bwork, out info);
		


            if (info != 0)
            {
				string fail_reason="";
				string fail_method="f08wp";

			if(info == -399) {
				fail_reason = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
			}
			// A positive info is split by n as in f08wb: 1..n is a QZ failure naming the index,
			// and n + 1 and n + 2 get fixed texts. With n = 2, info 3 and 4 map to those two
			// texts.
			if (info>0 && info<=n) {
                		fail_reason = string.Format("The QZ iteration failed. No eigenvectors have been calculated but alpha and\n beta should be correct from element {0}.", info); 
			}
			else  if (info==n+1) {
                		fail_reason = string.Format("The QZ iteration failed with an unexpected error, please contact Vendor Support .", ""); 
			}
			else  if (info==n+2) {
                		fail_reason = string.Format("A failure occurred in the method f08ykf while computing generalized eigenvectors.", ""); 
			}
                        PrintManager.Warning("\n  Message \n" + fail_reason + "\n    Call to    " + fail_method + " returned with info = " + info + "\n");
                     
	 	}
	/* transpose modified 2d arrays to gather the output*/

	if(!((a.Length == 0 && System.Math.Max(1,n) == 1))){

			if (a.GetLength(0)<a_dim_1) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (a.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (a_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((a.GetLength(0) == 0) || (a.GetLength(1) == 0))) {

		    for(int i=0;i<a_dim_1;++i) {
		        for(int j=0; j <System.Math.Max(1,n);++j)  {
			    // a is copied back.
			    a[i,j] = a_reverse_array[j,i] ;
	                }
		    }
		}

	if(!((b.Length == 0 && System.Math.Max(1,n) == 1))){

			if (b.GetLength(0)<b_dim_1) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (b.GetLength(1)<System.Math.Max(1,n)) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (b_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (System.Math.Max(1,n) < 0) {
				throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((b.GetLength(0) == 0) || (b.GetLength(1) == 0))) {

		    for(int i=0;i<b_dim_1;++i) {
		        for(int j=0; j <System.Math.Max(1,n);++j)  {
			    // b is copied back.
			    b[i,j] = b_reverse_array[j,i] ;
	                }
		    }
		}

	if(!((vl.Length == 0 && vl_dim_1 == 1))){

			// vl's first size check, after a and b were written.
			if (vl.GetLength(0)<vl_dim_1) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (vl.GetLength(1)<vl_dim_2) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (vl_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (vl_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array vl : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((vl.GetLength(0) == 0) || (vl.GetLength(1) == 0))) {

		    for(int i=0;i<vl_dim_1;++i) {
		        for(int j=0; j <vl_dim_2;++j)  {
			    // vl's leading block is written.
			    vl[i,j] = vl_reverse_array[j,i] ;
	                }
		    }
		}

	if(!((vr.Length == 0 && vr_dim_1 == 1))){

			// vr is checked after vl.
			if (vr.GetLength(0)<vr_dim_1) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the first dimension is less than the required value ", -4000);
                        }

			if (vr.GetLength(1)<vr_dim_2) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the second dimension is less than the required value ", -4000);
                        }

			if (vr_dim_1 < 0) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the first dimension is negative  ", -4000);
                        }

			if (vr_dim_2 < 0) {
				throw new ZentaraException("Invalid dimension for array vr : Supplied value for the second dimension is negative  ", -4000);
                        }
		}

		if (!((vr.GetLength(0) == 0) || (vr.GetLength(1) == 0))) {

		    for(int i=0;i<vr_dim_1;++i) {
		        for(int j=0; j <vr_dim_2;++j)  {
			    // vr's leading block is written.
			    vr[i,j] = vr_reverse_array[j,i] ;
	                }
		    }
		}

            }

            catch (ZentaraException nex)
            {
                // Wrapper codes -4000, -6000 and -8000 end here as info.
                info = nex.ErrorNumber;
                string cc_name = "f08wp";

               	PrintManager.Warning("\n  Message : " + nex.Message + "\n   Call to   " + cc_name + " returned with info " + info + "\n" );

	    }
	    catch (Exception ex)
            {
                	// Other exceptions become -9000.
                	info = -9000;
                string cc_name = "f08wp";

		PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + cc_name + " returned with info -9000, execution failed. " );


            }

	}


	}
}
