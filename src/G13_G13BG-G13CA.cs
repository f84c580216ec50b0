/*
 * Three static entry points, g13bg, g13bj and g13ca, each check or reshape caller arrays, call a
 * matching routine (G13BGFT, G13BJFT or G13CAFT) and report the outcome through an out ifail code.
 * g13bg and g13bj transpose their 2-D arrays into series-first local copies. They call their
 * routine more than once, sizing the workspace for each later call from the value read back from
 * wa[0] or mwa[0]. Afterwards they copy some local arrays back into the caller's arrays. When
 * ifail ends nonzero, the 200-byte error buffer is split into tokens, and the second token, the
 * token count and ifail together pick a message for PrintManager.Warning. Exceptions raised in the
 * try blocks are caught and turned into ifail values rather than propagated.
 */
using System;

namespace TalteRia
{    
	/// <summary>
	/// G13 chapter of the TalteRia.
	///</summary>
	public static partial class G13
	{
		#region g13bg
		/// <summary>
		/// mt and xxyn arrive indexed [row, series], with one column per series. They are handed on
		/// as [series, row] copies, and only xxyn is written back.
		/// </summary>
		public static void g13bg(double []sttf,int nsttf,int [ ]mr,int nser,int [, ]mt,double []para,int npara,int nnv,
			double [, ]xxyn,int kzef,double []res,out int ifail)
	
