using System;
using System.Diagnostics;

namespace ralmeVio.DataCore
{
    /// <summary>
    /// Logs exceptions that the controls catch and go on from.
    /// </summary>
    public static class ObjectDumper
    {
        public static void Error(Exception ex)
        {
            Trace.TraceError(ex.ToString());
        }
    }
}
