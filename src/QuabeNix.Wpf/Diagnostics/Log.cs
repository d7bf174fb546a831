using System;
using System.IO;

namespace QuabeNix.Diagnostics
{
    public class Log
    {
        /// <summary>
        /// The single log file is in the user's temp folder and is shared by every caller.
        /// </summary>
        public static Log Current { get; } = new Log(Path.Combine(Path.GetTempPath(), "QuabeNix.log"));

        readonly string path;

        Log(string path)
        {
            this.path = path;
        }

        /// <summary>
        ///   Appends the time and the exception to the log file.
        /// </summary>
        public void Error(Exception exception)
        {
            // The "o" format sorts as text. Failures to write are not caught and reach the caller.
            File.AppendAllText(this.path, DateTime.Now.ToString("o") + " " + exception + Environment.NewLine);
        }
    }
}
