/*
 * Package importance levels; External is 3, the same as BeforeLogin and BeforeArena combined, and
 * OnDemand is 4.
 */
using System;

namespace Slots.Common.RemoteResource.Assets.Model
{
    [Flags]
    public enum PackageImportance
    {
        Embedded = 0,
        BeforeLogin = 1 << 0,
        BeforeArena = 1 << 1,
        External = 3,
        OnDemand = 4
    }
}
