/*
 * Exception helpers: one awaits a task and turns a chosen exception type into null, the others
 * strip async machinery frames and rethrow markers from exception text.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Slots.Common.Helpers
{
    public static class ExceptionHelper
    {
        public static async Task<T> ReturnNullOnException<T, TException>(Task<T> task)
            where T : class
        {
            try
            {
                return await task;
            }
            catch (Exception e)
            {
                // An exception that is a TException or derives from it yields null; all others are
                // rethrown with their original stack.
                if (e is TException)
                {
                    return null;
                }

                throw;
            }
        }

        public static string GetExceptionDescription(this Exception exception)
        {
            return CutStackTrace(exception.ToString());
        }

        public static string GetCleanStackTrace(this Exception exception)
        {
            return CutStackTrace(exception.StackTrace);
        }

        /// <summary>
        /// Removes each line starting with the System.Runtime.CompilerServices frame prefix
        /// together with the whitespace after it, then each end-of-stack-trace marker and its line
        /// breaks.
        /// </summary>
        public static string CutStackTrace(string textWithStackTrace)
        {
            return Regex.Replace(
                Regex.Replace(textWithStackTrace, @"at System\.Runtime\.CompilerServices\.[^\n\r]+[\n\r\s]*",
                    string.Empty), "--- End of stack trace from previous location where exception was thrown ---[\\n\\r]*",
                string.Empty);
        }
    }
}
