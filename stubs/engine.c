/*
 * Stand-in for the native engine of TalteRia (the library that the wrappers load as
 * "DTW3A02DA.dll" and "DTW3a02da.dll"), written from the wrappers' calls. The real engine
 * can't be had here.
 *
 * Every entry point with a status argument (ifail, info or inform, always the last one) is a
 * licensed routine. No licence key exists, so each one refuses: it sets the status to -399
 * ("Licence Key not found") and writes nothing else. The reverse-communication ones also set
 * their ind or irevcm flag to 0, so the caller's loop ends.
 *
 * The entry points without a status argument can't report a refusal; they do their real work,
 * handing on to GSL (and its CBLAS), libcerf and libm.
 */
#include <ctype.h>
#include <complex.h>
#include <float.h>
#include <limits.h>
#include <math.h>
#include <cerf.h>
#include <gsl/gsl_cblas.h>
#include <gsl/gsl_cdf.h>
#include <gsl/gsl_errno.h>
#include <gsl/gsl_integration.h>
#include <gsl/gsl_math.h>
#include <gsl/gsl_qrng.h>
#include <gsl/gsl_sf_bessel.h>
#include <gsl/gsl_sf_dawson.h>
#include <gsl/gsl_sf_expint.h>

/* Any argument before the status: a pointer, or an int, byte or delegate passed by value. */
typedef void *P;

/* An: n such arguments. */
#define A1 P
#define A2 A1, P
#define A3 A2, P
#define A4 A3, P
#define A5 A4, P
#define A6 A5, P
#define A7 A6, P
#define A8 A7, P
#define A9 A8, P
#define A10 A9, P
#define A11 A10, P
#define A12 A11, P
#define A13 A12, P
#define A14 A13, P
#define A15 A14, P
#define A16 A15, P
#define A17 A16, P
#define A18 A17, P
#define A19 A18, P
#define A20 A19, P
#define A21 A20, P
#define A22 A21, P
#define A23 A22, P
#define A24 A23, P
#define A25 A24, P
#define A26 A25, P
#define A27 A26, P
#define A28 A27, P
#define A29 A28, P
#define A30 A29, P
#define A31 A30, P
#define A32 A31, P
#define A33 A32, P
#define A34 A33, P
#define A35 A34, P
#define A36 A35, P
#define A37 A36, P
#define A38 A37, P
#define A39 A38, P
#define A40 A39, P
#define A41 A40, P
#define A42 A41, P
#define A43 A42, P
#define A44 A43, P
#define A45 A44, P
#define A46 A45, P
#define A47 A46, P
#define A48 A47, P
#define A49 A48, P
#define A50 A49, P
#define A51 A50, P
#define A52 A51, P

#define REFUSE(name, args) void name(args, int *status) { *status = -399; }
#define REFUSE_DOUBLE(name, args) double name(args, int *status) { *status = -399; return 0; }
/* G07GBFT's bool is marshalled as a 4-byte int. */
#define REFUSE_INT(name, args) int name(args, int *status) { *status = -399; return 0; }

/* Reverse communication: the flag that asks the caller for another evaluation is set to 0. */
void C05AVFT(A7, int *ind, A2, int *status) { *ind = 0; *status = -399; }
void C05AXFT(A6, int *ind, A2, int *status) { *ind = 0; *status = -399; }
void C05AZFT(A6, int *ind, A2, int *status) { *ind = 0; *status = -399; }
void C05QDFT(A1, int *irevcm, A17, int *status) { *irevcm = 0; *status = -399; }
void C05RDFT(A1, int *irevcm, A14, int *status) { *irevcm = 0; *status = -399; }
void E04UFFT(A3, int *irevcm, A32, int *status) { *irevcm = 0; *status = -399; }

