/*
 * Persists crash reports as one JSON file per report, named by report id with the .crash
 * extension, in a directory given from outside. CrashCollector saves each report as soon as it is
 * collected, reads them all back to send, and deletes each one once it is sent.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Core.Storage;

using Newtonsoft.Json;

namespace Core.Crashes
{
    /// <summary>
    /// Keeps the collected crashes as files of the crash reports folder (one JSON file each) until they are sent.
    /// </summary>
    public class PlatformStorage
    {
        private const string Extension = ".crash";

        private readonly IDirectory _directory;

        public PlatformStorage(IDirectory directory)
        {
            _directory = directory;
        }

        public void Save(CrashReport report)
        {
            if (!_directory.Exists)
                _directory.Create();

            using (var stream = _directory.File(report.Id + Extension).Open(XFileMode.Create))
            using (var writer = new StreamWriter(stream))
            {
                writer.Write(JsonConvert.SerializeObject(report));
            }
        }

        public IReadOnlyList<CrashReport> ReadAll()
        {
            // A missing folder means nothing was saved yet, so the result is empty rather than an
            // error.
            if (!_directory.Exists)
                return new CrashReport[0];

            // Read deletes unparsable files and returns null for them, and they are dropped here;
            // the rest come back oldest first.
            return _directory.GetFiles("*" + Extension)
                .Select(Read)
                .Where(report => report != null)
                .OrderBy(report => report.OccuredDate)
                .ToList();
        }

        public void Delete(CrashReport report)
        {
            var file = _directory.File(report.Id + Extension);
            if (file.Exists)
                file.Delete();
        }

        public void DeleteAll()
        {
            if (!_directory.Exists)
                return;

            foreach (var file in _directory.GetFiles("*" + Extension).ToList())
                file.Delete();
        }

        private static CrashReport Read(IFile file)
        {
            try
            {
                using (var stream = file.Open(XFileMode.Read))
                using (var reader = new StreamReader(stream))
                {
                    return JsonConvert.DeserializeObject<CrashReport>(reader.ReadToEnd());
                }
            }
            catch (JsonException)
            {
                // A file that is not valid JSON is deleted so it is not read again each time;
                // other I/O errors still propagate.
                file.Delete();
                return null;
            }
        }
    }
}
