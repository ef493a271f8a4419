/*
 * Keeps ANR reports as JSON files in an AnrReports folder under the application folder, one file
 * per report, named by the report id plus .anr. Write creates the folder on demand and logs,
 * rather than throws, on file errors. ReadAll yields each file that deserializes and skips the
 * rest, and Delete removes the file for a report's id. Reading and writing share one serializer
 * setup that omits null properties and writes compact JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Core.Storage;
using Newtonsoft.Json;
using Slots.Common;
using XLog;
using XFileStorage = Core.Storage.XFileStorage;

namespace ZALVETIA.Android.Common.ANRs
{
    internal class AndroidAnrStorage
    {
        #region Private constants
        
        private const string AnrFileExtension = ".anr";
        private const string AnrReportsFolderName = "AnrReports";
        
        private static readonly Logger Log = LogManager.Default.GetLogger("AndroidAnrStorage");
        #endregion

        #region Private fields
        
        private readonly IDirectory _directory;
        
        #endregion

        public AndroidAnrStorage()
        {
            _directory = XFileStorage.Provider.OpenDirectory(Path.Combine(FileUtils.GetFolderPath(FolderType.Application), AnrReportsFolderName));
        }

        #region Public protocol
        
        public void Write(AndroidAnrModel anr)
        {
            // Folder creation sits outside the try, so a failure there reaches the caller, where
            // OnAppNotResponding in the handler catches it.
            if (!_directory.Exists)
            {
                _directory.Create();
            }
            
            try
            {
                // Both Write and Delete build the name from GetId, so a report read back can be
                // deleted by its own id.
                WriteAnrFile(_directory.File(anr.GetId() + AnrFileExtension), anr);
            }
            catch (Exception e)
            {
                Log.Error("Error writing anr file", e);
            }
        }

        /// <summary>
        /// Iterator method: nothing is read until enumeration, and a missing folder yields an empty
        /// sequence.
        /// </summary>
        public IEnumerable<AndroidAnrModel> ReadAll()
        {
            var directory = _directory;
            if (!directory.Exists)
                yield break;
            
            var files = directory.GetFiles("*"+AnrFileExtension);
            foreach (var file in files)
            {
                AndroidAnrModel anrModel = null;
                // A file that fails to parse, or parses to null, is logged or skipped but stays on
                // disk, because the caller deletes only reports that are yielded.
                try
                {
                    anrModel = ReadAnrFile(file);
                }
                catch (Exception e)
                {
                    Log.Error("Error reading anr file", e);
                }

                if (anrModel != null)
                    yield return anrModel;
            }
        }

        public void Delete(AndroidAnrModel anr)
        {
            var file = _directory.File(anr.GetId() + AnrFileExtension);
            if (!file.Exists)
                return;
            
            file.Delete();
        }
        
        #endregion

        #region Private methods

        private static AndroidAnrModel ReadAnrFile(IFile file)
        {
            using (var stream = file.Open(XFileMode.Read))
            using (var reader = new StreamReader(stream))
            using (var jsonReader = new JsonTextReader(reader))
            {
                var serializer = CreateSerializer();
                var anrModel = serializer.Deserialize<AndroidAnrModel>(jsonReader);
                return anrModel;
            }
        }

        private static void WriteAnrFile(IFile file, AndroidAnrModel anr)
        {
            using var stream = file.Open(XFileMode.Write);
            using (var writer = new StreamWriter(stream))
            using (var jsonWriter = new JsonTextWriter(writer))
            {
                var serializer = CreateSerializer();
                serializer.Serialize(jsonWriter, anr);
            }
        }
        
        /// <summary>
        /// Null properties are omitted on write and left at their defaults on read.
        /// </summary>
        private static JsonSerializer CreateSerializer()
        {
            var serializerSettings = new JsonSerializerSettings()
            { 
                NullValueHandling = NullValueHandling.Ignore,
                Formatting = Formatting.None,
            };

            return JsonSerializer.Create(serializerSettings);
        }
        
        #endregion
    }
}
