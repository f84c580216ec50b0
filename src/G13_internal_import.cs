/*
 * Declares the native entry points that the partial static class G13 calls into. Each one is a
 * private static extern void method bound by DllImport to an export of the same name in
 * DTW3A02DA.dll. The runtime loads that library the first time one of these methods is called. If
 * the library is missing, the call throws DllNotFoundException, and if an export is missing it
 * throws EntryPointNotFoundException. Every declaration ends with an error byte buffer, that
 * buffer's length passed by value, and a ref int ifail, so each call follows one pattern: allocate
 * the output arrays and the buffer, call, then inspect ifail and the buffer.
 */
using System.Runtime.InteropServices;

using TalteRia;

namespace TalteRia
{
	public static partial class G13
	{
		#region internal ZENTARA declarations

		/// <summary>
		/// Scalars are passed by ref, so the native side gets their addresses and can read and
		/// overwrite them, and C# only allows variables, not literals or constants, in those
		/// positions. The int[] and double[] types are blittable, so the marshaler pins them rather
		/// than copying them. The native code therefore works directly on the caller's arrays, and
		/// nothing checks their lengths against the count arguments.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13AJFT")]
		private static extern void G13AJFT(ref int iemode, [In] int[] mr, [In] double[] par, ref int npar,
			ref double c, ref int kfc, [In] double[] x, ref int nx, out double rms, [Out] double[] st,
			ref int ist, out int nst, ref int nfv, [Out] double[] fva, [Out] double[] fsd, ref int ifv,
			[Out] int[] isf, [Out] double[] w, ref int iw, byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// init and r are [In][Out], so their contents are read and then rewritten in place. dv and
		/// ad are out, so C# treats them as assigned after the call returns.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13AMFT")]
		private static extern void G13AMFT(ref int mode, ref int itype, ref int p,
			[In] double[] param, ref int n, [In] double[] y, ref int k, [In][Out] double[] init,
			ref int nf, [Out] double[] fv, [Out] double[] fse, [Out] double[] yhat, [Out] double[] res,
			out double dv, out double ad, [In][Out] double[] r, ref int lparam, ref int linit,
			ref int lr, byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// The two PrintManager delegates cross as native function pointers. The marshaler keeps
		/// the delegate objects alive only for the duration of this call, so the native side must
		/// not hold on to those pointers after it returns. rcm is a double[,], which .NET stores
		/// row by row, so the native code sees its elements in row-major order.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13ASFT")]
		private static extern void G13ASFT(ref int sorder, PrintManager.MessageLogger print_rec,
			PrintManager.PRINT_RECH print_rech, ref int iemode, ref int n, [In] double[] v, [In] int[] mr,
			ref int m, [In] double[] par, ref int npar, ref int ishow, ref int nadv, [Out] double[] r,
			[Out] double[,] rcm, ref int ldrcm, out double chi, out int idf, out double siglev, [Out] int[] iw,
			ref int liw, [Out] double[] work, ref int lwork, byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// rs is a raw byte array whose length goes separately by value in rs_len, the same
		/// convention as errbuf. No string marshaling or encoding happens at the boundary, so the
		/// caller supplies the exact bytes.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13AUFT")]
		private static extern void G13AUFT(ref int n, [In] double[] z, ref int m, ref int ngrps,
			byte[] rs, int rs_len, [Out] double[] y, [Out] double[] mean,
			byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// G13BAFT and G13BBFT take the same parameter types in the same order. The only difference
		/// between the two declarations is the name of the tenth parameter, nwa here and iwa there.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13BAFT")]
		private static extern void G13BAFT(ref int iemode, [In] double[] y,
			ref int ny, [In] int[] mr, ref int nmr, [In] double[] par, ref int npar,
			ref double cy, [Out] double[] wa, ref int nwa, [Out] double[] b, ref int nb,
			byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// cy is ref double, so it is passed by address and may be both read and updated. wa and b
		/// are output-only arrays the caller must allocate.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13BBFT")]
		private static extern void G13BBFT(ref int iemode, [In] double[] y,
			ref int ny, [In] int[] mr, ref int nmr, [In] double[] par, ref int npar,
			ref double cy, [Out] double[] wa, ref int iwa, [Out] double[] b, ref int nb,
			byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// s, r0 and stat come back through out and r is [Out]. Apart from the trailing error
		/// arguments, only x, y, nxy and nl carry input into this call.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13BCFT")]
		private static extern void G13BCFT([In] double[] x, [In] double[] y, ref int nxy,
			ref int nl, out double s, out double r0, [Out] double[] r, out double stat,
			byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// r0 and s are ref double here, whereas they are out in G13BCFT. Here they are inputs that
		/// the native code may also change. nna is passed as input and isf as output, and both
		/// cross as 4-byte integers.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13BDFT")]
		private static extern void G13BDFT(ref int iemode, ref double r0, [In] double[] r, ref int nl,
			[In] int[] nna, ref double s, ref int nwds, [Out] double[] wa, ref int iwa, [Out] double[] wds, [Out] int[] isf,
			byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// mt is a read-only int[,]. para, xxy and zsp are [In][Out], so the native code reads them
		/// and then overwrites them in place. itc, s, d, ndf and nsttf are returned through out
		/// parameters, and xxy, like every two-dimensional array here, reaches the native side in
		/// row-major order.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13BEFT")]
		private static extern void G13BEFT(ref int sorder, PrintManager.MessageLogger print_rec,
			PrintManager.PRINT_RECH print_rech, ref int iemode, [In] int[] mr, ref int nser,
			[In] int[,] mt, [In][Out] double[] para, ref int npara, ref int kfc, ref int nxxy,
			[In][Out] double[,] xxy, ref int ldxxy, ref int kef, ref int nit, ref int kzsp, [In][Out] double[] zsp,
			out int itc, [Out] double[] sd, [Out] double[,] cm, ref int ldcm, out double s, out double d, out int ndf,
			ref int kzef, [Out] double[] res, [Out] double[] sttf, ref int isttf, out int nsttf, [Out] double[] wa,
			ref int iwa, [Out] int[] mwa, ref int imwa, ref int kpriv, ref int nout,
			byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// G13BEFT and G13BJFT return sttf as [Out] with nsttf as out. This declaration instead
		/// takes a same-named sttf as [In][Out] and nsttf by ref, and it rewrites xxyn in place.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13BGFT")]
		private static extern void G13BGFT(ref int sorder, ref int iemode, [In][Out] double[] sttf, ref int nsttf,
			[In] int[] mr, ref int nser, [In] int[,] mt, [In] double[] para, ref int npara, ref int nnv,
			[In][Out] double[,] xxyn, ref int ldxxyn, ref int kzef, [Out] double[] res, [Out] double[] wa, ref int iwa,
			byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// mrx is an int[,] marked [In][Out], so an integer matrix is both read and written. parx
		/// is a read-only double[,] with ldparx passed beside it. rmsxy is also updated in place.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13BJFT")]
		private static extern void G13BJFT(ref int sorder, PrintManager.MessageLogger print_rec,
			PrintManager.PRINT_RECH print_rech, ref int iemode, [In] int[] mr, ref int nser, [In] int[,] mt,
			[In][Out] double[] para, ref int npara, ref int kfc, ref int nev, ref int nfv, [In][Out] double[,] xxy,
			ref int ldxxy, ref int kzef, [In][Out] double[] rmsxy, [In][Out] int[,] mrx, [In] double[,] parx,
			ref int ldparx, [Out] double[] fva, [Out] double[] fsd, [Out] double[] sttf, ref int isttf, out int nsttf,
			[Out] double[] wa, ref int iwa, [Out] int[] mwa, ref int imwa,
			byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// xg and c are [In][Out], so the caller's arrays are modified in place, while ng is
		/// returned separately through out. stats is output-only.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13CAFT")]
		private static extern void G13CAFT(ref int nx, ref int mtx, ref double px,
			ref int iw, ref int mw, ref int ic, ref int nc,
			[In][Out] double[] c, ref int kc, ref int l, ref int lg, ref int nxg,
			[In][Out] double[] xg, out int ng, [Out] double[] stats, byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// This declaration takes the same px, xg, ng and stats arguments as G13CAFT. Instead of
		/// iw, ic, nc and c, it takes a ref double pw.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13CBFT")]
		private static extern void G13CBFT(ref int nx, ref int mtx, ref double px,
			ref int mw, ref double pw, ref int l, ref int kc, ref int lg,
			[In][Out] double[] xg, out int ng, [Out] double[] stats, byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// cxy, cyx, xg and yg are all [In][Out], so a single call may rewrite four caller arrays.
		/// ng is returned through out.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13CCFT")]
		private static extern void G13CCFT(ref int nxy, ref int mtxy, ref double pxy,
			ref int iw, ref int mw, ref int ish, ref int ic, ref int nc,
			[In][Out] double[] cxy, [In][Out] double[] cyx,
			ref int kc, ref int l, ref int nxyg, [In][Out] double[] xg, [In][Out] double[] yg,
			out int ng, byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// This declaration matches G13CCFT with iw, ic, nc, cxy and cyx removed and a ref double
		/// pw added. Only xg and yg are read and rewritten.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13CDFT")]
		private static extern void G13CDFT(ref int nxy, ref int mtxy, ref double pxy,
			ref int mw, ref int ish, ref double pw,
			ref int l, ref int kc, [In][Out] double[] xg, [In][Out] double[] yg,
			out int ng, byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// G13CEFT, G13CFFT and G13CGFT share the same leading read-only inputs: xg, yg, xyrg,
		/// xyig, ng and stats. Here t is the only scalar result, and the six arrays are outputs.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13CEFT")]
		private static extern void G13CEFT([In] double[] xg, [In] double[] yg, [In] double[] xyrg,
			[In] double[] xyig, ref int ng, [In] double[] stats, [Out] double[] ca, [Out] double[] calw,
			[Out] double[] caup, out double t, [Out] double[] sc, [Out] double[] sclw,
			[Out] double[] scup, byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// Every array after stats is [Out], so six result arrays must be allocated by the caller
		/// before the call.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13CFFT")]
		private static extern void G13CFFT([In] double[] xg, [In] double[] yg, [In] double[] xyrg,
			[In] double[] xyig, ref int ng,
			[In] double[] stats,
			[Out] double[] gn, [Out] double[] gnlw, [Out] double[] gnup, [Out] double[] ph, [Out] double[] phlw,
			[Out] double[] phup, byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// l and n are ref inputs. erlw, erup and rfse are scalar results returned through out,
		/// beside the output arrays er and rf.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13CGFT")]
		private static extern void G13CGFT([In] double[] xg, [In] double[] yg, [In] double[] xyrg, [In] double[] xyig, ref int ng,
			[In] double[] stats,
			ref int l, ref int n, [Out] double[] er, out double erlw, out double erup, [Out] double[] rf, out double rfse,
			byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// The options mean_boolean_int and exact_boolean_int are single ints, and
		/// parhld_boolean_int_array is an int[], so no bool marshaling is involved. qq is read and
		/// rewritten in place, while v and cm are output-only matrices.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13DDFT")]
		private static extern void G13DDFT(ref int sorder, PrintManager.MessageLogger print_rec,
			PrintManager.PRINT_RECH print_rech,
			ref int k, ref int n, ref int ip, ref int iq, ref int mean_boolean_int, [In][Out] double[] par, ref int npar,
			[In][Out] double[,] qq, ref int kmax, [In] double[,] w, [In] int[] parhld_boolean_int_array,
			ref int exact_boolean_int, ref int iprint, ref double cgetol, ref int maxcal, ref int ishow, ref int lp,
			out int niter, out double rlogl, [Out] double[,] v, [Out] double[] g, [Out] double[,] cm, ref int ldcm,
			byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// tr_byteArray is a flat byte block with a separate element length, so an array of
		/// fixed-width entries crosses as one contiguous buffer. mean is also raw bytes with its
		/// own length. predz and sefz are output-only here.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13DJFT")]
		private static extern void G13DJFT(ref int sorder, ref int iemode,
			ref int k, ref int n, [In] double[,] z, ref int kmax, [In] byte[] tr_byteArray, int tr_element_len,
			[In] int[] id, [In] double[,] delta, ref int ip, ref int iq, byte[] mean, int mean_len,
			[In] double[] par, ref int lpar, [In][Out] double[,] qq,
			[In] double[,] v, ref int lmax, [Out] double[,] predz, [Out] double[,] sefz,
			[Out] double[] dnref, ref int lref,
			[Out] double[] work, ref int lwork, [Out] int[] iwork, ref int liwork,
			byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// dnref, predz and sefz are [In][Out] here, while G13DJFT declares them as [Out]. In this
		/// call their existing contents are read and then updated in place.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13DKFT")]
		private static extern void G13DKFT(ref int sorder, ref int k, ref int lmax, ref int m, ref int mlast,
			[In] double[,] z, ref int kmax,
			[In][Out] double[] dnref, ref int lref, [Out] double[,] v,
			[In][Out] double[,] predz, [In][Out] double[,] sefz, [Out] double[] work,
			byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// tr and id are passed as in G13DJFT. nd is returned through out, and w is an output-only
		/// matrix.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13DLFT")]
		private static extern void G13DLFT(ref int sorder, ref int k, ref int n, [In] double[,] z, ref int kmax,
			[In] byte[] tr_byteArray, int tr_element_len,
			[In] int[] id, [In] double[,] delta, [Out] double[,] w, out int nd, [Out] double[] work,
			byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// This declaration takes no sorder, no callbacks and no two-dimensional arrays. All five
		/// array results are output-only.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13DXFT")]
		private static extern void G13DXFT(ref int k, ref int ip, [In] double[] par,
			[Out] double[] rr, [Out] double[] ri, [Out] double[] rmod, [Out] double[] work,
			[Out] int[] iwork, byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// dist is raw bytes with its length in dist_len. theta is read and then overwritten in
		/// place, and copts_boolean_int_array crosses as 4-byte integers. se, sc, covr, et and ht
		/// are outputs, and lgf is returned through out.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13FAFT")]
		private static extern void G13FAFT(ref int sorder, PrintManager.MessageLogger print_rec,
			PrintManager.PRINT_RECH print_rech, ref int iemode, byte[] dist, int dist_len,
			[In] double[] yt, [In] double[,] x, ref int ldx, ref int num, ref int ip, ref int iq, ref int nreg,
			ref int mn, ref int isym, ref int npar, [In][Out] double[] theta, [Out] double[] se, [Out] double[] sc,
			[Out] double[,] covr, ref int ldcovr, ref double hp, [Out] double[] et, [Out] double[] ht, out double lgf,
			[In] int[] copts_boolean_int_array,
			ref int maxit, ref double tol, [Out] double[] work, ref int lwork,
			byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// G13FBFT, G13FDFT and G13FFFT declare identical parameter lists. In each, fht is the only
		/// array output, ht and et are read-only, and gamma is passed by ref.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13FBFT")]
		private static extern void G13FBFT(ref int num, ref int nt, ref int ip, ref int iq, [In] double[] theta,
			ref double gamma, [Out] double[] fht, [In] double[] ht, [In] double[] et,
			byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// This parameter list is G13FAFT's without isym. The directions and byte-array conventions
		/// are otherwise the same.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13FCFT")]
		private static extern void G13FCFT(ref int sorder, PrintManager.MessageLogger print_rec,
			PrintManager.PRINT_RECH print_rech, ref int iemode, byte[] dist, int dist_len,
			[In] double[] yt, [In] double[,] x, ref int ldx, ref int num, ref int ip, ref int iq, ref int nreg,
			ref int mn, ref int npar, [In][Out] double[] theta, [Out] double[] se, [Out] double[] sc, [Out] double[,] covr,
			ref int ldcovr, ref double hp, [Out] double[] et, [Out] double[] ht, out double lgf,
			[In] int[] copts_boolean_int_array, ref int maxit, ref double tol, [Out] double[] work, ref int lwork,
			byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// Same parameters and directions as G13FBFT.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13FDFT")]
		private static extern void G13FDFT(ref int num, ref int nt, ref int ip, ref int iq, [In] double[] theta,
			ref double gamma, [Out] double[] fht, [In] double[] ht, [In] double[] et,
			byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// Same parameter list as G13FCFT.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13FEFT")]
		private static extern void G13FEFT(ref int sorder, PrintManager.MessageLogger print_rec,
			PrintManager.PRINT_RECH print_rech, ref int iemode, byte[] dist, int dist_len,
			[In] double[] yt, [In] double[,] x, ref int ldx, ref int num, ref int ip, ref int iq, ref int nreg,
			ref int mn, ref int npar, [In][Out] double[] theta,
			[Out] double[] se, [Out] double[] sc,
			[Out] double[,] covr,
			ref int ldcovr, ref double hp, [Out] double[] et, [Out] double[] ht, out double lgf, [In] int[] copts_boolean_int_array,
			ref int maxit, ref double tol, [Out] double[] work, ref int lwork,
			byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// Same parameters and directions as G13FBFT.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13FFFT")]
		private static extern void G13FFFT(ref int num, ref int nt, ref int ip, ref int iq, [In] double[] theta,
			ref double gamma, [Out] double[] fht, [In] double[] ht, [In] double[] et,
			byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// Unlike G13FAFT, G13FCFT and G13FEFT, this declaration passes the options as a single ref
		/// int, copts_boolean_int, instead of an int array.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13FGFT")]
		private static extern void G13FGFT(ref int sorder, PrintManager.MessageLogger print_rec,
			PrintManager.PRINT_RECH print_rech, ref int iemode, byte[] dist, int dist_len,
			[In] double[] yt, [In] double[,] x, ref int ldx, ref int num, ref int ip, ref int iq, ref int nreg,
			ref int mn, ref int npar, [In][Out] double[] theta,
			[Out] double[] se, [Out] double[] sc, [Out] double[,] covr,
			ref int ldcovr, ref double hp, [Out] double[] et, [Out] double[] ht, out double lgf,
			ref int copts_boolean_int, ref int maxit, ref double tol, [Out] double[] work, ref int lwork,
			byte[] errbuf, int errbuf_len, ref int ifail);

		/// <summary>
		/// Matches G13FBFT without the gamma parameter.
		/// </summary>
		[DllImport("DTW3A02DA.dll", EntryPoint = "G13FHFT")]
		private static extern void G13FHFT(ref int num, ref int nt, ref int ip, ref int iq, [In] double[] theta,
			[Out] double[] fht, [In] double[] ht, [In] double[] et,
			byte[] errbuf, int errbuf_len, ref int ifail);
		#endregion


	}
}
