/*
 * Protobuf message for one log entry: a text timestamp, unsigned pid, tid and priority, and tag
 * and message strings; fields it does not declare go to extension storage.
 */
using ProtoBuf;
using System.ComponentModel;

namespace ZALVETIA.Android.Common.Analytics.NativeCrashHandler
{
    [ProtoContract]
    public class LogMessage : IExtensible
    {
        [ProtoMember(1), DefaultValue("")]
        public string timestamp { get; set; } = "";
        [ProtoMember(2)]
        public uint pid { get; set; }
        [ProtoMember(3)]
        public uint tid { get; set; }
        [ProtoMember(4)]
        public uint priority { get; set; }
        [ProtoMember(5), DefaultValue("")]
        public string tag { get; set; } = "";
        [ProtoMember(6), DefaultValue("")]
        public string message { get; set; } = "";

        /// <summary>
        /// protobuf-net calls this to reach that storage; it allocates the backing field on first
        /// use when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        private IExtension __pbn__extensionData;
    }
}