REFUSE(C05AUFT, A12)
REFUSE(C05AWFT, A10)
REFUSE(C05AYFT, A11)
REFUSE(C05QBFT, A10)
REFUSE(C05QCFT, A24)
REFUSE(C05RBFT, A13)
REFUSE(C05RCFT, A22)
REFUSE(C05ZDFT, A12)
REFUSE(C06EAFT, A4)
REFUSE(C06EBFT, A4)
REFUSE(C06FPFT, A9)
REFUSE(C06FQFT, A9)
REFUSE(C06GBFT, A4)
REFUSE(C06GQFT, A5)
REFUSE(C06GSFT, A7)
REFUSE(C09AAFT, A11)
REFUSE(C09CAFT, A9)
REFUSE(C09CBFT, A9)
REFUSE(C09CCFT, A10)
REFUSE(C09CDFT, A9)
REFUSE_DOUBLE(D01AHFT, A12)
REFUSE(D01AJFT, A16)
REFUSE(D01AKFT, A16)
REFUSE(D01ALFT, A18)
REFUSE(D01AMFT, A16)
REFUSE(D01ANFT, A18)
REFUSE(D01APFT, A19)
REFUSE(D01AQFT, A17)
REFUSE(D01ARFT, A16)
REFUSE(D01ASFT, A21)
REFUSE(D01BCFT, A10)
REFUSE(D01DAFT, A15)
REFUSE(D01FCFT, A16)
REFUSE(D01GDFT, A16)
REFUSE(D01GYFT, A5)
REFUSE(D01GZFT, A6)
REFUSE(D01JAFT, A15)
REFUSE(D01PAFT, A15)
REFUSE(E01BAFT, A11)
REFUSE(E01BEFT, A6)
REFUSE(E01BFFT, A9)
REFUSE(E01DAFT, A13)
REFUSE(E02BBFT, A7)
REFUSE(E02DEFT, A13)
REFUSE(E02DFFT, A17)
REFUSE(E04WBFT, A13)
REFUSE(E04NMFT, A10)
REFUSE(E04NPFT, A11)
REFUSE(E04NSFT, A10)
REFUSE(E04NTFT, A11)
REFUSE(E04NUFT, A11)
REFUSE(E04UEFT, A10)
REFUSE(E04WCFT, A8)
REFUSE(E04WFFT, A8)
REFUSE(E04WGFT, A9)
REFUSE(E04WHFT, A9)
REFUSE(E04UCFT, A38)
REFUSE(E04UGFT, A45)
REFUSE(E04ABFT, A13)
REFUSE(E04BBFT, A14)
REFUSE(E04CBFT, A15)
REFUSE(E04DGFT, A20)
REFUSE(E04FCFT, A30)
REFUSE(E04FYFT, A12)
REFUSE(E04GDFT, A30)
REFUSE(E04GYFT, A13)
REFUSE(E04GZFT, A13)
REFUSE(E04HCFT, A14)
REFUSE(E04HDFT, A18)
REFUSE(E04HEFT, A32)
REFUSE(E04HYFT, A15)
REFUSE(E04JCFT, A18)
REFUSE(E04JYFT, A17)
REFUSE(E04KDFT, A31)
REFUSE(E04KYFT, A17)
REFUSE(E04MFFT, A27)
REFUSE(E04NCFT, A31)
REFUSE(E04NFFT, A33)
REFUSE(E04NKFT, A43)
REFUSE(E04NQFT, A49)
REFUSE(E04PCFT, A18)
REFUSE(E04UJFT, A10)
REFUSE(E04URFT, A10)
REFUSE(E04USFT, A42)
REFUSE(E04VGFT, A11)
REFUSE(E04VHFT, A52)
REFUSE(E04VJFT, A31)
REFUSE(E04VLFT, A10)
REFUSE(E04VMFT, A11)
REFUSE(E04VNFT, A11)
REFUSE(E04YBFT, A21)
REFUSE(E05JBFT, A24)
REFUSE(E05UCFT, A46)
REFUSE(E05USFT, A47)
REFUSE(E05JAFT, A6)
REFUSE(E05JEFT, A10)
REFUSE(E05JFFT, A9)
REFUSE(E05JGFT, A9)
REFUSE(E05JDFT, A8)
REFUSE(E05ZKFT, A12)
REFUSE(E05ZLFT, A13)
REFUSE(F01EDFT, A8)
REFUSE(F01EFFT, A13)
REFUSE(F01FCFT, A6)
REFUSE(F01FDFT, A8)
REFUSE(F01FFFT, A13)
REFUSE(F01VAFT, A8)
REFUSE(F01VBFT, A8)
REFUSE(F01VCFT, A8)
REFUSE(F01VDFT, A8)
REFUSE(F01VEFT, A10)
REFUSE(F01VFFT, A10)
REFUSE(F01VGFT, A10)
REFUSE(F01VHFT, A10)
REFUSE(F01VJFT, A9)
REFUSE(F01VKFT, A9)
REFUSE(F01VLFT, A9)
REFUSE(F01VMFT, A9)
REFUSE(F07ABFT, A26)
REFUSE(F07APFT, A26)
REFUSE(F07ARFT, A7)
REFUSE(F07ASFT, A11)
REFUSE(F07FBFT, A24)
REFUSE(F07FPFT, A24)
REFUSE(F07HDFT, A8)
REFUSE(F07HEFT, A11)
REFUSE(F07TEFT, A14)
REFUSE(F07THFT, A20)
REFUSE(F07TJFT, A9)
REFUSE(F08AAFT, A13)
REFUSE(F08AGFT, A16)
REFUSE(F08ANFT, A13)
REFUSE(F08BEFT, A9)
REFUSE(F08BFFT, A10)
REFUSE(F08FAFT, A12)
REFUSE(F08FBFT, A24)
REFUSE(F08FLFT, A7)
REFUSE(F08FPFT, A25)
REFUSE(F08KBFT, A17)
REFUSE(F08KPFT, A18)
REFUSE(F08NBFT, A28)
REFUSE(F08NPFT, A27)
REFUSE(F08WBFT, A34)
REFUSE(F08WPFT, A34)
REFUSE(G02BXFT, A15)
REFUSE(G02BYFT, A12)
REFUSE(G02CAFT, A6)
REFUSE(G02CBFT, A6)
REFUSE(G02CCFT, A8)
REFUSE(G02CDFT, A8)
REFUSE(G02CEFT, A18)
REFUSE(G02CFFT, A12)
REFUSE(G02CGFT, A22)
REFUSE(G02CHFT, A20)
REFUSE(G02DAFT, A29)
REFUSE(G02DCFT, A20)
REFUSE(G02HMFT, A26)
REFUSE(G02JAFT, A32)
REFUSE(G02JBFT, A32)
REFUSE(G02KAFT, A24)
REFUSE(G02AAFT, A14)
REFUSE(G02ABFT, A18)
REFUSE(G02AEFT, A14)
REFUSE(G02BAFT, A13)
REFUSE(G02BBFT, A16)
REFUSE(G02BCFT, A18)
REFUSE(G02BDFT, A13)
REFUSE(G02BEFT, A16)
REFUSE(G02BFFT, A18)
REFUSE(G02BGFT, A15)
REFUSE(G02BHFT, A19)
REFUSE(G02BJFT, A20)
REFUSE(G02BKFT, A15)
REFUSE(G02BLFT, A19)
REFUSE(G02BMFT, A20)
REFUSE(G02BNFT, A14)
REFUSE(G02BPFT, A19)
REFUSE(G02BQFT, A14)
REFUSE(G02BRFT, A19)
REFUSE(G02BSFT, A21)
REFUSE(G02BTFT, A11)
REFUSE(G02BUFT, A15)
REFUSE(G02BWFT, A4)
REFUSE(G02DDFT, A17)
REFUSE(G02DEFT, A14)
REFUSE(G02DFFT, A9)
REFUSE(G02DGFT, A20)
REFUSE(G02DKFT, A14)
REFUSE(G02GBFT, A36)
REFUSE(G02GCFT, A36)
REFUSE(G02GDFT, A37)
REFUSE(G02GKFT, A14)
REFUSE(G02GNFT, A16)
REFUSE(G02HDFT, A32)
REFUSE(G02HFFT, A21)
REFUSE(G02HKFT, A18)
REFUSE(G02HLFT, A26)
REFUSE(G02KBFT, A27)
REFUSE(G02LAFT, A37)
REFUSE(G02LBFT, A39)
REFUSE(G02LCFT, A29)
REFUSE(G02LDFT, A20)
REFUSE(G02QFFT, A18)
REFUSE(G02QGFT, A34)
REFUSE(G02ZKFT, A8)
REFUSE(G02ZLFT, A13)
REFUSE(G03AAFT, A24)
REFUSE(G05SDFT, A7)
REFUSE(G05SEFT, A11)
REFUSE(G05SFFT, A7)
REFUSE(G05SGFT, A9)
REFUSE(G05SHFT, A8)
REFUSE(G05SJFT, A8)
REFUSE(G05SKFT, A8)
REFUSE(G05SLFT, A8)
REFUSE(G05KGFT, A6)
REFUSE(G05KHFT, A6)
REFUSE(G05KJFT, A5)
REFUSE(G05KKFT, A5)
REFUSE(G05NCFT, A6)
REFUSE(G05NDFT, A8)
REFUSE(G05PDFT, A17)
REFUSE(G07GAFT, A15)
REFUSE_INT(G07GBFT, A11)
REFUSE(G13AAFT, A9)
REFUSE(G13ABFT, A9)
REFUSE(G13ACFT, A9)
REFUSE(G13ADFT, A13)
REFUSE(G13AFFT, A28)
REFUSE(G13AGFT, A14)
REFUSE(G13AHFT, A15)
REFUSE(G13AJFT, A21)
REFUSE(G13AMFT, A21)
REFUSE(G13ASFT, A24)
REFUSE(G13AUFT, A10)
REFUSE(G13BAFT, A14)
REFUSE(G13BBFT, A14)
REFUSE(G13BCFT, A10)
REFUSE(G13BDFT, A13)
REFUSE(G13BEFT, A37)
REFUSE(G13BGFT, A18)
REFUSE(G13BJFT, A30)
REFUSE(G13CAFT, A17)
REFUSE(G13CBFT, A13)
REFUSE(G13CCFT, A18)
REFUSE(G13CDFT, A13)
REFUSE(G13CEFT, A15)
REFUSE(G13CFFT, A14)
REFUSE(G13CGFT, A15)
REFUSE(G13DDFT, A28)
REFUSE(G13DJFT, A29)
REFUSE(G13DKFT, A15)
REFUSE(G13DLFT, A14)
REFUSE(G13DXFT, A10)
REFUSE(G13FAFT, A32)
REFUSE(G13FBFT, A11)
REFUSE(G13FCFT, A31)
REFUSE(G13FDFT, A11)
REFUSE(G13FEFT, A31)
REFUSE(G13FFFT, A11)
REFUSE_DOUBLE(S01BAFT, A3)
REFUSE_DOUBLE(S07AAFT, A3)
REFUSE_DOUBLE(S09AAFT, A3)
REFUSE_DOUBLE(S09ABFT, A3)
REFUSE_DOUBLE(S10ABFT, A3)
REFUSE_DOUBLE(S10ACFT, A3)
REFUSE_DOUBLE(S11AAFT, A3)
REFUSE_DOUBLE(S11ACFT, A3)
REFUSE_DOUBLE(S13AAFT, A3)
REFUSE_DOUBLE(S13ACFT, A3)
REFUSE_DOUBLE(S14AAFT, A3)
REFUSE_DOUBLE(S14ABFT, A3)
REFUSE_DOUBLE(S14ACFT, A3)
REFUSE(S14ADFT, A6)
REFUSE_DOUBLE(S14AEFT, A4)
REFUSE(S14BAFT, A7)
REFUSE_DOUBLE(S15AGFT, A3)
REFUSE_DOUBLE(S17ACFT, A3)
REFUSE_DOUBLE(S17ADFT, A3)
REFUSE_DOUBLE(S17AEFT, A3)
REFUSE_DOUBLE(S17AFFT, A3)
REFUSE_DOUBLE(S17AGFT, A3)
REFUSE_DOUBLE(S17AHFT, A3)
REFUSE_DOUBLE(S17AJFT, A3)
REFUSE_DOUBLE(S17AKFT, A3)
REFUSE(S17ALFT, A7)
REFUSE(S17DGFT, A9)
REFUSE(S17DHFT, A8)
REFUSE_DOUBLE(S18ACFT, A3)
REFUSE_DOUBLE(S18ADFT, A3)
REFUSE_DOUBLE(S18AEFT, A3)
REFUSE_DOUBLE(S18AFFT, A3)
REFUSE_DOUBLE(S18CCFT, A3)
REFUSE_DOUBLE(S18CDFT, A3)
REFUSE_DOUBLE(S19AAFT, A3)
REFUSE_DOUBLE(S19ABFT, A3)
REFUSE_DOUBLE(S19ACFT, A3)
REFUSE_DOUBLE(S19ADFT, A3)
REFUSE_DOUBLE(S21BAFT, A4)
REFUSE_DOUBLE(S21BBFT, A5)
REFUSE_DOUBLE(S21BCFT, A5)
REFUSE_DOUBLE(S21BDFT, A6)
REFUSE_DOUBLE(S21BEFT, A4)
REFUSE_DOUBLE(S21BFFT, A4)
REFUSE_DOUBLE(S21BGFT, A5)
REFUSE_DOUBLE(S21BHFT, A3)
REFUSE_DOUBLE(S21BJFT, A3)
REFUSE(S21CAFT, A7)
REFUSE(S21CBFT, A7)
REFUSE_DOUBLE(S21CCFT, A5)
REFUSE(S22AAFT, A7)
REFUSE(X04CAFT, A16)
REFUSE(X04CBFT, A28)
REFUSE(X04CCFT, A13)
REFUSE(X04CEFT, A13)
REFUSE(X04DAFT, A16)
REFUSE(X04DBFT, A30)
REFUSE(E04DKFT, A10)
REFUSE(E04MHFT, A10)
REFUSE(E04NEFT, A10)
REFUSE(E04NHFT, A10)
REFUSE(G05RDFT, A17)
REFUSE(G05RYFT, A19)
REFUSE(G05RZFT, A18)
REFUSE(G05SAFT, A6)
REFUSE(G05SBFT, A8)
REFUSE(G05SCFT, A8)
REFUSE(G05KFFT, A8)
REFUSE(G05PEFT, A17)
REFUSE(G05PFFT, A17)
REFUSE(G05PGFT, A16)
REFUSE(G05PHFT, A16)
REFUSE(G05PJFT, A19)
REFUSE(G05PMFT, A18)
REFUSE(G05PXFT, A13)
REFUSE(G05PYFT, A10)
REFUSE(G05PZFT, A14)
REFUSE(G05RCFT, A18)
REFUSE(G05SMFT, A8)
REFUSE(G05SNFT, A7)
REFUSE(G05SPFT, A9)
REFUSE(G05SQFT, A8)
REFUSE(G05SRFT, A7)
REFUSE(G05SSFT, A8)
REFUSE(G05TAFT, A11)
REFUSE(G05TBFT, A7)
REFUSE(G05TCFT, A10)
REFUSE(G05TDFT, A13)
REFUSE(G05TEFT, A12)
REFUSE(G05TFFT, A10)
REFUSE(G05TGFT, A15)
REFUSE(G05THFT, A11)
REFUSE(G05TJFT, A10)
REFUSE(G05TKFT, A7)
REFUSE(G05TLFT, A8)
REFUSE(G05YLFT, A7)
REFUSE(G05YMFT, A10)
REFUSE(G05YNFT, A11)
REFUSE(H02BBFT, A30)
REFUSE(H02WBFT, A13)
REFUSE(H02CBFT, A38)
REFUSE(H02CEFT, A47)

