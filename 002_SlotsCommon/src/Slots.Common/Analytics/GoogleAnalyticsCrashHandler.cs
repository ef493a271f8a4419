/*
 * Saves unhandled exception traces as individual files in a folder under the personal data
 * directory and hands them back later. WriteTrace formats an exception and its inner exceptions
 * into text and stores it under a fresh GUID name with the .gac extension. GetTraces reads every
 * .gac file, deletes each one it has read and returns their texts. The two methods share only the
 * folder path and the extension, so both must keep the same pattern.
 */
using System;
using System.Collections.Generic;
using System.Text;

using XLog;
using Core.Storage;

namespace Slots.Common.Analytics
{
    /// <summary>
    /// Saves unhandled exception traces to files so they can be read back and reported on the next launch.
    /// </summary>
    public class GoogleAnalyticsCrashHandler
    {
        /// <summary>
        /// Computed once, when the type is first used; the folder itself is created on demand by
        /// EnsureRootPathExists.
        /// </summary>
        private static readonly string RootPath = System.IO.Path.Combine(FileUtils.GetFolderPath(FolderType.Personal), "GACrashes");
        private static readonly Logger Log = LogManager.Default.GetLogger(typeof(GoogleAnalyticsCrashHandler).Name);

        private static void EnsureRootPathExists()
        {
            XFileStorage.Provider.CreateDirectory(RootPath);
        }

        public static void WriteTrace(object exception)
        {
            // Directory creation sits outside the try block, so a failure here reaches the caller
            // instead of being logged.
            EnsureRootPathExists();

            // A new GUID for each trace keeps two crashes from overwriting each other's file.
            string filename = Guid.NewGuid().ToString();
            string path = System.IO.Path.Combine(RootPath, filename + ".gac");

            Log.Debug($"Writing unhandled exception to: {path}");

            try
            {
                using (var fl = XFileStorage.Provider.OpenFile(path).Open(XFileMode.Create))
                {
                    using (var writer = new System.IO.StreamWriter(fl))
                    {
                        try
                        {
                            // Objects that are not an Exception are written as their ToString text
                            // via WriteLine.
                            var exc = exception as Exception;
                            if (exc != null) writer.Write(StackTraceToString(exc));
                            else writer.WriteLine(exception);                        
                        }
                        catch (Exception saveException)
                        {
                            // If formatting fails partway, the note is appended to the same file,
                            // so the partial trace is kept.
                            writer.WriteLine();
                            writer.WriteLine("Exception writing exception: {0}", saveException);
                        }
                        finally
                        {
                            writer.Flush();
                        }                    
                    }
                }
            }
            catch (Exception e)
            {
                Log.Debug("Error saving exception stacktrace! {0}", e);
            }
        }

        public static IEnumerable<string> GetTraces()
        {
            List<string> oldExceptions = new List<string>();
            try
            {
                EnsureRootPathExists();
                foreach(var crash in XFileStorage.Provider.OpenDirectory(RootPath).GetFiles("*.gac"))
                {
                    try
                    {
                        using (var fl = crash.Open(XFileMode.ReadOnly))
                        {
                            using (var reader = new System.IO.StreamReader(fl))
                            {
                                var trace = reader.ReadToEnd();
                                oldExceptions.Add(trace);
                            }
                        }
                        // A file is deleted only after its text has been read and added. If
                        // opening or reading throws, the file stays and is tried again on a later
                        // call. If deleting throws, the same trace is returned again next time.
                        crash.Delete();
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }

            // Never null; the list is empty when there are no traces or the folder cannot be read.
            return oldExceptions;
        }

        private static string StackTraceToString(Exception e)
        {
            var exceptionText = new StringBuilder();
            exceptionText.Append(e.GetType());
            exceptionText.Append(": ");
            exceptionText.Append(string.IsNullOrEmpty(e.Message) ? "No reason" : e.Message);
            exceptionText.AppendLine();

            // Removes the placeholder suffix carried by frames that have no file information, and
            // writes a fixed line when the stack trace is empty.
            exceptionText.Append(string.IsNullOrEmpty(e.StackTrace) ? "  at unknown location" : e.StackTrace.Replace(" [0x00000] in <filename unknown>:0", string.Empty));

            int depth = 0;
            var innerException = e.InnerException;
            // Follows at most five inner exceptions and stops at the first one whose stack trace
            // is empty, even if deeper ones have traces. For example, an exception with seven
            // nested inners, all with traces, yields its own section plus five inner sections.
            while (innerException != null && !string.IsNullOrEmpty(innerException.StackTrace) && depth < 5)
            {
                exceptionText.AppendLine();
                exceptionText.AppendFormat("--- Inner Exception - {0}: {1} ---", innerException.GetType(),
                    string.IsNullOrEmpty(innerException.Message) ? "No reason" : innerException.Message);
                exceptionText.AppendLine();
                exceptionText.Append(innerException.StackTrace.Replace(" [0x00000] in <filename unknown>:0", string.Empty));

                innerException = innerException.InnerException;
                depth++;
            }

            return exceptionText.ToString().Trim();
        }
    }
}
