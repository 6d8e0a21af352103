using System;
using System.Diagnostics;

namespace Common
{
    /// <summary>
    /// The product's log: each entry goes out as one timestamped line through Trace, so any
    /// listener the program registers receives it.
    /// </summary>
    public static class Log
    {
        public enum Type
        {
            INFO,
            WARNING,
            ERROR
        }

        public static void Write(string message) => Write(Type.INFO, message);

        public static void Write(string format, params object[] args) => Write(Type.INFO, string.Format(format, args));

        public static void Write(Exception exception) => Write(Type.ERROR, exception.ToString());

        public static void Write(Type type, string message)
        {
            Trace.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {type}: {message}");
        }
    }
}
