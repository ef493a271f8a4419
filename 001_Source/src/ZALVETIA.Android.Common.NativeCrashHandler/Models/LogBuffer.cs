/*
 * Protobuf message that names one log buffer and holds its LogMessage entries, with extension
 * storage for fields it does not declare.
 */
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace ZALVETIA.Android.Common.Analytics.NativeCrashHandler
{
    [ProtoContract]
    public class LogBuffer : IExtensible
    {
        [ProtoMember(1), DefaultValue("")]
        public string name { get; set; } = "";
        /// <summary>
        /// The list is get-only and created up front, so deserialization appends entries into it
        /// and it is never null.
        /// </summary>
        [ProtoMember(2)]
        public List<LogMessage> logs { get; } = new List<LogMessage>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        private IExtension __pbn__extensionData;
    }
}
