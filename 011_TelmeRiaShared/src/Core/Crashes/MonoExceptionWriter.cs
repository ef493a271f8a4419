using System;
using System.Text;

namespace Core.Crashes
{
    /// <summary>
    /// Writes a managed (Mono) exception as the runtime prints it: type, message and stack trace, then each inner
    /// exception the same way.
    /// </summary>
    public class MonoExceptionWriter : IExceptionWriter
    {
        public string Write(Exception exception)
        {
            var text = new StringBuilder();

            for (var e = exception; e != null; e = e.InnerException)
            {
                if (e != exception)
                    text.AppendLine("--- Inner exception ---");

                text.Append(e.GetType().FullName).Append(": ").AppendLine(e.Message);

                if (!string.IsNullOrEmpty(e.StackTrace))
                    text.AppendLine(e.StackTrace);
            }

            return text.ToString();
        }
    }
}
