/*
 * Appends timestamped lines to a text file.
 */
using System;
using System.IO;

namespace ZallaLor.Common.Logger;

public class Logger
{
    /// <summary>
    /// Relative path, so it resolves against the current working directory.
    /// </summary>
    private const string LogFile = "log.txt";
  
     public void Log(string text)
    {
        using (var streamWriter = File.AppendText(LogFile))
        {
            // Each call opens and closes the file. The timestamp uses current-culture formatting.
            streamWriter.WriteLine(DateTime.Now.ToString() + " " + text);
        }
    }
}
