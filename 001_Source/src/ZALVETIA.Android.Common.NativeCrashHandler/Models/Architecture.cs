/*
 * Protobuf enum of CPU architectures; the implicit values run from 0 (ARM32) to 4 (RISCV64), so
 * reordering the members changes the serialized value.
 */
using ProtoBuf;

namespace ZALVETIA.Android.Common.Analytics.NativeCrashHandler
{
    [ProtoContract]
    public enum Architecture
    {
        ARM32,
        ARM64,
        X86,
        X86_64,
        RISCV64,
    }
}
