// Stand-in for the host application's usage metrics: writes each item to Trace and sends nothing.
using System.Diagnostics;

namespace PELVOVANCareToolkit.Metrics
{
    public static class MetricsController
    {
        public static void LogItem(string feature, string action, string value)
        {
            Trace.WriteLine(feature + "/" + action + "/" + value, "Metrics");
        }
    }
}