/* ---- Entry points without a status argument: they compute. ---- */

/* GSL's default error handler aborts the process; the callers here read the results instead. */
__attribute__((constructor)) static void engine_init(void) { gsl_set_error_handler_off(); }

/* X01: mathematical constants. */
double X01AAFT(void) { return M_PI; }
double X01ABFT(void) { return M_EULER; }

/* X02: machine constants of double and int. */
double X02AJFT(void) { return DBL_EPSILON / 2; }
double X02AKFT(void) { return DBL_MIN; }
double X02ALFT(void) { return DBL_MAX; }
double X02AMFT(void)
{
    /* The safe range: the smallest number whose reciprocal does not overflow. */
    double small = 1.0 / DBL_MAX;
    return small >= DBL_MIN ? small * (1.0 + DBL_EPSILON) : DBL_MIN;
}
int X02BBFT(void) { return INT_MAX; }
int X02BEFT(void) { return DBL_DIG; }
int X02BHFT(void) { return FLT_RADIX; }

/* The Fresnel integrals from the error function: C(x) + iS(x) = (1+i)/2 erf((1-i) sqrt(pi) x / 2). */
static double complex fresnel(double x)
{
    return (1 + I) / 2 * cerf((1 - I) * sqrt(M_PI) / 2 * x);
}

