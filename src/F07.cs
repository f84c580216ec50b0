/*
 * Wraps native linear-algebra routines behind static C# methods. The routines cover expert solvers
 * for general and positive-definite real or complex systems with error bounds, complex LU
 * factorization and solve, real band Cholesky factorization and solve, and real triangular solve,
 * error bounds and inversion. Every public method follows the same path: it reduces each option
 * string to one upper-case letter, checks the caller's 2D arrays against the required sizes, and
 * copies each array into a transposed buffer so the native side sees column-major storage. It then
 * validates the options, calls the native routine, prints a nonzero info as a warning, and copies
 * the modified buffers back. No state is shared between calls, and the factors and pivots written
 * by f07ar (a, ipiv) and f07hd (ab) are the inputs that f07as and f07he take. Exceptions never
 * reach the caller: both catch handlers in each method turn them into a negative info code.
 */
namespace TalteRia
{
	using System;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// provides access to the F07 methods of the TalteRia components
	/// </summary>
	public static class F07
	{
		// Dll import for f07abf
		[DllImport("DTW3A02DA.dll")]
		static extern void F07ABFT(ref int call_vendor_boolean_int, ref int sorder, byte[] fact, int fact_len, byte[] trans, int trans_len, ref int n, 
		                           ref int nrhs, [In, Out] double[,] a, ref int lda, [In, Out] double[,] af, ref int ldaf, [In, Out] int[] ipiv, byte[] equed, int equed_len, 
		                           [In, Out] double[] r, [In, Out] double[] c, [In, Out] double[,] b, ref int ldb, [Out] double[,] x, ref int ldx, out double rcond, [Out] double[] ferr, 
		                           [Out] double[] berr, [Out] double[] work, [Out] int[] iwork, out int info);		
		
		// Dll import for f07apf
		[DllImport("DTW3A02DA.dll")]
		static extern void F07APFT(ref int call_vendor_boolean_int, ref int sorder, byte[] fact, int fact_len, byte[] trans, int trans_len, ref int n, 
		                           ref int nrhs, [In, Out] Complex[,] a, ref int lda, [In, Out] Complex[,] af, ref int ldaf, [In, Out] int[] ipiv, byte[] equed, int equed_len, 
		                           [In, Out] double[] r, [In, Out] double[] c, [In, Out] Complex[,] b, ref int ldb, [Out] Complex[,] x, ref int ldx, out double rcond, [Out] double[] ferr, 
		                           [Out] double[] berr, [Out] Complex[] work, [Out] double[] rwork, out int info);		
		
		// Dll import for f07arf
		[DllImport("DTW3A02DA.dll")]
		static extern void F07ARFT(ref int call_vendor_boolean_int, ref int sorder, ref int m, ref int n, [In, Out] Complex[,] a, 
		                           ref int lda, [Out] int[] ipiv, out int info);		
		
		// Dll import for f07asf
		[DllImport("DTW3A02DA.dll")]
		static extern void F07ASFT(ref int call_vendor_boolean_int, ref int sorder, byte[] trans, int trans_len, ref int n, ref int nrhs, 
		                           [In] Complex[,] a, ref int lda, [In] int[] ipiv, [In, Out] Complex[,] b, ref int ldb, out int info);		
		

	    // Dll import for f07fbf
		[DllImport("DTW3A02DA.dll")]
		static extern void F07FBFT(ref int call_vendor_boolean_int, ref int sorder, byte[] fact, int fact_len, byte[] uplo, int uplo_len, ref int n, 
		                           ref int nrhs, [In, Out] double[,] a, ref int lda, [In, Out] double[,] af, ref int ldaf, byte[] equed, int equed_len, 
		                           [In, Out] double[] s, [In, Out] double[,] b, ref int ldb, [Out] double[,] x, ref int ldx, out double rcond, [Out] double[] ferr, 
		                           [Out] double[] berr, [Out] double[] work, [Out] int[] iwork, out int info);		
		
	    // Dll import for f07fpf
		[DllImport("DTW3A02DA.dll")]
		static extern void F07FPFT(ref int call_vendor_boolean_int, ref int sorder, byte[] fact, int fact_len, byte[] uplo, int uplo_len, ref int n, 
		                           ref int nrhs, [In, Out] Complex[,] a, ref int lda, [In, Out] Complex[,] af, ref int ldaf, byte[] equed, int equed_len, 
		                           [In, Out] double[] s, [In, Out] Complex[,] b, ref int ldb, [Out] Complex[,] x, ref int ldx, out double rcond, [Out] double[] ferr, 
		                           [Out] double[] berr, [Out] Complex[] work, [Out] double[] rwork, out int info);		
		
		// Dll import for f07hdf
		[DllImport("DTW3A02DA.dll")]
		static extern void F07HDFT(ref int call_vendor_boolean_int, ref int sorder, byte[] uplo, int uplo_len, ref int n, ref int kd, 
		                           [In, Out] double[,] ab, ref int ldab, out int info);		
		
		// Dll import for f07hef
		[DllImport("DTW3A02DA.dll")]
		static extern void F07HEFT(ref int call_vendor_boolean_int, ref int sorder, byte[] uplo, int uplo_len, ref int n, ref int kd, 
		                           ref int nrhs, [In] double[,] ab, ref int ldab, [In, Out] double[,] b, ref int ldb, out int info);		
		
	
		// Dll import for f07tef
		[DllImport("DTW3A02DA.dll")]
		static extern void F07TEFT(ref int call_vendor_boolean_int, ref int sorder, byte[] uplo, int uplo_len, byte[] trans, int trans_len, 
		                           byte[] diag, int diag_len, ref int n, ref int nrhs, [In] double[,] a, ref int lda, [In, Out] double[,] b, 
		                           ref int ldb, out int info);		
		
		// Dll import for f07thf
		[DllImport("DTW3A02DA.dll")]
		static extern void F07THFT(ref int call_vendor_boolean_int, ref int sorder, byte[] uplo, int uplo_len, byte[] trans, int trans_len, 
		                           byte[] diag, int diag_len, ref int n, ref int nrhs, [In] double[,] a, ref int lda, [In] double[,] b, 
		                           ref int ldb, [In] double[,] x, ref int ldx, [Out] double[] ferr, [Out] double[] berr, [Out] double[] work, 
		                           [Out] int[] iwork, out int info);		
		
