/*
 * Adjust log levels numbered from one, so Assert equals six.
 */
namespace com.adjust.sdk
{
    public enum AdjustLogLevel
    {
        Verbose = 1,
        Debug,
        Info,
        Warn,
        Error,
        Assert
    }
}