/* S: special functions of a real argument, passed by reference. */
double S10AAFT(double *x) { return sinh(*x); }
double S11ABFT(double *x) { return asinh(*x); }
double S13ADFT(double *x) { return gsl_sf_Si(*x); }
double S15ABFT(double *x) { return gsl_cdf_ugaussian_P(*x); }
double S15ACFT(double *x) { return gsl_cdf_ugaussian_Q(*x); }
double S15ADFT(double *x) { return erfc(*x); }
double S15AEFT(double *x) { return erf(*x); }
double S15AFFT(double *x) { return gsl_sf_dawson(*x); }
double S18CEFT(double *x) { return gsl_sf_bessel_I0_scaled(*x); }
double S18CFFT(double *x) { return gsl_sf_bessel_I1_scaled(*x); }
double S20ACFT(double *x) { return cimag(fresnel(*x)); }
double S20ADFT(double *x) { return creal(fresnel(*x)); }

/* F06: vector and matrix kernels. Matrices arrive column-major with their leading dimensions;
   each one-character flag arrives as a byte array followed by its length. */
static enum CBLAS_TRANSPOSE trans_of(const char *t) { return toupper(*t) == 'N' ? CblasNoTrans : CblasTrans; }
static enum CBLAS_UPLO uplo_of(const char *u) { return toupper(*u) == 'U' ? CblasUpper : CblasLower; }
static enum CBLAS_DIAG diag_of(const char *d) { return toupper(*d) == 'U' ? CblasUnit : CblasNonUnit; }

