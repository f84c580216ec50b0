/*
 * Wraps the native routine G02KBFT for .NET callers. It checks and transposes x into a work array,
 * then allocates transposed work arrays for b, vf and pe, whose sizes depend on wantb, wantvf and
 * lpec, and calls the routine. If the routine leaves ifail nonzero, tokens from its 200-byte error
 * buffer are matched against known codes and a readable warning goes out through PrintManager. The
 * transposed results are then copied back into b, vf and pe, and this happens even after a nonzero
 * ifail. Exceptions do not escape: they become ifail values instead.
 */
using System;
using System.Text;

namespace TalteRia
{
    public static partial class G02
    {
        /// <summary>
        /// The caller's arrays are row-major: x is at least n by m, b at least (ip + 1) by lh, vf
        /// at least ip by lh, and pe at least lpec by lh. Each is transposed on its way to or from
        /// the routine.
        /// </summary>
        public static void g02kb(int n, int m, double[,] x, int[] isx, int ip, double[] y, int lh, double[] h, double[] nep, int wantb, double[,] b, int wantvf, double[,] vf, int lpec, string[] pec, double[,] pe, out int ifail)
        {
            // Assigned first so the out parameter has a value on every path; it is set to 1 before
            // the call and overwritten by the routine or by the exception handlers.
            ifail = 0;
            try {
            byte[] errbuf = new byte[200];
            int errbuf_len = 200;
            int iter = 1;
            int irank = 0;
            // The routine's row count for b is lh when wantb is positive, otherwise 0, so no
            // storage is set aside. For example, wantb = 1 and lh = 5 gives irank = 5.
            if (wantb > 0) {
                irank = lh;
            }
            else {
                irank = 0;
            }
            int irankv = 0;
            if (wantvf > 0) {
                irankv = lh;
            }
            else {
                irankv = 0;
            }
            int lpe = 0;
            if (lpec > 0) {
                lpe = lh;
            }
            else {
                lpe = 0;
            }
            // ids is the number of rows of x that are checked and copied.
            int ids = n;
            int idb = 0;
            // This tests wantb != 0 while irank tests wantb > 0, so a negative wantb with ip = 3
            // gives a tb of 0 by 4. With wantb = 1 and ip = 3, idb = 4 and the caller's b needs at
            // least 4 rows.
            if (wantb != 0) {
                idb = ip + 1;
            }
            else {
                idb = 1;
            }
            int idvf = 0;
            if (wantvf != 0) {
                idvf = ip;
            }
            else {
                idvf = 1;
            }
            // allpcs falls back to 1 so that tpe always has at least one column; lpec = 0 gives a
            // tpe of 0 by 1.
            int allpcs = 0;
            if (lpec > 0) {
                allpcs = lpec;
            }
            else {
                allpcs = 1;
            }
            int tdpec = 1;
            // A negative lpec makes this allocation throw an OverflowException, which the general
            // handler reports as ifail -9000.
            byte[] pecbyte = new byte[lpec];
            byte[] pecjaggedArray = ZentaraUtils.GetByteArrayFromStringArray(pec, lpec, 1, pecbyte);
            // The size checks are skipped only when x is empty and m is 1. GetLength is never
            // below zero, so a negative n or m passes the "less than" tests and is then caught by
            // the negative tests.
            if (x.Length==0 && m==1) {}
            else {
                if(x.GetLength(0) < (ids)) throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is less than the required value ", -4000);
                if(x.GetLength(1) < (m)) throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is less than the required value ", -4000);
                if(ids < (0)) throw new ZentaraException("Invalid dimension for array x : Supplied value for the first dimension is negative  ", -4000);
                if(m < (0)) throw new ZentaraException("Invalid dimension for array x : Supplied value for the second dimension is negative  ", -4000);
            }
            // This is a transposed copy. With n = 3 and m = 2, x is 3 by 2, tx is 2 by 3, and
            // x[2,1] lands in tx[1,2]. Rows or columns of x beyond n or m are ignored, and an
            // empty x leaves tx as zeros.
            double[,] tx = new double[m, ids];
            if (x.GetLength(0)>0 && x.GetLength(1)>0) {
                for (int astmp_i0 = 0; astmp_i0 < (ids); astmp_i0++) {
                    for (int astmp_i1 = 0; astmp_i1 < (m); astmp_i1++) {
                        tx[astmp_i1, astmp_i0] = x[astmp_i0, astmp_i1];
                    }
                }
            }
            // The sizes are checked before the work arrays below are allocated, so that a negative
            // size is reported with the array's name and code -4000 rather than as a generic
            // allocation error.
            if(irank < (0)) throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  ", -4000);
            if(idb < (0)) throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  ", -4000);
            if(irankv < (0)) throw new ZentaraException("Invalid dimension for array vf : Supplied value for the first dimension is negative  ", -4000);
            if(idvf < (0)) throw new ZentaraException("Invalid dimension for array vf : Supplied value for the second dimension is negative  ", -4000);
            if(lpe < (0)) throw new ZentaraException("Invalid dimension for array pe : Supplied value for the first dimension is negative  ", -4000);
            if(allpcs < (0)) throw new ZentaraException("Invalid dimension for array pe : Supplied value for the second dimension is negative  ", -4000);
            // The work arrays are in the routine's orientation: tb is irank by idb, while the
            // caller's b is idb by irank.
            double[,] tb = new double[irank, idb];
            double[,] tvf = new double[irankv, idvf];
            double[,] tpe = new double[lpe, allpcs];
            // ifail goes in as 1 and is passed by ref, so the value after the call is whatever the
            // routine leaves; zero means success.
            ifail = 1;
            G02KBFT(ref iter, ref n, ref m, tx, ref ids, isx, ref ip, y, ref lh, h, nep, ref wantb, tb, ref idb, ref wantvf, tvf, ref idvf, ref lpec, pecjaggedArray, tdpec, tpe, ref allpcs, ref irank, ref irankv, ref lpe, errbuf, errbuf_len, ref ifail);
            if (ifail!=0) {
                string ErrorString = "";
                string inputStr = "g02kb";
                System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
                // Zero bytes in the unused tail of the buffer decode to NUL characters, which the
                // regex below does not match, so they add no tokens.
                string errStr = enc.GetString(errbuf);
                // Splits the message into runs of letters, digits, '-', '.' and '+', where '---'
                // is a range from hyphen to hyphen. Token 1 is taken as the error code and tokens
                // 3 and 4 as the reported values.
                System.Text.RegularExpressions.MatchCollection matchColl = System.Text.RegularExpressions.Regex.Matches(errStr, @"[a-zA-Z0-9---.\+]+");
                int errStrLen = matchColl.Count;
                // Code -399 is checked first and does not depend on the buffer's contents.
                if (@ifail == -399) {
                    ErrorString = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n" );
                }
                else if (errStrLen  >  2) {
                    // int.Parse throws a FormatException if token 1 is not an integer, and the
                    // general handler then turns that into ifail -9000.
                    string errCode = matchColl[1].Value;
                    int errCodeInt = int.Parse(errCode);
                    // Each branch needs its code, its token count and its ifail to match. For
                    // example, code "2" with 5 tokens and ifail 1 fills the message with tokens 3
                    // and 4 as m and n. When nothing matches, ErrorString stays empty.
                    if ((errCode == "1") && (errStrLen == 4) && (@ifail == 1)) {
                        ErrorString = string.Format( "On entry, n = {0}.\n Constraint: n >= 1." , matchColl[3].Value);
                    }
                    else if ((errCode == "2") && (errStrLen == 5) && (@ifail == 1)) {
                        ErrorString = string.Format( "On entry, m = {0} and n = {1}.\n Constraint: m <= n." , matchColl[3].Value , matchColl[4].Value);
                    }
                    else if ((errCode == "13") && (errStrLen == 5) && (@ifail == 2)) {
                        ErrorString = string.Format( "On entry, first dimension of array b = {0} and ip = {1}.\n Constraint: if wantb != 0, first dimension of array b >= ip + 1." , matchColl[3].Value , matchColl[4].Value);
                    }
                    else if ((errCode == "20") && (errStrLen == 5) && (@ifail == 2)) {
                        ErrorString = string.Format( "On entry, first dimension of array pe = {0} and lpec = {1}.\n Constraint: first dimension of array pe >= lpec." , matchColl[3].Value , matchColl[4].Value);
                    }
                    else if ((errCode == "16") && (errStrLen == 5) && (@ifail == 2)) {
                        ErrorString = string.Format( "On entry, first dimension of array vf = {0} and ip = {1}.\n Constraint: if wantvf != 0, first dimension of array vf >= ip." , matchColl[3].Value , matchColl[4].Value);
                    }
                    else if ((errCode == "4") && (errStrLen == 5) && (@ifail == 2)) {
                        ErrorString = string.Format( "On entry, first dimension of array x = {0} and n = {1}.\n Constraint: first dimension of array x >= n." , matchColl[3].Value , matchColl[4].Value);
                    }
                    else if ((errCode == "5") && (errStrLen == 3) && (@ifail == 2)) {
                        ErrorString = string.Format( "On entry, isx[(i)-1] != 0 or 1 for at least one i." );
                    }
                    else if ((errCode == "6") && (errStrLen == 3) && (@ifail == 2)) {
                        ErrorString = string.Format( "ip does not equal the sum of elements in isx." );
                    }
                    else if ((errCode == "7") && (errStrLen == 3) && (@ifail == 1)) {
                        ErrorString = string.Format( "On entry, h[(i)-1] < 0 for at least one i." );
                    }
                    else if ((errCode == "8") && (errStrLen == 4) && (@ifail == 1)) {
                        ErrorString = string.Format( "On entry, lh = {0}.\n Constraint: lh > 0." , matchColl[3].Value);
                    }
                    else if ((errCode == "11") && (errStrLen == 4) && (@ifail == 1)) {
                        ErrorString = string.Format( "On entry, wantb = {0}.\n Constraint: wantb = 0 , 1 , 2." , matchColl[3].Value);
                    }
                    else if ((errCode == "14") && (errStrLen == 4) && (@ifail == 1)) {
                        ErrorString = string.Format( "On entry, wantvf = {0}.\n Constraint: wantvf = 0 , 1." , matchColl[3].Value);
                    }
                    else if ((errCode == "18") && (errStrLen == 3) && (@ifail == 1)) {
                        ErrorString = string.Format( "On entry, pec[(i)-1] is invalid for at least one i." );
                    }
                    else if ((errCode == "110") && (errStrLen == 3) && (@ifail == 3)) {
                        ErrorString = string.Format( "On entry, wantb = 0 and wantvf = 0." );
                    }
                    else if ((errStrLen == 3) && (@ifail == -999)) {
                        ErrorString = string.Format( "Dynamic memory allocation failed." );
                    }
                }
                // Only a warning is printed here; execution goes on and the results are still
                // copied back below.
                PrintManager.Warning( "\n  Message \n" + ErrorString + "\n    Call to    " + inputStr + " returned with ifail = " + @ifail + "\n");
            }
            // The caller's b must have at least idb rows and irank columns unless it is empty and
            // irank is 1. With ip = 3, lh = 5 and wantb = 1, that is at least 4 by 5.
            if (b.Length==0 && irank==1) {}
            else {
                if(b.GetLength(0) < (idb)) throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is less than the required value ", -4000);
                if(b.GetLength(1) < (irank)) throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is less than the required value ", -4000);
                if(idb < (0)) throw new ZentaraException("Invalid dimension for array b : Supplied value for the first dimension is negative  ", -4000);
                if(irank < (0)) throw new ZentaraException("Invalid dimension for array b : Supplied value for the second dimension is negative  ", -4000);
            }
            // Transposes tb back into b. Only the leading idb rows and irank columns are written,
            // and an empty b is left untouched.
            if (b.GetLength(0)>0 && b.GetLength(1)>0) {
                for (int astmp_i0 = 0; astmp_i0 < (idb); astmp_i0++) {
                    for (int astmp_i1 = 0; astmp_i1 < (irank); astmp_i1++) {
                        b[astmp_i0, astmp_i1] = tb[astmp_i1, astmp_i0];
                    }
                }
            }
            // The caller's vf must be at least idvf by irankv. With ip = 3, lh = 5 and wantvf = 1,
            // that is 3 by 5.
            if (vf.Length==0 && irankv==1) {}
            else {
                if(vf.GetLength(0) < (idvf)) throw new ZentaraException("Invalid dimension for array vf : Supplied value for the first dimension is less than the required value ", -4000);
                if(vf.GetLength(1) < (irankv)) throw new ZentaraException("Invalid dimension for array vf : Supplied value for the second dimension is less than the required value ", -4000);
                if(idvf < (0)) throw new ZentaraException("Invalid dimension for array vf : Supplied value for the first dimension is negative  ", -4000);
                if(irankv < (0)) throw new ZentaraException("Invalid dimension for array vf : Supplied value for the second dimension is negative  ", -4000);
            }
            if (vf.GetLength(0)>0 && vf.GetLength(1)>0) {
                for (int astmp_i0 = 0; astmp_i0 < (idvf); astmp_i0++) {
                    for (int astmp_i1 = 0; astmp_i1 < (irankv); astmp_i1++) {
                        vf[astmp_i0, astmp_i1] = tvf[astmp_i1, astmp_i0];
                    }
                }
            }
            // The caller's pe must be at least allpcs by lpe. With lpec = 2 and lh = 5, that is 2
            // by 5.
            if (pe.Length==0 && lpe==1) {}
            else {
                if(pe.GetLength(0) < (allpcs)) throw new ZentaraException("Invalid dimension for array pe : Supplied value for the first dimension is less than the required value ", -4000);
                if(pe.GetLength(1) < (lpe)) throw new ZentaraException("Invalid dimension for array pe : Supplied value for the second dimension is less than the required value ", -4000);
                if(allpcs < (0)) throw new ZentaraException("Invalid dimension for array pe : Supplied value for the first dimension is negative  ", -4000);
                if(lpe < (0)) throw new ZentaraException("Invalid dimension for array pe : Supplied value for the second dimension is negative  ", -4000);
            }
            if (pe.GetLength(0)>0 && pe.GetLength(1)>0) {
                for (int astmp_i0 = 0; astmp_i0 < (allpcs); astmp_i0++) {
                    for (int astmp_i1 = 0; astmp_i1 < (lpe); astmp_i1++) {
                        pe[astmp_i0, astmp_i1] = tpe[astmp_i1, astmp_i0];
                    }
                }
            }
        }
        catch (ZentaraException nage) {
            // The exception's own ErrorNumber is reported; each dimension check in this method
            // throws with -4000.
            ifail = nage.ErrorNumber;
            string inputStr = "g02kb";
            PrintManager.Warning("\n  Message : " + nage.Message + "\n   Call to   " + inputStr + " returned with ifail " + @ifail + "\n");
        }
        catch (Exception ex) {
            // Any other exception, such as a failed allocation or parse, is reported as -9000.
            ifail = -9000;
            string inputStr = "g02kb";
            PrintManager.Warning("\n  Message : " + ex.Message + "\n    Call to   " + inputStr + " returned with ifail -9000, execution failed. ");
        }
        }
    }
}
