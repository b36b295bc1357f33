/*
 * Lets code record a formatted message under a severity; the levels run from Verbose up to Error.
 */
namespace Gibbed.DwarfFortress.Utilities
{
    public enum LogLevel
    {
        Verbose,
        Minor,
        Info,
        Essential,
        Warning,
        Error,
    }

    public interface ILogger
    {
        void Add(LogLevel level, string format, params object[] args);
    }
}
