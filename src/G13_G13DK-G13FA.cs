/*
 * Four wrappers check the sizes of managed arrays, copy each two-dimensional input into a
 * transposed scratch array and call a matching routine (G13DKFT, G13DLFT, G13DXFT or G13FAFT).
 * Each call also gets a 200-byte recall buffer and an ifail status passed by ref. Afterwards the
 * wrappers copy the scratch outputs back into the caller's arrays in their original orientation.
 * When the routine leaves ifail nonzero, the recall buffer is read as ASCII and split into words,
 * and the second word, the word count and ifail together choose a message for
 * PrintManager.Warning. Size problems found here throw ZentaraException, which each method catches
 * and stores in ifail; any other exception becomes ifail -9000, so callers learn of failure only
 * through ifail and the warning output.
 */
using System;


namespace TalteRia
{

	/// <summary>
	/// Class  G13  
	/// </summary>
	public static partial class G13  
	{

		/// <summary>
		/// Transposes z, predz and sefz into scratch copies, calls G13DKFT with intrans fixed at 1
		/// and a trans work array of k*m elements, then writes v, predz and sefz back transposed.
		/// mlast is passed by ref, so any value the routine stores there reaches the caller.
		/// dnref_copy is the same array object as dnref, not a copy, so the routine works on the
		/// caller's dnref directly.
		/// </summary>
		public static void g13dk(int k, int lmax, int m, ref int mlast, double[,] z, double[] dnref, double[,] v, double[,] predz, double[,] sefz, out int ifail)
		{
		    ifail = 0;
		    // Text in this buffer is parsed only when ifail comes back nonzero; recall_length
		    // tells the routine how many bytes it holds.
		    byte[] recall = new byte[200];
		    int recall_length = 200;
		
		    // Passed by ref as the routine's first argument; this wrapper always sends 1.
		    int intrans = 1;
            double[] dnref_copy;
            int n;
		    double[,] z_copy;
		    int z_copy_dim1, z_copy_dim2;
		    double[,] v_copy;
		    int i__, ji;
		    double[,] predz_copy;
		    int predz_copy_dim1, predz_copy_dim2;
		    double[,] sefz_copy;
		    int sefz_copy_dim1, sefz_copy_dim2;
		    double[] trans;
		    string srname = "";
		    string errmsg;

		    try
		    {
		        // n is the full length of dnref and is passed as its size, so the routine is given
		        // the whole array.
		        n = dnref.GetLength(0);

                // Parameter adjustments //
                dnref_copy = dnref;
                // z must be at least k rows by m columns. The copy holds exactly k by m, so any
                // extra rows or columns of a larger z are ignored.
                z_copy_dim1 = k;
                z_copy_dim2 = m;
                // An empty z skips the size checks only when m is 1. The copy is still allocated
                // at m by k and stays zero-filled, because the copy loop below needs both
                // dimensions of z to be positive.
                if (z.Length == 0 && m == 1)
                {
                    //Default Value not used 
                }
                else
                {
                    if (z.GetLength(0) < z_copy_dim1)
                    {
                        throw new ZentaraException("Invalid dimension for array z : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if (z.GetLength(1) < z_copy_dim2)
                    {
                        throw new ZentaraException("Invalid dimension for array z : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    // A negative k or m passes the 'less than' tests, since every array length is
                    // at least a negative number, so only these checks catch it.
                    if (z_copy_dim1 < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array z : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if (z_copy_dim2 < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array z : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                // Swapping the indices stores z transposed. A C# rectangular array is row-major,
                // so the copy's memory holds z column by column. For example, k = 2 and m = 3 give
                // a 3 by 2 copy, and z[1,2] lands at z_copy[2,1].
                z_copy = new double[z_copy_dim2, z_copy_dim1];
                if ((z.GetLength(0) > 0) && (z.GetLength(1) > 0))
                {
                    for (ji = 0; ji < z_copy_dim1; ++ji)
                    {
                        for (i__ = 0; i__ < z_copy_dim2; ++i__)
                        {
                            z_copy[i__, ji] = z[ji, i__];
                        }
                    }
                }
                // predz is both input and output: it is checked and copied in here as k by lmax,
                // and the same block is copied back after the call.
                predz_copy_dim1 = k;
                predz_copy_dim2 = lmax;
                // An empty predz is accepted without checks only when lmax is 1, and it then
                // leaves predz_copy zero-filled.
                if (predz.Length == 0 && lmax == 1)
                {
                    //Default Value not used 
                }
                else
                {
                    if (predz.GetLength(0) < predz_copy_dim1)
                    {
                        throw new ZentaraException("Invalid dimension for array predz : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if (predz.GetLength(1) < predz_copy_dim2)
                    {
                        throw new ZentaraException("Invalid dimension for array predz : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if (predz_copy_dim1 < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array predz : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if (predz_copy_dim2 < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array predz : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                predz_copy = new double[predz_copy_dim2, predz_copy_dim1];
                if ((predz.GetLength(0) > 0) && (predz.GetLength(1) > 0))
                {
                    for (ji = 0; ji < predz_copy_dim1; ++ji)
                    {
                        for (i__ = 0; i__ < predz_copy_dim2; ++i__)
                        {
                            predz_copy[i__, ji] = predz[ji, i__];
                        }
                    }
                }
                // sefz follows the same k by lmax rules as predz: it is transposed in before the
                // call and out after it.
                sefz_copy_dim1 = k;
                sefz_copy_dim2 = lmax;
                if (sefz.Length == 0 && lmax == 1)
                {
                    //Default Value not used 
                }
                else
                {
                    if (sefz.GetLength(0) < sefz_copy_dim1)
                    {
                        throw new ZentaraException("Invalid dimension for array sefz : Supplied value for the first dimension is less than the required value ", -4000);
                    }
                    if (sefz.GetLength(1) < sefz_copy_dim2)
                    {
                        throw new ZentaraException("Invalid dimension for array sefz : Supplied value for the second dimension is less than the required value ", -4000);
                    }
                    if (sefz_copy_dim1 < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array sefz : Supplied value for the first dimension is negative  ", -4000);
                    }
                    if (sefz_copy_dim2 < 0)
                    {
                        throw new ZentaraException("Invalid dimension for array sefz : Supplied value for the second dimension is negative  ", -4000);
                    }
                }
                sefz_copy = new double[sefz_copy_dim2, sefz_copy_dim1];
                if ((sefz.GetLength(0) > 0) && (sefz.GetLength(1) > 0))
                {
                    for (ji = 0; ji < sefz_copy_dim1; ++ji)
                    {
                        for (i__ = 0; i__ < sefz_copy_dim2; ++i__)
                        {
                            sefz_copy[i__, ji] = sefz[ji, i__];
                        }
                    }
                }
		        // Function Body //
		
		        if (m < 0)
		        {
		            // m and k are checked here because v_copy is sized from them before v itself
		            // is checked. A negative value reports -4000 instead of failing inside the
		            // allocation below.
		            throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is negative  ", -4000);
		        }
		        if (k < 0)
		        {
		            throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is negative  ", -4000);
		        }
		        // v is output only. v_copy starts zero-filled, nothing from the caller's v is
		        // copied in, and it is shaped m by k for the transposed write-back.
		        v_copy = new double[m, k];
                // With k and m both non-negative, the product is negative only if it wraps past
                // int.MaxValue. For example, k = m = 50000 gives 2,500,000,000, which wraps to
                // -1,794,967,296 and is reported as -8000.
                if ((k * m) < 0)
                {
                    throw new ZentaraException("The expression k*m evaluates to a negative value", -8000);
                }
                trans = new double[k * m];
		        // The routine receives ifail as 1 and returns its own status through the same ref.
		        ifail = 1;

                srname = "g13dk";

		        // Only the scratch copies go to the routine, and z_copy_dim1 (k) is passed as the
		        // size of z's first dimension. The caller's v, predz and sefz are not touched
		        // until the write-back below.
		        G13DKFT(ref intrans, ref k, ref lmax, ref m, ref mlast, z_copy, ref z_copy_dim1, dnref_copy, ref n, v_copy, predz_copy, sefz_copy, trans, recall, recall_length, ref ifail);

		        // A nonzero status produces a warning but does not stop execution, so the
		        // write-back below still copies out whatever the routine left in the scratch
		        // arrays.
		        if (ifail != 0) {
		            errmsg = "";
		            srname = "g13dk";
		            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
                    // The whole 200-byte buffer is decoded. The regex keeps only runs of the
                    // characters in its class, so spaces and zero bytes separate the words.
                    string recallString = enc.GetString(recall);

                    System.Text.RegularExpressions.MatchCollection words = System.Text.RegularExpressions.Regex.Matches(recallString, @"[a-zA-Z0-9---.\+]+");
		            int wordCount = words.Count;
                    // -399 is tested first and gets a fixed licence-key message without reading
                    // the recall words.
                    if (ifail == -399)
                    {
                        errmsg = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Mathkit|Mathkit Library for .NET in the program files menu.\n The Mathkit Library for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");                        
                    }
                    else if (wordCount > 2) {
                        // words[1] is the code. int.Parse throws FormatException if that word is
                        // not an integer, and the general catch below turns it into ifail -9000. A
                        // message is chosen only when the code, the word count and ifail all match
                        // one case. For example, code 99995 with four words and ifail 1 puts
                        // words[3] into the mlast message.
                        string ifailString = words[1].Value;
                        int ifailInt = int.Parse(ifailString);
                        if (ifailString.Equals("99990") && wordCount == 3 && ifail == 4)
                        {
                            errmsg = string.Format("The updated forecasts will overflow if computed.");
                        }
                        else if (ifailString.Equals("99991") && wordCount == 3 && ifail == 3)
                        {
                            errmsg = string.Format("On entry, one (or more) of the transformations requested is invalid.");
                        }
                        else if (ifailString.Equals("99992") && wordCount == 3 && ifail == 2)
                        {
                            errmsg = string.Format("On entry, some of the elements of the array dnref have been corrupted.");
                        }
                        else if (ifailString.Equals("99993") && wordCount == 5 && ifail == 1)
                        {
                            // Five words means two values, at words[3] and words[4]; words[2] is
                            // not used by any case.
                            errmsg = string.Format("On entry, dimension of array ref is too small: dimension of array ref = {0} but must be at\nleast {1}.", words[3].Value, words[4].Value);
                        }
                        else if (ifailString.Equals("99994") && wordCount == 5 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, first dimension of array z = {0} and k = {1}.\n Constraint: first dimension of array z >= k.", words[3].Value, words[4].Value);
                        }
                        else if (ifailString.Equals("99995") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, mlast = {0}.\n Constraint: mlast >= 0.", words[3].Value);
                        }
                        else if (ifailString.Equals("99996") && wordCount == 6 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, m = {0},\n lmax = {1} and\n mlast = {2}.\n Constraint: m < lmax - mlast.", words[3].Value, words[4].Value, words[5].Value);
                        }
                        else if (ifailString.Equals("99997") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, m = {0}.\n Constraint: m > 0.", words[3].Value);
                        }
                        else if (ifailString.Equals("99998") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, lmax = {0}.\n Constraint: lmax >= 2.", words[3].Value);
                        }
                        else if (ifailString.Equals("99999") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, k = {0}.\n Constraint: k >= 1.", words[3].Value);
                        }
                    }
                    // The warning prints for every nonzero ifail. If no case matched, errmsg stays
                    // empty and only the routine name and ifail appear.
                    PrintManager.Warning("\n  Message \n" + errmsg + "\n    Call to    " + srname + " returned with ifail = " + ifail + "\n");
		        }
		        // v must be at least k rows by m columns. An empty v with m equal to 1 skips these
		        // checks, and the guarded loop below then copies nothing.
		        if (v.Length == 0 && m == 1)
		        {
		            //Default Value not used 
		        }
		        else
		        {
		            if (v.GetLength(0) < k)
		            {
		                throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is less than the required value ", -4000);
		            }
		            if (v.GetLength(1) < m)
		            {
		                throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is less than the required value ", -4000);
		            }
		            if (k < 0)
		            {
		                throw new ZentaraException("Invalid dimension for array v : Supplied value for the first dimension is negative  ", -4000);
		            }
		            if (m < 0)
		            {
		                throw new ZentaraException("Invalid dimension for array v : Supplied value for the second dimension is negative  ", -4000);
		            }
		        }
		        // Only the leading k by m block of v is written, so anything beyond it keeps the
		        // caller's values. Element v[ji, i__] comes from v_copy[i__, ji], which undoes the
		        // transpose.
		        if ((v.GetLength(0) > 0) && (v.GetLength(1) > 0))
		        {
		            for (ji = 0; ji < k; ++ji)
		            {
		                for (i__ = 0; i__ < m; ++i__)
		                {
		                    v[ji, i__] = v_copy[i__, ji];
		                }
		            }
		        }
		        // These checks repeat the entry checks for predz against the same k and lmax. The
		        // copy below writes back what the routine left in predz_copy, which started as
		        // predz's own values.
		        if (predz.Length == 0 && lmax == 1)
		        {
		            //Default Value not used 
		        }
		        else
		        {
		            if (predz.GetLength(0) < k)
		            {
		                throw new ZentaraException("Invalid dimension for array predz : Supplied value for the first dimension is less than the required value ", -4000);
		            }
		            if (predz.GetLength(1) < lmax)
		            {
		                throw new ZentaraException("Invalid dimension for array predz : Supplied value for the second dimension is less than the required value ", -4000);
		            }
		            if (k < 0)
		            {
		                throw new ZentaraException("Invalid dimension for array predz : Supplied value for the first dimension is negative  ", -4000);
		            }
		            if (lmax < 0)
		            {
		                throw new ZentaraException("Invalid dimension for array predz : Supplied value for the second dimension is negative  ", -4000);
		            }
		        }
		        if ((predz.GetLength(0) > 0) && (predz.GetLength(1) > 0))
		        {
		            for (ji = 0; ji < k; ++ji)
		            {
		                for (i__ = 0; i__ < lmax; ++i__)
		                {
		                    predz[ji, i__] = predz_copy[i__, ji];
		                }
		            }
		        }
		        // sefz is checked and written back the same way as predz; its copy also started
		        // from the caller's input values.
		        if (sefz.Length == 0 && lmax == 1)
		        {
		            //Default Value not used 
		        }
		        else
		        {
		            if (sefz.GetLength(0) < k)
		            {
		                throw new ZentaraException("Invalid dimension for array sefz : Supplied value for the first dimension is less than the required value ", -4000);
		            }
		            if (sefz.GetLength(1) < lmax)
		            {
		                throw new ZentaraException("Invalid dimension for array sefz : Supplied value for the second dimension is less than the required value ", -4000);
		            }
		            if (k < 0)
		            {
		                throw new ZentaraException("Invalid dimension for array sefz : Supplied value for the first dimension is negative  ", -4000);
		            }
		            if (lmax < 0)
		            {
		                throw new ZentaraException("Invalid dimension for array sefz : Supplied value for the second dimension is negative  ", -4000);
		            }
		        }
		        if ((sefz.GetLength(0) > 0) && (sefz.GetLength(1) > 0))
		        {
		            for (ji = 0; ji < k; ++ji)
		            {
		                for (i__ = 0; i__ < lmax; ++i__)
		                {
		                    sefz[ji, i__] = sefz_copy[i__, ji];
		                }
		            }
		        }
		    }
		    catch (ZentaraException e)
		    {
		        // Exceptions thrown above (-4000 for sizes, -8000 for a wrapped product) set ifail
		        // to their ErrorNumber and are logged. Any output not yet written keeps its
		        // earlier contents.
		        ifail = e.ErrorNumber;
		        srname = "g13dk";
		        PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + srname + " returned with ifail " + ifail + "\n");
		    }
		    catch (Exception e)
		    {
		        // Any other exception, including a FormatException from int.Parse, is logged and
		        // mapped to -9000.
		        ifail = -9000;
		        srname = "g13dk";
		        PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + srname + " returned with ifail -9000, execution failed. ");
		    }
		}


		/// <summary>
		/// Finds the largest id among the first k entries to size delta and w. It then transposes z
		/// and delta, converts tr to bytes and calls G13DLFT with iopt = 1 and a workspace of k*n
		/// elements. w is written back transposed, and nd comes straight from the routine through
		/// out. delta_copy is not copied back, so the caller's delta keeps its input values.
		/// </summary>
		public static void g13dl(int k, int n, double[,] z, string[] tr, int[] id, double[,] delta, double[,] w, out int nd, out int ifail)
		{
		    nd = 0;
		    ifail = 0;
		    byte[] recall = new byte[200];
		    int recall_length = 200;
		
		    int id_dim1, i__, 
		        ntr, ji, maxid;
		    int iopt = 1;
		    int trlen;
		    double[,] z_copy;
		    int z_copy_dim1, z_copy_dim2;
		    double[,] delta_copy;
		    int delta_copy_dim1, delta_copy_dim2;
		    double[,] w_copy;
		    int w_copy_dim2;
		    double[] work;
		    byte[] tr2;
		    string srname = "";
		    string errmsg;

		    try
		    {
		
		        // Initialise tr //
		        recall_length = 200;
		        // With id_dim1 = 1, id is read at indices 0 to k-1, one entry per loop step.
		        id_dim1 = 1;
		        ntr = 0;
		        // ntr ends as the largest id value, or 0 if every value is zero or less. Example:
		        // id = {0, 2, 1} gives ntr = 2.
		        for (i__ = 0; i__ <= ((k) - (1)); ++i__)
		        {
		            ji = id[(((id_dim1) * (i__)))];
		            if (ji > ntr)
		            {
		                ntr = ji;
		            }
		        }
		        trlen = 1;
		        tr2 = new byte[k];
		        // The converter is given tr, k and 1, and its result replaces the freshly
		        // allocated tr2. trlen, also 1, travels with tr2 to the routine.
		        tr2 = TalteRia.ZentaraUtils.GetByteArrayFromStringArray(tr,k,1,tr2);
		        maxid = 0;
		        // delta needs at least one column even when ntr is 0, so maxid is ntr with a floor
		        // of 1. Example: ntr = 0 gives maxid = 1, and ntr = 2 gives 2.
		        maxid = System.Math.Max(1, ntr);
		        // w has n - ntr columns; n = 10 and ntr = 2 give 8. If ntr exceeds n the value is
		        // negative, and the check before w_copy is allocated throws -4000.
		        w_copy_dim2 = n - ntr;
		        // A tr with fewer than k elements is reported as -5000, distinct from the -4000
		        // size errors.
		        if (tr.GetLength(0) < k)
		        {
		            throw new ZentaraException("Array tr is too short", -5000);
		        }
		        // The row count comes from z itself rather than from k, so every row of z is
		        // copied and the same count sizes the rows of delta and w. Only the column count n
		        // is compared with a required value.
		        z_copy_dim1 = z.GetLength(0);
		        z_copy_dim2 = n;
		        if (z.Length == 0 && n == 1)
		        {
		            //Default Value not used 
		        }
		        else
		        {
		            if (z.GetLength(0) < z_copy_dim1)
		            {
		                throw new ZentaraException("Invalid dimension for array z : Supplied value for the first dimension is less than the required value ", -4000);
		            }
		            if (z.GetLength(1) < z_copy_dim2)
		            {
		                throw new ZentaraException("Invalid dimension for array z : Supplied value for the second dimension is less than the required value ", -4000);
		            }
		            if (z_copy_dim1 < 0)
		            {
		                throw new ZentaraException("Invalid dimension for array z : Supplied value for the first dimension is negative  ", -4000);
		            }
		            if (z_copy_dim2 < 0)
		            {
		                throw new ZentaraException("Invalid dimension for array z : Supplied value for the second dimension is negative  ", -4000);
		            }
		        }
		        z_copy = new double[z_copy_dim2, z_copy_dim1];
		        if ((z.GetLength(0) > 0) && (z.GetLength(1) > 0))
		        {
		            for (ji = 0; ji < z_copy_dim1; ++ji)
		            {
		                for (i__ = 0; i__ < z_copy_dim2; ++i__)
		                {
		                    z_copy[i__, ji] = z[ji, i__];
		                }
		            }
		        }
		        // delta needs as many rows as z and maxid columns, so delta shrinks to one column
		        // when ntr is 0 or 1.
		        delta_copy_dim1 = z_copy_dim1;
		        delta_copy_dim2 = maxid;				
		        // An empty delta skips the checks only when maxid is 1, and delta_copy then stays
		        // zero-filled.
		        if (delta.Length == 0 && maxid == 1)
		        {
		            //Default Value not used 
		        }
		        else
		        {
		            if (delta.GetLength(0) < delta_copy_dim1)
		            {
		                throw new ZentaraException("Invalid dimension for array delta : Supplied value for the first dimension is less than the required value ", -4000);
		            }
		            if (delta.GetLength(1) < delta_copy_dim2)
		            {
		                throw new ZentaraException("Invalid dimension for array delta : Supplied value for the second dimension is less than the required value ", -4000);
		            }
		            if (delta_copy_dim1 < 0)
		            {
		                throw new ZentaraException("Invalid dimension for array delta : Supplied value for the first dimension is negative  ", -4000);
		            }
		            if (delta_copy_dim2 < 0)
		            {
		                throw new ZentaraException("Invalid dimension for array delta : Supplied value for the second dimension is negative  ", -4000);
		            }
		        }
		        // Transposed like z, so delta[ji, i__] moves to delta_copy[i__, ji] for the
		        // leading rows by maxid block.
		        delta_copy = new double[delta_copy_dim2, delta_copy_dim1];
		        if ((delta.GetLength(0) > 0) && (delta.GetLength(1) > 0))
		        {
		            for (ji = 0; ji < delta_copy_dim1; ++ji)
		            {
		                for (i__ = 0; i__ < maxid; ++i__)
		                {
		                    delta_copy[i__, ji] = delta[ji, i__];
		                }
		            }
		        }
		        if (w_copy_dim2 < 0)
		        {
		            throw new ZentaraException("Invalid dimension for array w : Supplied value for the first dimension is negative  ", -4000);
		        }
		        if (k < 0)
		        {
		            throw new ZentaraException("Invalid dimension for array w : Supplied value for the second dimension is negative  ", -4000);
		        }
		        // w_copy is output only and starts zero-filled. It is shaped n - ntr by the row
		        // count of z, the transpose of the block copied back into w.
		        w_copy = new double[w_copy_dim2, z_copy_dim1];
		        if ((k * n) < 0) {
		            throw new ZentaraException("The expression k*n evaluates to a negative value", -8000);
		        }
		        // The routine gets a workspace of k*n doubles; the earlier test rejects a product
		        // that wrapped negative.
		        work = new double[k*n];
		        ifail = 1;
		        srname = "g13dl";
		        // nd is assigned by the routine through out and reaches the caller even if the
		        // later w checks throw.
		        G13DLFT(ref iopt, ref k, ref n, z_copy, ref z_copy_dim1, tr2, trlen, id, delta_copy, w_copy, out nd, work, recall, recall_length, ref ifail);
		        if (ifail != 0) {
		            errmsg = "";
		            srname = "g13dl";
		            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
                    string recallString = enc.GetString(recall);

		            // The recall buffer is parsed the same way as in g13dk: ASCII decode, then
		            // regex words, with words[1] as the code.
		            System.Text.RegularExpressions.MatchCollection words = System.Text.RegularExpressions.Regex.Matches(recallString, @"[a-zA-Z0-9---.\+]+");
		            int wordCount = words.Count;
		            if (ifail == -399)
		            {
		                errmsg = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Mathkit|Mathkit Library for .NET in the program files menu.\n The Mathkit Library for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
		            }
		            else if (wordCount > 2) {
                        string ifailString = words[1].Value;
                        int ifailInt = int.Parse(ifailString);
                        // Codes 99995 and 99996 both arrive with ifail 2 and four words and differ
                        // only in the code; each puts the element number from words[3] into its
                        // message.
                        if (ifailString.Equals("99994") && wordCount == 4 && ifail == 3)
                        {
                            errmsg = string.Format("On entry, element {0} of the array tr is an invalid\ncharacter.", words[3].Value);
                        }
                        else if (ifailString.Equals("99995") && wordCount == 4 && ifail == 2)
                        {
                            errmsg = string.Format("On entry, element {0} of id is greater than or equal to\n n.", words[3].Value);
                        }
                        else if (ifailString.Equals("99996") && wordCount == 4 && ifail == 2)
                        {
                            errmsg = string.Format("On entry, element {0} of id is less than zero.", words[3].Value);
                        }
                        else if (ifailString.Equals("99997") && wordCount == 5 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, kmax = {0} and k = {1}.\n Constraint: kmax >= k.", words[3].Value, words[4].Value);
                        }
                        else if (ifailString.Equals("99998") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, n = {0}.\n Constraint: n >= 1.", words[3].Value);
                        }
                        else if (ifailString.Equals("99999") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, k = {0}.\n Constraint: k >= 1.", words[3].Value);
                        }
                        else if (ifailString.Equals("99993") && wordCount == 3 && ifail == 4)
                        {
                            errmsg = string.Format("On entry, one (or more) of the transformations requested is invalid.");
                        }
                    }
                    PrintManager.Warning("\n  Message \n" + errmsg + "\n    Call to    " + srname + " returned with ifail = " + ifail + "\n");
		        }
		        // w must be at least as many rows as z by n - ntr columns. An empty w skips the
		        // checks only when n - ntr is 1.
		        if (w.Length == 0 && w_copy_dim2 == 1)
		        {
		            //Default Value not used 
		        }
		        else
		        {
		            if (w.GetLength(0) < z_copy_dim1)
		            {
		                throw new ZentaraException("Invalid dimension for array w : Supplied value for the first dimension is less than the required value ", -4000);
		            }
		            if (w.GetLength(1) < w_copy_dim2)
		            {
		                throw new ZentaraException("Invalid dimension for array w : Supplied value for the second dimension is less than the required value ", -4000);
		            }
		            if (z_copy_dim1 < 0)
		            {
		                throw new ZentaraException("Invalid dimension for array w : Supplied value for the first dimension is negative  ", -4000);
		            }
		            if (w_copy_dim2 < 0)
		            {
		                throw new ZentaraException("Invalid dimension for array w : Supplied value for the second dimension is negative  ", -4000);
		            }
		        }
		        if ((w.GetLength(0) > 0) && (w.GetLength(1) > 0))
		        {
		            for (ji = 0; ji < z_copy_dim1; ++ji)
		            {
		                for (i__ = 0; i__ < w_copy_dim2; ++i__)
		                {
		                    // Reverses the transpose so that w[ji, i__] takes w_copy[i__, ji];
		                    // entries outside that block keep their old values.
		                    w[ji, i__] = w_copy[i__, ji];
		                }
		            }
		        }
		    }
		    catch (ZentaraException e)
		    {
		        // Size and length exceptions (-4000, -5000, -8000) set ifail from ErrorNumber, and
		        // w may be left unwritten.
		        ifail = e.ErrorNumber;
		        srname = "g13dl";
		        PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + srname + " returned with ifail " + ifail + "\n");
		    }
		    catch (Exception e)
		    {
		        ifail = -9000;
		        srname = "g13dl";
		        PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + srname + " returned with ifail -9000, execution failed. ");
		    }
		}


		/// <summary>
		/// Allocates workspaces v and vp from k and ip and calls G13DXFT. par, rr, ri and rmod go
		/// in as the caller's own arrays, with no transpose or copy, so anything the routine writes
		/// to them is seen by the caller directly. None of their lengths is checked here.
		/// </summary>
		public static void g13dx(int k, int ip, double[] par, double[] rr, double[] ri, double[] rmod, out int ifail)
		{
		    ifail = 0;
		    byte[] recall = new byte[200];
		    int recall_length = 200;
		    double[] v;
		    int[] vp;
		    string srname = "";
		    string errmsg;

		    try
		    {
		        recall_length = 200;
		        // v holds k*k*ip*ip doubles and vp holds k*ip ints; k = 2 and ip = 3 give 36 and
		        // 6. Each product is tested for a wrapped negative value before allocation and
		        // reported as -8000.
		        if ((k*k*ip*ip) < 0) {
		            throw new ZentaraException("The expression k*k*ip*ip evaluates to a negative value", -8000);
		        }
		        v = new double[k*k*ip*ip];
		        if ((k*ip) < 0) {
		            throw new ZentaraException("The expression k*ip evaluates to a negative value", -8000);
		        }
		        vp = new int[k*ip];
		        ifail = 1;
		        srname = "g13dx";
		        G13DXFT(ref k, ref ip, par, rr, ri, rmod, v, vp, recall, recall_length, ref ifail);
		        if (ifail != 0) {
		            errmsg = "";
		            srname = "g13dx";
		            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
                    string recallString = enc.GetString(recall);
		            // A nonzero status is decoded from the recall buffer into words in the same
		            // way as in the other wrappers.
		            System.Text.RegularExpressions.MatchCollection words = System.Text.RegularExpressions.Regex.Matches(recallString, @"[a-zA-Z0-9---.\+]+");
		            int wordCount = words.Count;
		            if (ifail == -399)
		            {
		                errmsg = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Mathkit|Mathkit Library for .NET in the program files menu.\n The Mathkit Library for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
		            }
		            else if (wordCount > 2) {
                        string ifailString = words[1].Value;
                        int ifailInt = int.Parse(ifailString);
                        // Code 99997 comes with three words and ifail 2 and carries no value; the
                        // k and ip cases read their value from words[3].
                        if (ifailString.Equals("99997") && wordCount == 3 && ifail == 2)
                        {
                            errmsg = string.Format("An excessive number of iterations have been required to\ncalculate the eigenvalues.");
                        }
                        else if (ifailString.Equals("99998") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, ip = {0}.\n Constraint: ip >= 1.", words[3].Value);
                        }
                        else if (ifailString.Equals("99999") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, k = {0}.\n Constraint: k >= 1.", words[3].Value);
                        }
                    }
                    // The warning prints for every nonzero status; rr, ri and rmod hold whatever
                    // the routine left in them.
                    PrintManager.Warning("\n  Message \n" + errmsg + "\n    Call to    " + srname + " returned with ifail = " + ifail + "\n");
		        }
		    }
		    catch (ZentaraException e)
		    {
		        // Only the -8000 product checks throw ZentaraException in this method, and ifail
		        // takes that number.
		        ifail = e.ErrorNumber;
		        srname = "g13dx";
		        PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + srname + " returned with ifail " + ifail + "\n");
		    }
		    catch (Exception e)
		    {
		        ifail = -9000;
		        srname = "g13dx";
		        PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + srname + " returned with ifail -9000, execution failed. ");
		    }
		}

		/// <summary>
		/// Cuts dist to one upper-case character, transposes x, converts copts to ints and calls
		/// G13FAFT twice. The first call has a one-element work array and lwork 1 and leaves the
		/// needed length in work[0]; the second runs with a work array of that length and lwork 0.
		/// Only covr is copied back transposed. theta, se, sc, et and ht are the caller's arrays
		/// and hp is by ref, so the routine's writes to them reach the caller directly; lgf is an
		/// out value.
		/// </summary>
		public static void g13fa(string dist, double[] yt, double[,] x, int num, int ip, int iq, int nreg, int mn, int isym, int npar, double[] theta, double[] se, double[] sc, double[,] covr, ref double hp, double[] et, double[] ht, out double lgf, bool[] copts, int maxit, double tol, out int ifail)
		{
		    lgf = 0.0;
		    ifail = 0;
		    byte[] recall = new byte[200];
		    int recall_length = 200;
		    const int itheta = 1;
		
		    byte[] dist_b = new byte[1];
		    int num_dim1, npar_dim1, 
		        i__, iletsg, 
		        ji, lwork_len;
		    double[,] x_copy;
		    double[,] covr_copy;
		    double[] work;
		    int lwork;
		
		    int[] copts_copy;
		    string srname = "";
		    string errmsg;


		    try
		    {
		        // Initialise local string variables //
		        if ((dist.Length) == 0) {
		            // An empty dist becomes a single space. Otherwise only its first character is
		            // kept and upper-cased, so "normal" and "N" both send 'N'.
		            dist = " ";
		        } else {
		            dist = dist.Substring(0,1).ToUpper();
		        }
		
		        // Function Body //
		        recall_length = 200;
		        // Passed by ref as the first argument of both calls with the value 1, alongside
		        // the PrintManager delegates.
		        iletsg = 1;
		        // The one-character dist is turned into the single byte held by dist_b.
		        dist_b = TalteRia.ZentaraUtils.GetByteArrayFromString(dist, 1, dist_b);
		        num_dim1 = num;
		        npar_dim1 = npar;
                // copts goes to the routine as an int array made by the converter, not as the bool
                // array itself.
                copts_copy = ZentaraUtils.getIntArrayFromBoolArray(copts);
		        // x must be at least num rows by nreg columns. An empty x with nreg equal to 1
		        // skips the checks, and the copy below then copies nothing.
		        if (x.Length == 0 && nreg == 1)
		        {
		            //Default Value not used 
		        }
		        else
		        {
		            if (x.GetLength(0) < num_dim1)
		            {
		                throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000);
		            }
		            if (x.GetLength(1) < nreg)
		            {
		                throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000);
		            }
		            if (num_dim1 < 0)
		            {
		                throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000);
		            }
		            if (nreg < 0)
		            {
		                throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000);
		            }
		        }
		        // The copy is nreg by num, so x[ji, i__] is stored at x_copy[i__, ji] and extra
		        // rows or columns of x are left out.
		        x_copy = new double[nreg,num_dim1];
		        if ((x.GetLength(0) > 0) && (x.GetLength(1) > 0))
		        {
		            for (ji = 0; ji < num_dim1; ++ji)
		            {
		                for (i__ = 0; i__ < nreg; ++i__)
		                {
		                    x_copy[i__, ji] = x[ji, i__];
		                }
		            }
		        }
		        // covr_copy is sized from npar alone, so npar is tested for a negative value
		        // before allocation.
		        if (npar < 0)
		        {
		            throw new ZentaraException("Invalid dimension for array covr : Supplied value for the first dimension is negative  ", -4000);
		        }
		        if (npar < 0)
		        {
		            throw new ZentaraException("Invalid dimension for array covr : Supplied value for the second dimension is negative  ", -4000);
		        }
		        // covr_copy is output only, zero-filled and npar by npar; the caller's covr is
		        // checked only after the calls.
		        covr_copy = new double[npar,npar_dim1];
		        // The first call gets a one-element work array with lwork_len and lwork both 1.
		        lwork_len = 1;
		        work = new double[lwork_len];
		        lwork = 1;
		        ifail = 1;
		        srname = "g13fa";
		        G13FAFT(ref iletsg, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref lwork, dist_b, itheta, yt, x_copy, ref num_dim1, ref num, ref ip, ref iq, ref nreg, ref mn, ref isym, ref npar, theta, se, sc, covr_copy, ref npar_dim1, ref hp, et, ht,out lgf, copts_copy, ref maxit, ref tol, work, ref lwork_len, recall, recall_length, ref ifail);
		        // The size the first call left in work[0] is truncated to an int and becomes both
		        // the new work length and lwork_len.
		        lwork = (int) work[0];
		        work = new double[lwork];
		        lwork_len = lwork;
		        // lwork goes from 1 to 0 and ifail is reset to 1 for the second call, so the
		        // status from the first call is replaced without being reported.
		        lwork = 0;
		        ifail = 1;
		        srname = "g13fa";
		        // Same arguments as the first call except the resized work array, lwork_len and
		        // lwork; theta, et, ht, hp and lgf reflect this second run.
		        G13FAFT(ref iletsg, PrintManager.Message, PrintManager.PRINT_RECH_DELEGATE_OBJECT, ref lwork, dist_b, itheta, yt, x_copy, ref num_dim1, ref num, ref ip, ref iq, ref nreg, ref mn, ref isym, ref npar, theta, se, sc, covr_copy, ref npar_dim1, ref hp, et, ht,out lgf, copts_copy, ref maxit, ref tol, work, ref lwork_len, recall, recall_length, ref ifail);
		        if (ifail != 0) {
		            errmsg = "";
		            srname = "g13fa";
		            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
                    string recallString = enc.GetString(recall);
		            // Decodes the recall buffer only after the second call, using the same ASCII
		            // and regex steps as the other wrappers.
		            System.Text.RegularExpressions.MatchCollection words = System.Text.RegularExpressions.Regex.Matches(recallString, @"[a-zA-Z0-9---.\+]+");
		            int wordCount = words.Count;
		            if (ifail == -399)
		            {
		                errmsg = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under Mathkit|Mathkit Library for .NET in the program files menu.\n The Mathkit Library for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n");
		            }
		            else if (wordCount > 2) {
                        string ifailString = words[1].Value;
                        int ifailInt = int.Parse(ifailString);
                        // Cases are tried in order until one matches. Most carry one value in
                        // words[3], and those with three words carry none.
                        if (ifailString.Equals("99990") && wordCount == 3 && ifail == 4)
                        {
                            errmsg = string.Format("The information matrix is not positive definite.");
                        }
                        else if (ifailString.Equals("99991") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, num = {0}.\n Constraint: Math.Max( ip, iq) <= num.", words[3].Value);
                        }
                        else if (ifailString.Equals("99982") && wordCount == 3 && ifail == 7)
                        {
                            errmsg = string.Format("No feasible model parameters could be found.");
                        }
                        else if (ifailString.Equals("99992") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, maxit = {0}.\n Constraint: maxit >= 0.", words[3].Value);
                        }
                        else if (ifailString.Equals("99983") && wordCount == 3 && ifail == 6)
                        {
                            errmsg = string.Format("The log-likelihood cannot be optimized any further.");
                        }
                        else if (ifailString.Equals("99993") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, first dimension of array x = {0}.\n Constraint: first dimension of array x >= num.", words[3].Value);
                        }
                        else if (ifailString.Equals("99984") && wordCount == 3 && ifail == 5)
                        {
                            errmsg = string.Format("The maximum number of iterations has been reached.");
                        }
                        else if (ifailString.Equals("99994") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, dist not valid: dist = '{0}'.", words[3].Value);
                        }
                        else if (ifailString.Equals("99985") && wordCount == 3 && ifail == 3)
                        {
                            errmsg = string.Format("On entry, the matrix x is not full rank.");
                        }
                        else if (ifailString.Equals("99995") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, iq = {0}.\n Constraint: iq >= 1.", words[3].Value);
                        }
                        else if (ifailString.Equals("99986") && wordCount == 4 && ifail == 2)
                        {
                            errmsg = string.Format("On entry, lwork has an invalid value lwork = {0}.", words[3].Value);
                        }
                        else if (ifailString.Equals("99987") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, first dimension of array covr = {0}.\n Constraint: first dimension of array covr >= npar.", words[3].Value);
                        }
                        else if (ifailString.Equals("99996") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, ip = {0}.\n Constraint: ip >= 0.", words[3].Value);
                        }
                        else if (ifailString.Equals("99988") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, npar = {0}.\n Constraint: npar < 20.", words[3].Value);
                        }
                        else if (ifailString.Equals("99997") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, mn = {0}.\n Constraint: mn = 0 , 1.", words[3].Value);
                        }
                        else if (ifailString.Equals("99989") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, npar has an invalid value: npar = {0}.", words[3].Value);
                        }
                        else if (ifailString.Equals("99998") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, isym = {0}.\n Constraint: isym = 0 , 1.", words[3].Value);
                        }
                        else if (ifailString.Equals("99999") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, nreg = {0}.\n Constraint: nreg >= 0.", words[3].Value);
                        }
                        else if (ifailString.Equals("88888") && wordCount == 4 && ifail == 1)
                        {
                            errmsg = string.Format("On entry, num = {0}.\n Constraint: num >= nreg + mn.", words[3].Value);
                        }
                        else if (wordCount == 3 && ifail == -999)
                        {
                            // This case ignores the code in words[1] and matches on three words
                            // and ifail -999 alone.
                            errmsg = string.Format("Dynamic memory allocation failed.");
                        }
                    }
                    // The warning prints for every nonzero status from the second call, and the
                    // covr write-back still follows.
                    PrintManager.Warning("\n  Message \n" + errmsg + "\n    Call to    " + srname + " returned with ifail = " + ifail + "\n");
		        }
		        // covr must be at least npar by npar. An empty covr with npar equal to 1 skips the
		        // checks and receives nothing.
		        if (covr.Length == 0 && npar == 1)
		        {
		            //Default Value not used 
		        }
		        else
		        {
		            if (covr.GetLength(0) < npar)
		            {
		                throw new ZentaraException("Invalid dimension for array covr : Supplied value for the first dimension is less than the required value ", -4000);
		            }
		            if (covr.GetLength(1) < npar)
		            {
		                throw new ZentaraException("Invalid dimension for array covr : Supplied value for the second dimension is less than the required value ", -4000);
		            }
		            if (npar < 0)
		            {
		                throw new ZentaraException("Invalid dimension for array covr : Supplied value for the first dimension is negative  ", -4000);
		            }
		            if (npar < 0)
		            {
		                throw new ZentaraException("Invalid dimension for array covr : Supplied value for the second dimension is negative  ", -4000);
		            }
		        }
		        if ((covr.GetLength(0) > 0) && (covr.GetLength(1) > 0))
		        {
		            for (ji = 0; ji < npar; ++ji)
		            {
		                for (i__ = 0; i__ < npar; ++i__)
		                {
		                    // Reverses the transpose: covr[ji, i__] takes covr_copy[i__, ji] for
		                    // the leading npar by npar block.
		                    covr[ji, i__] = covr_copy[i__, ji];
		                }
		            }
		        }
		    }
		    catch (ZentaraException e)
		    {
		        // Size exceptions (-4000) from x or covr set ifail here. theta and the other
		        // direct arrays may already hold the routine's output.
		        ifail = e.ErrorNumber;
		        srname = "g13fa";
		        PrintManager.Warning("\n  Message : " + e.Message + "\n   Call to   " + srname + " returned with ifail " + ifail + "\n");
		    }
		    catch (Exception e)
		    {
		        // Any other exception, including a failure in either routine call or a
		        // FormatException from int.Parse, becomes -9000.
		        ifail = -9000;
		        srname = "g13fa";
		        PrintManager.Warning("\n  Message : " + e.Message + "\n    Call to   " + srname + " returned with ifail -9000, execution failed. ");
		    }
		}
	}
}
