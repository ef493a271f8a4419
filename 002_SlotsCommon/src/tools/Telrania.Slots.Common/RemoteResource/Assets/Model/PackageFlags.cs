/*
 * Bit flags for packages: None is 0 and Binary is bit 0.
 */
using System;

namespace Slots.Common.RemoteResource.Assets.Model
{
    [Flags]
    public enum PackageFlags
    {
        None   = 0,
        Binary = 1 << 0
    }
}
