// Stand-in for Microsoft.AppCenter's core class (Microsoft.AppCenter.AppCenter, LogLevel): the SDK's
// log level, which decides what the SDK itself writes to the log.
namespace Microsoft.AppCenter
{
    public enum LogLevel { Verbose = 2, Debug = 3, Info = 4, Warn = 5, Error = 6, Assert = 7, None = 99 }

    public static class AppCenter
    {
        public static LogLevel LogLevel { get; set; } = LogLevel.Assert;
    }
}
