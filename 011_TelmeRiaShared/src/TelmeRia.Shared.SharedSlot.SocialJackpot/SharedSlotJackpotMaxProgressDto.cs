/*
 * Immutable carrier for one jackpot event, holding its timestamp, its id and a read-only map from
 * machine key to that machine's maximum progress, with both stored as strings.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.SharedSlot.SocialJackpot
{
    public class SharedSlotJackpotMaxProgressDto
    {
        public readonly long EventTs;
        public readonly string EventId;
        public readonly IReadOnlyDictionary<string, string> MaxProgressPerMachine;

        public SharedSlotJackpotMaxProgressDto(long eventTs, string eventId, IReadOnlyDictionary<string, string> maxProgressPerMachine)
        {
            EventTs = eventTs;
            EventId = eventId;
            MaxProgressPerMachine = maxProgressPerMachine;
        }
    }
}
