/*
 * Wraps entry points of one native library in public static methods that take .NET strings and
 * arrays and report their status through an out ifail value. Each wrapper cuts its option strings
 * to one upper-case character and turns strings into byte buffers, with each buffer's length
 * passed as a separate argument. Where the matrix arrives as a 2-D array, the wrapper checks its
 * size and copies it into a transposed buffer before the native call, which also receives the
 * PrintManager callbacks. After the call, a nonzero ifail makes the wrapper split the 200-byte
 * error buffer into tokens and pick a message by error code, token count and ifail. Exceptions
 * raised inside a wrapper's try block are caught there and turned into negative ifail values.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
	
////////////////////////////////////////////////
// X04 Chapter
////////////////////////////////////////////////


namespace TalteRia {

		
	/// <summary>
	/// Holds no state: every wrapper builds its own buffers per call, so calls share nothing beyond
	/// the PrintManager members they pass to the native side and use for warnings.
	/// </summary>
	public static class X04 {
		
	
		/// <summary>
		/// Native binding for x04ca. Every string travels as a byte[] followed by its length as an
		/// int, and scalars go by ref. The [In] attribute marshals the array only toward native
		/// code, so nothing written into it comes back to the managed copy.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint="X04CAFT")]
		private static extern void X04CAFT(ref int sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, byte[] matrix, int matrix_len, byte[] diag, int diag_len, ref int m, ref int n, [In]double[,] a, ref int lda, byte[] title, int title_len, ref int nout, byte[] errbuf, int errbuf_len, ref int ifail);
		
		/// <summary>
		///X04CAFT prints all or part of a real two-dimensional array.
		/// </summary>
		public static void x04ca(string matrix, string diag, int m, int n, double[,] a, string title, out int ifail) {
			// Gives the out parameter a value before any work. On every later path it is
			// overwritten: set to 1 just before the native call and then taken from that call, or
			// set by one of the catch blocks.
			ifail = 0;
			byte[] errbuf;
			int errbuf_len;
			try {
			// The native side writes diagnostic text into this 200-byte buffer. The same size goes
			// in errbuf_len, so the two must change together.
			errbuf = new byte[200];
			
			errbuf_len = 200;
			
			// Option arguments are cut to their first character and upper-cased, so "lower"
			// becomes "L". An empty string becomes a single space, so the one-byte buffer below
			// always has a character to hold. A null string throws NullReferenceException, which
			// the general catch turns into ifail -9000.
			if (matrix.Length == 0){
				matrix = " ";
			} else {
				matrix = matrix.Substring(0, 1).ToUpper();
			}
			if (diag.Length == 0){
				diag = " ";
			} else {
				diag = diag.Substring(0, 1).ToUpper();
			}
			// Option strings are always one character long after the step above, so their length
			// is fixed at 1, not taken from the string.
			int matrix_len;
			matrix_len = 1;
			
			
			
			byte[] matrix_byteArray;
			matrix_byteArray = new byte[1];
			byte[] matrix_byteArrayMarshaller;
			// The helper gets the text, a byte count and a preallocated buffer. The array it
			// returns, not matrix_byteArray, is what the native call receives.
			matrix_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(matrix, 1, matrix_byteArray);
			
			int diag_len;
			diag_len = 1;
			
			
			
			byte[] diag_byteArray;
			diag_byteArray = new byte[1];
			byte[] diag_byteArrayMarshaller;
			diag_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(diag, 1, diag_byteArray);
			
			
			byte[] title_byteArray;
			// The title buffer is exactly as long as the title, with no terminator byte; the
			// native side learns the length from title_len. An empty title gives a zero-length
			// buffer and length 0.
			title_byteArray = new byte[title.Length];
			byte[] title_byteArrayMarshaller;
			title_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(title, title.Length, title_byteArray);
			
			int lda;
			// The leading dimension is at least 1 even when m is 0 or negative, so m = 0 gives lda
			// = 1. The checks and the transposed buffer below use this value, not m.
			lda = Math.Max(1, m);
			int title_len;
			title_len = title.Length;
			double[,] a_minCol;
			a_minCol = null;
			// Checks are skipped only when a has no elements and n is at most 1. For example, new
			// double[0,0] with n = 0 passes straight through to the copy step.
			if (!(a.Length == 0 && Math.Max(1, n) == 1)) {
				// These checks run before any native call. A ZentaraException thrown here lands in the
				// first catch, so ifail becomes -4000 and a warning is printed; nothing is thrown
				// to the caller.
				if (a.GetLength(0) < lda) {
					// Example: with m = 3, lda is 3, so a 2-by-4 array fails here even when n is
					// only 2.
					throw new TalteRia.ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
				}
				// The column count required is max(1, n). An array with a zero-length second
				// dimension therefore fails here unless the whole array is empty and the check was
				// skipped.
				if (a.GetLength(1) < Math.Max(1, n)) {
					throw new TalteRia.ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
				}
				if (lda < 0) {
					throw new TalteRia.ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
				}
				if (Math.Max(1, n) < 0) {
					throw new TalteRia.ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
				}
			}
			// The buffer is allocated as [columns, rows]. Because C# stores 2-D arrays row by row,
			// writing a[i,j] into a_minCol[j,i] lays the values out one column after another. For
			// m = 2 and n = 3, memory holds a[0,0], a[1,0], a[0,1], a[1,1], a[0,2], a[1,2].
			a_minCol = new double[Math.Max(1, n) ,lda];
			// The copy runs only when both dimensions of a are nonzero; otherwise the buffer keeps
			// its default zeros. Only the first lda rows and max(1, n) columns are read, so extra
			// rows or columns in a caller's larger array are ignored.
			if (a.GetLength(0) > 0 && a.GetLength(1) > 0) {
				for (int a_i = 0; a_i < lda; a_i++) { for (int a_j = 0; a_j < Math.Max(1, n); a_j++) {a_minCol[a_j, a_i] = a[a_i,a_j]; }}
			}
			
			// nout1 is passed as the native sorder argument and nrec1 as its nout argument. Both
			// are fixed here and not exposed to the caller.
			int nout1;
			nout1 = 1;
			int diag_len1;
			// The *_len1 copies carry the same values as the originals and are passed by value
			// right after their byte arrays.
			diag_len1 = diag_len;
			int matrix_len1;
			matrix_len1 = matrix_len;
			int title_len1;
			title_len1 = title_len;
			int nrec1;
			nrec1 = 6;
			// ifail goes in by ref with the value 1. Whatever the native routine leaves in it is
			// what the caller receives, unless a later exception replaces it.
			ifail = 1;
			// The argument order must match the extern declaration exactly. P/Invoke binds by
			// position, so swapping two same-typed arguments would compile but pass wrong data.
			X04CAFT(ref nout1, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, matrix_byteArrayMarshaller, matrix_len1, diag_byteArrayMarshaller, diag_len1, ref m, ref n, a_minCol, ref lda, title_byteArrayMarshaller, title_len1, ref nrec1, errbuf, errbuf_len, ref ifail);
			// Zero means success, so the buffer is parsed and a warning is printed only on a
			// nonzero result.
			if (ifail != 0) {
				System.String strMessageAux;
				strMessageAux = "";
				System.String functionName;
				functionName = "x04ca";
				System.Text.ASCIIEncoding encoding;
				encoding = new System.Text.ASCIIEncoding();
				System.String errorBufferAux;
				// The whole 200-byte buffer is decoded, including unused zero bytes. Those become
				// '\0' characters, which the token pattern below never matches, so they drop out.
				errorBufferAux = encoding.GetString(errbuf);
				MatchCollection numbers;
				// A token is a run of letters, digits, '-', '.' or '+'. The class part "---" is a
				// range from '-' to '-', so it adds only the hyphen. Spaces, quotes, '=' and ','
				// split tokens, so "value = 'Q'" gives the tokens "value" and "Q".
				numbers = Regex.Matches(errorBufferAux, @"[a-zA-Z0-9---.\+]+");
				int noOfNumbers;
				noOfNumbers = numbers.Count;
				// -399 is handled before any token parsing and gets a fixed licence message
				// whatever the buffer holds.
				if (ifail == -399){
					strMessageAux = string.Format(
					                       "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				}
				else {
					// At least three tokens are needed before the second is read. With two or
					// fewer, strMessageAux stays empty and only the generic warning line is
					// printed.
					if (noOfNumbers > 2) {
						System.String errCode;
						// The second token is treated as the error code. int.Parse requires it to
						// be an integer; if it is not, the FormatException lands in the general
						// catch and ifail becomes -9000.
						errCode = numbers[1].Value;
						int errCodeInt;
						errCodeInt = int.Parse(errCode);
							// A branch is chosen only when the code string, the exact token count
							// and ifail all match. Example: tokens with "99999" second, four
							// tokens in all and ifail 1 give the matrix message, filled with the
							// fourth token. Any mismatch leaves the message empty.
							if ((errCode == "99999") && (noOfNumbers == 4) && (ifail == 1)) {
								
								strMessageAux = string.Format(
								                       "On entry, matrix is not valid: matrix = '{0}'." ,
								                       numbers[3].Value);
									
							} else if ((errCode=="99997")&&(noOfNumbers == 5)&&(ifail==2)){
								
								strMessageAux = string.Format(
								                       "On entry, matrix = '{0}', but diag is not valid:\n diag = '{1}'." ,
								                       numbers[3].Value
								                       , numbers[4].Value);
									
							}
							else if ((errCode=="99998")&&(noOfNumbers == 5)&&(ifail==3)){
								
								strMessageAux = string.Format(
								                       "On entry, m = {0} and first dimension of array a = {1}.\n Constraint: m <= first dimension of array a." ,
								                       numbers[3].Value
								                       , numbers[4].Value);
									
							}
					}
				}
				// This warning is printed for every nonzero ifail, including codes no branch
				// recognised. In that case the message line is blank but the function name and
				// ifail value still appear.
				PrintManager.Warning ("\n  Message " + "\n" +
					strMessageAux + "\n" +
					"    Call to    " +
					functionName + 
					" returned with ifail = " +
					ifail + "\n");
			}
			} catch (TalteRia.ZentaraException e) {
				// ZentaraException carries its own code. For the dimension checks above it is
				// -4000, and that value replaces anything else in ifail.
				ifail=e.ErrorNumber;
				// error found in ZENTARA Lib.
				System.String functionName;
				functionName = "x04ca";
				PrintManager.Warning ("\n  Message : " + e.Message + 
					"\n   Call to   " + functionName + " returned with ifail " + ifail + "\n");
			} catch (Exception e) {
				// Any other exception, such as a null argument, a failed int.Parse or a failure to
				// load or call the native entry point, is reported as -9000 with its message.
				ifail = -9000;
				System.String functionName;
				functionName = "x04ca";
				PrintManager.Warning ("\n  Message : " + e.Message + 
					"\n    Call to   "+ functionName + " returned with ifail -9000, execution failed. ");
			}
		}
		/// <summary>
		/// This overload takes the 2-D array and is used by the x04cb wrapper that transposes its
		/// input first.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint="X04CBFT")]
		private static extern void X04CBFT(ref int sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, byte[] matrix, int matrix_len, byte[] diag, int diag_len, ref int m, ref int n, [In]double[,] a, ref int lda, byte[] form, int form_len, byte[] title, int title_len, byte[] labrow, int labrow_len, [In] byte[] rlabs_byteArray, int rlabs_element_len, byte[] labcol, int labcol_len, [In] byte[] clabs_byteArray, int clabs_element_len, ref int ncols, ref int indent, ref int nout, byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// The same native entry point is bound a second time with a flat double[]. The flat x04cb
		/// wrapper uses it to pass the caller's array without copying.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint="X04CBFT")]
		private static extern void X04CBFT(ref int sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, byte[] matrix, int matrix_len, byte[] diag, int diag_len, ref int m, ref int n, [In] double[] a, ref int lda, byte[] form, int form_len, byte[] title, int title_len, byte[] labrow, int labrow_len, [In] byte[] rlabs_byteArray, int rlabs_element_len, byte[] labcol, int labcol_len, [In] byte[] clabs_byteArray, int clabs_element_len, ref int ncols, ref int indent, ref int nout, byte[] errbuf, int errbuf_len, ref int ifail);
		
		/// <summary>
		///X04CBFT prints a real two-dimensional array using a user-specifiable format.
		/// </summary>
		public static void x04cb(string matrix, string diag, int m, int n, double[,] a, string form, string title, string labrow, string[] rlabs, string labcol, string[] clabs, int ncols, int indent, out int ifail) {
			// x04cb follows the same sequence as x04ca. It also has format, label and layout
			// arguments that all have to be marshalled before the call.
			ifail = 0;
			byte[] errbuf;
			int errbuf_len;
			try {
			errbuf = new byte[200];
			
			errbuf_len = 200;
			
			if (matrix.Length == 0){
				matrix = " ";
			} else {
				matrix = matrix.Substring(0, 1).ToUpper();
			}
			if (diag.Length == 0){
				diag = " ";
			} else {
				diag = diag.Substring(0, 1).ToUpper();
			}
			// labrow and labcol are normalised like matrix and diag. Their upper-cased first
			// character decides below how many label strings are packed.
			if (labrow.Length == 0){
				labrow = " ";
			} else {
				labrow = labrow.Substring(0, 1).ToUpper();
			}
			if (labcol.Length == 0){
				labcol = " ";
			} else {
				labcol = labcol.Substring(0, 1).ToUpper();
			}
			int matrix_len;
			matrix_len = 1;
			
			
			
			byte[] matrix_byteArray;
			matrix_byteArray = new byte[1];
			byte[] matrix_byteArrayMarshaller;
			matrix_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(matrix, 1, matrix_byteArray);
			
			int diag_len;
			diag_len = 1;
			
			
			
			byte[] diag_byteArray;
			diag_byteArray = new byte[1];
			byte[] diag_byteArrayMarshaller;
			diag_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(diag, 1, diag_byteArray);
			
			
			byte[] form_byteArray;
			form_byteArray = new byte[form.Length];
			byte[] form_byteArrayMarshaller;
			// The format string is sent at its full length like the title, not cut to one
			// character.
			form_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(form, form.Length, form_byteArray);
			
			
			byte[] title_byteArray;
			title_byteArray = new byte[title.Length];
			byte[] title_byteArrayMarshaller;
			title_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(title, title.Length, title_byteArray);
			
			
			byte[] labrow_byteArray;
			labrow_byteArray = new byte[1];
			byte[] labrow_byteArrayMarshaller;
			labrow_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(labrow, 1, labrow_byteArray);
			
			
			byte[] labcol_byteArray;
			labcol_byteArray = new byte[1];
			byte[] labcol_byteArrayMarshaller;
			labcol_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(labcol, 1, labcol_byteArray);
			
			int lda;
			lda = Math.Max(1, m);
			int form_len;
			form_len = form.Length;
			int title_len;
			title_len = title.Length;
			int labrow_len;
			labrow_len = 1;
			int rlabs_element_len;
			// The helper's result is used as the fixed width for every row label. The same value
			// sizes the packed buffer and goes to the native side as rlabs_element_len.
			rlabs_element_len = TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(rlabs);
			int labcol_len;
			labcol_len = 1;
			int clabs_element_len;
			clabs_element_len = TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(clabs);
			
			int numOfRowsOrColumnsForByteArray;
			numOfRowsOrColumnsForByteArray = 0;
			// Only "C" packs m labels; any other value packs one. This comparison works because
			// labrow was upper-cased above, so "c" also matches.
			if (labrow == "C"){
				numOfRowsOrColumnsForByteArray = m;
			}
			else{
				numOfRowsOrColumnsForByteArray = 1;
			}
			
			byte[] rlabs_byteArray;
			// The buffer holds count times width bytes. For example, labrow "C" with m = 3 and a
			// width of 5 gives 15 bytes. If the width is 0, the buffer is empty whatever the
			// count.
			rlabs_byteArray = new byte[ numOfRowsOrColumnsForByteArray * TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(rlabs) ];
			
			byte[] rlabs_byteArrayMarshaller;
			// The helper fills fixed-width slots, one per label, into the preallocated buffer. Its
			// return value is what the native call gets.
			rlabs_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromStringArray(rlabs, numOfRowsOrColumnsForByteArray, TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(rlabs), rlabs_byteArray);
			
			
			
			// The counter is reused for the column labels. It must be reset here, or the row count
			// from above would leak into the clabs size.
			numOfRowsOrColumnsForByteArray = 0;
			if (labcol == "C"){
				// Column labels scale with n in the same way that row labels scale with m; any
				// labcol other than "C" packs a single slot.
				numOfRowsOrColumnsForByteArray = n;
			}
			else{
				numOfRowsOrColumnsForByteArray = 1;
			}
			
			byte[] clabs_byteArray;
			clabs_byteArray = new byte[ numOfRowsOrColumnsForByteArray * TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(clabs) ];
			
			byte[] clabs_byteArrayMarshaller;
			clabs_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromStringArray(clabs, numOfRowsOrColumnsForByteArray, TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(clabs), clabs_byteArray);
			
			
			double[,] a_minCol;
			a_minCol = null;
			// The 2-D array checks repeat those in x04ca and are skipped under the same
			// empty-array condition. A failure is reported through the ZentaraException catch, not
			// by throwing to the caller.
			if (!(a.Length == 0 && Math.Max(1, n) == 1)) {
				if (a.GetLength(0) < lda) {
					throw new TalteRia.ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
				}
				if (a.GetLength(1) < Math.Max(1, n)) {
					throw new TalteRia.ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
				}
				if (lda < 0) {
					throw new TalteRia.ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
				}
				if (Math.Max(1, n) < 0) {
					throw new TalteRia.ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
				}
			}
			// The transposed copy works as in x04ca: a_minCol[j,i] = a[i,j] gives the
			// column-by-column layout, and only the first lda rows and max(1, n) columns are read.
			a_minCol = new double[Math.Max(1, n) ,lda];
			if (a.GetLength(0) > 0 && a.GetLength(1) > 0) {
				for (int a_i = 0; a_i < lda; a_i++) { for (int a_j = 0; a_j < Math.Max(1, n); a_j++) {a_minCol[a_j, a_i] = a[a_i,a_j]; }}
			}
			
			int nout1;
			nout1 = 1;
			int diag_len1;
			diag_len1 = diag_len;
			int matrix_len1;
			matrix_len1 = matrix_len;
			int form_len1;
			form_len1 = form_len;
			int title_len1;
			title_len1 = title_len;
			int labrow_len1;
			labrow_len1 = labrow_len;
			int rlabs_element_len1;
			rlabs_element_len1 = rlabs_element_len;
			int labcol_len1;
			labcol_len1 = labcol_len;
			int clabs_element_len1;
			clabs_element_len1 = clabs_element_len;
			int nrec1;
			// nrec1 fills the native nout slot with the fixed value 6, as in x04ca; ncols and
			// indent come from the caller unchanged.
			nrec1 = 6;
			ifail = 1;
			// This call resolves to the double[,] extern overload because a_minCol is 2-D.
			X04CBFT(ref nout1, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, matrix_byteArrayMarshaller, matrix_len1, diag_byteArrayMarshaller, diag_len1, ref m, ref n, a_minCol, ref lda, form_byteArrayMarshaller, form_len1, title_byteArrayMarshaller, title_len1, labrow_byteArrayMarshaller, labrow_len1, rlabs_byteArrayMarshaller, rlabs_element_len1, labcol_byteArrayMarshaller, labcol_len1, clabs_byteArrayMarshaller, clabs_element_len1, ref ncols, ref indent, ref nrec1, errbuf, errbuf_len, ref ifail);
			if (ifail != 0) {
				System.String strMessageAux;
				strMessageAux = "";
				System.String functionName;
				functionName = "x04cb";
				System.Text.ASCIIEncoding encoding;
				encoding = new System.Text.ASCIIEncoding();
				System.String errorBufferAux;
				errorBufferAux = encoding.GetString(errbuf);
				MatchCollection numbers;
				numbers = Regex.Matches(errorBufferAux, @"[a-zA-Z0-9---.\+]+");
				int noOfNumbers;
				noOfNumbers = numbers.Count;
				if (ifail == -399){
					strMessageAux = string.Format(
					                       "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				}
				else {
					if (noOfNumbers > 2) {
						System.String errCode;
						errCode = numbers[1].Value;
						int errCodeInt;
						errCodeInt = int.Parse(errCode);
							// The code table here has more entries than x04ca, and the same code
							// can mean different things in different wrappers. In x04ca, 99999
							// pairs with ifail 1 in the same way, but codes such as 99994 and
							// 99993 occur only in the formatted wrappers.
							if ((errCode == "99994") && (noOfNumbers == 4) && (ifail == 5)) {
								
								// The format text is used as written. Its placeholders decide
								// which tokens, if any, end up in the message.
								strMessageAux = string.Format(
								                       "The string [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] has not been recognized as a valid format." ,
								                       numbers[3].Value);
									
							} else if ((errCode=="99999")&&(noOfNumbers == 4)&&(ifail==1)){
								
								strMessageAux = string.Format(
								                       "On entry, matrix is not valid: matrix = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] ." ,
								                       numbers[3].Value);
									
							}
							else if ((errCode=="99997")&&(noOfNumbers == 5)&&(ifail==2)){
								
								strMessageAux = string.Format(
								                       "On entry, matrix = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] , but diag is not valid:\n diag = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] ." ,
								                       numbers[3].Value
								                       , numbers[4].Value);
									
							}
							else if ((errCode=="99998")&&(noOfNumbers == 5)&&(ifail==3)){
								
								strMessageAux = string.Format(
								                       "On entry, m = {0} and first dimension of array a = {1}.\n Constraint: m <= first dimension of array a." ,
								                       numbers[3].Value
								                       , numbers[4].Value);
									
							}
							else if ((errCode=="99995")&&(noOfNumbers == 4)&&(ifail==4)){
								
								strMessageAux = string.Format(
								                       "The string [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] has not been recognized as a valid format." ,
								                       numbers[3].Value);
									
							}
							else if ((errCode=="99996")&&(noOfNumbers == 5)&&(ifail==6)){
								
								strMessageAux = string.Format(
								                       "On entry, either labrow or labcol is not valid:\n labrow = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] , labcol = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] ." ,
								                       numbers[3].Value
								                       , numbers[4].Value);
									
							}
							else if ((errCode=="99993")&&(noOfNumbers == 5)&&(ifail==7)){
								
								// The two tokens after the code fill the ncols and indent values
								// in the message; five tokens in all are required.
								strMessageAux = string.Format(
								                       "On entry, ncols - indent is not wide enough to hold at least one matrix\ncolumn: ncols = {0}, indent = {1}." ,
								                       numbers[3].Value
								                       , numbers[4].Value);
									
							}
					}
				}
				PrintManager.Warning ("\n  Message " + "\n" +
					strMessageAux + "\n" +
					"    Call to    " +
					functionName + 
					" returned with ifail = " +
					ifail + "\n");
			}
			} catch (TalteRia.ZentaraException e) {
				ifail=e.ErrorNumber;
				// error found in ZENTARA Lib.
				System.String functionName;
				functionName = "x04cb";
				PrintManager.Warning ("\n  Message : " + e.Message + 
					"\n   Call to   " + functionName + " returned with ifail " + ifail + "\n");
			} catch (Exception e) {
				ifail = -9000;
				System.String functionName;
				functionName = "x04cb";
				PrintManager.Warning ("\n  Message : " + e.Message + 
					"\n    Call to   "+ functionName + " returned with ifail -9000, execution failed. ");
			}
		}

		/// <summary>
		/// Flat-array overload of x04cb. It does the same string and label marshalling but no
		/// dimension checks and no transposition. The caller's array goes straight to the native
		/// side, so it should already hold the column-by-column order that the 2-D overload builds,
		/// with lda = max(1, m) values per column.
		/// </summary>
		public static void x04cb(string matrix, string diag, int m, int n, double[] a, string form, string title, string labrow, string[] rlabs, string labcol, string[] clabs, int ncols, int indent, out int ifail) {
			ifail = 0;
			byte[] errbuf;
			int errbuf_len;
			try {
			errbuf = new byte[200];
			
			errbuf_len = 200;
			
			if (matrix.Length == 0){
				matrix = " ";
			} else {
				matrix = matrix.Substring(0, 1).ToUpper();
			}
			if (diag.Length == 0){
				diag = " ";
			} else {
				diag = diag.Substring(0, 1).ToUpper();
			}
			if (labrow.Length == 0){
				labrow = " ";
			} else {
				labrow = labrow.Substring(0, 1).ToUpper();
			}
			if (labcol.Length == 0){
				labcol = " ";
			} else {
				labcol = labcol.Substring(0, 1).ToUpper();
			}
			int matrix_len;
			matrix_len = 1;
			
			
			
			byte[] matrix_byteArray;
			matrix_byteArray = new byte[1];
			byte[] matrix_byteArrayMarshaller;
			matrix_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(matrix, 1, matrix_byteArray);
			
			int diag_len;
			diag_len = 1;
			
			
			
			byte[] diag_byteArray;
			diag_byteArray = new byte[1];
			byte[] diag_byteArrayMarshaller;
			diag_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(diag, 1, diag_byteArray);
			
			
			byte[] form_byteArray;
			form_byteArray = new byte[form.Length];
			byte[] form_byteArrayMarshaller;
			form_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(form, form.Length, form_byteArray);
			
			
			byte[] title_byteArray;
			title_byteArray = new byte[title.Length];
			byte[] title_byteArrayMarshaller;
			title_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(title, title.Length, title_byteArray);
			
			
			byte[] labrow_byteArray;
			labrow_byteArray = new byte[1];
			byte[] labrow_byteArrayMarshaller;
			labrow_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(labrow, 1, labrow_byteArray);
			
			
			byte[] labcol_byteArray;
			labcol_byteArray = new byte[1];
			byte[] labcol_byteArrayMarshaller;
			labcol_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(labcol, 1, labcol_byteArray);
			
			int lda;
			// lda is still computed and passed so the native side can step through the flat array.
			// Nothing here checks that a.Length covers lda times n.
			lda = Math.Max(1, m);
			int form_len;
			form_len = form.Length;
			int title_len;
			title_len = title.Length;
			int labrow_len;
			labrow_len = 1;
			int rlabs_element_len;
			rlabs_element_len = TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(rlabs);
			int labcol_len;
			labcol_len = 1;
			int clabs_element_len;
			clabs_element_len = TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(clabs);
			
			int numOfRowsOrColumnsForByteArray;
			numOfRowsOrColumnsForByteArray = 0;
			if (labrow == "C"){
				numOfRowsOrColumnsForByteArray = m;
			}
			else{
				numOfRowsOrColumnsForByteArray = 1;
			}
			
			byte[] rlabs_byteArray;
			rlabs_byteArray = new byte[ numOfRowsOrColumnsForByteArray * TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(rlabs) ];
			
			byte[] rlabs_byteArrayMarshaller;
			rlabs_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromStringArray(rlabs, numOfRowsOrColumnsForByteArray, TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(rlabs), rlabs_byteArray);
			
			
			
			numOfRowsOrColumnsForByteArray = 0;
			if (labcol == "C"){
				numOfRowsOrColumnsForByteArray = n;
			}
			else{
				numOfRowsOrColumnsForByteArray = 1;
			}
			
			byte[] clabs_byteArray;
			clabs_byteArray = new byte[ numOfRowsOrColumnsForByteArray * TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(clabs) ];
			
			byte[] clabs_byteArrayMarshaller;
			clabs_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromStringArray(clabs, numOfRowsOrColumnsForByteArray, TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(clabs), clabs_byteArray);
			
			
			
			int nout1;
			nout1 = 1;
			int diag_len1;
			diag_len1 = diag_len;
			int matrix_len1;
			matrix_len1 = matrix_len;
			int form_len1;
			form_len1 = form_len;
			int title_len1;
			title_len1 = title_len;
			int labrow_len1;
			labrow_len1 = labrow_len;
			int rlabs_element_len1;
			rlabs_element_len1 = rlabs_element_len;
			int labcol_len1;
			labcol_len1 = labcol_len;
			int clabs_element_len1;
			clabs_element_len1 = clabs_element_len;
			int nrec1;
			nrec1 = 6;
			ifail = 1;
			// The argument a is double[], so this binds to the flat extern overload; no managed
			// copy is made.
			X04CBFT(ref nout1, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, matrix_byteArrayMarshaller, matrix_len1, diag_byteArrayMarshaller, diag_len1, ref m, ref n, a, ref lda, form_byteArrayMarshaller, form_len1, title_byteArrayMarshaller, title_len1, labrow_byteArrayMarshaller, labrow_len1, rlabs_byteArrayMarshaller, rlabs_element_len1, labcol_byteArrayMarshaller, labcol_len1, clabs_byteArrayMarshaller, clabs_element_len1, ref ncols, ref indent, ref nrec1, errbuf, errbuf_len, ref ifail);
			if (ifail != 0) {
				System.String strMessageAux;
				strMessageAux = "";
				System.String functionName;
				functionName = "x04cb";
				System.Text.ASCIIEncoding encoding;
				encoding = new System.Text.ASCIIEncoding();
				System.String errorBufferAux;
				errorBufferAux = encoding.GetString(errbuf);
				MatchCollection numbers;
				numbers = Regex.Matches(errorBufferAux, @"[a-zA-Z0-9---.\+]+");
				int noOfNumbers;
				noOfNumbers = numbers.Count;
				if (ifail == -399){
					strMessageAux = string.Format(
					                       "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				}
				else {
					if (noOfNumbers > 2) {
						System.String errCode;
						errCode = numbers[1].Value;
						int errCodeInt;
						errCodeInt = int.Parse(errCode);
							if ((errCode == "99994") && (noOfNumbers == 4) && (ifail == 5)) {
								
								strMessageAux = string.Format(
								                       "The string [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] has not been recognized as a valid format." ,
								                       numbers[3].Value);
									
							} else if ((errCode=="99999")&&(noOfNumbers == 4)&&(ifail==1)){
								
								strMessageAux = string.Format(
								                       "On entry, matrix is not valid: matrix = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] ." ,
								                       numbers[3].Value);
									
							}
							else if ((errCode=="99997")&&(noOfNumbers == 5)&&(ifail==2)){
								
								strMessageAux = string.Format(
								                       "On entry, matrix = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] , but diag is not valid:\n diag = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] ." ,
								                       numbers[3].Value
								                       , numbers[4].Value);
									
							}
							else if ((errCode=="99998")&&(noOfNumbers == 5)&&(ifail==3)){
								
								strMessageAux = string.Format(
								                       "On entry, m = {0} and first dimension of array a = {1}.\n Constraint: m <= first dimension of array a." ,
								                       numbers[3].Value
								                       , numbers[4].Value);
									
							}
							else if ((errCode=="99995")&&(noOfNumbers == 4)&&(ifail==4)){
								
								strMessageAux = string.Format(
								                       "The string [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] has not been recognized as a valid format." ,
								                       numbers[3].Value);
									
							}
							else if ((errCode=="99996")&&(noOfNumbers == 5)&&(ifail==6)){
								
								strMessageAux = string.Format(
								                       "On entry, either labrow or labcol is not valid:\n labrow = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] , labcol = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] ." ,
								                       numbers[3].Value
								                       , numbers[4].Value);
									
							}
							else if ((errCode=="99993")&&(noOfNumbers == 5)&&(ifail==7)){
								
								strMessageAux = string.Format(
								                       "On entry, ncols - indent is not wide enough to hold at least one matrix\ncolumn: ncols = {0}, indent = {1}." ,
								                       numbers[3].Value
								                       , numbers[4].Value);
									
							}
					}
				}
				PrintManager.Warning ("\n  Message " + "\n" +
					strMessageAux + "\n" +
					"    Call to    " +
					functionName + 
					" returned with ifail = " +
					ifail + "\n");
			}
			} catch (TalteRia.ZentaraException e) {
				ifail=e.ErrorNumber;
				// error found in ZENTARA Lib.
				System.String functionName;
				functionName = "x04cb";
				PrintManager.Warning ("\n  Message : " + e.Message + 
					"\n   Call to   " + functionName + " returned with ifail " + ifail + "\n");
			} catch (Exception e) {
				ifail = -9000;
				System.String functionName;
				functionName = "x04cb";
				PrintManager.Warning ("\n  Message : " + e.Message + 
					"\n    Call to   "+ functionName + " returned with ifail -9000, execution failed. ");
			}
		}
		/// <summary>
		/// This binding takes no leading dimension and no nout argument. The packed array is passed
		/// flat with the [In] attribute.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint="X04CCFT")]
		private static extern void X04CCFT(ref int sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, byte[] uplo, int uplo_len, byte[] diag, int diag_len, ref int n, [In]double[] a, byte[] title, int title_len, byte[] errbuf, int errbuf_len, ref int ifail);
		
		/// <summary>
		///X04CCFT prints a real triangular matrix stored in packed form.
		/// </summary>
		public static void x04cc(string uplo, string diag, int n, double[] a, string title, out int ifail) {
			// x04cc passes its array without managed-side length checks. The native routine gets
			// only n and the array, so the array must already hold the packed triangle the routine
			// expects for n.
			ifail = 0;
			byte[] errbuf;
			int errbuf_len;
			try {
			errbuf = new byte[200];
			
			errbuf_len = 200;
			
			// uplo is normalised in the same way as the other option strings, to its first
			// character upper-cased or a single space.
			if (uplo.Length == 0){
				uplo = " ";
			} else {
				uplo = uplo.Substring(0, 1).ToUpper();
			}
			if (diag.Length == 0){
				diag = " ";
			} else {
				diag = diag.Substring(0, 1).ToUpper();
			}
			int uplo_len;
			uplo_len = 1;
			
			
			
			byte[] uplo_byteArray;
			uplo_byteArray = new byte[1];
			byte[] uplo_byteArrayMarshaller;
			uplo_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(uplo, 1, uplo_byteArray);
			
			int diag_len;
			diag_len = 1;
			
			
			
			byte[] diag_byteArray;
			diag_byteArray = new byte[1];
			byte[] diag_byteArrayMarshaller;
			diag_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(diag, 1, diag_byteArray);
			
			
			byte[] title_byteArray;
			title_byteArray = new byte[title.Length];
			byte[] title_byteArrayMarshaller;
			title_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(title, title.Length, title_byteArray);
			
			int title_len;
			title_len = title.Length;
			int nout1;
			nout1 = 1;
			int diag_len1;
			diag_len1 = diag_len;
			int uplo_len1;
			uplo_len1 = uplo_len;
			int title_len1;
			title_len1 = title_len;
			// As in the other wrappers, ifail is primed with 1 and the native value replaces it.
			// No nrec1 is set up because this entry point has no nout slot.
			ifail = 1;
			X04CCFT(ref nout1, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, uplo_byteArrayMarshaller, uplo_len1, diag_byteArrayMarshaller, diag_len1, ref n, a, title_byteArrayMarshaller, title_len1, errbuf, errbuf_len, ref ifail);
			if (ifail != 0) {
				System.String strMessageAux;
				strMessageAux = "";
				System.String functionName;
				functionName = "x04cc";
				System.Text.ASCIIEncoding encoding;
				encoding = new System.Text.ASCIIEncoding();
				System.String errorBufferAux;
				errorBufferAux = encoding.GetString(errbuf);
				MatchCollection numbers;
				numbers = Regex.Matches(errorBufferAux, @"[a-zA-Z0-9---.\+]+");
				int noOfNumbers;
				noOfNumbers = numbers.Count;
				if (ifail == -399){
					strMessageAux = string.Format(
					                       "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				}
				else {
					if (noOfNumbers > 2) {
						System.String errCode;
						errCode = numbers[1].Value;
						int errCodeInt;
						errCodeInt = int.Parse(errCode);
							// Only two codes are mapped here, 99999 with ifail 1 and 99998 with
							// ifail 2, each needing exactly four tokens; the fourth token fills
							// the message.
							if ((errCode == "99999") && (noOfNumbers == 4) && (ifail == 1)) {
								
								strMessageAux = string.Format(
								                       "On entry, uplo is not valid: uplo = '{0}'." ,
								                       numbers[3].Value);
									
							} else if ((errCode=="99998")&&(noOfNumbers == 4)&&(ifail==2)){
								
								strMessageAux = string.Format(
								                       "On entry, diag is not valid: diag = '{0}'." ,
								                       numbers[3].Value);
									
							}
					}
				}
				PrintManager.Warning ("\n  Message " + "\n" +
					strMessageAux + "\n" +
					"    Call to    " +
					functionName + 
					" returned with ifail = " +
					ifail + "\n");
			}
			} catch (TalteRia.ZentaraException e) {
				ifail=e.ErrorNumber;
				// error found in ZENTARA Lib.
				System.String functionName;
				functionName = "x04cc";
				PrintManager.Warning ("\n  Message : " + e.Message + 
					"\n   Call to   " + functionName + " returned with ifail " + ifail + "\n");
			} catch (Exception e) {
				ifail = -9000;
				System.String functionName;
				functionName = "x04cc";
				PrintManager.Warning ("\n  Message : " + e.Message + 
					"\n    Call to   "+ functionName + " returned with ifail -9000, execution failed. ");
			}
		}
		/// <summary>
		/// Band-matrix binding. kl and ku are passed by ref along with m and n, and the band
		/// storage goes as a 2-D array with an explicit leading dimension.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint="X04CEFT")]
		private static extern void X04CEFT(ref int sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, ref int m, ref int n, ref int kl, ref int ku, [In]double[,] a, ref int lda, byte[] title, int title_len, byte[] errbuf, int errbuf_len, ref int ifail);
		
		/// <summary>
		///X04CEFT prints a real rectangular band matrix stored in packed form.
		/// </summary>
		public static void x04ce(int m, int n, int kl, int ku, double[,] a, string title, out int ifail) {
			// x04ce has no option strings, so only the title is converted to bytes before the band
			// array is checked and reshaped.
			ifail = 0;
			byte[] errbuf;
			int errbuf_len;
			try {
			errbuf = new byte[200];
			
			errbuf_len = 200;
			
			int nout1;
			nout1 = 1;
			
			
			byte[] title_byteArray;
			title_byteArray = new byte[title.Length];
			byte[] title_byteArrayMarshaller;
			title_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(title, title.Length, title_byteArray);
			
			int lda;
			// The band storage needs kl + ku + 1 rows, whatever m is. For example, kl = 1 and ku =
			// 2 give lda = 4.
			lda = kl + ku + 1;
			int title_len1;
			title_len1 = title.Length;
			double[,] a_minCol;
			a_minCol = null;
			// The required column count is max(1, min(m + ku, n)). For example, m = 2, n = 6 and
			// ku = 1 give min(3, 6) = 3 columns, and m = 5, n = 4 and ku = 2 give 4. The
			// empty-array skip uses this count in the same way n is used in x04ca.
			if (!(a.Length == 0 && Math.Max(1, Math.Min(m + ku, n)) == 1)) {
				if (a.GetLength(0) < lda) {
					throw new TalteRia.ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
				}
				if (a.GetLength(1) < Math.Max(1, Math.Min(m + ku, n))) {
					throw new TalteRia.ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
				}
				// If kl + ku + 1 is negative, the row check above cannot fail, so this check is
				// what throws. For example, kl = -5 and ku = 0 give lda = -4 and ifail -4000.
				if (lda < 0) {
					throw new TalteRia.ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
				}
				if (Math.Max(1, Math.Min(m + ku, n)) < 0) {
					throw new TalteRia.ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
				}
			}
			// The transposed buffer has the band column count as its first dimension and lda as
			// its second. Reading a[i,j] for the first lda rows and that many columns lays the
			// band out column by column for the native side.
			a_minCol = new double[Math.Max(1, Math.Min(m + ku, n)) ,lda];
			if (a.GetLength(0) > 0 && a.GetLength(1) > 0) {
				for (int a_i = 0; a_i < lda; a_i++) { for (int a_j = 0; a_j < Math.Max(1, Math.Min(m + ku, n)); a_j++) {a_minCol[a_j, a_i] = a[a_i,a_j]; }}
			}
			
			ifail = 1;
			X04CEFT(ref nout1, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref m, ref n, ref kl, ref ku, a_minCol, ref lda, title_byteArrayMarshaller, title_len1, errbuf, errbuf_len, ref ifail);
			if (ifail != 0) {
				System.String strMessageAux;
				strMessageAux = "";
				System.String functionName;
				functionName = "x04ce";
				System.Text.ASCIIEncoding encoding;
				encoding = new System.Text.ASCIIEncoding();
				System.String errorBufferAux;
				errorBufferAux = encoding.GetString(errbuf);
				MatchCollection numbers;
				numbers = Regex.Matches(errorBufferAux, @"[a-zA-Z0-9---.\+]+");
				int noOfNumbers;
				noOfNumbers = numbers.Count;
				if (ifail == -399){
					strMessageAux = string.Format(
					                       "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				}
				else {
					if (noOfNumbers > 2) {
						System.String errCode;
						errCode = numbers[1].Value;
						int errCodeInt;
						errCodeInt = int.Parse(errCode);
							// The kl and ku messages each need four tokens. The leading-dimension
							// message needs six, because it reports the first dimension of a, kl
							// and ku.
							if ((errCode == "99999") && (noOfNumbers == 4) && (ifail == 1)) {
								
								strMessageAux = string.Format(
								                       "On entry, kl = {0}.\n Constraint: kl >= 0." ,
								                       numbers[3].Value);
									
							} else if ((errCode=="99998")&&(noOfNumbers == 4)&&(ifail==2)){
								
								strMessageAux = string.Format(
								                       "On entry, ku = {0}.\n Constraint: ku >= 0." ,
								                       numbers[3].Value);
									
							}
							else if ((errCode=="99997")&&(noOfNumbers == 6)&&(ifail==3)){
								
								// Tokens four to six fill the message in the order first dimension
								// of a, kl, ku.
								strMessageAux = string.Format(
								                       "On entry, first dimension of array a < kl + ku + 1: first dimension of array a = {0},\n kl = {1}, ku = {2}." ,
								                       numbers[3].Value
								                       , numbers[4].Value
								                       , numbers[5].Value);
									
							}
					}
				}
				PrintManager.Warning ("\n  Message " + "\n" +
					strMessageAux + "\n" +
					"    Call to    " +
					functionName + 
					" returned with ifail = " +
					ifail + "\n");
			}
			} catch (TalteRia.ZentaraException e) {
				ifail=e.ErrorNumber;
				// error found in ZENTARA Lib.
				System.String functionName;
				functionName = "x04ce";
				PrintManager.Warning ("\n  Message : " + e.Message + 
					"\n   Call to   " + functionName + " returned with ifail " + ifail + "\n");
			} catch (Exception e) {
				ifail = -9000;
				System.String functionName;
				functionName = "x04ce";
				PrintManager.Warning ("\n  Message : " + e.Message + 
					"\n    Call to   "+ functionName + " returned with ifail -9000, execution failed. ");
			}
		}
		/// <summary>
		/// Complex counterpart of X04CAFT. The Complex element type is marshalled as it is
		/// declared, and the layout rules are the same as for the double version.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint="X04DAFT")]
		private static extern void X04DAFT(ref int sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, byte[] matrix, int matrix_len, byte[] diag, int diag_len, ref int m, ref int n, [In]Complex[,] a, ref int lda, byte[] title, int title_len, ref int nout, byte[] errbuf, int errbuf_len, ref int ifail);
		
		/// <summary>
		///X04DAFT prints all or part of a two-dimensional array of complex numbers.
		/// </summary>
		public static void x04da(string matrix, string diag, int m, int n, Complex[,] a, string title, out int ifail) {
			// x04da repeats x04ca step for step with Complex elements, including the same
			// dimension checks, error codes and message table.
			ifail = 0;
			byte[] errbuf;
			int errbuf_len;
			try {
			errbuf = new byte[200];
			
			errbuf_len = 200;
			
			if (matrix.Length == 0){
				matrix = " ";
			} else {
				matrix = matrix.Substring(0, 1).ToUpper();
			}
			if (diag.Length == 0){
				diag = " ";
			} else {
				diag = diag.Substring(0, 1).ToUpper();
			}
			int matrix_len;
			matrix_len = 1;
			
			
			
			byte[] matrix_byteArray;
			matrix_byteArray = new byte[1];
			byte[] matrix_byteArrayMarshaller;
			matrix_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(matrix, 1, matrix_byteArray);
			
			int diag_len;
			diag_len = 1;
			
			
			
			byte[] diag_byteArray;
			diag_byteArray = new byte[1];
			byte[] diag_byteArrayMarshaller;
			diag_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(diag, 1, diag_byteArray);
			
			
			byte[] title_byteArray;
			title_byteArray = new byte[title.Length];
			byte[] title_byteArrayMarshaller;
			title_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(title, title.Length, title_byteArray);
			
			int lda;
			lda = Math.Max(1, m);
			int title_len;
			title_len = title.Length;
			Complex[,] a_minCol;
			a_minCol = null;
			if (!(a.Length == 0 && Math.Max(1, n) == 1)) {
				if (a.GetLength(0) < lda) {
					throw new TalteRia.ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
				}
				if (a.GetLength(1) < Math.Max(1, n)) {
					throw new TalteRia.ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
				}
				if (lda < 0) {
					throw new TalteRia.ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
				}
				if (Math.Max(1, n) < 0) {
					throw new TalteRia.ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
				}
			}
			// The transposed Complex buffer is built exactly as the double one in x04ca, so
			// element a[i,j] lands at a_minCol[j,i].
			a_minCol = new Complex[Math.Max(1, n) ,lda];
			if (a.GetLength(0) > 0 && a.GetLength(1) > 0) {
				for (int a_i = 0; a_i < lda; a_i++) { for (int a_j = 0; a_j < Math.Max(1, n); a_j++) {a_minCol[a_j, a_i] = a[a_i,a_j]; }}
			}
			
			int nout1;
			nout1 = 1;
			int diag_len1;
			diag_len1 = diag_len;
			int matrix_len1;
			matrix_len1 = matrix_len;
			int title_len1;
			title_len1 = title_len;
			int nrec1;
			nrec1 = 6;
			ifail = 1;
			X04DAFT(ref nout1, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, matrix_byteArrayMarshaller, matrix_len1, diag_byteArrayMarshaller, diag_len1, ref m, ref n, a_minCol, ref lda, title_byteArrayMarshaller, title_len1, ref nrec1, errbuf, errbuf_len, ref ifail);
			if (ifail != 0) {
				System.String strMessageAux;
				strMessageAux = "";
				System.String functionName;
				functionName = "x04da";
				System.Text.ASCIIEncoding encoding;
				encoding = new System.Text.ASCIIEncoding();
				System.String errorBufferAux;
				errorBufferAux = encoding.GetString(errbuf);
				MatchCollection numbers;
				numbers = Regex.Matches(errorBufferAux, @"[a-zA-Z0-9---.\+]+");
				int noOfNumbers;
				noOfNumbers = numbers.Count;
				if (ifail == -399){
					strMessageAux = string.Format(
					                       "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				}
				else {
					if (noOfNumbers > 2) {
						System.String errCode;
						errCode = numbers[1].Value;
						int errCodeInt;
						errCodeInt = int.Parse(errCode);
							if ((errCode == "99999") && (noOfNumbers == 4) && (ifail == 1)) {
								
								strMessageAux = string.Format(
								                       "On entry, matrix is not valid: matrix = '{0}'." ,
								                       numbers[3].Value);
									
							} else if ((errCode=="99997")&&(noOfNumbers == 5)&&(ifail==2)){
								
								strMessageAux = string.Format(
								                       "On entry, matrix = '{0}', but diag is not valid:\n diag = '{1}'." ,
								                       numbers[3].Value
								                       , numbers[4].Value);
									
							}
							else if ((errCode=="99998")&&(noOfNumbers == 5)&&(ifail==3)){
								
								// As in x04ca, this message needs five tokens: the code in second
								// place, then m and the first dimension of a as the fourth and
								// fifth.
								strMessageAux = string.Format(
								                       "On entry, m = {0} and first dimension of array a = {1}.\n Constraint: m <= first dimension of array a." ,
								                       numbers[3].Value
								                       , numbers[4].Value);
									
							}
					}
				}
				PrintManager.Warning ("\n  Message " + "\n" +
					strMessageAux + "\n" +
					"    Call to    " +
					functionName + 
					" returned with ifail = " +
					ifail + "\n");
			}
			} catch (TalteRia.ZentaraException e) {
				ifail=e.ErrorNumber;
				// error found in ZENTARA Lib.
				System.String functionName;
				functionName = "x04da";
				PrintManager.Warning ("\n  Message : " + e.Message + 
					"\n   Call to   " + functionName + " returned with ifail " + ifail + "\n");
			} catch (Exception e) {
				ifail = -9000;
				System.String functionName;
				functionName = "x04da";
				PrintManager.Warning ("\n  Message : " + e.Message + 
					"\n    Call to   "+ functionName + " returned with ifail -9000, execution failed. ");
			}
		}
		/// <summary>
		/// Complex 2-D binding for the formatted print. Unlike X04CBFT, it also takes usefrm as a
		/// one-character option ahead of form.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint="X04DBFT")]
		private static extern void X04DBFT(ref int sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, byte[] matrix, int matrix_len, byte[] diag, int diag_len, ref int m, ref int n, [In]Complex[,] a, ref int lda, byte[] usefrm, int usefrm_len, byte[] form, int form_len, byte[] title, int title_len, byte[] labrow, int labrow_len, [In] byte[] rlabs_byteArray, int rlabs_element_len, byte[] labcol, int labcol_len, [In] byte[] clabs_byteArray, int clabs_element_len, ref int ncols, ref int indent, ref int nout, byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// Flat Complex overload of the same entry point, used when the caller already holds
		/// column-ordered data.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint="X04DBFT")]
		private static extern void X04DBFT(ref int sorder, PrintManager.MessageLogger print_rec, PrintManager.PRINT_RECH print_rech, byte[] matrix, int matrix_len, byte[] diag, int diag_len, ref int m, ref int n, [In] Complex[] a, ref int lda, byte[] usefrm, int usefrm_len, byte[] form, int form_len, byte[] title, int title_len, byte[] labrow, int labrow_len, [In] byte[] rlabs_byteArray, int rlabs_element_len, byte[] labcol, int labcol_len, [In] byte[] clabs_byteArray, int clabs_element_len, ref int ncols, ref int indent, ref int nout, byte[] errbuf, int errbuf_len, ref int ifail);
		
		/// <summary>
		///X04DBFT prints a two-dimensional array of complex numbers using a user-specifiable format.
		/// </summary>
		public static void x04db(string matrix, string diag, int m, int n, Complex[,] a, string usefrm, string form, string title, string labrow, string[] rlabs, string labcol, string[] clabs, int ncols, int indent, out int ifail) {
			// x04db follows the same steps as x04cb, with one more single-character option,
			// usefrm.
			ifail = 0;
			byte[] errbuf;
			int errbuf_len;
			try {
			errbuf = new byte[200];
			
			errbuf_len = 200;
			
			if (matrix.Length == 0){
				matrix = " ";
			} else {
				matrix = matrix.Substring(0, 1).ToUpper();
			}
			if (diag.Length == 0){
				diag = " ";
			} else {
				diag = diag.Substring(0, 1).ToUpper();
			}
			// usefrm is cut to one upper-cased character like the other options, so a longer value
			// only ever sends its first letter.
			if (usefrm.Length == 0){
				usefrm = " ";
			} else {
				usefrm = usefrm.Substring(0, 1).ToUpper();
			}
			if (labrow.Length == 0){
				labrow = " ";
			} else {
				labrow = labrow.Substring(0, 1).ToUpper();
			}
			if (labcol.Length == 0){
				labcol = " ";
			} else {
				labcol = labcol.Substring(0, 1).ToUpper();
			}
			int matrix_len;
			matrix_len = 1;
			
			
			
			byte[] matrix_byteArray;
			matrix_byteArray = new byte[1];
			byte[] matrix_byteArrayMarshaller;
			matrix_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(matrix, 1, matrix_byteArray);
			
			int diag_len;
			diag_len = 1;
			
			
			
			byte[] diag_byteArray;
			diag_byteArray = new byte[1];
			byte[] diag_byteArrayMarshaller;
			diag_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(diag, 1, diag_byteArray);
			
			
			byte[] usefrm_byteArray;
			usefrm_byteArray = new byte[1];
			byte[] usefrm_byteArrayMarshaller;
			usefrm_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(usefrm, 1, usefrm_byteArray);
			
			
			byte[] form_byteArray;
			form_byteArray = new byte[form.Length];
			byte[] form_byteArrayMarshaller;
			form_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(form, form.Length, form_byteArray);
			
			
			byte[] title_byteArray;
			title_byteArray = new byte[title.Length];
			byte[] title_byteArrayMarshaller;
			title_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(title, title.Length, title_byteArray);
			
			
			byte[] labrow_byteArray;
			labrow_byteArray = new byte[1];
			byte[] labrow_byteArrayMarshaller;
			labrow_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(labrow, 1, labrow_byteArray);
			
			
			byte[] labcol_byteArray;
			labcol_byteArray = new byte[1];
			byte[] labcol_byteArrayMarshaller;
			labcol_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(labcol, 1, labcol_byteArray);
			
			int lda;
			lda = Math.Max(1, m);
			int usefrm_len;
			// usefrm has a fixed length of 1 because of the normalisation above; form, by
			// contrast, keeps its full length.
			usefrm_len = 1;
			int form_len;
			form_len = form.Length;
			int title_len;
			title_len = title.Length;
			int labrow_len;
			labrow_len = 1;
			int rlabs_element_len;
			rlabs_element_len = TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(rlabs);
			int labcol_len;
			labcol_len = 1;
			int clabs_element_len;
			clabs_element_len = TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(clabs);
			
			int numOfRowsOrColumnsForByteArray;
			numOfRowsOrColumnsForByteArray = 0;
			// Label packing follows x04cb: m row slots for labrow "C" and n column slots for
			// labcol "C", otherwise one slot each.
			if (labrow == "C"){
				numOfRowsOrColumnsForByteArray = m;
			}
			else{
				numOfRowsOrColumnsForByteArray = 1;
			}
			
			byte[] rlabs_byteArray;
			rlabs_byteArray = new byte[ numOfRowsOrColumnsForByteArray * TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(rlabs) ];
			
			byte[] rlabs_byteArrayMarshaller;
			rlabs_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromStringArray(rlabs, numOfRowsOrColumnsForByteArray, TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(rlabs), rlabs_byteArray);
			
			
			
			numOfRowsOrColumnsForByteArray = 0;
			if (labcol == "C"){
				numOfRowsOrColumnsForByteArray = n;
			}
			else{
				numOfRowsOrColumnsForByteArray = 1;
			}
			
			byte[] clabs_byteArray;
			clabs_byteArray = new byte[ numOfRowsOrColumnsForByteArray * TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(clabs) ];
			
			byte[] clabs_byteArrayMarshaller;
			clabs_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromStringArray(clabs, numOfRowsOrColumnsForByteArray, TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(clabs), clabs_byteArray);
			
			
			Complex[,] a_minCol;
			a_minCol = null;
			if (!(a.Length == 0 && Math.Max(1, n) == 1)) {
				if (a.GetLength(0) < lda) {
					throw new TalteRia.ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is less than the required value ", -4000);
				}
				if (a.GetLength(1) < Math.Max(1, n)) {
					throw new TalteRia.ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is less than the required value ", -4000);
				}
				if (lda < 0) {
					throw new TalteRia.ZentaraException("Invalid dimension for array a : Supplied value for the first dimension is negative  ", -4000);
				}
				if (Math.Max(1, n) < 0) {
					throw new TalteRia.ZentaraException("Invalid dimension for array a : Supplied value for the second dimension is negative  ", -4000);
				}
			}
			// The transposed Complex buffer follows the same [max(1, n), lda] layout, so the
			// checks above must pass before this copy runs.
			a_minCol = new Complex[Math.Max(1, n) ,lda];
			if (a.GetLength(0) > 0 && a.GetLength(1) > 0) {
				for (int a_i = 0; a_i < lda; a_i++) { for (int a_j = 0; a_j < Math.Max(1, n); a_j++) {a_minCol[a_j, a_i] = a[a_i,a_j]; }}
			}
			
			int nout1;
			nout1 = 1;
			int diag_len1;
			diag_len1 = diag_len;
			int matrix_len1;
			matrix_len1 = matrix_len;
			int form_len1;
			form_len1 = form_len;
			int title_len1;
			title_len1 = title_len;
			int labrow_len1;
			labrow_len1 = labrow_len;
			int rlabs_element_len1;
			rlabs_element_len1 = rlabs_element_len;
			int labcol_len1;
			labcol_len1 = labcol_len;
			int clabs_element_len1;
			clabs_element_len1 = clabs_element_len;
			int usefrm_len1;
			usefrm_len1 = usefrm_len;
			int nrec1;
			nrec1 = 6;
			ifail = 1;
			// usefrm and its length come right after lda and before form. This order must match
			// the X04DBFT declaration.
			X04DBFT(ref nout1, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, matrix_byteArrayMarshaller, matrix_len1, diag_byteArrayMarshaller, diag_len1, ref m, ref n, a_minCol, ref lda, usefrm_byteArrayMarshaller, usefrm_len1, form_byteArrayMarshaller, form_len1, title_byteArrayMarshaller, title_len1, labrow_byteArrayMarshaller, labrow_len1, rlabs_byteArrayMarshaller, rlabs_element_len1, labcol_byteArrayMarshaller, labcol_len1, clabs_byteArrayMarshaller, clabs_element_len1, ref ncols, ref indent, ref nrec1, errbuf, errbuf_len, ref ifail);
			if (ifail != 0) {
				System.String strMessageAux;
				strMessageAux = "";
				System.String functionName;
				functionName = "x04db";
				System.Text.ASCIIEncoding encoding;
				encoding = new System.Text.ASCIIEncoding();
				System.String errorBufferAux;
				errorBufferAux = encoding.GetString(errbuf);
				MatchCollection numbers;
				numbers = Regex.Matches(errorBufferAux, @"[a-zA-Z0-9---.\+]+");
				int noOfNumbers;
				noOfNumbers = numbers.Count;
				if (ifail == -399){
					strMessageAux = string.Format(
					                       "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				}
				else {
					if (noOfNumbers > 2) {
						System.String errCode;
						errCode = numbers[1].Value;
						int errCodeInt;
						errCodeInt = int.Parse(errCode);
							// The code numbering differs from x04cb. Here 99993 pairs with ifail 6
							// and a four-token format message, and 99992 with ifail 8 is the
							// ncols/indent case; copying a table across wrappers would mislabel
							// errors.
							if ((errCode == "99993") && (noOfNumbers == 4) && (ifail == 6)) {
								
								strMessageAux = string.Format(
								                       "The string [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] has not been recognized as a valid format." ,
								                       numbers[3].Value);
									
							} else if ((errCode == "99999") && (noOfNumbers == 4) && (ifail == 1)) {
								
								strMessageAux = string.Format(
								                       "On entry, matrix is not valid: matrix = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] ." ,
								                       numbers[3].Value);
									
							} else if ((errCode=="99997")&&(noOfNumbers == 5)&&(ifail==2)){
								
								strMessageAux = string.Format(
								                       "On entry, matrix = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] , but diag is not valid:\n diag = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] ." ,
								                       numbers[3].Value
								                       , numbers[4].Value);
									
							}
							else if ((errCode=="99998")&&(noOfNumbers == 5)&&(ifail==3)){
								
								strMessageAux = string.Format(
								                       "On entry, m = {0} and first dimension of array a = {1}.\n Constraint: m <= first dimension of array a." ,
								                       numbers[3].Value
								                       , numbers[4].Value);
									
							}
							else if ((errCode=="99995")&&(noOfNumbers == 4)&&(ifail==4)){
								
								// The usefrm error needs code 99995, ifail 4 and exactly four
								// tokens.
								strMessageAux = string.Format(
								                       "On entry, invalid usefrm: usefrm = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] ." ,
								                       numbers[3].Value);
									
							}
							else if ((errCode=="99994")&&(noOfNumbers == 4)&&(ifail==5)){
								
								strMessageAux = string.Format(
								                       "The string [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] has not been recognized as a valid format." ,
								                       numbers[3].Value);
									
							}
							else if ((errCode=="99996")&&(noOfNumbers == 5)&&(ifail==7)){
								
								strMessageAux = string.Format(
								                       "On entry, either labrow or labcol is not valid:\n labrow = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] , labcol = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] ." ,
								                       numbers[3].Value
								                       , numbers[4].Value);
									
							}
							else if ((errCode=="99992")&&(noOfNumbers == 5)&&(ifail==8)){
								
								strMessageAux = string.Format(
								                       "On entry, ncols - indent is not wide enough to hold at least one matrix\ncolumn: ncols = {0}, indent = {1}." ,
								                       numbers[3].Value
								                       , numbers[4].Value);
									
							}
					}
				}
				PrintManager.Warning ("\n  Message " + "\n" +
					strMessageAux + "\n" +
					"    Call to    " +
					functionName + 
					" returned with ifail = " +
					ifail + "\n");
			}
			} catch (TalteRia.ZentaraException e) {
				ifail=e.ErrorNumber;
				// error found in ZENTARA Lib.
				System.String functionName;
				functionName = "x04db";
				PrintManager.Warning ("\n  Message : " + e.Message + 
					"\n   Call to   " + functionName + " returned with ifail " + ifail + "\n");
			} catch (Exception e) {
				ifail = -9000;
				System.String functionName;
				functionName = "x04db";
				PrintManager.Warning ("\n  Message : " + e.Message + 
					"\n    Call to   "+ functionName + " returned with ifail -9000, execution failed. ");
			}
		}

		/// <summary>
		/// Flat Complex overload of x04db. It checks nothing about the array's size or shape and
		/// passes a straight to native code. The array must already hold lda = max(1, m) values per
		/// column for n columns.
		/// </summary>
		public static void x04db(string matrix, string diag, int m, int n, Complex[] a, string usefrm, string form, string title, string labrow, string[] rlabs, string labcol, string[] clabs, int ncols, int indent, out int ifail) {
			ifail = 0;
			byte[] errbuf;
			int errbuf_len;
			try {
			errbuf = new byte[200];
			
			errbuf_len = 200;
			
			if (matrix.Length == 0){
				matrix = " ";
			} else {
				matrix = matrix.Substring(0, 1).ToUpper();
			}
			if (diag.Length == 0){
				diag = " ";
			} else {
				diag = diag.Substring(0, 1).ToUpper();
			}
			if (usefrm.Length == 0){
				usefrm = " ";
			} else {
				usefrm = usefrm.Substring(0, 1).ToUpper();
			}
			if (labrow.Length == 0){
				labrow = " ";
			} else {
				labrow = labrow.Substring(0, 1).ToUpper();
			}
			if (labcol.Length == 0){
				labcol = " ";
			} else {
				labcol = labcol.Substring(0, 1).ToUpper();
			}
			int matrix_len;
			matrix_len = 1;
			
			
			
			byte[] matrix_byteArray;
			matrix_byteArray = new byte[1];
			byte[] matrix_byteArrayMarshaller;
			matrix_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(matrix, 1, matrix_byteArray);
			
			int diag_len;
			diag_len = 1;
			
			
			
			byte[] diag_byteArray;
			diag_byteArray = new byte[1];
			byte[] diag_byteArrayMarshaller;
			diag_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(diag, 1, diag_byteArray);
			
			
			byte[] usefrm_byteArray;
			usefrm_byteArray = new byte[1];
			byte[] usefrm_byteArrayMarshaller;
			usefrm_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(usefrm, 1, usefrm_byteArray);
			
			
			byte[] form_byteArray;
			form_byteArray = new byte[form.Length];
			byte[] form_byteArrayMarshaller;
			form_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(form, form.Length, form_byteArray);
			
			
			byte[] title_byteArray;
			title_byteArray = new byte[title.Length];
			byte[] title_byteArrayMarshaller;
			title_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(title, title.Length, title_byteArray);
			
			
			byte[] labrow_byteArray;
			labrow_byteArray = new byte[1];
			byte[] labrow_byteArrayMarshaller;
			labrow_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(labrow, 1, labrow_byteArray);
			
			
			byte[] labcol_byteArray;
			labcol_byteArray = new byte[1];
			byte[] labcol_byteArrayMarshaller;
			labcol_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromString(labcol, 1, labcol_byteArray);
			
			int lda;
			// lda is still derived from m for the native call, even though no managed check uses
			// it here.
			lda = Math.Max(1, m);
			int usefrm_len;
			usefrm_len = 1;
			int form_len;
			form_len = form.Length;
			int title_len;
			title_len = title.Length;
			int labrow_len;
			labrow_len = 1;
			int rlabs_element_len;
			rlabs_element_len = TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(rlabs);
			int labcol_len;
			labcol_len = 1;
			int clabs_element_len;
			clabs_element_len = TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(clabs);
			
			int numOfRowsOrColumnsForByteArray;
			numOfRowsOrColumnsForByteArray = 0;
			if (labrow == "C"){
				numOfRowsOrColumnsForByteArray = m;
			}
			else{
				numOfRowsOrColumnsForByteArray = 1;
			}
			
			byte[] rlabs_byteArray;
			rlabs_byteArray = new byte[ numOfRowsOrColumnsForByteArray * TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(rlabs) ];
			
			byte[] rlabs_byteArrayMarshaller;
			rlabs_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromStringArray(rlabs, numOfRowsOrColumnsForByteArray, TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(rlabs), rlabs_byteArray);
			
			
			
			numOfRowsOrColumnsForByteArray = 0;
			if (labcol == "C"){
				numOfRowsOrColumnsForByteArray = n;
			}
			else{
				numOfRowsOrColumnsForByteArray = 1;
			}
			
			byte[] clabs_byteArray;
			clabs_byteArray = new byte[ numOfRowsOrColumnsForByteArray * TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(clabs) ];
			
			byte[] clabs_byteArrayMarshaller;
			clabs_byteArrayMarshaller = TalteRia.ZentaraUtils.GetByteArrayFromStringArray(clabs, numOfRowsOrColumnsForByteArray, TalteRia.ZentaraUtils.GetLengthOfBiggestElementOfStringArray(clabs), clabs_byteArray);
			
			
			
			int nout1;
			nout1 = 1;
			int diag_len1;
			diag_len1 = diag_len;
			int matrix_len1;
			matrix_len1 = matrix_len;
			int form_len1;
			form_len1 = form_len;
			int title_len1;
			title_len1 = title_len;
			int labrow_len1;
			labrow_len1 = labrow_len;
			int rlabs_element_len1;
			rlabs_element_len1 = rlabs_element_len;
			int labcol_len1;
			labcol_len1 = labcol_len;
			int clabs_element_len1;
			clabs_element_len1 = clabs_element_len;
			int usefrm_len1;
			usefrm_len1 = usefrm_len;
			int nrec1;
			nrec1 = 6;
			ifail = 1;
			// Binds to the Complex[] extern overload because a is one-dimensional, so the caller's
			// array is marshalled as it stands.
			X04DBFT(ref nout1, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, matrix_byteArrayMarshaller, matrix_len1, diag_byteArrayMarshaller, diag_len1, ref m, ref n, a, ref lda, usefrm_byteArrayMarshaller, usefrm_len1, form_byteArrayMarshaller, form_len1, title_byteArrayMarshaller, title_len1, labrow_byteArrayMarshaller, labrow_len1, rlabs_byteArrayMarshaller, rlabs_element_len1, labcol_byteArrayMarshaller, labcol_len1, clabs_byteArrayMarshaller, clabs_element_len1, ref ncols, ref indent, ref nrec1, errbuf, errbuf_len, ref ifail);
			if (ifail != 0) {
				System.String strMessageAux;
				strMessageAux = "";
				System.String functionName;
				functionName = "x04db";
				System.Text.ASCIIEncoding encoding;
				encoding = new System.Text.ASCIIEncoding();
				System.String errorBufferAux;
				errorBufferAux = encoding.GetString(errbuf);
				MatchCollection numbers;
				numbers = Regex.Matches(errorBufferAux, @"[a-zA-Z0-9---.\+]+");
				int noOfNumbers;
				noOfNumbers = numbers.Count;
				// Error handling from here on matches the 2-D x04db overload: the same codes,
				// token counts and ifail pairings select the same messages.
				if (ifail == -399){
					strMessageAux = string.Format(
					                       "Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
				}
				else {
					if (noOfNumbers > 2) {
						System.String errCode;
						errCode = numbers[1].Value;
						int errCodeInt;
						errCodeInt = int.Parse(errCode);
							if ((errCode == "99993") && (noOfNumbers == 4) && (ifail == 6)) {
								
								strMessageAux = string.Format(
								                       "The string [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] has not been recognized as a valid format." ,
								                       numbers[3].Value);
									
							} else if ((errCode == "99999") && (noOfNumbers == 4) && (ifail == 1)) {
								
								strMessageAux = string.Format(
								                       "On entry, matrix is not valid: matrix = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] ." ,
								                       numbers[3].Value);
									
							} else if ((errCode=="99997")&&(noOfNumbers == 5)&&(ifail==2)){
								
								strMessageAux = string.Format(
								                       "On entry, matrix = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] , but diag is not valid:\n diag = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] ." ,
								                       numbers[3].Value
								                       , numbers[4].Value);
									
							}
							else if ((errCode=="99998")&&(noOfNumbers == 5)&&(ifail==3)){
								
								strMessageAux = string.Format(
								                       "On entry, m = {0} and first dimension of array a = {1}.\n Constraint: m <= first dimension of array a." ,
								                       numbers[3].Value
								                       , numbers[4].Value);
									
							}
							else if ((errCode=="99995")&&(noOfNumbers == 4)&&(ifail==4)){
								
								strMessageAux = string.Format(
								                       "On entry, invalid usefrm: usefrm = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] ." ,
								                       numbers[3].Value);
									
							}
							else if ((errCode=="99994")&&(noOfNumbers == 4)&&(ifail==5)){
								
								strMessageAux = string.Format(
								                       "The string [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] has not been recognized as a valid format." ,
								                       numbers[3].Value);
									
							}
							else if ((errCode=="99996")&&(noOfNumbers == 5)&&(ifail==7)){
								
								strMessageAux = string.Format(
								                       "On entry, either labrow or labcol is not valid:\n labrow = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] , labcol = [*** UNKNOWN ELEMENT *** name is  ms, NOT DEFINED] ." ,
								                       numbers[3].Value
								                       , numbers[4].Value);
									
							}
							else if ((errCode=="99992")&&(noOfNumbers == 5)&&(ifail==8)){
								
								strMessageAux = string.Format(
								                       "On entry, ncols - indent is not wide enough to hold at least one matrix\ncolumn: ncols = {0}, indent = {1}." ,
								                       numbers[3].Value
								                       , numbers[4].Value);
									
							}
					}
				}
				PrintManager.Warning ("\n  Message " + "\n" +
					strMessageAux + "\n" +
					"    Call to    " +
					functionName + 
					" returned with ifail = " +
					ifail + "\n");
			}
			} catch (TalteRia.ZentaraException e) {
				// As in the other wrappers, the exception's ErrorNumber becomes ifail. This path
				// is reached only by exceptions thrown inside the try block, and this method
				// throws none of its own before the call.
				ifail=e.ErrorNumber;
				// error found in ZENTARA Lib.
				System.String functionName;
				functionName = "x04db";
				PrintManager.Warning ("\n  Message : " + e.Message + 
					"\n   Call to   " + functionName + " returned with ifail " + ifail + "\n");
			} catch (Exception e) {
				// The general catch covers failures such as a null label array or option string, a
				// non-numeric error token, or a native entry point that cannot be loaded. All of
				// these are reported as -9000.
				ifail = -9000;
				System.String functionName;
				functionName = "x04db";
				PrintManager.Warning ("\n  Message : " + e.Message + 
					"\n    Call to   "+ functionName + " returned with ifail -9000, execution failed. ");
			}
		}
	}
}