		{
			// ifail is an out parameter, so it is assigned before the try; this leaves it defined
			// on the catch paths too.
			ifail = 0;
			try
			{
				// sorder, errbuf_len and the local size copies are passed by ref, so variables
				// hold them rather than literals.
				int sorder = 1;
				// The routine writes its error text into this 200-byte buffer, and it is decoded
				// only if ifail ends nonzero.
				byte[] errbuf = new byte[200];
				int errbuf_len = 200;
				int nnv_local = nnv;

				// The checks are skipped only when mt is empty and nser is 1. In that case the
				// copy below is also skipped, because a dimension is 0, and mt_local stays all
				// zeros.
				if(mt.Length != 0 || nser != 1)
				{
					if(mt.GetLength(1)<nser)
					{
						throw new ZentaraException("Invalid dimension for array mt : Supplied value for the second dimension is"
							+ " less than the required value ", -4000);
					}

					if(nser<0)
					{
						throw new ZentaraException("Invalid dimension for array mt : Supplied value for the second dimension is"
							+ " negative  ", -4000);
					}
				}
				// The copy reads mt[j, i] for j from 0 to 3 without checking mt's first dimension,
				// so an mt with fewer than four rows throws here. The general catch then reports
				// ifail -9000.
				int[, ]mt_local = new int[nser, 4];
				// The guard on both dimensions lets an empty mt through without indexing it.
				if((mt.GetLength(0)>0) && (mt.GetLength(1)>0))
				{
					for(int j=0; j <4; j++)
					{
						for(int i=0; i <nser; i++)
						{
							mt_local[i, j] = mt[j, i];
						}
					}
				}
				// xxyn needs at least nnv rows and nser columns. For example, nnv = 3 with nser =
				// 2 requires xxyn of at least [3, 2].
				if(xxyn.Length != 0 || nser != 1)
				{
					if(xxyn.GetLength(0)<nnv_local)
					{
						throw new ZentaraException("Invalid dimension for array xxyn : Supplied value for the first dimension is"
							+ " less than the required value ", -4000);
					}

					if(xxyn.GetLength(1)<nser)
					{
						throw new ZentaraException("Invalid dimension for array xxyn : Supplied value for the second dimension is"
							+ " less than the required value ", -4000);
					}

					if(nnv_local<0)
					{
						throw new ZentaraException("Invalid dimension for array xxyn : Supplied value for the first dimension is"
							+ " negative  ", -4000);
					}

					if(nser<0)
					{
						throw new ZentaraException("Invalid dimension for array xxyn : Supplied value for the second dimension is"
							+ " negative  ", -4000);
					}
				}
				// xxyn_local is [nser, nnv], the transpose of the caller's layout. In C#'s
				// row-major storage, each series' nnv values sit next to each other.
				double[, ]xxyn_local = new double[nser, nnv_local];
				if((xxyn.GetLength(0)>0) && (xxyn.GetLength(1)>0))
				{
					for(int j=0; j <nnv_local; j++)
					{
						for(int i=0; i <nser; i++)
						{
							xxyn_local[i, j] = xxyn[j, i];
						}
					}
				}
				// First pass: wa has length 1 and iwa_local is set to isave (1). After this call
				// the code reads wa[0] as the workspace length to allocate.
				int iwa = 1;
				double[] wa = new double[iwa];
				const int isave = 1;
				int iwa_local = isave;
				// ifail is set to 1 before each call. The first call's ifail is overwritten here
				// and never examined.
				ifail = 1;
				G13BGFT( ref sorder, 
					ref iwa_local, 
					sttf, 
					ref nsttf, 
					mr, 
					ref nser, 
					mt_local, 
					para, 
					ref npara, 
					ref nnv, 
					xxyn_local, 
					ref nnv_local, 
					ref kzef, 
					res, 
					wa, 
					ref iwa, 
					errbuf, 
					errbuf_len, 
					ref ifail );
				// The value left in wa[0] is truncated to int and used as the new length. A
				// negative value would make the allocation throw, which gives ifail -9000.
				iwa = (int)wa[0];
				wa = new double[iwa];
				const int icont = 0;
				iwa_local = icont;
				// Second pass: iwa_local is 0 (icont), and the enlarged wa and its length iwa are
				// passed. Only the ifail from this call is decoded below.
				ifail = 1;
				G13BGFT( ref sorder, 
					ref iwa_local, 
					sttf, 
					ref nsttf, 
					mr, 
					ref nser, 
					mt_local, 
					para, 
					ref npara, 
					ref nnv, 
					xxyn_local, 
					ref nnv_local, 
					ref kzef, 
					res, 
					wa, 
					ref iwa, 
					errbuf, 
					errbuf_len, 
					ref ifail );
				// Any nonzero ifail leads to a warning, even when no case below matches. In that
				// case errMssg stays empty and only the ifail value is reported.
				if(ifail != 0)
				{
					string errMssg="";
					string funcName="g13bg";
					System.Text.ASCIIEncoding encodingAscii = new  System.Text.ASCIIEncoding();
					
					// All 200 bytes are decoded, so any unused tail of the buffer is included in
					// error_text before tokenising.
					string error_text=encodingAscii.GetString(errbuf);
					
					// Each match is a run of letters, digits, '-', '.' or '+'. The branches below
					// treat token 1 as the message code and tokens 3 onward as the values to
					// insert.
					System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(error_text,"[a-zA-Z0-9---.\\+]+"); 
					int size=matches.Count;
					
					// The -399 case is tested before the token count, so it gets its fixed text
					// whatever the buffer holds.
					if(ifail == -399)
					{
						errMssg = string.Format("Licence Key not found :\n "
						+ "The installation creates a 'Request or install license key' menu item \n"
						+ " under ZENTARA|TalteRia for .NET in the program files menu.\n"
						+ " The TalteRia for .NET requires you to get the licence before you start using it.\n"
						+ " Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n"
						);
					}
					else if(size>2)
					{
						// The code token is compared as a string. For example, tokens "x 99995 y
						// 5000" give size 4, code "99995" and matches[3] "5000". With ifail 4,
						// that yields the work-array message with minimum size 5000.
						string code=matches[1].Value;
						int codeNo=int.Parse(code);
						
						// A branch is taken only when code, token count and ifail all agree. The
						// same code with a different count selects a different message, as with
						// "99998" at size 4 versus size 3.
						if(code=="99995" && size==4 && ifail==4)
						{
							errMssg= string.Format("The work array wa is too small.\nMinimum required size: {0}.",matches[3].Value);
						}
						else if(code=="99996" && size==5 && ifail==3)						
						{
							errMssg= string.Format("On entry, first dimension of array xxyn = {0} and nnv = {1}.\n"
							+" Constraint: first dimension of array xxyn >= nnv.",matches[3].Value,matches[4].Value);
						}
						else if(code=="99997" && size==4 && ifail==2)						
						{
							errMssg= string.Format("On entry, npara is inconsistent with mr and mt:\n npara = {0}.",matches[3].Value);
						}
						else if(code=="99998" && size==4 && ifail==1)						
						{
							errMssg= string.Format("On entry, nsttf is inconsistent with mr and mt:\n nsttf = {0}.",matches[3].Value);
						}
						else if(code=="99999" && size==5 && ifail==5)						
						{
							errMssg= string.Format("On entry, I_vardef = {0} and mt[(4)-1 , (I_vardef)-1] = {1}.\n"
							+ " Constraint: mt[(4)-1 , (I)-1] = 1 , 2 , 3.",matches[3].Value,matches[4].Value);
						}
						else if(code=="99998" && size==3 && ifail==1)						
						{
							errMssg= string.Format("Values of the members of structures arimav, transfv and options are not\ncompatible.");
						}
						else if(code=="99997" && size==3 && ifail==2)						
						{
							errMssg= string.Format("Values of the members of structures arimav, transfv and options are not\ncompatible.");
						}
						else if(code=="99999" && size==3 && ifail==5)						
						{
							errMssg= string.Format("Values of the members of structures arimav, transfv and options are not\ncompatible.");
						}
						else if(code=="99989" && size==3 && ifail==5)						
						{
							errMssg= string.Format("On entry, the orders vector mr is invalid.");
						}					
					}

					// The warning is printed whether or not errMssg was filled, and ifail is left
					// as the routine returned it.
					PrintManager.Warning ("\n  Message \n"+errMssg+
						"\n"+"    Call to    "+ funcName+" returned with ifail = "+ifail+"\n");
				}
				// The checks are repeated before the copy-back. They run even after a nonzero
				// ifail, so the caller's xxyn is refreshed in either case.
				if(xxyn.Length != 0 || nser != 1)
				{
					if(xxyn.GetLength(0)<nnv_local)
					{
						throw new ZentaraException("Invalid dimension for array xxyn : Supplied value for the first dimension is"
							+ " less than the required value ", -4000);
					}

					if(xxyn.GetLength(1)<nser)
					{
						throw new ZentaraException("Invalid dimension for array xxyn : Supplied value for the second dimension is"
							+ " less than the required value ", -4000);
					}

					if(nnv_local<0)
					{
						throw new ZentaraException("Invalid dimension for array xxyn : Supplied value for the first dimension is"
							+ " negative  ", -4000);
					}

					if(nser<0)
					{
						throw new ZentaraException("Invalid dimension for array xxyn : Supplied value for the second dimension is"
							+ " negative  ", -4000);
					}
				}
				// xxyn_local is transposed back into the caller's [row, series] layout. mt_local
				// is discarded.
				if((xxyn.GetLength(0)>0) && (xxyn.GetLength(1)>0))
				{
					for(int j=0; j <nnv_local; j++)
					{
						for(int i=0; i <nser; i++)
						{
							xxyn[j, i] = xxyn_local[i, j];
						}
					}
				}
			}
			catch(ZentaraException ex)
			{
				// ZentaraException carries the dimension-check code (-4000), which is returned as
				// ifail.
				ifail = ex.ErrorNumber;
				// The warning names g13bg and the ifail taken from the exception.
				string funcName="g13bg";
				PrintManager.Warning ("\n  Message : "+ex.Message+
					"\n   Call to   "+ funcName+" returned with ifail "+ifail+"\n");
			}
			catch(Exception ex)
			{
				// Any other exception, including index or allocation failures in the copies, ends
				// with ifail -9000.
				ifail = -9000;
				string funcName="g13bg";
				PrintManager.Warning ("\n  Message : "+ex.Message+
					"\n    Call to   "+ funcName+" returned with ifail -9000, execution failed. ");
			}
		}
		#endregion

