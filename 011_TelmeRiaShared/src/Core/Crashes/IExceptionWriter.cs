using System;

namespace Core.Crashes
{
    /// <summary>Writes an exception (with its inner exceptions and stack traces) into a crash report.</summary>
    public interface IExceptionWriter
    {
        string Write(Exception exception);
    }
}
