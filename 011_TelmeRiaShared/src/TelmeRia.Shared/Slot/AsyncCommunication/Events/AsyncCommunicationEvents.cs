using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Api.Model;

namespace TelmeRia.Shared.Slot.AsyncCommunication.Events
{
    // Results that reach the slot by messaging rather than in the spin response.
    public class ExtraWinMessagingEvent
    {
        public ExtraWinType WinType { get; }
        public ExtraWinMessagingEvent(ExtraWinType winType) { WinType = winType; }
    }

    public class ExtraWinMessagingWithIdEvent
    {
        public ExtraWinType WinType { get; }
        public string RequestGuid { get; }

        public ExtraWinMessagingWithIdEvent(ExtraWinType winType, string requestGuid)
        {
            WinType = winType;
            RequestGuid = requestGuid;
        }
    }

    // An extra win of a spin whose result came asynchronously (by messaging or by its fallback).
    public class ExtraWinEvent
    {
        public ExtraWinType WinType { get; set; }
        public string RequestGUID { get; set; }
    }

    public class UserLevelMessagingUpdateEvent
    {
        public LevelUpdateModel LevelUpdate { get; }
        public UserLevelMessagingUpdateEvent(LevelUpdateModel levelUpdate) { LevelUpdate = levelUpdate; }
    }

    public class UserLevelUpdateEvent
    {
        public LevelUpdateModel LevelUpdate { get; }
        public UserLevelUpdateEvent(LevelUpdateModel levelUpdate) { LevelUpdate = levelUpdate; }
    }
}