		// Dll import for f07tjf
		[DllImport("DTW3A02DA.dll")]
		static extern void F07TJFT(ref int call_vendor_boolean_int, ref int sorder, byte[] uplo, int uplo_len, byte[] diag, int diag_len, 
		                           ref int n, [In, Out] double[,] a, ref int lda, out int info);		

		
		/// <summary>
		/// f07ab (dgesvx) : Computes the solution to a real system of linear equations
		/// A * x = b,
		/// where  A  is an n by n matrix and  x  and  b  are n by nrhs matrices.
		/// Error bounds on the solution and a condition estimate are also provided.
		/// </summary>
		public static void f07ab(string fact, string trans, int n, int nrhs, double[,] a, double[,] af, int[] ipiv, ref string equed, double[] r, double[] c, double[,] b, double[,] x, out double rcond, double[] ferr, double[] berr, out double rgf, out int info)
		{
			// info, rcond and rgf are out parameters, so they get definite values before the try
			// block. If a check throws before the native call, the caller sees rcond = 0 and rgf =
			// 0 together with the negative info set by a catch handler.
			info = 0;
			rcond = 0;
			rgf = 0;
			// Both catch handlers below turn every failure in this block into a negative info and
			// a printed warning, and nothing is rethrown, so callers must test info instead of
			// catching exceptions. A null string or array argument fails on its first use here, at
			// fact.Length or a.Length, and ends as info = -9000.
			try
			{
				// The real workspace holds 4*n doubles and at least one, so work[0] always exists
				// when rgf is read from it after the call. For n = 3 it holds 12 values, and for n
				// = 0 it still holds one.
				double[] work = new double[Math.Max(1, 4 * n)];
				int[] iwork;
				// A, AF, B and X are the transposed copies handed to native code. The caller's a,
				// af, b and x are never passed directly, so results reach them only through the
				// copy-back loops after the call.
				double[,] A;
				double[,] AF;
				double[,] B;
				double[,] X;
				// D is the outer loop index that every pack and unpack loop in this method reuses.
				int D;
				// Only the first character of each option string counts, and it is upper-cased, so
				// "notrans" becomes "N" and "t" becomes "T". An empty string becomes a single
				// blank, which none of the accepted letters match, so it later fails the option
				// checks with -6000.
				if(fact.Length == 0)
					fact = " ";
				else
					fact = fact.Substring(0, 1).ToUpper();
				if(trans.Length == 0)
					trans = " ";
				else
					trans = trans.Substring(0, 1).ToUpper();
				// equed is a ref parameter, so the caller sees this one-letter upper-case form
				// even when a later step fails. On success it is replaced after the native call by
				// the text taken back from EQUED.
				if(equed.Length == 0)
					equed = " ";
				else
					equed = equed.Substring(0, 1).ToUpper();
				// SORDER is passed by reference to the native routine and is never read back in
				// this method.
				int SORDER = 1;
				byte[] local_fact = new byte[1];
				// The byte array produced here is what the native call receives for fact, and
				// fact_len below gives its length, which is always 1 after normalization. trans
				// and equed are handled the same way.
				byte[] FACT = TalteRia.ZentaraUtils.GetByteArrayFromString(fact, 1, local_fact);
				byte[] local_trans = new byte[1];
				byte[] TRANS = TalteRia.ZentaraUtils.GetByteArrayFromString(trans, 1, local_trans);
				byte[] local_equed = new byte[1];
				byte[] EQUED = TalteRia.ZentaraUtils.GetByteArrayFromString(equed, 1, local_equed);
				// All four leading dimensions equal max(1, n), so for n = 4 each packed column
				// spans exactly 4 elements with no padding. LDB and LDX depend on n, not nrhs.
				int LDA = Math.Max(1, n);
				int LDAF = Math.Max(1, n);
				int LDB = Math.Max(1, n);
				int LDX = Math.Max(1, n);
				// This value goes by reference as the first argument of the native call and is not
				// used anywhere else.
				int call_vendor_boolean_int = TalteRia.ZentaraUtils.getIntValFromBool(true);
				int fact_len = 1;
				int trans_len = 1;
				int equed_len = 1;
				// An empty a skips the size checks only when n is 0 or 1, because max(1, n) == 1.
				// A is still allocated as 1 by 1 and the copy loop is skipped, so the native
				// routine gets a default element. With n = 0 and a = new double[0, 0], the call
				// goes ahead on that placeholder.
				if((a.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					// a needs at least LDA rows and max(1, n) columns, and a larger a is accepted.
					// Its extra rows and columns are neither copied nor changed. For n = 3, a 3 by
					// 3 or 5 by 4 array passes, while a 2 by 3 array throws -4000.
					if( a.GetLength(0) < LDA)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( a.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDA<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// The buffer has swapped dimensions [columns, LDA] and is filled by A[P, D] = a[D,
				// P], so each column of the row-major a is contiguous and a[i, j] sits at offset
				// j*LDA + i. For n = 2 the memory order is a[0,0], a[1,0], a[0,1], a[1,1], which
				// is column-major with leading dimension LDA.
				A = new double[Math.Max(1, n), LDA];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
				{
					for(D = 0; D < LDA; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							A[P, D] = a[D, P];
						} // for C#
					} // for C#
				} // if
				
				// af is treated like a: it is checked against LDAF rows and max(1, n) columns,
				// then copied transposed into AF. AF is packed and passed to the native routine
				// whatever fact requests.
				if((af.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( af.GetLength(0) < LDAF)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( af.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDAF<0)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// AF mirrors A's layout: AF[j, i] holds af[i, j], and column j lies contiguous at
				// offset j*LDAF.
				AF = new double[Math.Max(1, n), LDAF];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((af.GetLength(0) > 0) && (af.GetLength(1) > 0))
				{
					for(D = 0; D < LDAF; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							AF[P, D] = af[D, P];
						} // for C#
					} // for C#
				} // if
				
				// b is checked against LDB = max(1, n) rows and max(1, nrhs) columns, and an empty
				// b skips the checks only when nrhs is 0 or 1. For n = 3 and nrhs = 2, b must be
				// at least 3 by 2, and B becomes a 2 by 3 buffer.
				if((b.Length == 0) && (Math.Max(1, nrhs) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( b.GetLength(0) < LDB)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( b.GetLength(1) < Math.Max(1, nrhs))
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDB<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, nrhs)<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// B has one row per right-hand side, and each row holds one column of b, which is
				// the same column-major arrangement used for A.
				B = new double[Math.Max(1, nrhs), LDB];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((b.GetLength(0) > 0) && (b.GetLength(1) > 0))
				{
					for(D = 0; D < LDB; ++D)
					{
						for(int P = 0; P < Math.Max(1, nrhs); ++P)
						{
							B[P, D] = b[D, P];
						} // for C#
					} // for C#
				} // if
				
				// x is not read before the call, so X is allocated empty and the caller's x is not
				// yet checked. x's size is checked only when results are copied back, so an
				// undersized x fails with -4000 after the solve has run and after a, af and b have
				// been overwritten.
				if(Math.Max(1, nrhs) < 0)
				{
					throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  " , -4000);
				}
				if(LDX<0)
				{
					throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  " , -4000);
				}
				// X has max(1, nrhs) rows of LDX elements. For nrhs = 2 and n = 3 that is a 2 by 3
				// buffer the native routine fills.
				X = new double[Math.Max(1, nrhs), LDX];
				// A negative n reaches this point because every max(1, n) above treated it as 1.
				// It is rejected here with -8000, before the -6000 parameter checks, so n = -1
				// gives info = -8000.
				if(n<0)
				{
					throw new ZentaraException("The expression n evaluates to a negative value", -8000);
				}
				// iwork holds exactly n integers, which is empty for n = 0. It is passed as
				// scratch and not read afterwards.
				iwork = new int[n];
				string _message;
				
				// Options are validated only after all arrays are packed. If both an array size
				// and an option are wrong, the caller gets -4000, not -6000.
				if(!fact.Equals("F") && !fact.Equals("N") && !fact.Equals("E"))
				{
					_message = " : parameter  fact has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				if(!trans.Equals("N") && !trans.Equals("T") && !trans.Equals("C"))
				{
					_message = " : parameter  trans has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				if(n < 0)
				{
					_message = " : parameter  n has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				// nrhs is checked only here. A negative nrhs was treated as 1 in all the sizing
				// above, so b and X were built for one right-hand side before this check rejects
				// it with -6000.
				if(nrhs < 0)
				{
					_message = " : parameter  nrhs has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				// logic to check parameter equed
				if(fact.Equals("F"))
				{
					// equed is checked only when fact is "F", and it must then be N, R, C or B.
					// For fact "N" or "E", any letter, including the blank from an empty string,
					// is passed on unchecked.
					if(!equed.Equals("N") && !equed.Equals("R") && !equed.Equals("C") && !equed.Equals("B"))
					{
						_message = " : parameter  equed has invalid value";
						throw new ZentaraException("Invalid Parameters  " + _message, -6000);
					}
				}
				// The native routine works on the packed buffers in place. It also receives ipiv,
				// r, c, ferr and berr as given, with no length checks here, so their sizes are up
				// to the caller. EQUED is read back into equed after the call, so whatever the
				// routine leaves in it reaches the caller.
				F07ABFT(ref call_vendor_boolean_int, ref SORDER, FACT, fact_len, TRANS, trans_len, ref n, ref nrhs, A, ref LDA, AF, ref LDAF, ipiv, 
				        EQUED, equed_len, r, c, B, ref LDB, X, ref LDX, out rcond, ferr, berr, work, iwork, out info);
				// A nonzero native info is only printed. Execution continues and all outputs are
				// still copied back, so a, af, b and x hold what the routine left even when info
				// is positive.
				if(info != 0)
				{
					string _warning_message = "";
					string _function_name = "f07ab";
					// -399 selects the licence-key text. It lies outside the positive ranges
					// tested next, so that text is not overwritten.
					if( info == -399 )
					{
						_warning_message = "Licence Key not found :" + "\n" +" The installation creates a 'Request or install license key' menu item " + "\n" +" under ZENTARA|TalteRia for .NET in the program files menu."+ "\n" +" The TalteRia for .NET requires you to get the licence before you start using it."+ "\n" +" Select the 'Request or install license key' menu item and follow the instructions to request a licence key."+ "\n" ;
					}
					// A value from 1 to n picks the zero-diagonal text, n+1 picks the text about a
					// condition estimate below machine precision, and any other nonzero info is
					// printed with whatever message was chosen above, empty unless it is -399. For
					// n = 4, info = 3 selects the first text and info = 5 the second.
					if(info>0 && info<=n)
					{
						_warning_message= "Element " + info + " of the diagonal is exactly zero." + "\n" +" The factorization has been completed, but the factor U" + "\n" +" is exactly singular, so the solution and error bounds could not be computed." + "\n" +" rcond = 0.0 is returned.";
					}
					else if(info==n+1)
					{
						_warning_message= "U is nonsingular, but rcond is less than" + "\n" +" machine precision value as defined by the routine x02aj , meaning that the matrix is singular to working precision." + "\n" +" Nevertheless, the solution and error bounds are computed because there" + "\n" +" are a number of situations where the computed solution can be more accurate" + "\n" +" than the value of rcond would suggest.";
					}
					// The warning goes through PrintManager and info keeps the native value; no
					// exception is raised for it.
					PrintManager.Warning("\n  Message " + "\n" + _warning_message + "\n" + "    Call to    " + _function_name + " returned with info = " + info + "\n");
				}
				// These checks repeat the pre-call ones on the same arrays and sizes, so they pass
				// whenever those did.
				if((a.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( a.GetLength(0) < LDA)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( a.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDA<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
				{
					// Unpacking is the exact inverse of packing, a[D, P] = A[P, D], over the same
					// LDA by max(1, n) region, so only that region of a is overwritten.
					for(D = 0; D < LDA; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							a[D, P] = A[P, D];
						} // for C#
					} // for C#
				} // if
				
				// af is copied back whatever fact was, so it always receives the contents of AF
				// after the call.
				if((af.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( af.GetLength(0) < LDAF)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( af.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDAF<0)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((af.GetLength(0) > 0) && (af.GetLength(1) > 0))
				{
					// For n = 2, af[1, 0] receives AF[0, 1], the second element of the first
					// packed column.
					for(D = 0; D < LDAF; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							af[D, P] = AF[P, D];
						} // for C#
					} // for C#
				} // if
				
				// b is also written back, so the caller's right-hand sides are replaced by
				// whatever the native routine left in B.
				if((b.Length == 0) && (Math.Max(1, nrhs) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( b.GetLength(0) < LDB)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( b.GetLength(1) < Math.Max(1, nrhs))
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDB<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, nrhs)<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((b.GetLength(0) > 0) && (b.GetLength(1) > 0))
				{
					// Only the LDB by max(1, nrhs) region of b changes; for nrhs = 1 that is just
					// column 0.
					for(D = 0; D < LDB; ++D)
					{
						for(int P = 0; P < Math.Max(1, nrhs); ++P)
						{
							b[D, P] = B[P, D];
						} // for C#
					} // for C#
				} // if
				
				// This is the first check on the caller's x: it must have at least LDX rows and
				// max(1, nrhs) columns. A failure here leaves a, af and b already updated.
				if((x.Length == 0) && (Math.Max(1, nrhs) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( x.GetLength(0) < LDX)
					{
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( x.GetLength(1) < Math.Max(1, nrhs))
					{
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDX<0)
					{
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, nrhs)<0)
					{
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((x.GetLength(0) > 0) && (x.GetLength(1) > 0))
				{
					// Each right-hand-side solution in row P of X goes to column P of x. For n = 3
					// and nrhs = 2, x[2, 1] receives X[1, 2].
					for(D = 0; D < LDX; ++D)
					{
						for(int P = 0; P < Math.Max(1, nrhs); ++P)
						{
							x[D, P] = X[P, D];
						} // for C#
					} // for C#
				} // if
				
				// unpack bytes from the 1d array into the string
				equed = TalteRia.ZentaraUtils.getStringFromByteArray(EQUED);

				// rgf takes element 0 of the workspace as the native routine left it. If an
				// exception stopped the method earlier, this line is skipped and rgf keeps its
				// initial 0.
				rgf = work[0];
			}
			catch(ZentaraException _talteria_exception)
			{
				// For exceptions thrown in this method, ErrorNumber is -4000 for array sizes,
				// -6000 for option or parameter values, or -8000 for negative work lengths.
				info = _talteria_exception.ErrorNumber;
				string _function_name = "f07ab";
				PrintManager.Warning("\n  Message : " + _talteria_exception.Message + "\n   Call to   " + _function_name + " returned with info " +  info + "\n");
			}
			catch(System.Exception _unknown_exception)
			{
				// Any other exception becomes -9000 with its message printed. That includes a null
				// argument, a native library that fails to load, or an allocation failure for very
				// large n.
				info = -9000;
				string _function_name = "f07ab";
				PrintManager.Warning("\n  Message : " + _unknown_exception.Message + "\n    Call to   " + _function_name + " returned with info -9000, execution failed. "); 
			}
		}

		/// <summary>
		/// f07ap (zgesvx) : Computes the solution to a complex system of linear
		/// equations
		/// A * x = b,
		/// where  A  is an n by n matrix and  x  and  b  are n by nrhs matrices.
		/// Error bounds on the solution and a condition estimate are also provided.
		/// </summary>
		public static void f07ap(string fact, string trans, int n, int nrhs, Complex[,] a, Complex[,] af, int[] ipiv, ref string equed, double[] r, double[] c, Complex[,] b, Complex[,] x, out double rcond, double[] ferr, double[] berr, out double rgf, out int info)
		{
			// As in f07ab, rcond and rgf stay 0 when the method fails before the native call.
			info = 0;
			rcond = 0;
			rgf = 0;
			// Failures in this block become negative info values through the two catch handlers,
			// and a null argument shows up as -9000.
			try
			{
				// Here the real workspace is rwork, with 2*n doubles and at least one, and rgf is
				// read from rwork[0] instead of the complex work array. For n = 5, rwork holds 10
				// values.
				double[] rwork = new double[Math.Max(1, 2 * n)];
				// work is complex and is allocated only after the 2*n negative-length check
				// further down.
				Complex[] work;
				Complex[,] A;
				Complex[,] AF;
				Complex[,] B;
				Complex[,] X;
				int D;
				// Options are reduced to their first upper-cased character, and an empty string
				// becomes a blank that fails the later checks.
				if(fact.Length == 0)
					fact = " ";
				else
					fact = fact.Substring(0, 1).ToUpper();
				if(trans.Length == 0)
					trans = " ";
				else
					trans = trans.Substring(0, 1).ToUpper();
				if(equed.Length == 0)
					equed = " ";
				else
					equed = equed.Substring(0, 1).ToUpper();
				// SORDER and the value from getIntValFromBool are passed by reference unchanged,
				// as in the real variant.
				int SORDER = 1;
				byte[] local_fact = new byte[1];
				byte[] FACT = TalteRia.ZentaraUtils.GetByteArrayFromString(fact, 1, local_fact);
				byte[] local_trans = new byte[1];
				byte[] TRANS = TalteRia.ZentaraUtils.GetByteArrayFromString(trans, 1, local_trans);
				byte[] local_equed = new byte[1];
				byte[] EQUED = TalteRia.ZentaraUtils.GetByteArrayFromString(equed, 1, local_equed);
				// All four leading dimensions equal max(1, n). LDB and LDX do not grow with nrhs,
				// which sets only the other dimension of b and x.
				int LDA = Math.Max(1, n);
				int LDAF = Math.Max(1, n);
				int LDB = Math.Max(1, n);
				int LDX = Math.Max(1, n);
				// The fact, trans and equed lengths below are all 1, matching the one-character
				// normalized options.
				int call_vendor_boolean_int = TalteRia.ZentaraUtils.getIntValFromBool(true);
				int fact_len = 1;
				int trans_len = 1;
				int equed_len = 1;
				// An empty a is accepted only when n is 0 or 1, which leaves a 1 by 1 default
				// Complex buffer; otherwise a must cover LDA by max(1, n).
				if((a.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( a.GetLength(0) < LDA)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( a.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDA<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// Complex elements are transposed the same way as doubles, so column j of a lies
				// contiguous in A starting at offset j*LDA.
				A = new Complex[Math.Max(1, n), LDA];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
				{
					for(D = 0; D < LDA; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							A[P, D] = a[D, P];
						} // for C#
					} // for C#
				} // if
				
				// af goes through the same checks and transposed copy as a, and AF is packed even
				// when it is only filled by the native routine.
				if((af.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( af.GetLength(0) < LDAF)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( af.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDAF<0)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// AF has max(1, n) rows of LDAF Complex elements each.
				AF = new Complex[Math.Max(1, n), LDAF];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((af.GetLength(0) > 0) && (af.GetLength(1) > 0))
				{
					for(D = 0; D < LDAF; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							AF[P, D] = af[D, P];
						} // for C#
					} // for C#
				} // if
				
				// b must have at least max(1, n) rows and max(1, nrhs) columns; an empty b is
				// accepted only when nrhs is 0 or 1.
				if((b.Length == 0) && (Math.Max(1, nrhs) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( b.GetLength(0) < LDB)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( b.GetLength(1) < Math.Max(1, nrhs))
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDB<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, nrhs)<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// Each row of B holds one column of b, one right-hand side.
				B = new Complex[Math.Max(1, nrhs), LDB];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((b.GetLength(0) > 0) && (b.GetLength(1) > 0))
				{
					for(D = 0; D < LDB; ++D)
					{
						for(int P = 0; P < Math.Max(1, nrhs); ++P)
						{
							B[P, D] = b[D, P];
						} // for C#
					} // for C#
				} // if
				
				// X is allocated without reading x, whose size is checked only when results are
				// copied back after the call.
				if(Math.Max(1, nrhs) < 0)
				{
					throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  " , -4000);
				}
				if(LDX<0)
				{
					throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  " , -4000);
				}
				// For nrhs = 3 and n = 4, X is a 3 by 4 Complex buffer.
				X = new Complex[Math.Max(1, nrhs), LDX];
				// A negative n makes 2*n negative, so this throws -8000 ahead of the -6000 checks.
				// For n = -2, info becomes -8000.
				if(2*n<0)
				{
					throw new ZentaraException("The expression 2*n evaluates to a negative value", -8000);
				}
				// work holds exactly 2*n Complex entries, which is empty for n = 0. It is scratch
				// and is not read back.
				work = new Complex[2*n];
				string _message;
				
				// As in f07ab, the option letters are checked after packing, so a size error
				// (-4000) takes precedence over a bad option (-6000).
				if(!fact.Equals("F") && !fact.Equals("N") && !fact.Equals("E"))
				{
					_message = " : parameter  fact has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				if(!trans.Equals("N") && !trans.Equals("T") && !trans.Equals("C"))
				{
					_message = " : parameter  trans has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				if(n < 0)
				{
					_message = " : parameter  n has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				// A negative nrhs was sized as 1 above and is rejected only here, with -6000.
				if(nrhs < 0)
				{
					_message = " : parameter  nrhs has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				// logic to check parameter equed
				if(fact.Equals("F"))
				{
					// Only fact "F" triggers this check, which accepts N, R, C or B; other fact
					// values pass equed on unchecked.
					if(!equed.Equals("N") && !equed.Equals("R") && !equed.Equals("C") && !equed.Equals("B"))
					{
						_message = " : parameter  equed has invalid value";
						throw new ZentaraException("Invalid Parameters  " + _message, -6000);
					}
				}
				// The native call updates the Complex buffers in place and writes directly into
				// ipiv, r, c, ferr and berr, none of which is length-checked here.
				F07APFT(ref call_vendor_boolean_int, ref SORDER, FACT, fact_len, TRANS, trans_len, ref n, ref nrhs, A, ref LDA, AF, ref LDAF, ipiv, 
				        EQUED, equed_len, r, c, B, ref LDB, X, ref LDX, out rcond, ferr, berr, work, rwork, out info);
				// A nonzero info is printed and not thrown, and the copy-back still follows.
				if(info != 0)
				{
					string _warning_message = "";
					string _function_name = "f07ap";
					if( info == -399 )
					{
						_warning_message = "Licence Key not found :" + "\n" +" The installation creates a 'Request or install license key' menu item " + "\n" +" under ZENTARA|TalteRia for .NET in the program files menu."+ "\n" +" The TalteRia for .NET requires you to get the licence before you start using it."+ "\n" +" Select the 'Request or install license key' menu item and follow the instructions to request a licence key."+ "\n" ;
					}
					// The ranges match f07ab: 1..n picks the zero-diagonal text and n+1 the
					// precision text. For n = 3, info = 4 is the precision case.
					if(info>0 && info<=n)
					{
						_warning_message= "Element " + info + " of the diagonal is exactly zero." + "\n" +" The factorization has been completed, but the factor U" + "\n" +" is exactly singular, so the solution and error bounds could not be computed." + "\n" +" rcond = 0.0 is returned.";
					}
					else if(info==n+1)
					{
						_warning_message= "U is nonsingular, but rcond is less than" + "\n" +" machine precision value as defined by the routine x02aj , meaning that the matrix is singular to working precision." + "\n" +" Nevertheless, the solution and error bounds are computed because there" + "\n" +" are a number of situations where the computed solution can be more accurate" + "\n" +" than the value of rcond would suggest.";
					}
					// The warning carries the native info, and the method keeps going.
					PrintManager.Warning("\n  Message " + "\n" + _warning_message + "\n" + "    Call to    " + _function_name + " returned with info = " + info + "\n");
				}
				// These repeat the pre-call checks on unchanged arrays and pass whenever those
				// did.
				if((a.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( a.GetLength(0) < LDA)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( a.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDA<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
				{
					// This is the inverse of the packing loop, and only the LDA by max(1, n)
					// region of a is overwritten.
					for(D = 0; D < LDA; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							a[D, P] = A[P, D];
						} // for C#
					} // for C#
				} // if
				
				// af is copied back whatever fact was.
				if((af.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( af.GetLength(0) < LDAF)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( af.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDAF<0)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((af.GetLength(0) > 0) && (af.GetLength(1) > 0))
				{
					// af receives AF transposed back, so af[i, j] = AF[j, i].
					for(D = 0; D < LDAF; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							af[D, P] = AF[P, D];
						} // for C#
					} // for C#
				} // if
				
				// b is overwritten with the contents of B after the call.
				if((b.Length == 0) && (Math.Max(1, nrhs) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( b.GetLength(0) < LDB)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( b.GetLength(1) < Math.Max(1, nrhs))
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDB<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, nrhs)<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((b.GetLength(0) > 0) && (b.GetLength(1) > 0))
				{
					// For n = 2 and nrhs = 2, b[0, 1] receives B[1, 0].
					for(D = 0; D < LDB; ++D)
					{
						for(int P = 0; P < Math.Max(1, nrhs); ++P)
						{
							b[D, P] = B[P, D];
						} // for C#
					} // for C#
				} // if
				
				// This first check on x comes after a, af and b have already been written back, so
				// an undersized x leaves them changed and reports -4000.
				if((x.Length == 0) && (Math.Max(1, nrhs) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( x.GetLength(0) < LDX)
					{
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( x.GetLength(1) < Math.Max(1, nrhs))
					{
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDX<0)
					{
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, nrhs)<0)
					{
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((x.GetLength(0) > 0) && (x.GetLength(1) > 0))
				{
					// Solutions go from row P of X to column P of x.
					for(D = 0; D < LDX; ++D)
					{
						for(int P = 0; P < Math.Max(1, nrhs); ++P)
						{
							x[D, P] = X[P, D];
						} // for C#
					} // for C#
				} // if
				
				// unpack bytes from the 1d array into the string
				equed = TalteRia.ZentaraUtils.getStringFromByteArray(EQUED);

				// rgf comes from rwork, the real workspace, not from the complex work.
				rgf = rwork[0];
			}
			catch(ZentaraException _talteria_exception)
			{
				// The codes come from this method's own checks: -4000, -6000 or -8000.
				info = _talteria_exception.ErrorNumber;
				string _function_name = "f07ap";
				PrintManager.Warning("\n  Message : " + _talteria_exception.Message + "\n   Call to   " + _function_name + " returned with info " +  info + "\n");
			}
			catch(System.Exception _unknown_exception)
			{
				// Every other exception, including a null argument, becomes -9000.
				info = -9000;
				string _function_name = "f07ap";
				PrintManager.Warning("\n  Message : " + _unknown_exception.Message + "\n    Call to   " + _function_name + " returned with info -9000, execution failed. "); 
			}
		}

		/// <summary>
		/// f07ar (zgetrf) : Computes the  LU factorization of a complex  m by
		/// n matrix.
		/// </summary>
		public static void f07ar(int m, int n, Complex[,] a, int[] ipiv, out int info)
		{
			// Only info is an out parameter. a and ipiv are filled in place.
			info = 0;
			try
			{
				int SORDER = 1;
				// The leading dimension follows m, the row count, so a must have at least max(1,
				// m) rows and max(1, n) columns. For m = 3 and n = 2, a 3 by 2 array passes.
				int LDA = Math.Max(1, m);
				int call_vendor_boolean_int = TalteRia.ZentaraUtils.getIntValFromBool(true);
				// The empty-array shortcut tests n, not m. An empty a with n <= 1 skips all checks
				// even when m is larger, and A is then a 1 by LDA buffer of default values.
				if((a.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( a.GetLength(0) < LDA)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( a.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDA<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// A has one row per column of a, so for m = 3 and n = 2, A is 2 by 3 and A[1, 2] =
				// a[2, 1]; each column of a is contiguous.
				Complex[,] A = new Complex[Math.Max(1, n), LDA];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
				{
					// E plays the role that D has in the other methods.
					for(int E = 0; E < LDA; ++E)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							A[P, E] = a[E, P];
						} // for C#
					} // for C#
				} // if
				
				// m and n are checked only after packing, so a size error in a (-4000) is reported
				// before a negative m or n (-6000).
				string _message;
				
				// A negative m made LDA 1, so an a with at least one row passed the size checks
				// before this rejects it.
				if(m < 0)
				{
					_message = " : parameter  m has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				// A negative n was treated as 1 in the buffer sizing above.
				if(n < 0)
				{
					_message = " : parameter  n has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}
				// ipiv is passed as [Out] with no length check here. The native routine fills it
				// and factors A in place.
				F07ARFT(ref call_vendor_boolean_int, ref SORDER, ref m, ref n, A, ref LDA, ipiv, out info);
				// A nonzero info is printed and the factors are still copied back.
				if(info != 0)
				{
					string _warning_message = "";
					string _function_name = "f07ar";
					if( info == -399 )
					{
						_warning_message = "Licence Key not found :" + "\n" +" The installation creates a 'Request or install license key' menu item " + "\n" +" under ZENTARA|TalteRia for .NET in the program files menu."+ "\n" +" The TalteRia for .NET requires you to get the licence before you start using it."+ "\n" +" Select the 'Request or install license key' menu item and follow the instructions to request a licence key."+ "\n" ;
					}
					// Any positive info selects the zero-diagonal text, -399 selects the licence
					// text, and other values print an empty message.
					if(info > 0)
					{
						_warning_message = "Element " + info + " of the diagonal is exactly zero." + "\n" +" The factorization has been completed, but the factor U" + "\n" +" is exactly singular, and division by zero will occur if it is used to solve" + "\n" +" a system of equations.";
					}
					PrintManager.Warning("\n  Message " + "\n" + _warning_message + "\n" + "    Call to    " + _function_name + " returned with info = " + info + "\n");
				}
				// These repeat the pre-call checks on the unchanged a and pass whenever those did.
				if((a.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( a.GetLength(0) < LDA)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( a.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDA<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
				{
					// a is overwritten with the contents of A, so the caller's matrix is replaced
					// by the native result. That result and ipiv are what f07as takes.
					for(int E = 0; E < LDA; ++E)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							// Only the LDA by max(1, n) region of a changes.
							a[E, P] = A[P, E];
						} // for C#
					} // for C#
				} // if
				
			}
			catch(ZentaraException _talteria_exception)
			{
				// The codes come from this method's checks: -4000 for sizes and -6000 for m or n.
				info = _talteria_exception.ErrorNumber;
				string _function_name = "f07ar";
				PrintManager.Warning("\n  Message : " + _talteria_exception.Message + "\n   Call to   " + _function_name + " returned with info " +  info + "\n");
			}
			catch(System.Exception _unknown_exception)
			{
				// Any other exception, such as a null a, becomes -9000.
				info = -9000;
				string _function_name = "f07ar";
				PrintManager.Warning("\n  Message : " + _unknown_exception.Message + "\n    Call to   " + _function_name + " returned with info -9000, execution failed. "); 
			}
			}

		/// <summary>
		/// f07as (zgetrs) : Solves a system of linear equations
		/// A
		/// * X = B,
		/// A
		/// T
		/// * X = B or
		/// A
		/// H
		/// * X = B,
		/// with a general  n by n matrix  A using the  LU factorization
		/// computed by f07ar.
		/// </summary>
		public static void f07as(string trans, int n, int nrhs, Complex[,] a, int[] ipiv, Complex[,] b, out int info)
		{
			// Only info is out, and b is updated in place.
			info = 0;
			try
			{
				// trans is reduced to one upper-cased letter and must then be N, T or C; an empty
				// value becomes a blank and fails with -6000.
				if(trans.Length == 0)
					trans = " ";
				else
					trans = trans.Substring(0, 1).ToUpper();
				// SORDER and the trans byte form are passed to the native routine unchanged.
				int SORDER = 1;
				byte[] local_trans = new byte[1];
				byte[] TRANS = TalteRia.ZentaraUtils.GetByteArrayFromString(trans, 1, local_trans);
				// Both leading dimensions follow n, and nrhs sets only b's column count.
				int LDA = Math.Max(1, n);
				int LDB = Math.Max(1, n);
				int call_vendor_boolean_int = TalteRia.ZentaraUtils.getIntValFromBool(true);
				int trans_len = 1;
				// The same empty-array shortcut applies: an empty a skips the checks only for n <=
				// 1.
				if((a.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( a.GetLength(0) < LDA)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( a.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDA<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// a is packed for reading only. The import marks it [In] and nothing copies it
				// back, so the caller's factors stay as they were.
				Complex[,] A = new Complex[Math.Max(1, n), LDA];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
				{
					for(int E = 0; E < LDA; ++E)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							A[P, E] = a[E, P];
						} // for C#
					} // for C#
				} // if
				
				// b must have at least max(1, n) rows and max(1, nrhs) columns.
				if((b.Length == 0) && (Math.Max(1, nrhs) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( b.GetLength(0) < LDB)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( b.GetLength(1) < Math.Max(1, nrhs))
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDB<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, nrhs)<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// B holds one right-hand side per row; for n = 2 and nrhs = 3 it is a 3 by 2
				// buffer.
				Complex[,] B = new Complex[Math.Max(1, nrhs), LDB];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((b.GetLength(0) > 0) && (b.GetLength(1) > 0))
				{
					for(int E = 0; E < LDB; ++E)
					{
						for(int P = 0; P < Math.Max(1, nrhs); ++P)
						{
							B[P, E] = b[E, P];
						} // for C#
					} // for C#
				} // if
				
				string _message;
				
				// Options and sizes are validated only after both buffers are packed.
				if(!trans.Equals("N") && !trans.Equals("T") && !trans.Equals("C"))
				{
					_message = " : parameter  trans has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				if(n < 0)
				{
					_message = " : parameter  n has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				if(nrhs < 0)
				{
					_message = " : parameter  nrhs has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}
				// ipiv is passed as received, with no length check, and the import marks it [In].
				F07ASFT(ref call_vendor_boolean_int, ref SORDER, TRANS, trans_len, ref n, ref nrhs, A, ref LDA, ipiv, B, ref LDB, out info);
				// Only -399 has its own text; any other nonzero info is printed with an empty
				// message, and b is still copied back.
				if(info != 0)
				{
					string _warning_message = "";
					string _function_name = "f07as";
					if( info == -399 )
					{
						_warning_message = "Licence Key not found :" + "\n" +" The installation creates a 'Request or install license key' menu item " + "\n" +" under ZENTARA|TalteRia for .NET in the program files menu."+ "\n" +" The TalteRia for .NET requires you to get the licence before you start using it."+ "\n" +" Select the 'Request or install license key' menu item and follow the instructions to request a licence key."+ "\n" ;
					}
					PrintManager.Warning("\n  Message " + "\n" + _warning_message + "\n" + "    Call to    " + _function_name + " returned with info = " + info + "\n");
				}
				// Only b is written back, so it receives the contents of B in place of the
				// right-hand sides.
				if((b.Length == 0) && (Math.Max(1, nrhs) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( b.GetLength(0) < LDB)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( b.GetLength(1) < Math.Max(1, nrhs))
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDB<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, nrhs)<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((b.GetLength(0) > 0) && (b.GetLength(1) > 0))
				{
					// This is the inverse of packing. For n = 2 and nrhs = 3, b[1, 2] = B[2, 1].
					for(int E = 0; E < LDB; ++E)
					{
						for(int P = 0; P < Math.Max(1, nrhs); ++P)
						{
							// Only the LDB by max(1, nrhs) region of b changes.
							b[E, P] = B[P, E];
						} // for C#
					} // for C#
				} // if
				
			}
			catch(ZentaraException _talteria_exception)
			{
				// The codes are -4000 for array sizes and -6000 for trans, n or nrhs.
				info = _talteria_exception.ErrorNumber;
				string _function_name = "f07as";
				PrintManager.Warning("\n  Message : " + _talteria_exception.Message + "\n   Call to   " + _function_name + " returned with info " +  info + "\n");
			}
			catch(System.Exception _unknown_exception)
			{
				// Other exceptions, including a null argument, become -9000.
				info = -9000;
				string _function_name = "f07as";
				PrintManager.Warning("\n  Message : " + _unknown_exception.Message + "\n    Call to   " + _function_name + " returned with info -9000, execution failed. "); 
			}
			}

		/// <summary>
		/// f07fb (dposvx) : Computes the solution to a real system of linear
		/// equations
		/// A * x = b,
		/// where A  is an n by n symmetric positive definite matrix and  x  and  b  are n by
		/// nrhs matrices.
		/// Error bounds on the solution and a condition estimate are also provided.
		/// </summary>
		public static void f07fb(string fact, string uplo, int n, int nrhs, double[,] a, double[,] af, ref string equed, double[] s, 
		                         double[,] b, double[,] x, out double rcond, double[] ferr, double[] berr, out int info)
		{
			// rcond stays 0 if the method fails before the native call. This variant has no rgf
			// output.
			info = 0;
			rcond = 0;
			try
			{
				// work and iwork are sized after the array checks, as 3*n doubles and n integers.
				double[] work;
				int[] iwork;
				double[,] A;
				double[,] AF;
				double[,] B;
				double[,] X;
				int D;
				// Each option keeps only its first upper-cased character, and an empty string
				// becomes a blank that fails the checks below.
				if(fact.Length == 0)
					fact = " ";
				else
					fact = fact.Substring(0, 1).ToUpper();
				if(uplo.Length == 0)
					uplo = " ";
				else
					uplo = uplo.Substring(0, 1).ToUpper();
				// Because equed is ref, the caller keeps this normalized letter even if the method
				// fails before the native call.
				if(equed.Length == 0)
					equed = " ";
				else
					equed = equed.Substring(0, 1).ToUpper();
				int SORDER = 1;
				byte[] local_fact = new byte[1];
				byte[] FACT = TalteRia.ZentaraUtils.GetByteArrayFromString(fact, 1, local_fact);
				byte[] local_uplo = new byte[1];
				byte[] UPLO = TalteRia.ZentaraUtils.GetByteArrayFromString(uplo, 1, local_uplo);
				byte[] local_equed = new byte[1];
				byte[] EQUED = TalteRia.ZentaraUtils.GetByteArrayFromString(equed, 1, local_equed);
				// All leading dimensions follow n, so b and x need max(1, n) rows whatever nrhs
				// is.
				int LDA = Math.Max(1, n);
				int LDAF = Math.Max(1, n);
				int LDB = Math.Max(1, n);
				int LDX = Math.Max(1, n);
				int call_vendor_boolean_int = TalteRia.ZentaraUtils.getIntValFromBool(true);
				int fact_len = 1;
				int uplo_len = 1;
				int equed_len = 1;
				// An empty a passes unchecked only when n is 0 or 1.
				if((a.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( a.GetLength(0) < LDA)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( a.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDA<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// A is the transposed copy, with column j of a contiguous at offset j*LDA.
				A = new double[Math.Max(1, n), LDA];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
				{
					for(D = 0; D < LDA; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							A[P, D] = a[D, P];
						} // for C#
					} // for C#
				} // if
				
				// af is checked and packed like a.
				if((af.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( af.GetLength(0) < LDAF)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( af.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDAF<0)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// AF has the same max(1, n) by LDAF shape as A.
				AF = new double[Math.Max(1, n), LDAF];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((af.GetLength(0) > 0) && (af.GetLength(1) > 0))
				{
					for(D = 0; D < LDAF; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							AF[P, D] = af[D, P];
						} // for C#
					} // for C#
				} // if
				
				// b must be at least max(1, n) by max(1, nrhs).
				if((b.Length == 0) && (Math.Max(1, nrhs) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( b.GetLength(0) < LDB)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( b.GetLength(1) < Math.Max(1, nrhs))
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDB<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, nrhs)<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// Each row of B holds one right-hand side.
				B = new double[Math.Max(1, nrhs), LDB];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((b.GetLength(0) > 0) && (b.GetLength(1) > 0))
				{
					for(D = 0; D < LDB; ++D)
					{
						for(int P = 0; P < Math.Max(1, nrhs); ++P)
						{
							B[P, D] = b[D, P];
						} // for C#
					} // for C#
				} // if
				
				// X is allocated without reading x, which is checked only at copy-back.
				if(Math.Max(1, nrhs) < 0)
				{
					throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  " , -4000);
				}
				if(LDX<0)
				{
					throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  " , -4000);
				}
				// For nrhs = 2 and n = 3, X is a 2 by 3 buffer.
				X = new double[Math.Max(1, nrhs), LDX];
				// For n = -1, 3*n = -3 and info becomes -8000 before any -6000 check. For n = 4,
				// work holds 12 doubles.
				if(3*n<0)
				{
					throw new ZentaraException("The expression 3*n evaluates to a negative value", -8000);
				}
				work = new double[3*n];
				if(n<0)
				{
					throw new ZentaraException("The expression n evaluates to a negative value", -8000);
				}
				// iwork has exactly n entries and is scratch for the native routine.
				iwork = new int[n];
				string _message;
				
				// fact must be F, N or E after normalization.
				if(!fact.Equals("F") && !fact.Equals("N") && !fact.Equals("E"))
				{
					_message = " : parameter  fact has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				// uplo accepts only U or L, so an empty uplo, which became a blank, fails here.
				if(!uplo.Equals("U") && !uplo.Equals("L"))
				{
					_message = " : parameter  uplo has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				if(n < 0)
				{
					_message = " : parameter  n has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				// A negative nrhs was sized as 1 above and is rejected only here.
				if(nrhs < 0)
				{
					_message = " : parameter  nrhs has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				// logic to check parameter equed
				if(fact.Equals("F"))
				{
					// With fact "F", equed must be N or Y, a smaller set than the N, R, C, B that
					// f07ab accepts.
					if(!equed.Equals("N") && !equed.Equals("Y"))
					{
						_message = " : parameter  equed has invalid value";
						throw new ZentaraException("Invalid Parameters  " + _message, -6000);
					}
				}
				// s, ferr and berr are passed without length checks. EQUED is converted back into
				// equed after the call.
				F07FBFT(ref call_vendor_boolean_int, ref SORDER, FACT, fact_len, UPLO, uplo_len, ref n, ref nrhs, A, ref LDA, AF, ref LDAF, EQUED, 
				        equed_len, s, B, ref LDB, X, ref LDX, out rcond, ferr, berr, work, iwork, out info);
				// A nonzero info is printed only, and all outputs are still copied back.
				if(info != 0)
				{
					string _warning_message = "";
					string _function_name = "f07fb";
					if( info == -399 )
					{
						_warning_message = "Licence Key not found :" + "\n" +" The installation creates a 'Request or install license key' menu item " + "\n" +" under ZENTARA|TalteRia for .NET in the program files menu."+ "\n" +" The TalteRia for .NET requires you to get the licence before you start using it."+ "\n" +" Select the 'Request or install license key' menu item and follow the instructions to request a licence key."+ "\n" ;
					}
					// Here 1..n gives the order of a leading minor that is not positive definite,
					// and n+1 gives the precision text. For n = 5, info = 2 and info = 6 select
					// those two texts in turn.
					if(info>0 && info<=n)
					{
						_warning_message= "The leading minor of order " + info + " of A is not positive" + "\n" +" definite, so the factorization could not be completed, and the solution has" + "\n" +" not been computed. rcond = 0.0 is returned.";
					}
					else if(info==n+1)
					{
						_warning_message= "U (or L) is nonsingular, but rcond is less than" + "\n" +" machine precision value as defined by the routine x02aj , meaning that the matrix is singular to working precision." + "\n" +" Nevertheless, the solution and error bounds are computed because there" + "\n" +" are a number of situations where the computed solution can be more accurate" + "\n" +" than the value of rcond would suggest.";
					}
					PrintManager.Warning("\n  Message " + "\n" + _warning_message + "\n" + "    Call to    " + _function_name + " returned with info = " + info + "\n");
				}
				// These repeat the pre-call checks and pass whenever those did.
				if((a.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( a.GetLength(0) < LDA)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( a.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDA<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
				{
					// a receives A transposed back, over the LDA by max(1, n) region only.
					for(D = 0; D < LDA; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							a[D, P] = A[P, D];
						} // for C#
					} // for C#
				} // if
				
				// af is copied back whatever fact was.
				if((af.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( af.GetLength(0) < LDAF)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( af.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDAF<0)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((af.GetLength(0) > 0) && (af.GetLength(1) > 0))
				{
					// af[i, j] receives AF[j, i].
					for(D = 0; D < LDAF; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							af[D, P] = AF[P, D];
						} // for C#
					} // for C#
				} // if
				
				// b is overwritten with whatever the native routine left in B.
				if((b.Length == 0) && (Math.Max(1, nrhs) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( b.GetLength(0) < LDB)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( b.GetLength(1) < Math.Max(1, nrhs))
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDB<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, nrhs)<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((b.GetLength(0) > 0) && (b.GetLength(1) > 0))
				{
					// Only the LDB by max(1, nrhs) region of b changes.
					for(D = 0; D < LDB; ++D)
					{
						for(int P = 0; P < Math.Max(1, nrhs); ++P)
						{
							b[D, P] = B[P, D];
						} // for C#
					} // for C#
				} // if
				
				// This is the first size check on x. An undersized x fails here with -4000 after
				// a, af and b were already overwritten.
				if((x.Length == 0) && (Math.Max(1, nrhs) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( x.GetLength(0) < LDX)
					{
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( x.GetLength(1) < Math.Max(1, nrhs))
					{
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDX<0)
					{
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, nrhs)<0)
					{
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((x.GetLength(0) > 0) && (x.GetLength(1) > 0))
				{
					// Solutions move from row P of X to column P of x.
					for(D = 0; D < LDX; ++D)
					{
						for(int P = 0; P < Math.Max(1, nrhs); ++P)
						{
							x[D, P] = X[P, D];
						} // for C#
					} // for C#
				} // if
				
				// unpack bytes from the 1d array into the string
				equed = TalteRia.ZentaraUtils.getStringFromByteArray(EQUED);

			}
			catch(ZentaraException _talteria_exception)
			{
				// The codes are -4000, -6000 or -8000 from this method's own checks.
				info = _talteria_exception.ErrorNumber;
				string _function_name = "f07fb";
				PrintManager.Warning("\n  Message : " + _talteria_exception.Message + "\n   Call to   " + _function_name + " returned with info " +  info + "\n");
			}
			catch(System.Exception _unknown_exception)
			{
				// Any other exception, such as a null option string, becomes -9000.
				info = -9000;
				string _function_name = "f07fb";
				PrintManager.Warning("\n  Message : " + _unknown_exception.Message + "\n    Call to   " + _function_name + " returned with info -9000, execution failed. "); 
			}
		}

		/// <summary>
		/// f07fp (zposvx) : Computes the solution to a complex system of linear
		/// equations
		/// A * x = b,
		/// where A  is an n by n Hermitian positive definite matrix and  x  and  b  are n by
		/// nrhs matrices.
		/// Error bounds on the solution and a condition estimate are also provided.
		/// </summary>
		public static void f07fp(string fact, string uplo, int n, int nrhs, Complex[,] a, Complex[,] af, ref string equed, double[] s, 
		                         Complex[,] b, Complex[,] x, out double rcond, double[] ferr, double[] berr, out int info)
		{
			// rcond stays 0 when the method fails before the native call.
			info = 0;
			rcond = 0;
			try
			{
				// Here work is Complex with 2*n entries and rwork holds n doubles. Both are
				// allocated after the array checks and are not read after the call.
				Complex[] work;
				double[] rwork;
				Complex[,] A;
				Complex[,] AF;
				Complex[,] B;
				Complex[,] X;
				int D;
				// Options are normalized to one upper-cased character, and a blank from an empty
				// string fails validation.
				if(fact.Length == 0)
					fact = " ";
				else
					fact = fact.Substring(0, 1).ToUpper();
				if(uplo.Length == 0)
					uplo = " ";
				else
					uplo = uplo.Substring(0, 1).ToUpper();
				// Being ref, equed keeps this normalized form even when a later step fails.
				if(equed.Length == 0)
					equed = " ";
				else
					equed = equed.Substring(0, 1).ToUpper();
				int SORDER = 1;
				byte[] local_fact = new byte[1];
				byte[] FACT = TalteRia.ZentaraUtils.GetByteArrayFromString(fact, 1, local_fact);
				byte[] local_uplo = new byte[1];
				byte[] UPLO = TalteRia.ZentaraUtils.GetByteArrayFromString(uplo, 1, local_uplo);
				byte[] local_equed = new byte[1];
				byte[] EQUED = TalteRia.ZentaraUtils.GetByteArrayFromString(equed, 1, local_equed);
				// All leading dimensions follow n.
				int LDA = Math.Max(1, n);
				int LDAF = Math.Max(1, n);
				int LDB = Math.Max(1, n);
				int LDX = Math.Max(1, n);
				int call_vendor_boolean_int = TalteRia.ZentaraUtils.getIntValFromBool(true);
				int fact_len = 1;
				int uplo_len = 1;
				int equed_len = 1;
				// An empty a is accepted only for n <= 1, which leaves a 1 by 1 default buffer.
				if((a.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( a.GetLength(0) < LDA)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( a.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDA<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// Complex elements are transposed into A so that each column of a is contiguous.
				A = new Complex[Math.Max(1, n), LDA];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
				{
					for(D = 0; D < LDA; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							A[P, D] = a[D, P];
						} // for C#
					} // for C#
				} // if
				
				// af gets the same checks and transposed copy as a.
				if((af.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( af.GetLength(0) < LDAF)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( af.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDAF<0)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				AF = new Complex[Math.Max(1, n), LDAF];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((af.GetLength(0) > 0) && (af.GetLength(1) > 0))
				{
					for(D = 0; D < LDAF; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							AF[P, D] = af[D, P];
						} // for C#
					} // for C#
				} // if
				
				// b is checked against max(1, n) rows and max(1, nrhs) columns.
				if((b.Length == 0) && (Math.Max(1, nrhs) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( b.GetLength(0) < LDB)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( b.GetLength(1) < Math.Max(1, nrhs))
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDB<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, nrhs)<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				B = new Complex[Math.Max(1, nrhs), LDB];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((b.GetLength(0) > 0) && (b.GetLength(1) > 0))
				{
					for(D = 0; D < LDB; ++D)
					{
						for(int P = 0; P < Math.Max(1, nrhs); ++P)
						{
							B[P, D] = b[D, P];
						} // for C#
					} // for C#
				} // if
				
				// X starts empty, and x is checked only when results are copied back.
				if(Math.Max(1, nrhs) < 0)
				{
					throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  " , -4000);
				}
				if(LDX<0)
				{
					throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  " , -4000);
				}
				X = new Complex[Math.Max(1, nrhs), LDX];
				// A negative n makes 2*n negative, so this throws -8000 first; for n = -3, info
				// becomes -8000.
				if(2*n<0)
				{
					throw new ZentaraException("The expression 2*n evaluates to a negative value", -8000);
				}
				// For n = 4, work holds 8 Complex entries.
				work = new Complex[2*n];
				if(n<0)
				{
					throw new ZentaraException("The expression n evaluates to a negative value", -8000);
				}
				// rwork has exactly n doubles. Unlike f07ap, nothing is read from it after the
				// call.
				rwork = new double[n];
				string _message;
				
				if(!fact.Equals("F") && !fact.Equals("N") && !fact.Equals("E"))
				{
					_message = " : parameter  fact has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				// uplo must be U or L after normalization.
				if(!uplo.Equals("U") && !uplo.Equals("L"))
				{
					_message = " : parameter  uplo has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				if(n < 0)
				{
					_message = " : parameter  n has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				if(nrhs < 0)
				{
					_message = " : parameter  nrhs has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				// logic to check parameter equed
				if(fact.Equals("F"))
				{
					// equed is checked only when fact is "F", and it must then be N or Y.
					if(!equed.Equals("N") && !equed.Equals("Y"))
					{
						_message = " : parameter  equed has invalid value";
						throw new ZentaraException("Invalid Parameters  " + _message, -6000);
					}
				}
				// s, ferr and berr go to native code without length checks, and the packed buffers
				// are updated in place.
				F07FPFT(ref call_vendor_boolean_int, ref SORDER, FACT, fact_len, UPLO, uplo_len, ref n, ref nrhs, A, ref LDA, AF, ref LDAF, EQUED, 
				        equed_len, s, B, ref LDB, X, ref LDX, out rcond, ferr, berr, work, rwork, out info);
				if(info != 0)
				{
					string _warning_message = "";
					string _function_name = "f07fp";
					if( info == -399 )
					{
						_warning_message = "Licence Key not found :" + "\n" +" The installation creates a 'Request or install license key' menu item " + "\n" +" under ZENTARA|TalteRia for .NET in the program files menu."+ "\n" +" The TalteRia for .NET requires you to get the licence before you start using it."+ "\n" +" Select the 'Request or install license key' menu item and follow the instructions to request a licence key."+ "\n" ;
					}
					// 1..n reports a leading minor that is not positive definite, and n+1 reports
					// the precision condition; other nonzero values except -399 get an empty
					// message.
					if(info>0 && info<=n)
					{
						_warning_message= "The leading minor of order " + info + " of A is not positive" + "\n" +" definite, so the factorization could not be completed, and the solution has" + "\n" +" not been computed. rcond = 0.0 is returned.";
					}
					else if(info==n+1)
					{
						_warning_message= "U (or L) is nonsingular, but rcond is less than" + "\n" +" machine precision value as defined by the routine x02aj , meaning that the matrix is singular to working precision." + "\n" +" Nevertheless, the solution and error bounds are computed because there" + "\n" +" are a number of situations where the computed solution can be more accurate" + "\n" +" than the value of rcond would suggest.";
					}
					PrintManager.Warning("\n  Message " + "\n" + _warning_message + "\n" + "    Call to    " + _function_name + " returned with info = " + info + "\n");
				}
				// These repeat the pre-call checks on unchanged arrays.
				if((a.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( a.GetLength(0) < LDA)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( a.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDA<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
				{
					// a receives A transposed back.
					for(D = 0; D < LDA; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							a[D, P] = A[P, D];
						} // for C#
					} // for C#
				} // if
				
				if((af.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( af.GetLength(0) < LDAF)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( af.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDAF<0)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array af : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((af.GetLength(0) > 0) && (af.GetLength(1) > 0))
				{
					// af receives AF transposed back whatever fact was.
					for(D = 0; D < LDAF; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							af[D, P] = AF[P, D];
						} // for C#
					} // for C#
				} // if
				
				if((b.Length == 0) && (Math.Max(1, nrhs) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( b.GetLength(0) < LDB)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( b.GetLength(1) < Math.Max(1, nrhs))
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDB<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, nrhs)<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((b.GetLength(0) > 0) && (b.GetLength(1) > 0))
				{
					// b is replaced by the contents of B.
					for(D = 0; D < LDB; ++D)
					{
						for(int P = 0; P < Math.Max(1, nrhs); ++P)
						{
							b[D, P] = B[P, D];
						} // for C#
					} // for C#
				} // if
				
				// This is the first x check. Failing it leaves a, af and b already updated and
				// reports -4000.
				if((x.Length == 0) && (Math.Max(1, nrhs) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( x.GetLength(0) < LDX)
					{
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( x.GetLength(1) < Math.Max(1, nrhs))
					{
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDX<0)
					{
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, nrhs)<0)
					{
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((x.GetLength(0) > 0) && (x.GetLength(1) > 0))
				{
					for(D = 0; D < LDX; ++D)
					{
						for(int P = 0; P < Math.Max(1, nrhs); ++P)
						{
							// Row P of X becomes column P of x.
							x[D, P] = X[P, D];
						} // for C#
					} // for C#
				} // if
				
				// unpack bytes from the 1d array into the string
				equed = TalteRia.ZentaraUtils.getStringFromByteArray(EQUED);

			}
			catch(ZentaraException _talteria_exception)
			{
				// The codes are -4000, -6000 or -8000 from the checks above.
				info = _talteria_exception.ErrorNumber;
				string _function_name = "f07fp";
				PrintManager.Warning("\n  Message : " + _talteria_exception.Message + "\n   Call to   " + _function_name + " returned with info " +  info + "\n");
			}
			catch(System.Exception _unknown_exception)
			{
				// Other exceptions become -9000.
				info = -9000;
				string _function_name = "f07fp";
				PrintManager.Warning("\n  Message : " + _unknown_exception.Message + "\n    Call to   " + _function_name + " returned with info -9000, execution failed. "); 
			}
		}

		/// <summary>
		/// f07hd (dpbtrf) : Computes the Cholesky factorization of a real symmetric
		/// positive definite band matrix.
		/// </summary>
		public static void f07hd(string uplo, int n, int kd, double[,] ab, out int info)
		{
			// Only info is out, and ab is updated in place.
			info = 0;
			try
			{
				// uplo keeps its first upper-cased letter and must be U or L.
				if(uplo.Length == 0)
					uplo = " ";
				else
					uplo = uplo.Substring(0, 1).ToUpper();
				int SORDER = 1;
				byte[] local_uplo = new byte[1];
				byte[] UPLO = TalteRia.ZentaraUtils.GetByteArrayFromString(uplo, 1, local_uplo);
				// LDAB is kd + 1 and, unlike the other leading dimensions here, is not clamped
				// with Math.Max. For kd = 2 and n = 5, ab must be at least 3 by 5, and AB becomes
				// a 5 by 3 buffer.
				int LDAB = kd + 1;
				int call_vendor_boolean_int = TalteRia.ZentaraUtils.getIntValFromBool(true);
				int uplo_len = 1;
				// An empty ab skips the checks only when n <= 1. If kd is also negative enough to
				// make LDAB negative, the allocation below throws and info ends as -9000.
				if((ab.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( ab.GetLength(0) < LDAB)
					{
						throw new ZentaraException("Invalid dimension for array ab : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( ab.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array ab : Supplied value for the second dimension is less than the required value " , -4000);
					}
					// A kd below -1 makes LDAB negative and is caught here with -4000. kd = -1
					// gives LDAB = 0, which passes, and is rejected later by the kd check with
					// -6000.
					if(LDAB<0)
					{
						throw new ZentaraException("Invalid dimension for array ab : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array ab : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// AB[P, D] = ab[D, P], so each column of ab, holding kd + 1 values, is contiguous.
				double[,] AB = new double[Math.Max(1, n), LDAB];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((ab.GetLength(0) > 0) && (ab.GetLength(1) > 0))
				{
					for(int D = 0; D < LDAB; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							AB[P, D] = ab[D, P];
						} // for C#
					} // for C#
				} // if
				
				string _message;
				
				// Option and size parameters are validated only after packing.
				if(!uplo.Equals("U") && !uplo.Equals("L"))
				{
					_message = " : parameter  uplo has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				if(n < 0)
				{
					_message = " : parameter  n has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				// kd is checked only here, after it has already set LDAB.
				if(kd < 0)
				{
					_message = " : parameter  kd has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}
				// The native routine updates AB in place and needs no workspace.
				F07HDFT(ref call_vendor_boolean_int, ref SORDER, UPLO, uplo_len, ref n, ref kd, AB, ref LDAB, out info);
				if(info != 0)
				{
					string _warning_message = "";
					string _function_name = "f07hd";
					if( info == -399 )
					{
						_warning_message = "Licence Key not found :" + "\n" +" The installation creates a 'Request or install license key' menu item " + "\n" +" under ZENTARA|TalteRia for .NET in the program files menu."+ "\n" +" The TalteRia for .NET requires you to get the licence before you start using it."+ "\n" +" Select the 'Request or install license key' menu item and follow the instructions to request a licence key."+ "\n" ;
					}
					// Any positive info selects the leading-minor text. The copy-back still runs,
					// so ab receives whatever the routine left.
					if(info > 0)
					{
						_warning_message = "The leading minor of order " + info + " is not positive definite and" + "\n" +" the factorization could not be completed. Hence A itself is not positive" + "\n" +" definite. This may indicate an error in forming the matrix A. There is no" + "\n" +" method specifically designed to factorize a symmetric band matrix which is" + "\n" +" not positive definite; the matrix must be treated either as a nonsymmetric" + "\n" +" band matrix, by calling the method rtnrefs1 or as a full symmetric matrix, by" + "\n" +" calling the method rtnrefs2.";
					}
					PrintManager.Warning("\n  Message " + "\n" + _warning_message + "\n" + "    Call to    " + _function_name + " returned with info = " + info + "\n");
				}
				// These repeat the pre-call checks and pass whenever those did.
				if((ab.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( ab.GetLength(0) < LDAB)
					{
						throw new ZentaraException("Invalid dimension for array ab : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( ab.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array ab : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDAB<0)
					{
						throw new ZentaraException("Invalid dimension for array ab : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array ab : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((ab.GetLength(0) > 0) && (ab.GetLength(1) > 0))
				{
					// ab is overwritten from AB over the LDAB by max(1, n) region, which is the
					// form f07he takes as its ab.
					for(int D = 0; D < LDAB; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							ab[D, P] = AB[P, D];
						} // for C#
					} // for C#
				} // if
				
			}
			catch(ZentaraException _talteria_exception)
			{
				// The codes are -4000 for ab's size and -6000 for uplo, n or kd.
				info = _talteria_exception.ErrorNumber;
				string _function_name = "f07hd";
				PrintManager.Warning("\n  Message : " + _talteria_exception.Message + "\n   Call to   " + _function_name + " returned with info " +  info + "\n");
			}
			catch(System.Exception _unknown_exception)
			{
				// Other exceptions, including a null ab or a negative allocation size, become
				// -9000.
				info = -9000;
				string _function_name = "f07hd";
				PrintManager.Warning("\n  Message : " + _unknown_exception.Message + "\n    Call to   " + _function_name + " returned with info -9000, execution failed. "); 
			}
			}

		/// <summary>
		/// f07he (dpbtrs) : Solves a real symmetric positive definite band system
		/// of linear equations
		/// A
		/// * X = B,
		/// where  A
		/// is an n by n symmetric positive definite band matrix, with the
		/// Cholesky factorization of  A
		/// computed by f07hd.
		/// </summary>
		public static void f07he(string uplo, int n, int kd, int nrhs, double[,] ab, double[,] b, out int info)
		{
			// Only info is out, and only b is changed.
			info = 0;
			try
			{
				if(uplo.Length == 0)
					uplo = " ";
				else
					uplo = uplo.Substring(0, 1).ToUpper();
				int SORDER = 1;
				byte[] local_uplo = new byte[1];
				byte[] UPLO = TalteRia.ZentaraUtils.GetByteArrayFromString(uplo, 1, local_uplo);
				// LDAB = kd + 1 as in f07hd, so the same kd limits apply. LDB follows n.
				int LDAB = kd + 1;
				int LDB = Math.Max(1, n);
				int call_vendor_boolean_int = TalteRia.ZentaraUtils.getIntValFromBool(true);
				int uplo_len = 1;
				// An empty ab skips the checks only when n <= 1.
				if((ab.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( ab.GetLength(0) < LDAB)
					{
						throw new ZentaraException("Invalid dimension for array ab : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( ab.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array ab : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDAB<0)
					{
						throw new ZentaraException("Invalid dimension for array ab : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array ab : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// AB is packed for reading only. The import marks it [In] and it is not copied
				// back, so the caller's ab is unchanged.
				double[,] AB = new double[Math.Max(1, n), LDAB];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((ab.GetLength(0) > 0) && (ab.GetLength(1) > 0))
				{
					for(int D = 0; D < LDAB; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							AB[P, D] = ab[D, P];
						} // for C#
					} // for C#
				} // if
				
				// b must be at least max(1, n) by max(1, nrhs).
				if((b.Length == 0) && (Math.Max(1, nrhs) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( b.GetLength(0) < LDB)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( b.GetLength(1) < Math.Max(1, nrhs))
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDB<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, nrhs)<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// Each row of B holds one right-hand side.
				double[,] B = new double[Math.Max(1, nrhs), LDB];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((b.GetLength(0) > 0) && (b.GetLength(1) > 0))
				{
					for(int D = 0; D < LDB; ++D)
					{
						for(int P = 0; P < Math.Max(1, nrhs); ++P)
						{
							B[P, D] = b[D, P];
						} // for C#
					} // for C#
				} // if
				
				string _message;
				
				if(!uplo.Equals("U") && !uplo.Equals("L"))
				{
					_message = " : parameter  uplo has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				if(n < 0)
				{
					_message = " : parameter  n has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				// kd is validated after packing, as in f07hd.
				if(kd < 0)
				{
					_message = " : parameter  kd has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				// A negative nrhs was sized as 1 above and is rejected here.
				if(nrhs < 0)
				{
					_message = " : parameter  nrhs has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}
				// Only B is changed by the native routine.
				F07HEFT(ref call_vendor_boolean_int, ref SORDER, UPLO, uplo_len, ref n, ref kd, ref nrhs, AB, ref LDAB, B, ref LDB, out info);
				if(info != 0)
				{
					string _warning_message = "";
					string _function_name = "f07he";
					// Only -399 has its own text, and any other nonzero info prints an empty
					// message.
					if( info == -399 )
					{
						_warning_message = "Licence Key not found :" + "\n" +" The installation creates a 'Request or install license key' menu item " + "\n" +" under ZENTARA|TalteRia for .NET in the program files menu."+ "\n" +" The TalteRia for .NET requires you to get the licence before you start using it."+ "\n" +" Select the 'Request or install license key' menu item and follow the instructions to request a licence key."+ "\n" ;
					}
					PrintManager.Warning("\n  Message " + "\n" + _warning_message + "\n" + "    Call to    " + _function_name + " returned with info = " + info + "\n");
				}
				// These repeat the pre-call b checks.
				if((b.Length == 0) && (Math.Max(1, nrhs) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( b.GetLength(0) < LDB)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( b.GetLength(1) < Math.Max(1, nrhs))
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDB<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, nrhs)<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((b.GetLength(0) > 0) && (b.GetLength(1) > 0))
				{
					// b receives B transposed back, so its right-hand sides are replaced.
					for(int D = 0; D < LDB; ++D)
					{
						for(int P = 0; P < Math.Max(1, nrhs); ++P)
						{
							b[D, P] = B[P, D];
						} // for C#
					} // for C#
				} // if
				
			}
			catch(ZentaraException _talteria_exception)
			{
				// The codes are -4000 or -6000 from this method's checks.
				info = _talteria_exception.ErrorNumber;
				string _function_name = "f07he";
				PrintManager.Warning("\n  Message : " + _talteria_exception.Message + "\n   Call to   " + _function_name + " returned with info " +  info + "\n");
			}
			catch(System.Exception _unknown_exception)
			{
				// Other exceptions become -9000.
				info = -9000;
				string _function_name = "f07he";
				PrintManager.Warning("\n  Message : " + _unknown_exception.Message + "\n    Call to   " + _function_name + " returned with info -9000, execution failed. "); 
			}
			}

		/// <summary>
		/// f07te (dtrtrs) : Solves a real triangular system of linear equations
		/// A
		/// * X = B or
		/// A
		/// T
		/// * X = B,
		/// where  A  is an n by n triangular matrix.
		/// </summary>
		public static void f07te(string uplo, string trans, string diag, int n, int nrhs, double[,] a, double[,] b, out int info)
		{
			// Only info is out, and b is updated in place.
			info = 0;
			try
			{
				// uplo, trans and diag each keep their first upper-cased letter, and empty values
				// become blanks that fail the checks.
				if(uplo.Length == 0)
					uplo = " ";
				else
					uplo = uplo.Substring(0, 1).ToUpper();
				if(trans.Length == 0)
					trans = " ";
				else
					trans = trans.Substring(0, 1).ToUpper();
				if(diag.Length == 0)
					diag = " ";
				else
					diag = diag.Substring(0, 1).ToUpper();
				int SORDER = 1;
				byte[] local_uplo = new byte[1];
				byte[] UPLO = TalteRia.ZentaraUtils.GetByteArrayFromString(uplo, 1, local_uplo);
				byte[] local_trans = new byte[1];
				byte[] TRANS = TalteRia.ZentaraUtils.GetByteArrayFromString(trans, 1, local_trans);
				byte[] local_diag = new byte[1];
				byte[] DIAG = TalteRia.ZentaraUtils.GetByteArrayFromString(diag, 1, local_diag);
				// Both leading dimensions follow n.
				int LDA = Math.Max(1, n);
				int LDB = Math.Max(1, n);
				int call_vendor_boolean_int = TalteRia.ZentaraUtils.getIntValFromBool(true);
				int uplo_len = 1;
				int trans_len = 1;
				// An empty a passes unchecked only when n is 0 or 1.
				if((a.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( a.GetLength(0) < LDA)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( a.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDA<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// A is read-only to the native routine, marked [In], and is not copied back, so a
				// keeps its values.
				double[,] A = new double[Math.Max(1, n), LDA];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
				{
					for(int D = 0; D < LDA; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							A[P, D] = a[D, P];
						} // for C#
					} // for C#
				} // if
				
				// b must be at least max(1, n) by max(1, nrhs).
				if((b.Length == 0) && (Math.Max(1, nrhs) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( b.GetLength(0) < LDB)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( b.GetLength(1) < Math.Max(1, nrhs))
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDB<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, nrhs)<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// B holds one right-hand side per row.
				double[,] B = new double[Math.Max(1, nrhs), LDB];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((b.GetLength(0) > 0) && (b.GetLength(1) > 0))
				{
					for(int D = 0; D < LDB; ++D)
					{
						for(int P = 0; P < Math.Max(1, nrhs); ++P)
						{
							B[P, D] = b[D, P];
						} // for C#
					} // for C#
				} // if
				
				string _message;
				
				// uplo must be U or L.
				if(!uplo.Equals("U") && !uplo.Equals("L"))
				{
					_message = " : parameter  uplo has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				// trans accepts N, T or C.
				if(!trans.Equals("N") && !trans.Equals("T") && !trans.Equals("C"))
				{
					_message = " : parameter  trans has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				// diag must be N or U.
				if(!diag.Equals("N") && !diag.Equals("U"))
				{
					_message = " : parameter  diag has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				if(n < 0)
				{
					_message = " : parameter  n has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				if(nrhs < 0)
				{
					_message = " : parameter  nrhs has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}
				// The diag length is passed as the literal 1, the same value as the other option
				// lengths.
				F07TEFT(ref call_vendor_boolean_int, ref SORDER, UPLO, uplo_len, TRANS, trans_len, DIAG, 1, ref n, ref nrhs, A, ref LDA, B, ref LDB, out info);
				if(info != 0)
				{
					string _warning_message = "";
					string _function_name = "f07te";
					if( info == -399 )
					{
						_warning_message = "Licence Key not found :" + "\n" +" The installation creates a 'Request or install license key' menu item " + "\n" +" under ZENTARA|TalteRia for .NET in the program files menu."+ "\n" +" The TalteRia for .NET requires you to get the licence before you start using it."+ "\n" +" Select the 'Request or install license key' menu item and follow the instructions to request a licence key."+ "\n" ;
					}
					// Any positive info selects the zero-diagonal text. b is copied back even
					// then.
					if(info > 0)
					{
						_warning_message = "Element " + info + " of the diagonal is exactly zero." + "\n" +" A is singular and the solution has not been computed.";
					}
					PrintManager.Warning("\n  Message " + "\n" + _warning_message + "\n" + "    Call to    " + _function_name + " returned with info = " + info + "\n");
				}
				// These repeat the pre-call checks for b.
				if((b.Length == 0) && (Math.Max(1, nrhs) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( b.GetLength(0) < LDB)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( b.GetLength(1) < Math.Max(1, nrhs))
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDB<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, nrhs)<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((b.GetLength(0) > 0) && (b.GetLength(1) > 0))
				{
					// b receives B transposed back.
					for(int D = 0; D < LDB; ++D)
					{
						for(int P = 0; P < Math.Max(1, nrhs); ++P)
						{
							b[D, P] = B[P, D];
						} // for C#
					} // for C#
				} // if
				
			}
			catch(ZentaraException _talteria_exception)
			{
				// The codes are -4000 or -6000.
				info = _talteria_exception.ErrorNumber;
				string _function_name = "f07te";
				PrintManager.Warning("\n  Message : " + _talteria_exception.Message + "\n   Call to   " + _function_name + " returned with info " +  info + "\n");
			}
			catch(System.Exception _unknown_exception)
			{
				// Other exceptions, such as a null option string, become -9000.
				info = -9000;
				string _function_name = "f07te";
				PrintManager.Warning("\n  Message : " + _unknown_exception.Message + "\n    Call to   " + _function_name + " returned with info -9000, execution failed. "); 
			}
			}

		/// <summary>
		/// f07th (dtrrfs) : Returns error bounds for the solution of a real
		/// triangular system of linear equations
		/// A
		/// * X = B,
		/// A
		/// T
		/// * X = B or
		/// A
		/// H
		/// * X = B,
		/// where  A  is an n by n triangular matrix.
		/// </summary>
		public static void f07th(string uplo, string trans, string diag, int n, int nrhs, double[,] a, double[,] b, double[,] x, 
		                         double[] ferr, double[] berr, out int info)
		{
			// Only info is out. ferr and berr receive results directly from the native call, since
			// they are passed without packing.
			info = 0;
			try
			{
				// All three options keep only their first upper-cased letter.
				if(uplo.Length == 0)
					uplo = " ";
				else
					uplo = uplo.Substring(0, 1).ToUpper();
				if(trans.Length == 0)
					trans = " ";
				else
					trans = trans.Substring(0, 1).ToUpper();
				if(diag.Length == 0)
					diag = " ";
				else
					diag = diag.Substring(0, 1).ToUpper();
				int SORDER = 1;
				byte[] local_uplo = new byte[1];
				byte[] UPLO = TalteRia.ZentaraUtils.GetByteArrayFromString(uplo, 1, local_uplo);
				byte[] local_trans = new byte[1];
				byte[] TRANS = TalteRia.ZentaraUtils.GetByteArrayFromString(trans, 1, local_trans);
				byte[] local_diag = new byte[1];
				byte[] DIAG = TalteRia.ZentaraUtils.GetByteArrayFromString(diag, 1, local_diag);
				// A, B and X all use max(1, n) as leading dimension.
				int LDA = Math.Max(1, n);
				int LDB = Math.Max(1, n);
				int LDX = Math.Max(1, n);
				int call_vendor_boolean_int = TalteRia.ZentaraUtils.getIntValFromBool(true);
				int uplo_len = 1;
				int trans_len = 1;
				int diag_len = 1;
				// An empty a passes unchecked only for n <= 1.
				if((a.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( a.GetLength(0) < LDA)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( a.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDA<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// A is packed for reading only.
				double[,] A = new double[Math.Max(1, n), LDA];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
				{
					for(int D = 0; D < LDA; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							A[P, D] = a[D, P];
						} // for C#
					} // for C#
				} // if
				
				// b must be at least max(1, n) by max(1, nrhs).
				if((b.Length == 0) && (Math.Max(1, nrhs) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( b.GetLength(0) < LDB)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( b.GetLength(1) < Math.Max(1, nrhs))
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDB<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, nrhs)<0)
					{
						throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// B is packed for reading only, since the import marks it [In].
				double[,] B = new double[Math.Max(1, nrhs), LDB];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((b.GetLength(0) > 0) && (b.GetLength(1) > 0))
				{
					for(int D = 0; D < LDB; ++D)
					{
						for(int P = 0; P < Math.Max(1, nrhs); ++P)
						{
							B[P, D] = b[D, P];
						} // for C#
					} // for C#
				} // if
				
				// Here x is an input: it is checked and packed before the call, and X is marked
				// [In] and never copied back, so x stays unchanged.
				if((x.Length == 0) && (Math.Max(1, nrhs) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( x.GetLength(0) < LDX)
					{
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( x.GetLength(1) < Math.Max(1, nrhs))
					{
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDX<0)
					{
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, nrhs)<0)
					{
						throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// X is filled from x, one right-hand side per row.
				double[,] X = new double[Math.Max(1, nrhs), LDX];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((x.GetLength(0) > 0) && (x.GetLength(1) > 0))
				{
					for(int D = 0; D < LDX; ++D)
					{
						for(int P = 0; P < Math.Max(1, nrhs); ++P)
						{
							X[P, D] = x[D, P];
						} // for C#
					} // for C#
				} // if
				
				// A negative n makes 3*n negative and gives -8000. For n = 2, work holds 6
				// doubles.
				if(3*n<0)
				{
					throw new ZentaraException("The expression 3*n evaluates to a negative value", -8000);
				}
				// work and iwork are scratch and are not read afterwards.
				double[] work = new double[3*n];
				if(n<0)
				{
					throw new ZentaraException("The expression n evaluates to a negative value", -8000);
				}
				// iwork has exactly n integers.
				int[] iwork = new int[n];
				string _message;
				
				// The option checks run only after all three arrays are packed.
				if(!uplo.Equals("U") && !uplo.Equals("L"))
				{
					_message = " : parameter  uplo has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				if(!trans.Equals("N") && !trans.Equals("T") && !trans.Equals("C"))
				{
					_message = " : parameter  trans has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				if(!diag.Equals("N") && !diag.Equals("U"))
				{
					_message = " : parameter  diag has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				if(n < 0)
				{
					_message = " : parameter  n has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				if(nrhs < 0)
				{
					_message = " : parameter  nrhs has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}
				// Only ferr, berr and the two scratch arrays are written. Nothing is unpacked
				// after the call.
				F07THFT(ref call_vendor_boolean_int, ref SORDER, UPLO, uplo_len, TRANS, trans_len, DIAG, diag_len, ref n, ref nrhs, A, ref LDA, B, ref LDB, 
				        X, ref LDX, ferr, berr, work, iwork, out info);
				if(info != 0)
				{
					string _warning_message = "";
					string _function_name = "f07th";
					// Only -399 has its own text, and other nonzero info prints an empty message.
					if( info == -399 )
					{
						_warning_message = "Licence Key not found :" + "\n" +" The installation creates a 'Request or install license key' menu item " + "\n" +" under ZENTARA|TalteRia for .NET in the program files menu."+ "\n" +" The TalteRia for .NET requires you to get the licence before you start using it."+ "\n" +" Select the 'Request or install license key' menu item and follow the instructions to request a licence key."+ "\n" ;
					}
					PrintManager.Warning("\n  Message " + "\n" + _warning_message + "\n" + "    Call to    " + _function_name + " returned with info = " + info + "\n");
				}
			}
			catch(ZentaraException _talteria_exception)
			{
				// The codes are -4000, -6000 or -8000.
				info = _talteria_exception.ErrorNumber;
				string _function_name = "f07th";
				PrintManager.Warning("\n  Message : " + _talteria_exception.Message + "\n   Call to   " + _function_name + " returned with info " +  info + "\n");
			}
			catch(System.Exception _unknown_exception)
			{
				// Other exceptions become -9000.
				info = -9000;
				string _function_name = "f07th";
				PrintManager.Warning("\n  Message : " + _unknown_exception.Message + "\n    Call to   " + _function_name + " returned with info -9000, execution failed. "); 
			}
			}

		/// <summary>
		/// f07tj (dtrtri) : Computes the inverse of a real triangular matrix  A .
		/// </summary>
		public static void f07tj(string uplo, string diag, int n, double[,] a, out int info)
		{
			// Only info is out, and a is replaced by the native result.
			info = 0;
			try
			{
				// uplo and diag each keep their first upper-cased letter.
				if(uplo.Length == 0)
					uplo = " ";
				else
					uplo = uplo.Substring(0, 1).ToUpper();
				if(diag.Length == 0)
					diag = " ";
				else
					diag = diag.Substring(0, 1).ToUpper();
				int SORDER = 1;
				byte[] local_uplo = new byte[1];
				byte[] UPLO = TalteRia.ZentaraUtils.GetByteArrayFromString(uplo, 1, local_uplo);
				byte[] local_diag = new byte[1];
				byte[] DIAG = TalteRia.ZentaraUtils.GetByteArrayFromString(diag, 1, local_diag);
				// LDA follows n.
				int LDA = Math.Max(1, n);
				int call_vendor_boolean_int = TalteRia.ZentaraUtils.getIntValFromBool(true);
				int uplo_len = 1;
				int diag_len = 1;
				// An empty a passes unchecked only when n is 0 or 1.
				if((a.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( a.GetLength(0) < LDA)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( a.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDA<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// A is packed from a and later copied back, so a serves as both input and output.
				double[,] A = new double[Math.Max(1, n), LDA];
				// pack the 2d array into the one that will be passed to TalteRia
				// check for 0 size array 
				if((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
				{
					for(int D = 0; D < LDA; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							A[P, D] = a[D, P];
						} // for C#
					} // for C#
				} // if
				
				string _message;
				
				// uplo must be U or L.
				if(!uplo.Equals("U") && !uplo.Equals("L"))
				{
					_message = " : parameter  uplo has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				// diag must be N or U.
				if(!diag.Equals("N") && !diag.Equals("U"))
				{
					_message = " : parameter  diag has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}

				if(n < 0)
				{
					_message = " : parameter  n has invalid value";
					throw new ZentaraException("Invalid Parameters  " + _message, -6000);
				}
				// The native routine works on A in place and needs no workspace.
				F07TJFT(ref call_vendor_boolean_int, ref SORDER, UPLO, uplo_len, DIAG, diag_len, ref n, A, ref LDA, out info);
				if(info != 0)
				{
					string _warning_message = "";
					string _function_name = "f07tj";
					if( info == -399 )
					{
						_warning_message = "Licence Key not found :" + "\n" +" The installation creates a 'Request or install license key' menu item " + "\n" +" under ZENTARA|TalteRia for .NET in the program files menu."+ "\n" +" The TalteRia for .NET requires you to get the licence before you start using it."+ "\n" +" Select the 'Request or install license key' menu item and follow the instructions to request a licence key."+ "\n" ;
					}
					// Any positive info selects the zero-diagonal text, and the copy-back still
					// runs.
					if(info > 0)
					{
						_warning_message = "Element " + info + " of the diagonal is exactly zero." + "\n" +" A is singular its inverse cannot be computed.";
					}
					PrintManager.Warning("\n  Message " + "\n" + _warning_message + "\n" + "    Call to    " + _function_name + " returned with info = " + info + "\n");
				}
				// These repeat the pre-call checks on the unchanged a.
				if((a.Length == 0) && (Math.Max(1, n) == 1))
				{
					// nothing to be done 
				}
				else
				{
					if( a.GetLength(0) < LDA)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value " , -4000);
					}
					if( a.GetLength(1) < Math.Max(1, n))
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value " , -4000);
					}
					if(LDA<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  " , -4000);
					}
					if(Math.Max(1, n)<0)
					{
						throw new ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  " , -4000);
					}
				} // end if
				// unpack the 2d array into the one that will be returned to the user
				if((a.GetLength(0) > 0) && (a.GetLength(1) > 0))
				{
					// a receives A transposed back over the LDA by max(1, n) region.
					for(int D = 0; D < LDA; ++D)
					{
						for(int P = 0; P < Math.Max(1, n); ++P)
						{
							a[D, P] = A[P, D];
						} // for C#
					} // for C#
				} // if
				
			}
			catch(ZentaraException _talteria_exception)
			{
				// The codes are -4000 for sizes and -6000 for options or n.
				info = _talteria_exception.ErrorNumber;
				string _function_name = "f07tj";
				PrintManager.Warning("\n  Message : " + _talteria_exception.Message + "\n   Call to   " + _function_name + " returned with info " +  info + "\n");
			}
			catch(System.Exception _unknown_exception)
			{
				// Other exceptions, including a null a, become -9000.
				info = -9000;
				string _function_name = "f07tj";
				PrintManager.Warning("\n  Message : " + _unknown_exception.Message + "\n    Call to   " + _function_name + " returned with info -9000, execution failed. "); 
			}
			}

	}

}
