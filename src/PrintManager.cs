/*
 * Routes library text output to replaceable logging delegates. Message and Warning each hold a
 * MessageLogger that by default writes the text as one console line through WriteLine. Assigning
 * either property redirects all later output, such as the failure reports the C06 wrappers send
 * through Warning. debug passes a print level to the unmanaged library, and the helper turns a raw
 * unmanaged byte buffer into trimmed text for a given logger.
 */
using System;
using System.Runtime.InteropServices;
namespace TalteRia
{

    public static class PrintManager
    {

        /// <summary>
        /// Both default loggers behave alike, but each is a separate field, so replacing one
        /// through its property leaves the other unchanged.
        /// </summary>
        static PrintManager.MessageLogger mlogger = delegate(String message)
        {
            PrintManager.WriteLine(message);
        };

        static PrintManager.MessageLogger warning = delegate(String message)
        {
            PrintManager.WriteLine(message);
        };

        /// <summary>
        /// Gets or sets the message logging method.
        /// </summary>
        public static PrintManager.MessageLogger Message
        {
            get
            {
                return mlogger;
            }
            set
            {
                mlogger = value;
            }
        }

        /// <summary>
        /// Gets or sets the warning logging method.
        /// </summary>
        public static PrintManager.MessageLogger Warning
        {
            get
            {
                return warning;
            }
            set
            {
                warning = value;
            }
        }

        [DllImport("DTW3A02DA.dll")]
        static extern private void Y90GCFT(ref int printlevel);

        /// <summary>
        ///  Method to control the level of debug print.
        /// </summary>
        public static void debug(int printlevel)
        {
            Y90GCFT(ref printlevel);
        }

        // define delegate 
        public delegate void MessageLogger(string message);

        /// <summary>
        ///  Helper function to convert the mark16 print routine 1
        /// </summary>
        internal delegate void PRINT_RECH(PrintManager.MessageLogger print_rec, ref int outstream, IntPtr str_bytearray, int length);

        /// <summary>
        ///  Helper routine to convert the mark16 print routine 2
        /// </summary>
        static internal void print_rech_helper_delegate_method(PrintManager.MessageLogger message, ref int outstream, IntPtr str_bytearray, int len)
        {
            // Covers characters 0 through 32, so TrimEnd strips trailing nulls, control characters
            // and spaces, such as padding after a fixed-length record, while inner spaces stay.
            char[] charseperator = new char[] { '\0', '\x0001', '\x0002', '\x0003', '\x0004', '\x0005', '\x0006', '\x0007', '\x0008', '\x0009', '\x000A', '\x000B', '\x000C', '\x000D', '\x000E', '\x000F', '\x0010', '\x0011', '\x0012', '\x0013', '\x0014', '\x0015', '\x0016', '\x0017', '\x0018', '\x0019', '\x001A', '\x001B', '\x001C', '\x001D', '\x001E', '\x001F', '\x0020' };
            byte[] buffer = new byte[len];
            // Copies len bytes out of unmanaged memory before decoding, so the pointer is not read
            // again after this point.
            Marshal.Copy(str_bytearray, buffer, 0, len);
            string str = ZentaraUtils.getStringFromByteArray(buffer);
            message(str.TrimEnd(charseperator));
        }

        /// <summary>
        /// A static field keeps this one delegate instance reachable for as long as the type is
        /// loaded, instead of creating a new one at each use.
        /// </summary>
        static internal PrintManager.PRINT_RECH PRINT_RECH_DELEGATE_OBJECT = PrintManager.print_rech_helper_delegate_method;
        
        static internal void WriteLine(string str)
        {
            Console.WriteLine("{0}", str);
        }
    }
}