double F06EAFT(int *vendor, int *n, double *x, int *incx, double *y, int *incy)
{
    return cblas_ddot(*n, x, *incx, y, *incy);
}

double F06EJFT(int *vendor, int *n, double *x, int *incx)
{
    return cblas_dasum(*n, x, *incx);
}

double F06JJFT(int *vendor, int *n, double complex *x, int *incx)
{
    double sum = 0;
    for (int i = 0; i < *n; i++)
        sum += cabs(x[i * *incx]);
    return sum;
}

void F06EFFT(int *vendor, int *n, double *x, int *incx, double *y, int *incy)
{
    for (int i = 0; i < *n; i++)
        y[i * *incy] += fabs(x[i * *incx]);
}

void F06FDFT(int *n, double *alpha, double *x, int *incx, double *y, int *incy)
{
    for (int i = 0; i < *n; i++)
        y[i * *incy] = *alpha * x[i * *incx];
}

void F06DBFT(int *n, int *con, int *x, int *incx)
{
    for (int i = 0; i < *n; i++)
        x[i * *incx] = *con;
}

double F06BNFT(double *a, double *b) { return hypot(*a, *b); }

void F06PAFT(int *vendor, int *sorder, char *trans, P trans_len, int *m, int *n, double *alpha,
             double *a, int *lda, double *x, int *incx, double *beta, double *y, int *incy,
             P routine_name, P routine_name_len)
{
    cblas_dgemv(CblasColMajor, trans_of(trans), *m, *n, *alpha, a, *lda, x, *incx, *beta, y, *incy);
}

