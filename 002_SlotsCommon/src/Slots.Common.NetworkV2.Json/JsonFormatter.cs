/*
 * Converts DTOs to and from JSON with Newtonsoft.Json, logging deserialization failures before
 * rethrowing them and returning serialized text as UTF-8 bytes.
 */
using System;
using System.Text;
using ApiCommunication.Network;
using Newtonsoft.Json;
using XLog;

namespace Slots.Common.NetworkV2.Json
{
    public class JsonFormatter : IDtoFormatter
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("JsonFormatter");
        /// <summary>
        /// Ignoring null values means nulls in incoming JSON leave the target's members at their
        /// initial values.
        /// </summary>
        private readonly JsonSerializerSettings _settings = new JsonSerializerSettings
            {NullValueHandling = NullValueHandling.Ignore};

        public object Deserialize(Type type, string strData)
        {
            try
            {
                return JsonConvert.DeserializeObject(strData, type, _settings);
            }
            catch (Exception e)
            {
                Log.Error("Failed to deserialize object => ", e);
                // A bare throw keeps the original stack trace, so callers see the Newtonsoft
                // exception after it is logged.
                throw;
            }
        }

        public T Deserialize<T>(string strData)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(strData, _settings);
            }
            catch (Exception e)
            {
                Log.Error("Failed to deserialize object => ", e);
                throw;
            }
        }

        public byte[] Serialize(Object dto)
        {
            // _settings is not passed here, so null members are written out as JSON null.
            string str = JsonConvert.SerializeObject(dto);
            return Encoding.UTF8.GetBytes(str);
        }
    }
}
