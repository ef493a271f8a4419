/*
 * Reads and writes values as JSON on a stream, using Newtonsoft.Json's default serializer
 * settings.
 */
using System.IO;
using Core.Settings;
using Newtonsoft.Json;

namespace Slots.Common.PaymentsV2.NPS
{
    public class JsonObjectSerializer : IObjectSerializer
    {
        public T Read<T>(Stream stream)
        {
            // Disposing the reader also closes the caller's stream, so the stream cannot be read
            // again after Read.
            using (var sr = new StreamReader(stream))
            {
                using (var reader = new JsonTextReader(sr))
                {
                    return JsonSerializer.CreateDefault().Deserialize<T>(reader);
                }
            }
        }

        public void Write<T>(Stream stream, T value)
        {
            // Disposing the writer flushes the JSON and also closes the caller's stream.
            using (var sw = new StreamWriter(stream))
            {
                JsonSerializer.CreateDefault().Serialize(sw, value);
            }
        }
    }
}