void F06PJFT(int *vendor, int *sorder, char *uplo, P uplo_len, char *trans, P trans_len,
             char *diag, P diag_len, int *n, double *a, int *lda, double *x, int *incx,
             P routine_name, P routine_name_len)
{
    cblas_dtrmv(CblasColMajor, uplo_of(uplo), trans_of(trans), diag_of(diag), *n, a, *lda, x, *incx);
}

/* Copies the upper ('U') or lower ('L') trapezoid of A, or all of it, into B. */
void F06QFFT(int *sorder, char *matrix, P matrix_len, int *m, int *n, double *a, int *lda,
             double *b, int *ldb)
{
    char part = toupper(*matrix);
    for (int j = 0; j < *n; j++)
        for (int i = 0; i < *m; i++)
            if ((part != 'U' || i <= j) && (part != 'L' || i >= j))
                b[i + j * *ldb] = a[i + j * *lda];
}

/* Sets the off-diagonal elements of the upper ('U') or lower ('L') part, or of all ('G'), to con
   and the diagonal to diag. */
void F06QHFT(int *sorder, char *matrix, P matrix_len, int *m, int *n, double *con, double *diag,
             double *a, int *lda)
{
    char part = toupper(*matrix);
    for (int j = 0; j < *n; j++)
        for (int i = 0; i < *m; i++)
            if (i == j)
                a[i + j * *lda] = *diag;
            else if ((part != 'U' || i < j) && (part != 'L' || i > j))
                a[i + j * *lda] = *con;
}

