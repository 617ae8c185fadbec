/*
 * Turns each logging call into one text line and writes it at once to standard error. Every public
 * method passes through Write with a fixed level of INFO, WARN or ERROR. LogInfo and LogWarn build
 * their message with string.Format, so their format and args follow its rules.
 */
using System;

namespace Ixdavan.Infra.Log
{
    /// <summary>
    /// Writes one line per message, with the time, the level and the class name, to standard
    /// error.
    /// </summary>
    public class Logger
    {
        private readonly string m_name;

        public Logger(string name)
        {
            m_name = name;
        }

        public void Info(string message)
        {
            Write("INFO", message, null);
        }

        public void Info(Exception exception, string message)
        {
            Write("INFO", message, exception);
        }

        public void LogInfo(string format, params object[] args)
        {
            Write("INFO", string.Format(format, args), null);
        }

        public void LogWarn(string format, params object[] args)
        {
            Write("WARN", string.Format(format, args), null);
        }

        public void LogError(Exception exception, string message)
        {
            Write("ERROR", message, exception);
        }

        private void Write(string level, string message, Exception exception)
        {
            // The time is local and carries milliseconds; a WARN from logger A.B with message m
            // reads as the time, then "WARN A.B: m".
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}: {3}", DateTime.Now, level, m_name, message);
            if (exception != null)
            {
                // Adds only the exception's type name and message, not its stack trace or inner
                // exceptions.
                line += string.Format(" ({0}: {1})", exception.GetType().Name, exception.Message);
            }
            Console.Error.WriteLine(line);
        }
    }
}
