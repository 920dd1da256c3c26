// Stand-in for the SimpleLog logging class, which no package registry serves. It holds only the
// two forms the program calls and appends each exception to error.log in the working directory.
using System;
using System.IO;

namespace SimpleLogger
{
    public static class SimpleLog
    {
        public static readonly string LogFile = "error.log";

        public static void Log(Exception ex)
        {
            Log(ex, true, 0);
        }

        /// <summary>
        /// The flag and the frame count are kept for the callers' sake; the whole exception, with
        /// its stack trace, is always written.
        /// </summary>
        public static void Log(Exception ex, bool bWithStackTrace, int iFramesToSkip)
        {
            File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + ex.ToString() + Environment.NewLine);
        }
    }
}
