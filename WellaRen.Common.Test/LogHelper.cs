using System;
using System.Diagnostics;

namespace WellaRen.Common.Test
{
    /// <summary>
    /// Writes the application's log lines to the trace listeners of the running program.
    /// </summary>
    public static class LogHelper
    {
        public static void Error(string message, Exception ex)
        {
            Trace.TraceError("{0} {1}", message, ex);
        }

        public static void Info(string message)
        {
            Trace.TraceInformation(message);
        }
    }
}