void F06YAFT(int *vendor, int *sorder, char *transa, P transa_len, char *transb, P transb_len,
             int *m, int *n, int *k, double *alpha, double *a, int *lda, double *b, int *ldb,
             double *beta, double *c, int *ldc, P routine_name, P routine_name_len)
{
    cblas_dgemm(CblasColMajor, trans_of(transa), trans_of(transb), *m, *n, *k, *alpha, a, *lda,
                b, *ldb, *beta, c, *ldc);
}

void F06YJFT(int *vendor, int *sorder, char *side, P side_len, char *uplo, P uplo_len,
             char *transa, P transa_len, char *diag, P diag_len, int *m, int *n, double *alpha,
             double *a, int *lda, double *b, int *ldb, P routine_name, P routine_name_len)
{
    cblas_dtrsm(CblasColMajor, toupper(*side) == 'L' ? CblasLeft : CblasRight, uplo_of(uplo),
                trans_of(transa), diag_of(diag), *m, *n, *alpha, a, *lda, b, *ldb);
}

/* D01BD: non-adaptive quadrature; f is evaluated through the wrapper's helper fh. */
typedef double (*d01bd_fh)(P f, double *x, P iuser, P ruser);
struct d01bd_call { d01bd_fh fh; P f, iuser, ruser; };

static double d01bd_integrand(double x, void *params)
{
    struct d01bd_call *call = params;
    return call->fh(call->f, &x, call->iuser, call->ruser);
}

void D01BDFT(P f, d01bd_fh fh, double *a, double *b, double *epsabs, double *epsrel,
             double *result, double *abserr, P iuser, P ruser)
{
    struct d01bd_call call = { fh, f, iuser, ruser };
    gsl_function F = { d01bd_integrand, &call };
    size_t neval;
    gsl_integration_qng(&F, *a, *b, *epsabs, *epsrel, result, abserr, &neval);
}

/* E05UCZ: npts quasi-random points in [bl, bu], one column of n values each. The sequence
   starts again when repeat is set and goes on from the last call otherwise. */
static gsl_qrng *e05ucz_sequence;

void E05UCZT(int *npts, double *quas, int *n, int *repeat, double *bl, double *bu, P iuser,
             P ruser, int *mode)
{
    if (e05ucz_sequence == NULL || e05ucz_sequence->dimension != (unsigned)*n) {
        gsl_qrng_free(e05ucz_sequence);
        e05ucz_sequence = gsl_qrng_alloc(*n <= 40 ? gsl_qrng_sobol : gsl_qrng_halton, *n);
    } else if (*repeat) {
        gsl_qrng_init(e05ucz_sequence);
    }
    double point[*n > 0 ? *n : 1];
    for (int j = 0; j < *npts; j++) {
        gsl_qrng_get(e05ucz_sequence, point);
        for (int i = 0; i < *n; i++)
            quas[i + j * *n] = bl[i] + (bu[i] - bl[i]) * point[i];
    }
}

/* E04NFU: hx := H x for jthcol = 0, else column jthcol (1-based) of H. H holds ldh rows; the
   rows past them are zero. */
void E04NFUT(int *n, int *jthcol, double *h, int *ldh, double *x, double *hx, P iuser,
             P ruser, P iwsav)
{
    for (int i = 0; i < *n; i++) {
        hx[i] = 0;
        if (i >= *ldh)
            continue;
        if (*jthcol != 0)
            hx[i] = h[i + (*jthcol - 1) * *ldh];
        else
            for (int j = 0; j < *n; j++)
                hx[i] += h[i + j * *ldh] * x[j];
    }
}

/* Option set-up before g02qg, whose main call refuses: nothing to do. */
void G02ZKBN(A13) { }

/* The debug print level. */
static int print_level;
void Y90GCFT(int *printlevel) { print_level = *printlevel; }
