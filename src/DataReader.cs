using System;
using System.IO;
namespace TalteRia
{

    /// <summary>
    /// Reads an options file line by line for the option classes' Set(DataReader) methods.
    /// ReadLine gives null at the end of the file.
    /// </summary>
    public class DataReader : StreamReader
    {

        /// <summary>
        /// Opens the options file at path.
        /// </summary>
        public DataReader(string path) : base(path)
        {
        }
    }
}
