using System;
using System.Text;
namespace TalteRia
{

    /// <summary>
    /// Conversions between the managed types and the fixed-width characters and integer flags
    /// that the native engine takes.
    /// </summary>
    public static class ZentaraUtils
    {

        /// <summary>
        /// Writes s, cut or blank-padded to len bytes, into buf and returns buf.
        /// </summary>
        public static byte[] GetByteArrayFromString(string s, int len, byte[] buf)
        {
            CopyPadded(s, buf, 0, len);
            return buf;
        }

        /// <summary>
        /// Writes the first n strings of a into buf as records of width bytes, each cut or
        /// blank-padded, and returns buf.
        /// </summary>
        public static byte[] GetByteArrayFromStringArray(string[] a, int n, int width, byte[] buf)
        {
            for (int i = 0; i < n; i++)
            {
                CopyPadded(a[i], buf, i * width, width);
            }
            return buf;
        }

        static void CopyPadded(string s, byte[] buf, int offset, int len)
        {
            for (int i = 0; i < len; i++)
            {
                buf[offset + i] = (byte)(s != null && i < s.Length ? s[i] : ' ');
            }
        }

        /// <summary>
        /// Returns the length of the longest string in a.
        /// </summary>
        public static int GetLengthOfBiggestElementOfStringArray(string[] a)
        {
            int max = 0;
            foreach (string s in a)
            {
                if (s != null && s.Length > max)
                {
                    max = s.Length;
                }
            }
            return max;
        }

        /// <summary>
        /// Decodes the ASCII bytes in b.
        /// </summary>
        public static string getStringFromByteArray(byte[] b)
        {
            return Encoding.ASCII.GetString(b);
        }

        /// <summary>
        /// Returns 1 for true and 0 for false.
        /// </summary>
        public static int getIntValFromBool(bool b)
        {
            return b ? 1 : 0;
        }

        /// <summary>
        /// Returns the 1/0 flags for the elements of a.
        /// </summary>
        public static int[] getIntArrayFromBoolArray(bool[] a)
        {
            int[] result = new int[a.Length];
            for (int i = 0; i < a.Length; i++)
            {
                result[i] = getIntValFromBool(a[i]);
            }
            return result;
        }

        /// <summary>
        /// Sets each element of dest to whether the matching flag in src is non-zero, and
        /// returns dest.
        /// </summary>
        public static bool[] getBoolArrayFromIntArray(int[] src, bool[] dest)
        {
            for (int i = 0; i < dest.Length; i++)
            {
                dest[i] = src[i] != 0;
            }
            return dest;
        }
    }
}