		#region g13bj
		/// <summary>
		/// mt, xxy, mrx and parx are transposed into series-first copies before the call.
		/// Afterwards, only xxy and mrx are copied back; mt_local and parx_local are not written
		/// back to the caller.
		/// </summary>
		public static void g13bj(int [ ]mr,int nser,int [, ]mt,double []para,int npara,int kfc,int nev,
			int nfv,double [, ]xxy,int kzef,double []rmsxy,int [, ]mrx,double [, ]parx,double []fva,double []fsd,
			double []sttf,out int nsttf,out int ifail)
	
		{
			// Both out parameters are assigned before the try, so they have values on every exit
			// path.
			nsttf = 0;
			ifail = 0;
			try
			{
				int sorder = 1;
				byte[] errbuf = new byte[200];
				int errbuf_len = 200;
				// max_nvars is the largest, over all series, of the sum of mrx rows 0, 2, 3 and 5.
				// For example, a series with those entries 1, 0, 2 and 1 gives 4. This becomes
				// ldparx, the required number of rows for parx.
				int max_nvars = 0;
				for(int i = 0; i<nser; i++  )
				{
					// mrx is indexed here before its dimensions are checked, so an mrx with fewer
					// than six rows or fewer than nser columns throws. That ends with ifail -9000.
					int param_nvars = mrx[0, i] + mrx[2, i] + mrx[3, i] + mrx[5, i];
					if((param_nvars)>max_nvars)
						max_nvars = param_nvars;
				}
				// The capacity of sttf is passed as its declared length. The routine reports the
				// count it used through nsttf.
				int isttf_local = sttf.GetLength(0);
				// xxy must hold nev + nfv rows per series. For example, nev = 100 and nfv = 12
				// require at least 112 rows.
				int ixxy = (nev+nfv);
				int ldparx = (max_nvars);
				if(mt.Length != 0 || nser != 1)
				{
					if(mt.GetLength(1)<nser)
					{
						throw new ZentaraException("Invalid dimension for array mt : Supplied value for the second dimension is"
							+ " less than the required value ", -4000);
					}

					if(nser<0)
					{
						throw new ZentaraException("Invalid dimension for array mt : Supplied value for the second dimension is"
							+ " negative  ", -4000);
					}
				}
				int[, ]mt_local = new int[nser, 4];
				if((mt.GetLength(0)>0) && (mt.GetLength(1)>0))
				{
					for(int j=0; j <4; j++)
					{
						for(int i=0; i <nser; i++)
						{
							mt_local[i, j] = mt[j, i];
						}
					}
				}
				if(xxy.Length != 0 || nser != 1)
				{
					if(xxy.GetLength(0)<ixxy)
					{
						throw new ZentaraException("Invalid dimension for array xxy : Supplied value for the first dimension is"
							+ " less than the required value ", -4000);
					}

					if(xxy.GetLength(1)<nser)
					{
						throw new ZentaraException("Invalid dimension for array xxy : Supplied value for the second dimension is"
							+ " less than the required value ", -4000);
					}

					if(ixxy<0)
					{
						throw new ZentaraException("Invalid dimension for array xxy : Supplied value for the first dimension is"
							+ " negative  ", -4000);
					}

					if(nser<0)
					{
						throw new ZentaraException("Invalid dimension for array xxy : Supplied value for the second dimension is"
							+ " negative  ", -4000);
					}
				}
				double[, ]xxy_local = new double[nser, ixxy];
				if((xxy.GetLength(0)>0) && (xxy.GetLength(1)>0))
				{
					for(int j=0; j <ixxy; j++)
					{
						for(int i=0; i <nser; i++)
						{
							xxy_local[i, j] = xxy[j, i];
						}
					}
				}
				if(mrx.Length != 0 || nser != 1)
				{
					if(mrx.GetLength(1)<nser)
					{
						throw new ZentaraException("Invalid dimension for array mrx : Supplied value for the second dimension is"
							+ " less than the required value ", -4000);
					}

					if(nser<0)
					{
						throw new ZentaraException("Invalid dimension for array mrx : Supplied value for the second dimension is"
							+ " negative  ", -4000);
					}
				}
				// mrx is copied as exactly seven rows per series. A caller mrx with fewer rows
				// throws, ending with ifail -9000.
				int[, ]mrx_local = new int[nser, 7];
				if((mrx.GetLength(0)>0) && (mrx.GetLength(1)>0))
				{
					for(int j=0; j <7; j++)
					{
						for(int i=0; i <nser; i++)
						{
							mrx_local[i, j] = mrx[j, i];
						}
					}
				}
				if(parx.Length != 0 || nser != 1)
				{
					if(parx.GetLength(0)<ldparx)
					{
						throw new ZentaraException("Invalid dimension for array parx : Supplied value for the first dimension is"
							+ " less than the required value ", -4000);
					}

					if(parx.GetLength(1)<nser)
					{
						throw new ZentaraException("Invalid dimension for array parx : Supplied value for the second dimension is"
							+ " less than the required value ", -4000);
					}

					if(ldparx<0)
					{
						throw new ZentaraException("Invalid dimension for array parx : Supplied value for the first dimension is"
							+ " negative  ", -4000);
					}

					if(nser<0)
					{
						throw new ZentaraException("Invalid dimension for array parx : Supplied value for the second dimension is"
							+ " negative  ", -4000);
					}
				}
				// parx_local has one row per series and ldparx columns. With ldparx 0, the array
				// is empty and the copy loop does no work.
				double[, ]parx_local = new double[nser, ldparx];
				if((parx.GetLength(0)>0) && (parx.GetLength(1)>0))
				{
					for(int j=0; j <ldparx; j++)
					{
						for(int i=0; i <nser; i++)
						{
							parx_local[i, j] = parx[j, i];
						}
					}
				}
				// Both wa and mwa start at length 1. Up to three calls follow, each sizing a
				// workspace from what the previous call left in its first element.
				int iwa = 1;
				double[] wa = new double[iwa];
				int imwa = 1;
				int[] mwa = new int[imwa];
				int isave = 1;
				int iwa_local = isave;
				// First call, with iwa_local = isave. Its ifail is overwritten before the next
				// call and not checked.
				ifail = 1;
				G13BJFT( ref sorder, 
					PrintManager.Message, 
					PrintManager.PRINT_RECH_DELEGATE_OBJECT, 
					ref iwa_local, 
					mr, 
					ref nser, 
					mt_local, 
					para, 
					ref npara, 
					ref kfc, 
					ref nev, 
					ref nfv, 
					xxy_local, 
					ref ixxy, 
					ref kzef, 
					rmsxy, 
					mrx_local, 
					parx_local, 
					ref ldparx, 
					fva, 
					fsd, 
					sttf, 
					ref isttf_local, 
					out nsttf, 
					wa, 
					ref iwa, 
					mwa, 
					ref imwa, 
					errbuf, 
					errbuf_len, 
					ref ifail );
				// wa is resized from wa[0], and the second call again uses isave. mwa still has
				// length 1 at this point.
				iwa = (int)wa[0];
				wa = new double[iwa];
				iwa_local = isave;
				ifail = 1;
				G13BJFT( ref sorder, 
					PrintManager.Message, 
					PrintManager.PRINT_RECH_DELEGATE_OBJECT, 
					ref iwa_local, 
					mr, 
					ref nser, 
					mt_local, 
					para, 
					ref npara, 
					ref kfc, 
					ref nev, 
					ref nfv, 
					xxy_local, 
					ref ixxy, 
					ref kzef, 
					rmsxy, 
					mrx_local, 
					parx_local, 
					ref ldparx, 
					fva, 
					fsd, 
					sttf, 
					ref isttf_local, 
					out nsttf, 
					wa, 
					ref iwa, 
					mwa, 
					ref imwa, 
					errbuf, 
					errbuf_len, 
					ref ifail );
				// mwa is resized from mwa[0] after the second call. wa keeps the size chosen after
				// the first call.
				imwa = mwa[0];
				mwa = new int[imwa];
				// Final call, with iwa_local = 0 (icont). Its ifail alone is decoded.
				int icont = 0;
				iwa_local = icont;
				ifail = 1;
				G13BJFT( ref sorder, 
					PrintManager.Message, 
					PrintManager.PRINT_RECH_DELEGATE_OBJECT, 
					ref iwa_local, 
					mr, 
					ref nser, 
					mt_local, 
					para, 
					ref npara, 
					ref kfc, 
					ref nev, 
					ref nfv, 
					xxy_local, 
					ref ixxy, 
					ref kzef, 
					rmsxy, 
					mrx_local, 
					parx_local, 
					ref ldparx, 
					fva, 
					fsd, 
					sttf, 
					ref isttf_local, 
					out nsttf, 
					wa, 
					ref iwa, 
					mwa, 
					ref imwa, 
					errbuf, 
					errbuf_len, 
					ref ifail );
				// A nonzero ifail always produces a warning. errMssg stays empty when no code,
				// count and ifail combination matches.
				if(ifail != 0)
				{
					string errMssg="";
					string funcName="g13bj";
					System.Text.ASCIIEncoding encodingAscii = new  System.Text.ASCIIEncoding();
					
					string error_text=encodingAscii.GetString(errbuf);
					
					System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(error_text,"[a-zA-Z0-9---.\\+]+"); 
					int size=matches.Count;
					
					if(ifail == -399)
					{
						errMssg = string.Format("Licence Key not found :\n "
						+ "The installation creates a 'Request or install license key' menu item \n"
						+ " under ZENTARA|TalteRia for .NET in the program files menu.\n"
						+ " The TalteRia for .NET requires you to get the licence before you start using it.\n"
						+ " Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n"
						);
					}
					else if(size>2)
					{
						// Token 1 is the message code. Tokens 3 and later are the numbers placed
						// into the message, such as iwa and mwa[0] for code "99990" with 5 tokens.
						string code=matches[1].Value;
						int codeNo=int.Parse(code);
						
						// Several codes share ifail 2 and differ only in code and count. For
						// example, "99995" with 5 tokens reports the parx first dimension, and
						// "99991" with 3 tokens gives the general parx/npara text.
						if(code=="99990" && size==5 && ifail==7)
						{
							errMssg= string.Format("imwa is too small. Required size is returned in mwa[(1)-1]:\nIWMA = {0} and mwa[(1)-1] = {1}.",matches[3].Value,matches[4].Value);
						}
						else if(code=="99991" && size==3 && ifail==2)						
						{
							errMssg= string.Format("first dimension of array parx is too small, or npara is inconsistent with mr and mt.");
						}
						else if(code=="99983" && size==4 && ifail==11)						
						{
							errMssg= string.Format("dimension of array sttf is too small: dimension of array sttf = {0}.",matches[3].Value);
						}
						else if(code=="99992" && size==4 && ifail==5)						
						{
							errMssg= string.Format("iwa is much too small. Required size is not available.\n iwa = {0}.",matches[3].Value);
						}
						else if(code=="99984" && size==3 && ifail==10)						
						{
							errMssg= string.Format("One or more sets of ARIMA parameters do not satisfy the\nstationarity or invertibility conditions.");
						}
						else if(code=="99993" && size==3 && ifail==2)						
						{
							errMssg= string.Format("Insufficient degrees of freedom to solve problem.");
						}
						else if(code=="99985" && size==3 && ifail==9)						
						{
							errMssg= string.Format("Failure in inversion of second derivative matrix.");
						}
						else if(code=="99994" && size==5 && ifail==2)						
						{
							errMssg= string.Format("On entry, npara is not consistent with orders in mr and mt:\n npara = {0}, correct value = {1}.",matches[3].Value,matches[4].Value);
						}
						else if(code=="99986" && size==3 && ifail==8)						
						{
							errMssg= string.Format("Internal failure in the method rtnrefs1.");
						}
						else if(code=="99995" && size==5 && ifail==2)						
						{
							errMssg= string.Format("On entry, first dimension of array parx is too small: first dimension of array parx = {0}.\nMinimum required value = {1}.",matches[3].Value,matches[4].Value);
						}
						else if(code=="99987" && size==5 && ifail==6)						
						{
							errMssg= string.Format("iwa is too small. Required size is returned in mwa[(1)-1]:\n iwa = {0} and mwa[(1)-1] = {1}.",matches[3].Value,matches[4].Value);
						}
						else if(code=="99996" && size==5 && ifail==2)						
						{
							errMssg= string.Format("On entry, I_vardef = {0} and mt[(4)-1 , (I_vardef)-1] = {1}.\n Constraint: mt[(4)-1 , (I)-1] = 1 , 2 , 3.",matches[3].Value,matches[4].Value);
						}
						else if(code=="99988" && size==3 && ifail==3)						
						{
							errMssg= string.Format("One or more sets of delta parameters do not satisfy the\nstationarity or invertibility conditions.");
						}
						else if(code=="99997" && size==4 && ifail==1)						
						{
							errMssg= string.Format("On entry, nfv = {0}.\n Constraint: nfv > 0.",matches[3].Value);
						}
						else if(code=="99989" && size==5 && ifail==4)						
						{
							errMssg= string.Format("iwa is too small for final forecast. Try decreasing nfv.\n iwa = {0} and nfv = {1}.",matches[3].Value,matches[4].Value);
						}
						else if(code=="99998" && size==6 && ifail==1)						
						{
							errMssg= string.Format("On entry, first dimension of array xxy = {0}, nev = {1} and\n nfv = {2}.\n Constraint: first dimension of array xxy >= nev + nfv.",matches[3].Value,matches[4].Value,matches[5].Value);
						}
						else if(code=="99999" && size==4 && ifail==1)						
						{
							errMssg= string.Format("On entry, kfc = {0}.\n Constraint: kfc = 0 , 1.",matches[3].Value);
						}
						else if(code=="89998" && size==3 && ifail==2)						
						{
							errMssg= string.Format("The orders vector mr is invalid.");
						}
						else if(code=="44440" && size==5 && ifail==5)						
						{
							errMssg= string.Format("imwa or iwa is too small, and must be >= 1:\n imwa = {0} and iwa = {1}.",matches[3].Value,matches[4].Value);
						}					
					}

					// The function name and the final ifail are always appended, whether or not a
					// message was chosen.
					PrintManager.Warning ("\n  Message \n"+errMssg+
						"\n"+"    Call to    "+ funcName+" returned with ifail = "+ifail+"\n");
				}
				// The dimension checks are repeated before writing back. A failure here throws,
				// and the routine's ifail is replaced with -4000.
				if(xxy.Length != 0 || nser != 1)
				{
					if(xxy.GetLength(0)<ixxy)
					{
						throw new ZentaraException("Invalid dimension for array xxy : Supplied value for the first dimension is"
							+ " less than the required value ", -4000);
					}

					if(xxy.GetLength(1)<nser)
					{
						throw new ZentaraException("Invalid dimension for array xxy : Supplied value for the second dimension is"
							+ " less than the required value ", -4000);
					}

					if(ixxy<0)
					{
						throw new ZentaraException("Invalid dimension for array xxy : Supplied value for the first dimension is"
							+ " negative  ", -4000);
					}

					if(nser<0)
					{
						throw new ZentaraException("Invalid dimension for array xxy : Supplied value for the second dimension is"
							+ " negative  ", -4000);
					}
				}
				if((xxy.GetLength(0)>0) && (xxy.GetLength(1)>0))
				{
					for(int j=0; j <ixxy; j++)
					{
						for(int i=0; i <nser; i++)
						{
							xxy[j, i] = xxy_local[i, j];
						}
					}
				}
				// mrx is copied back because the routine may have changed mrx_local. mt_local and
				// parx_local are not returned.
				if(mrx.Length != 0 || nser != 1)
				{
					if(mrx.GetLength(1)<nser)
					{
						throw new ZentaraException("Invalid dimension for array mrx : Supplied value for the second dimension is"
							+ " less than the required value ", -4000);
					}

					if(nser<0)
					{
						throw new ZentaraException("Invalid dimension for array mrx : Supplied value for the second dimension is"
							+ " negative  ", -4000);
					}
				}
				// Seven rows per series are written back, matching the seven-column mrx_local
				// layout.
				if((mrx.GetLength(0)>0) && (mrx.GetLength(1)>0))
				{
					for(int j=0; j <7; j++)
					{
						for(int i=0; i <nser; i++)
						{
							mrx[j, i] = mrx_local[i, j];
						}
					}
				}
			}
			catch(ZentaraException ex)
			{
				// A ZentaraException from the dimension checks supplies ifail, which is -4000 for
				// each check in this method.
				ifail = ex.ErrorNumber;
				string funcName="g13bj";
				PrintManager.Warning ("\n  Message : "+ex.Message+
					"\n   Call to   "+ funcName+" returned with ifail "+ifail+"\n");
			}
			catch(Exception ex)
			{
				// Other exceptions, such as index errors in the mrx loop or transposition, end
				// with ifail -9000 and the exception's message.
				ifail = -9000;
				string funcName="g13bj";
				PrintManager.Warning ("\n  Message : "+ex.Message+
					"\n    Call to   "+ funcName+" returned with ifail -9000, execution failed. ");
			}
		}
		#endregion

