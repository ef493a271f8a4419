/*
 * Logging domains as bit flags backed by a long, so one value can name several domains. For
 * example, Network | Api = 2 | 16384 = 16386.
 */
namespace Slots.Common.Utils
{
    using System;

    /// <summary>
    /// It is used for to define logging domain.
    /// </summary>
    [Flags]
    public enum LogCategory : long
    {
        /// <summary>
        /// None is 1, not 0, so it occupies bit 0 like any other domain, and a value of 0 matches
        /// no member.
        /// </summary>
        None = 1,

        Network = 1 << 1,

        Feature = 1 << 2,

        UiEngine = 1 << 3,

        Application = 1 << 4,

        Core = 1 << 5,

        ThirdParty = 1 << 6,

        Machine = 1 << 7,

        Payments = 1 << 8,

        Performance = 1 << 9,

        Resources = 1 << 10,

        Dispose = 1 << 11,

        Social = 1 << 12,

        Event = 1 << 13,

        Api = 1 << 14,

        Create = 1 << 15,

        Read = 1 << 16,

        Update = 1 << 17,

        Delete = 1 << 18,

        Add = 1 << 19,

        Init = 1 << 20,

        EventStreaming = 1 << 21,

        Video = 1 << 22,

        MessagingRest = 1 << 23
    }
}
