/*
 * Single-method contract: LogWidgets receives a string identifier, and implementations decide what
 * gets logged.
 */
namespace ZALVETIA.Android.Common.ANRs.Utils
{
    public interface ITouchDebuggerLogger
    {
        void LogWidgets(string identifier);
    }
}
