/*
 * Protobuf message holding an integer fd, path and owner strings and a ulong tag; its extension
 * storage keeps fields this contract does not declare through a read-write round trip.
 */
using ProtoBuf;
using System.ComponentModel;

namespace ZALVETIA.Android.Common.Analytics.NativeCrashHandler
{
    [ProtoContract]
    public class FD : IExtensible
    {
        [ProtoMember(1)]
        public int fd { get; set; }
        /// <summary>
        /// The DefaultValue matches the empty initializer, so protobuf-net skips writing empty
        /// strings while the property still stays non-null.
        /// </summary>
        [ProtoMember(2), DefaultValue("")]
        public string path { get; set; } = "";
        [ProtoMember(3), DefaultValue("")]
        public string owner { get; set; } = "";
        [ProtoMember(4)]
        public ulong tag { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        private IExtension __pbn__extensionData;
    }
}