		#region g13ca
		/// <summary>
		/// Unlike the other two methods, g13ca passes its arrays unchanged and makes a single call
		/// with no workspace sizing.
		/// </summary>
		public static void g13ca(int nx,int mtx,double px,int iw,int mw,int ic,int nc,double []c,int kc,int l,
			int lg,double []xg,out int ng,double []stats,out int ifail)
	
		{
			// ng and ifail are out parameters, so they are assigned before the try; this keeps
			// them defined on the exception paths.
			ng = 0;
			ifail = 0;
			try
			{
				byte[] errbuf = new byte[200];
				int errbuf_len = 200;
				// The length of xg is passed as its capacity. Per the decoded messages, what it
				// must hold depends on ic, kc and l.
				int nxg_local = xg.GetLength(0);
				// ifail is set to 1 before the single call, and the value the routine leaves in it
				// is what gets decoded.
				ifail = 1;
				G13CAFT( ref nx, 
					ref mtx, 
					ref px, 
					ref iw, 
					ref mw, 
					ref ic, 
					ref nc, 
					c, 
					ref kc, 
					ref l, 
					ref lg, 
					ref nxg_local, 
					xg, 
					out ng, 
					stats, 
					errbuf, 
					errbuf_len, 
					ref ifail );
				// When ifail is nonzero, the error buffer is parsed just as in g13bg and g13bj.
				if(ifail != 0)
				{
					string errMssg="";
					string funcName="g13ca";
					System.Text.ASCIIEncoding encodingAscii = new  System.Text.ASCIIEncoding();
					
					string error_text=encodingAscii.GetString(errbuf);
					
					System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(error_text,"[a-zA-Z0-9---.\\+]+"); 
					int size=matches.Count;
					
					if(ifail == -399)
					{
						errMssg = string.Format("Licence Key not found :\n "
						+ "The installation creates a 'Request or install license key' menu item \n"
						+ " under ZENTARA|TalteRia for .NET in the program files menu.\n"
						+ " The TalteRia for .NET requires you to get the licence before you start using it.\n"
						+ " Select the 'Request or install license key' menu item and follow the instructions to request a licence key.\n"
						);
					}
					else if(size>2)
					{
						// Token 1 picks the message, and the token count confirms how many values
						// follow. For example, "99996" with 6 tokens and ifail 1 places the xg
						// length, kc and l from tokens 3 to 5.
						string code=matches[1].Value;
						int codeNo=int.Parse(code);
						
						// Many input checks share ifail 1, so the code and the token count are
						// what tell them apart.
						if(code=="99990" && size==5 && ifail==1)
						{
							errMssg= string.Format("On entry, mw = {0} and nx = {1}.\n Constraint: mw <= nx.",matches[3].Value,matches[4].Value);
						}
						else if(code=="99982" && size==3 && ifail==5)						
						{
							errMssg= string.Format("The calculation of confidence limit factors has failed.");
						}
						else if(code=="99991" && size==4 && ifail==1)						
						{
							errMssg= string.Format("On entry, mw = {0}.\n Constraint: mw >= 1.",matches[3].Value);
						}
						else if(code=="99983" && size==3 && ifail==4)						
						{
							errMssg= string.Format("One or more spectral estimates are zero.\nConsult the values in xg and stats.");
						}
						else if(code=="99992" && size==4 && ifail==1)						
						{
							errMssg= string.Format("On entry, iw = {0}.\n Constraint: iw = 1 , 2 , 3 , 4.",matches[3].Value);
						}
						else if(code=="99984" && size==4 && ifail==3)						
						{
							errMssg= string.Format("l has a prime factor exceeding 19, or more than\n20 prime factors (counting repetitions): l = {0}.",matches[3].Value);
						}
						else if(code=="99993" && size==4 && ifail==1)						
						{
							errMssg= string.Format("On entry, px = {0}.\n Constraint: px <= 1.0.",matches[3].Value);
						}
						else if(code=="99985" && size==4 && ifail==2)						
						{
							errMssg= string.Format("kc has a prime factor exceeding 19, or more than\n20 prime factors (counting repetitions): kc = {0}.",matches[3].Value);
						}
						else if(code=="99994" && size==4 && ifail==1)						
						{
							errMssg= string.Format("On entry, px = {0}.\n Constraint: px >= 0.0.",matches[3].Value);
						}
						else if(code=="99986" && size==5 && ifail==3)						
						{
							errMssg= string.Format("On entry, l = {0} and mw = {1}.\n Constraint: l >= (2* mw - 1).",matches[3].Value,matches[4].Value);
						}
						else if(code=="99995" && size==5 && ifail==1)						
						{
							errMssg= string.Format("On entry, dimension of array xg = {0} and l = {1}.\n Constraint: if ic != 0, dimension of array xg >= l.",matches[3].Value,matches[4].Value);
						}
						else if(code=="99987" && size==6 && ifail==2)						
						{
							errMssg= string.Format("On entry, kc = {0}, nx = {1} and\n nc = {2}.\n Constraint: if ic = 0, kc >= ( nx + nc).",matches[3].Value,matches[4].Value,matches[5].Value);
						}
						else if(code=="99996" && size==6 && ifail==1)						
						{
							errMssg= string.Format("On entry, dimension of array xg = {0}, kc = {1} and\n l = {2}.\n Constraint: if ic = 0, dimension of array xg >= Math.Max( kc, l).",matches[3].Value,matches[4].Value,matches[5].Value);
						}
						else if(code=="99988" && size==5 && ifail==1)						
						{
							errMssg= string.Format("On entry, nc = {0} and nx = {1}.\n Constraint: nc <= nx.",matches[3].Value,matches[4].Value);
						}
						else if(code=="99997" && size==4 && ifail==1)						
						{
							errMssg= string.Format("On entry, ic = 0 and mtx > 2: mtx = {0}.",matches[3].Value);
						}
						else if(code=="99989" && size==5 && ifail==1)						
						{
							errMssg= string.Format("On entry, nc = {0} and mw = {1}.\n Constraint: nc >= mw.",matches[3].Value,matches[4].Value);
						}
						else if(code=="99998" && size==4 && ifail==1)						
						{
							errMssg= string.Format("On entry, ic = 0 and mtx < 0: mtx = {0}.",matches[3].Value);
						}
						else if(code=="99999" && size==4 && ifail==1)						
						{
							errMssg= string.Format("On entry, nx = {0}.\n Constraint: nx >= 1.",matches[3].Value);
						}					
					}

					// The warning is emitted for every nonzero ifail, with errMssg empty if no
					// branch matched.
					PrintManager.Warning ("\n  Message \n"+errMssg+
						"\n"+"    Call to    "+ funcName+" returned with ifail = "+ifail+"\n");
				}
			}
			catch(ZentaraException ex)
			{
				ifail = ex.ErrorNumber;
				string funcName="g13ca";
				PrintManager.Warning ("\n  Message : "+ex.Message+
					"\n   Call to   "+ funcName+" returned with ifail "+ifail+"\n");
			}
			catch(Exception ex)
			{
				// Any non-ZentaraException failure is reported as -9000, and ng keeps whatever
				// value it had when the exception occurred.
				ifail = -9000;
				string funcName="g13ca";
				PrintManager.Warning ("\n  Message : "+ex.Message+
					"\n    Call to   "+ funcName+" returned with ifail -9000, execution failed. ");
			}
		}
		#endregion

	}
}
