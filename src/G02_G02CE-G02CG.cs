using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
namespace TalteRia
{
        /// <summary>
        /// Contains all TalteRia Methods that have been assigned to Chapter G02
        /// </summary>
        public static partial class G02
        {
              /// <summary>
              /// Native entry point for G02CE. The integer arguments go by reference, and 2-D
              /// arrays must already be transposed to column order. Error text comes back in
              /// errbuf, and the outcome comes back through ifail.
              /// </summary>
              [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
           static extern private void	G02CEFT(ref int sorder, ref int n, [In] double[] xbar, [In] double[] std, [In] double[,] ssp, ref int ldssp, [In] double[,] r, ref int ldr, ref int m, [In] int[] korder, [Out] double[] xbar2, [Out] double[] std2, [Out] double[,] ssp2, ref int ldssp2, [Out] double[,] r2, ref int ldr2, byte[] errbuf, int errbuf_len, ref int ifail);
              /// <summary>
         /// G02CEF selects independent variables from the results of a regression and returns their statistics in a new order.
         /// </summary>
         /// <LibDocId>NAGLINK_G02CE_F</LibDocId>
         /// <param name="n">
         /// Input
         ///     n, the number of independent variables in the original model.
         /// </param>
         /// <param name="xbar">
         /// Input
         ///     xbar[i-1] contains the mean of the ith independent variable, for i
         ///         = 1,2,…,n.
         /// </param>
         /// <param name="std">
         /// Input
         ///     std[i-1] contains the standard deviation of the ith independent variable, for i
         ///
         /// = 1,2,…,n.
         /// </param>
         /// <param name="ssp">
         /// Input
         ///     ssp[i-1,j-1] must contain the cross-products about the mean, for i
         ///
         /// = 1,2,…,n and j = 1,2,…,n.
         /// </param>
         /// <param name="r">
         /// Input
         ///     r[i-1,j-1] must contain the upper triangle of the inverse of the cross-product matrix, for i
         ///
         /// = 1,2,…,n and j = 1,2,…,n.
         /// </param>
         /// <param name="m">
         /// Input
         ///     m, the number of independent variables in the new model.
         /// </param>
         /// <param name="korder">
         /// Input
         ///     korder[i-1] must contain a value indicating
         ///         the position of the ith variable in the new order. If the ith variable is not
         ///         included in the new order, the array must contain zero in the appropriate
         ///         position.
         /// </param>
         /// <param name="xbar2">
         /// Output
         ///     xbar2[i-1] contains the mean of the ith independent variable for the reduced data
         ///         array, for i
         ///
         /// = 1,2,…,m, with variables in the new order.
         /// </param>
         /// <param name="std2">
         /// Output
         ///     std2[i-1] contains the standard deviation of the ith independent variable for the reduced
         ///         data array, for i
         ///
         /// = 1,2,…,m, with variables in the new order.
         /// </param>
         /// <param name="ssp2">
         /// Output
         ///     ssp2[i-1,j-1], for i
         ///
         /// = 1,2,…,m and j = 1,2,…,m, contain the cross-products about the mean for the reduced data
         ///         array.
         /// </param>
         /// <param name="r2">
         /// Output
         ///     r2[i-1,j-1] contains the upper triangle of the inverse of the cross-product matrix for the
         ///         reduced data array, for i
         ///
         /// = 1,2,…,m and j = 1,2,…,m, with variables in the new order.
         /// </param>
         /// <param name="ifail">
         /// Output
         ///     ifail = 0 unless the method detects an error. See Error Indicators and Warnings.
         ///
         /// </param>

         public static void g02ce(int n, double[] xbar, double[] std, double[,] ssp, double[,] r, int m, int[] korder, double[] xbar2, double[] std2, double[,] ssp2, double[,] r2, out int ifail) 
         {    
            //Setup global error data
            ifail = 0;
      
            try {
            //Setup error buffer
            const int errbuf_len = 200;
            byte[] stemp = new byte[errbuf_len];
            int errbuf = errbuf_len;
    
            //Setup local data storage
            int sorder_conv=1;
            // Leading dimensions are set to the exact logical sizes, because the transposed
            // buffers are allocated with exactly these sizes. Passing a larger value would make
            // the native side stride past the end of the buffer.
            int ldssp = n;
            int ldr = n;
            int ldssp2 = m;
            int ldr2 = m;
      
            //Convert 2d data
            if (ssp.Length == 0 && n == 1); 
            else 
            if (ssp.GetLength(0) < ldssp)
               throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the first dimension is less than the required value ", -4000);
            else 
            if (ssp.GetLength(1) < n)
               throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the second dimension is less than the required value ", -4000);
            else 
            if (ldssp < 0)
               throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the first dimension is negative  ", -4000);
            else 
            if (n < 0)
               throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the second dimension is negative  ", -4000);
            // The native side reads the matrix column by column, while a C# rectangular array is
            // stored row by row. Element [i,j] is therefore copied to [j,i]. For example, with n =
            // 2, ssp[0,1] goes to ssp_trans[1,0], which is flat offset 2: the column-order slot of
            // row 0, column 1 when the leading dimension is 2.
            double[,] ssp_trans = new double[n,ldssp];
            // An empty array passes the checks only when n is 1. In that case nothing is copied
            // and the native side receives the zero-filled buffer.
            if (ssp.GetLength(0)>0 && ssp.GetLength(1) >0)
            {
                // The loops run over ldssp rows, which equals n, so only the leading n-by-n block
                // of a larger caller array is passed down.
                for (int i=0; i < ldssp; ++i)
                    for (int j=0; j < n; ++j)
                        ssp_trans[j, i] = ssp[i,j];
            }
      
            //Convert 2d data
            if (r.Length == 0 && n == 1); 
            else 
            if (r.GetLength(0) < ldr)
               throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is less than the required value ", -4000);
            else 
            if (r.GetLength(1) < n)
               throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is less than the required value ", -4000);
            else 
            if (ldr < 0)
               throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is negative  ", -4000);
            else 
            if (n < 0)
               throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is negative  ", -4000);
            double[,] r_trans = new double[n,ldr];
            if (r.GetLength(0)>0 && r.GetLength(1) >0)
            {
                for (int i=0; i < ldr; ++i)
                    for (int j=0; j < n; ++j)
                        r_trans[j, i] = r[i,j];
            }
      
            //Convert 2d data
            if (m < 0)
               throw new ZentaraException("Invalid dimension for array ssp2 : Supplied value for the first dimension is negative  ", -4000);
            else 
            if (ldssp2 < 0)
               throw new ZentaraException("Invalid dimension for array ssp2 : Supplied value for the second dimension is negative  ", -4000);
            // The output buffers start zero-filled. Whatever the native call leaves in them,
            // including zeros after an early failure, is later copied into the caller's ssp2 and
            // r2.
            double[,] ssp2_trans = new double[m,ldssp2];
      
            //Convert 2d data
            if (m < 0)
               throw new ZentaraException("Invalid dimension for array r2 : Supplied value for the first dimension is negative  ", -4000);
            else 
            if (ldr2 < 0)
               throw new ZentaraException("Invalid dimension for array r2 : Supplied value for the second dimension is negative  ", -4000);
            double[,] r2_trans = new double[m,ldr2];
      
            //Call the native method
            ifail = 1;
            // ifail goes in by reference holding 1 and comes back overwritten with the routine's
            // result code. The buffers are passed as m-sized arrays even though the inputs are
            // n-sized, so m must not exceed n (reported as code 2).
            G02CEFT(ref sorder_conv, ref n, xbar, std, ssp_trans, ref ldssp, r_trans, ref ldr, ref m, korder, xbar2, std2, ssp2_trans, ref ldssp2, r2_trans, ref ldr2, stemp, errbuf, ref ifail);

            // A nonzero ifail does not throw. The code builds a warning, prints it, and still
            // copies the output arrays back below, so callers must check ifail before trusting
            // ssp2 or r2.
            if (ifail != 0)
            {
            string message = "", routinename = "g02ce";
                //Use regex to parse error buffer for parameters
                var ascii=new ASCIIEncoding();
                // The buffer is decoded in full, 200 bytes. Unused trailing zero bytes become
                // control characters, which the token pattern below never matches, so they add no
                // tokens.
                string result = ascii.GetString(stemp);
                // The buffer is split into tokens. Token 1 holds the detailed error code, and
                // tokens 3 onward hold the parameter values quoted in the message.
                MatchCollection matched = Regex.Matches(result, @"[a-zA-Z0-9---.\+]+");
                int count=matched.Count;
           
                // Code -399 is checked before any token parsing, because its message does not
                // depend on the buffer contents.
                if  (ifail==-399)
                {
                    message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n" );
                }
                else
                if (count>2)
                {
                     // The count greater than 2 guard ensures that token 1 exists.
                     string tempifail = matched[1].Value;
                     // If token 1 is not numeric, this throws a FormatException. The general catch
                     // then turns that into ifail -9000, replacing the native code.
                     int itempifail = int.Parse(tempifail);
    
                     // A message is chosen only when the detailed code, the token count and ifail
                     // all agree. The count check makes indices 3 to 5 valid before they are read.
                     // If no branch matches, the message stays empty, but the warning below is
                     // still printed with ifail.
                     if (tempifail=="99992" && count==6 && ifail==4)
                         message = string.Format(@"On entry, I_vardef = {0}, korder[(I_vardef)-1] = {1} and
 n = {2}.
 Constraint: korder[(I_vardef)-1] >= 1 and korder[(I_vardef)-1] <= n.", matched[3].Value, matched[4].Value, matched[5].Value);
    
                     if (tempifail=="99993" && count==5 && ifail==3)
                         message = string.Format(@"On entry, first dimension of array r2 = {0} and m = {1}.
 Constraint: first dimension of array r2 >= m.", matched[3].Value, matched[4].Value);
    
                     if (tempifail=="99994" && count==5 && ifail==3)
                         message = string.Format(@"On entry, first dimension of array ssp2 = {0} and m = {1}.
 Constraint: first dimension of array ssp2 >= m.", matched[3].Value, matched[4].Value);
    
                     if (tempifail=="99995" && count==5 && ifail==3)
                         message = string.Format(@"On entry, first dimension of array r = {0} and n = {1}.
 Constraint: first dimension of array r >= n.", matched[3].Value, matched[4].Value);
    
                     if (tempifail=="99996" && count==5 && ifail==3)
                         message = string.Format(@"On entry, first dimension of array ssp = {0} and n = {1}.
 Constraint: first dimension of array ssp >= n.", matched[3].Value, matched[4].Value);
    
                     if (tempifail=="99997" && count==5 && ifail==2)
                         message = string.Format(@"On entry, n = {0} and m = {1}.
 Constratint: n >= m.", matched[3].Value, matched[4].Value);
    
                     if (tempifail=="99998" && count==4 && ifail==1)
                         message = string.Format(@"On entry, m = {0}.
 Constraint: m >= 1.", matched[3].Value);
    
                     if (tempifail=="99999" && count==4 && ifail==1)
                         message = string.Format(@"On entry, n = {0}.
 Constraint: n >= 2.", matched[3].Value);
                }

                // Every nonzero ifail reaches this warning, whether or not a specific message was
                // matched.
                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + routinename + " returned with ifail = " +ifail + "\n");
            }
      
                //Convert 2d arrays
                if (ssp2.Length == 0 && m == 1); 
                else 
                if (ssp2.GetLength(0) < ldssp2)
                   throw new ZentaraException("Invalid dimension for array ssp2 : Supplied value for the first dimension is less than the required value ", -4000);
                else 
                if (ssp2.GetLength(1) < m)
                   throw new ZentaraException("Invalid dimension for array ssp2 : Supplied value for the second dimension is less than the required value ", -4000);
                else 
                if (ldssp2 < 0)
                   throw new ZentaraException("Invalid dimension for array ssp2 : Supplied value for the first dimension is negative  ", -4000);
                else 
                if (m < 0)
                   throw new ZentaraException("Invalid dimension for array ssp2 : Supplied value for the second dimension is negative  ", -4000);
                // The copy-back reverses the transposition: ssp2_trans[q,z] in column order
                // becomes ssp2[z,q] in the caller's row order. Only the leading m-by-m block of
                // the caller's array is written.
                if (ssp2.GetLength(0)>0 && ssp2.GetLength(1) >0)
                {
                    for (int z=0; z < ldssp2; ++z)
                        for (int q=0; q < m; ++q)
                            ssp2[z,q] = ssp2_trans[q,z];
                }
                //Convert 2d arrays
                if (r2.Length == 0 && m == 1); 
                else 
                if (r2.GetLength(0) < ldr2)
                   throw new ZentaraException("Invalid dimension for array r2 : Supplied value for the first dimension is less than the required value ", -4000);
                else 
                if (r2.GetLength(1) < m)
                   throw new ZentaraException("Invalid dimension for array r2 : Supplied value for the second dimension is less than the required value ", -4000);
                else 
                if (ldr2 < 0)
                   throw new ZentaraException("Invalid dimension for array r2 : Supplied value for the first dimension is negative  ", -4000);
                else 
                if (m < 0)
                   throw new ZentaraException("Invalid dimension for array r2 : Supplied value for the second dimension is negative  ", -4000);
                if (r2.GetLength(0)>0 && r2.GetLength(1) >0)
                {
                    for (int z=0; z < ldr2; ++z)
                        for (int q=0; q < m; ++q)
                            r2[z,q] = r2_trans[q,z];
                }
            }
            //Catch exceptions thrown by wrapper
            catch (ZentaraException ex)
            {
                // A ZentaraException raised by the size checks reports its own number in ifail, either
                // -4000 for array dimensions or -8000 for a negative work-array length. Output
                // arrays may be partly written if the failure happened during copy-back.
                ifail = ex.ErrorNumber;

                string routinename="g02ce";
                PrintManager.Warning("\n  Message : " +ex.Message+ "\n   Call to   " + routinename + " returned with ifail " + ifail +"\n");

            }
            catch (System.Exception ex)
            {
                // Any other exception, such as a missing DLL, an entry point or marshalling
                // failure, or a parse error, is reported as -9000 and not rethrown.
                ifail = -9000;
                string routinename="g02ce";
                PrintManager.Warning("\n  Message : " +ex.Message + "\n    Call to   " + routinename + " returned with ifail -9000, execution failed. " );

            }
        }
      
              /// <summary>
              /// Native entry point for G02CF. xbar and std are marshalled in both directions, so
              /// they are reordered in place. ssp and r go through transposed copies, and kwork is
              /// scratch space.
              /// </summary>
              [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
           static extern private void	G02CFFT(ref int sorder, ref int n, [In] int[] korder, [In,Out] double[] xbar, [In,Out] double[] std, [In,Out] double[,] ssp, ref int ldssp, [In,Out] double[,] r, ref int ldr, [Out] int[] kwork, byte[] errbuf, int errbuf_len, ref int ifail);
              /// <summary>
         /// G02CFF reorders the means, standard deviations, cross-products and inverse cross-products
         ///         of the independent variables as given by korder.
         /// </summary>
         /// <LibDocId>NAGLINK_G02CF_F</LibDocId>
         /// <param name="n">
         /// Input
         ///     n, the number of independent variables in the model.
         /// </param>
         /// <param name="korder">
         /// Input
         ///     korder[i-2] must contain a value for which korder[(korder[i-2])-1] = i - 1, for i = 2,3,…,n +
         ///
         /// 1.
         /// </param>
         /// <param name="xbar">
         /// InputOutput
         ///     xbar[i-2] contains the mean of the ith independent variable, for i
         ///
         /// = 2,3,…,n + 1.
         /// </param>
         /// <param name="std">
         /// InputOutput
         ///     std[i-2] contains the standard deviation of the ith independent variable, for i
         ///
         /// = 2,3,…,n + 1.
         /// </param>
         /// <param name="ssp">
         /// InputOutput
         ///     ssp[i-1,j-1] must contain the upper triangle of the cross-products of the independent variables
         ///         about their means, for i
         ///
         /// = 1,2,…,n, and j = 1,2,…,n.
         /// </param>
         /// <param name="r">
         /// InputOutput
         ///     r[i-1,j-1] must contain the upper triangle of the inverse of the cross-products matrix, for i
         ///
         /// = 1,2,…,n, and j = 1,2,…,n.
         /// </param>

         public static void g02cf(int n, int[] korder, double[] xbar, double[] std, double[,] ssp, double[,] r, out int ifail) 
         {    
            //Setup global error data
            ifail = 0;
      
            try {
            //Setup error buffer
            const int errbuf_len = 200;
            byte[] stemp = new byte[errbuf_len];
            int errbuf = errbuf_len;
    
            //Setup local data storage
            int sorder_conv=1;
            int ldssp = n;
            int ldr = n;
      
            //Convert 2d data
            if (ssp.Length == 0 && n == 1); 
            else 
            if (ssp.GetLength(0) < ldssp)
               throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the first dimension is less than the required value ", -4000);
            else 
            if (ssp.GetLength(1) < n)
               throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the second dimension is less than the required value ", -4000);
            else 
            if (ldssp < 0)
               throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the first dimension is negative  ", -4000);
            else 
            if (n < 0)
               throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the second dimension is negative  ", -4000);
            // ssp and r are both input and output here. They are transposed in now and transposed
            // back into the same caller arrays after the call.
            double[,] ssp_trans = new double[n,ldssp];
            if (ssp.GetLength(0)>0 && ssp.GetLength(1) >0)
            {
                for (int i=0; i < ldssp; ++i)
                    for (int j=0; j < n; ++j)
                        ssp_trans[j, i] = ssp[i,j];
            }
      
            //Convert 2d data
            if (r.Length == 0 && n == 1); 
            else 
            if (r.GetLength(0) < ldr)
               throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is less than the required value ", -4000);
            else 
            if (r.GetLength(1) < n)
               throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is less than the required value ", -4000);
            else 
            if (ldr < 0)
               throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is negative  ", -4000);
            else 
            if (n < 0)
               throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is negative  ", -4000);
            double[,] r_trans = new double[n,ldr];
            if (r.GetLength(0)>0 && r.GetLength(1) >0)
            {
                for (int i=0; i < ldr; ++i)
                    for (int j=0; j < n; ++j)
                        r_trans[j, i] = r[i,j];
            }
      
            //setup call for input arrays that will be work arrays
      
            //Initialise 1d arrays
            if (n < 0)
               throw new ZentaraException("The expression n evaluates to a negative value", -8000);
            int[] kwork;
            // kwork is a scratch array of length n that the native routine fills. It is never
            // returned to the caller.
            kwork = new int[n];

            //Call the native method
            ifail = 1;
            // korder must be a one-to-one mapping of 1..n. Otherwise the native side reports code
            // 4 ("no one-to-one correspondence"), or code 3 for a single value outside 1..n.
            G02CFFT(ref sorder_conv, ref n, korder, xbar, std, ssp_trans, ref ldssp, r_trans, ref ldr, kwork, stemp, errbuf, ref ifail);

            // On a nonzero ifail, xbar and std may already have been changed by the native side,
            // and ssp and r are still overwritten from the buffers below.
            if (ifail != 0)
            {
            string message = "", routinename = "g02cf";
                //Use regex to parse error buffer for parameters
                var ascii=new ASCIIEncoding();
                string result = ascii.GetString(stemp);
                MatchCollection matched = Regex.Matches(result, @"[a-zA-Z0-9---.\+]+");
                int count=matched.Count;
           
                if  (ifail==-399)
                {
                    message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n" );
                }
                else
                if (count>2)
                {
                     // Token 1 carries the detailed code, and the count guard above ensures that
                     // it exists.
                     string tempifail = matched[1].Value;
                     int itempifail = int.Parse(tempifail);
    
                     // This message takes no parameters, so it matches when exactly three tokens
                     // were found.
                     if (tempifail=="99995" && count==3 && ifail==4)
                         message = string.Format(@"On entry, there is no one-to-one correspondence between old
and new variables.");
    
                     if (tempifail=="99996" && count==6 && ifail==3)
                         message = string.Format(@"On entry, I_vardef = {0}, korder[(I_vardef)-1] = {1} and
 n = {2}.
 Constraint: korder[(I_vardef)-1] >= 1 and korder[(I_vardef)-1] <= n.", matched[3].Value, matched[4].Value, matched[5].Value);
    
                     if (tempifail=="99997" && count==5 && ifail==2)
                         message = string.Format(@"On entry, first dimension of array r = {0} and n = {1}.
 Constraint: first dimension of array r >= n.", matched[3].Value, matched[4].Value);
    
                     if (tempifail=="99998" && count==5 && ifail==2)
                         message = string.Format(@"On entry, first dimension of array ssp = {0} and n = {1}.
 Constraint: first dimension of array ssp >= n.", matched[3].Value, matched[4].Value);
    
                     if (tempifail=="99999" && count==4 && ifail==1)
                         message = string.Format(@"On entry, n = {0}.
 Constraint: n >= 2.", matched[3].Value);
                }

                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + routinename + " returned with ifail = " +ifail + "\n");
            }
      
                //Convert 2d arrays
                if (ssp.Length == 0 && n == 1); 
                else 
                if (ssp.GetLength(0) < ldssp)
                   throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the first dimension is less than the required value ", -4000);
                else 
                if (ssp.GetLength(1) < n)
                   throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the second dimension is less than the required value ", -4000);
                else 
                if (ldssp < 0)
                   throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the first dimension is negative  ", -4000);
                else 
                if (n < 0)
                   throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the second dimension is negative  ", -4000);
                // This copies back into the caller's own ssp, replacing its leading n-by-n block
                // with the reordered values.
                if (ssp.GetLength(0)>0 && ssp.GetLength(1) >0)
                {
                    for (int z=0; z < ldssp; ++z)
                        for (int q=0; q < n; ++q)
                            ssp[z,q] = ssp_trans[q,z];
                }
                //Convert 2d arrays
                if (r.Length == 0 && n == 1); 
                else 
                if (r.GetLength(0) < ldr)
                   throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is less than the required value ", -4000);
                else 
                if (r.GetLength(1) < n)
                   throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is less than the required value ", -4000);
                else 
                if (ldr < 0)
                   throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is negative  ", -4000);
                else 
                if (n < 0)
                   throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is negative  ", -4000);
                // r receives the reordered inverse cross-products in the same way as ssp above.
                if (r.GetLength(0)>0 && r.GetLength(1) >0)
                {
                    for (int z=0; z < ldr; ++z)
                        for (int q=0; q < n; ++q)
                            r[z,q] = r_trans[q,z];
                }
            }
            //Catch exceptions thrown by wrapper
            catch (ZentaraException ex)
            {
                // The error number from the size checks becomes ifail. Caller arrays may be partly
                // updated at this point.
                ifail = ex.ErrorNumber;

                string routinename="g02cf";
                PrintManager.Warning("\n  Message : " +ex.Message+ "\n   Call to   " + routinename + " returned with ifail " + ifail +"\n");

            }
            catch (System.Exception ex)
            {
                // Unexpected exceptions are reported as -9000 and not rethrown.
                ifail = -9000;
                string routinename="g02cf";
                PrintManager.Warning("\n  Message : " +ex.Message + "\n    Call to   " + routinename + " returned with ifail -9000, execution failed. " );

            }
        }
      
              /// <summary>
              /// Native entry point for G02CG. iemode, the coef, rinv and c outputs, and the wkz
              /// workspace are passed with explicit leading dimensions.
              /// </summary>
              [System.Runtime.InteropServices.DllImport("DTW3A02DA.dll")]
           static extern private void	G02CGFT(ref int sorder, ref int iemode, ref int n, ref int k1, ref int k, [In] double[] xbar, [In] double[,] ssp, ref int ldssp, [In] double[,] r, ref int ldr, [Out] double[] result, [Out] double[,] coef, ref int ldcoef, [Out] double[] con, [Out] double[,] rinv, ref int ldrinv, [Out] double[,] c, ref int ldc, [Out] double[] wkz, ref int ldwkz, byte[] errbuf, int errbuf_len, ref int ifail);
        /// <summary>
       /// G02CGF computes the estimates of parameters and associated statistics in a multiple linear
       /// regression model, using the cross-products and the inverse of the cross-product matrix.
       /// </summary>
       /// <LibDocId>NAGLINK_G02CG_F</LibDocId>
       /// <param name="n">
       /// Input
       ///     n, the number of observations in the data.
       /// </param>
       /// <param name="xbar">
       /// Input
       ///     xbar contains the means of the variables.
       /// </param>
       /// <param name="ssp">
       /// Input
       ///     ssp[i-1,j-1] contains the cross-products of the independent variables about their means, for i
       ///
       /// = 1,2,…,k1, and j = 1,2,…,k1.
       /// </param>
       /// <param name="r">
       /// Input
       ///     r[i-1,j-1] contains the inverse of the cross-product matrix, for i
       ///
       /// = 1,2,…,k1, and j = 1,2,…,k1.
       /// </param>
       /// <param name="result">
       /// Output
       ///     Summary statistics of the regression.
       /// </param>
       /// <param name="coef">
       /// Output
       ///     coef[i-1,j-1] contains the parameter estimates and associated statistics, for i
       ///
       /// = 1,2,…,k and j = 1,2,3.
       /// </param>
       /// <param name="con">
       /// Output
       ///     con contains the estimates of the constant term and associated statistics.
       /// </param>
       /// <param name="rinv">
       /// Output
       ///     rinv[i-1,j-1] contains the variance-covariance matrix of the estimates of the selected
       ///         parameters, for i
       ///        
       ///         = 1,2,…,k, and
       ///        
       ///         j = 1,2,…,k.
       /// </param>

        public static void g02cg(int n, int k1, int k, double[] xbar, double[,] ssp, double[,] r, double[] result, double[,] coef, double[] con, double[,] rinv, double[,] c, out int ifail) 
        {    
            //Setup global error data
            ifail = 0;
     
            try {
            //Setup error buffer
            const int errbuf_len = 200;
            byte[] stemp = new byte[errbuf_len];
            int errbuf = errbuf_len;
   
            //Setup local data storage
            int sorder_conv=1;
            // iemode is fixed at 0 and is not exposed to callers.
            int iemode_conv=0;
            // ssp and r are k1-by-k1, while the estimate outputs are sized by k. The native
            // routine requires k1 = k + 1 (code 2), so for k = 3 the inputs are 4-by-4.
            int ldssp = k1;
            int ldr = k1;
            int ldcoef = k;
            int ldrinv = k;
            int ldc = k;
            int ldwkz = k;
     
            //Convert 2d data
            if (ssp.Length == 0 && k1 == 1); 
            else 
            if (ssp.GetLength(0) < ldssp)
               throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the first dimension is less than the required value ", -4000);
            else 
            if (ssp.GetLength(1) < k1)
               throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the second dimension is less than the required value ", -4000);
            else 
            if (ldssp < 0)
               throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the first dimension is negative  ", -4000);
            else 
            if (k1 < 0)
               throw new ZentaraException("Invalid dimension for array ssp : Supplied value for the second dimension is negative  ", -4000);
            // The inputs are transposed into column order exactly as in g02ce. Only the leading
            // k1-by-k1 block is read.
            double[,] ssp_trans = new double[k1,ldssp];
            if (ssp.GetLength(0)>0 && ssp.GetLength(1) >0)
            {
                for (int i=0; i < ldssp; ++i)
                    for (int j=0; j < k1; ++j)
                        ssp_trans[j, i] = ssp[i,j];
            }
     
            //Convert 2d data
            if (r.Length == 0 && k1 == 1); 
            else 
            if (r.GetLength(0) < ldr)
               throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is less than the required value ", -4000);
            else 
            if (r.GetLength(1) < k1)
               throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is less than the required value ", -4000);
            else 
            if (ldr < 0)
               throw new ZentaraException("Invalid dimension for array r : Supplied value for the first dimension is negative  ", -4000);
            else 
            if (k1 < 0)
               throw new ZentaraException("Invalid dimension for array r : Supplied value for the second dimension is negative  ", -4000);
            double[,] r_trans = new double[k1,ldr];
            if (r.GetLength(0)>0 && r.GetLength(1) >0)
            {
                for (int i=0; i < ldr; ++i)
                    for (int j=0; j < k1; ++j)
                        r_trans[j, i] = r[i,j];
            }
     
            //setup call for input arrays that will be work arrays
     
            //Initialise 2d arrays
            double[,] coef_trans;
            if (ldcoef < 0)
               throw new ZentaraException("Invalid dimension for array coef : Supplied value for the second dimension is negative  ", -4000);
            double[,] rinv_trans;
            if (k < 0)
               throw new ZentaraException("Invalid dimension for array rinv : Supplied value for the first dimension is negative  ", -4000);
            if (ldrinv < 0)
               throw new ZentaraException("Invalid dimension for array rinv : Supplied value for the second dimension is negative  ", -4000);
            double[,] c_trans;
            if (k < 0)
               throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is negative  ", -4000);
            if (ldc < 0)
               throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is negative  ", -4000);
            // coef is held as 3 columns of ldcoef (k) rows in column order, giving three
            // statistics per selected parameter. For k = 3, the buffer holds 9 values.
            coef_trans=new double[3,ldcoef];
 
            // rinv and c buffers are k-by-k with leading dimension k, zero-filled until the native
            // call writes them.
            rinv_trans=new double[k,ldrinv];
            c_trans=new double[k,ldc];
            //Initialise 1d arrays
            int ldwkz_actual=0;
            ldwkz_actual = ldwkz;
            if (k < 0)
               throw new ZentaraException("The expression k evaluates to a negative value", -8000);
            double[] wkz;
            // The workspace length is ldwkz times k. For k = 3, that is 9 doubles. The native
            // routine requires ldwkz to be at least k (code 4).
            wkz = new double[ldwkz_actual*k];

            //Call the native method
            ifail = 1;
            // ifail enters holding 1 and returns the result code. result and con are written
            // directly into the caller's arrays, so they must be large enough for what the native
            // routine writes.
            G02CGFT(ref sorder_conv, ref iemode_conv, ref n, ref k1, ref k, xbar, ssp_trans, ref ldssp, r_trans, ref ldr, result, coef_trans, ref ldcoef, con, rinv_trans, ref ldrinv, c_trans, ref ldc, wkz, ref ldwkz_actual, stemp, errbuf, ref ifail);

            // Failures are reported as warnings rather than exceptions, and the output buffers are
            // still copied back afterwards.
            if (ifail != 0)
            {
            string message = "", routinename = "g02cg";
                //Use regex to parse error buffer for parameters
                var ascii=new ASCIIEncoding();
                // The whole 200-byte buffer is decoded. The trailing zero bytes match no token.
                string errtext = ascii.GetString(stemp);
                MatchCollection matched = Regex.Matches(errtext, @"[a-zA-Z0-9---.\+]+");
                int count=matched.Count;
           
                // The licence code is handled before token parsing, because its message does not
                // use the buffer.
                if  (ifail==-399)
                {
                    message = string.Format("Licence Key not found :\n The installation creates a 'Request or install license key' menu item \n under ZENTARA|TalteRia for .NET in the program files menu.\n The TalteRia for .NET requires you to get the licence before you start using it.\n Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n" );
                }
                else
                if (count>2)
                {
                     // Token 1 carries the detailed code. A non-numeric token makes int.Parse
                     // throw, and the outcome becomes -9000.
                     string tempifail = matched[1].Value;
                     int itempifail = int.Parse(tempifail);
    
                     // Codes 5, 6 and 7 (99990, 99989 and 99988) come from the inversion step, not
                     // from argument checks, and carry no parameters, hence count 3.
                     if (tempifail=="99990" && count==3 && ifail==5)
                         message = string.Format(@"The K_vardef by K_vardef partition of r which requires inversion is
not positive definite.");
    
                     if (tempifail=="99991" && count==5 && ifail==4)
                         message = string.Format(@"On entry, ldwkz = {0} and k = {1}.
 Constraint: ldwkz >= k.", matched[3].Value, matched[4].Value);
    
                     if (tempifail=="99992" && count==5 && ifail==4)
                         message = string.Format(@"On entry, first dimension of array c = {0} and k = {1}.
 Constraint: first dimension of array c >= k.", matched[3].Value, matched[4].Value);
    
                     if (tempifail=="99993" && count==5 && ifail==4)
                         message = string.Format(@"On entry, first dimension of array rinv = {0} and k = {1}.
 Constraint: first dimension of array rinv >= k.", matched[3].Value, matched[4].Value);
    
                     if (tempifail=="99994" && count==5 && ifail==4)
                         message = string.Format(@"On entry, first dimension of array coef = {0} and k = {1}.
 Constraint: first dimension of array coef >= k.", matched[3].Value, matched[4].Value);
    
                     if (tempifail=="99995" && count==5 && ifail==4)
                         message = string.Format(@"On entry, first dimension of array r = {0} and k1 = {1}.
 Constraint: first dimension of array r >= k1.", matched[3].Value, matched[4].Value);
    
                     if (tempifail=="99996" && count==5 && ifail==4)
                         message = string.Format(@"On entry, first dimension of array ssp = {0} and k1 = {1}.
 Constraint: first dimension of array ssp >= k1", matched[3].Value, matched[4].Value);
    
                     if (tempifail=="99988" && count==3 && ifail==7)
                         message = string.Format(@"Unexpected error in the method f04abf.");
    
                     if (tempifail=="99997" && count==5 && ifail==3)
                         message = string.Format(@"On entry, n = {0} and k1 = {1}.
 Constraint: n > k1.", matched[3].Value, matched[4].Value);
    
                     if (tempifail=="99989" && count==3 && ifail==6)
                         message = string.Format(@"The refinement following inversion has failed.");
    
                     // k1 must be exactly k + 1, because the inputs hold one more row and column
                     // than the number of estimated parameters.
                     if (tempifail=="99998" && count==5 && ifail==2)
                         message = string.Format(@"On entry, k1 = {0} and k = {1}.
 Constraint: k1 = k + 1.", matched[3].Value, matched[4].Value);
    
                     // At least two k1 variables are needed, which leaves at least one parameter
                     // to estimate.
                     if (tempifail=="99999" && count==4 && ifail==1)
                         message = string.Format(@"On entry, k1 = {0}.
 Constraint: k1 >= 2.", matched[3].Value);
                }

                // The warning is printed for every nonzero ifail, with an empty message when no
                // pattern matched.
                PrintManager.Warning("\n  Message \n" + message + "\n    Call to    " + routinename + " returned with ifail = " +ifail + "\n");
            }
     
                //Convert 2d arrays
                if (coef.GetLength(0) < ldcoef)
                   throw new ZentaraException("Invalid dimension for array coef : Supplied value for the first dimension is less than the required value ", -4000);
                else 
                if (ldcoef < 0)
                   throw new ZentaraException("Invalid dimension for array coef : Supplied value for the first dimension is negative  ", -4000);
                // coef is copied back from its column-order buffer, writing ldcoef (k) rows by 3
                // columns of the caller's array.
                if (coef.GetLength(0)>0 && coef.GetLength(1) >0)
                {
                    for (int z=0; z < ldcoef; ++z)
                        for (int q=0; q < 3; ++q)
                            coef[z,q] = coef_trans[q,z];
                }
                //Convert 2d arrays
                if (rinv.Length == 0 && k == 1); 
                else 
                if (rinv.GetLength(0) < ldrinv)
                   throw new ZentaraException("Invalid dimension for array rinv : Supplied value for the first dimension is less than the required value ", -4000);
                else 
                if (rinv.GetLength(1) < k)
                   throw new ZentaraException("Invalid dimension for array rinv : Supplied value for the second dimension is less than the required value ", -4000);
                else 
                if (ldrinv < 0)
                   throw new ZentaraException("Invalid dimension for array rinv : Supplied value for the first dimension is negative  ", -4000);
                else 
                if (k < 0)
                   throw new ZentaraException("Invalid dimension for array rinv : Supplied value for the second dimension is negative  ", -4000);
                // rinv receives the k-by-k variance-covariance block, transposed back to row
                // order.
                if (rinv.GetLength(0)>0 && rinv.GetLength(1) >0)
                {
                    for (int z=0; z < ldrinv; ++z)
                        for (int q=0; q < k; ++q)
                            rinv[z,q] = rinv_trans[q,z];
                }
                //Convert 2d arrays
                if (c.Length == 0 && k == 1); 
                else 
                if (c.GetLength(0) < ldc)
                   throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is less than the required value ", -4000);
                else 
                if (c.GetLength(1) < k)
                   throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is less than the required value ", -4000);
                else 
                if (ldc < 0)
                   throw new ZentaraException("Invalid dimension for array c : Supplied value for the first dimension is negative  ", -4000);
                else 
                if (k < 0)
                   throw new ZentaraException("Invalid dimension for array c : Supplied value for the second dimension is negative  ", -4000);
                // c is copied back the same way. Its caller array must be at least k-by-k unless
                // it is empty and k is 1.
                if (c.GetLength(0)>0 && c.GetLength(1) >0)
                {
                    for (int z=0; z < ldc; ++z)
                        for (int q=0; q < k; ++q)
                            c[z,q] = c_trans[q,z];
                }
            }
            //Catch exceptions thrown by wrapper
            catch (ZentaraException ex)
            {
                // Dimension check failures report -4000, and a negative k reports -8000. Earlier
                // copy-backs may already have written coef or rinv.
                ifail = ex.ErrorNumber;

                string routinename="g02cg";
                PrintManager.Warning("\n  Message : " +ex.Message+ "\n   Call to   " + routinename + " returned with ifail " + ifail +"\n");

            }
            catch (System.Exception ex)
            {
                // Any other exception, including marshalling errors or failures to load the native
                // DLL, is reported as -9000 and not rethrown.
                ifail = -9000;
                string routinename="g02cg";
                PrintManager.Warning("\n  Message : " +ex.Message + "\n    Call to   " + routinename + " returned with ifail -9000, execution failed. " );

            }
        }
     }   
}
