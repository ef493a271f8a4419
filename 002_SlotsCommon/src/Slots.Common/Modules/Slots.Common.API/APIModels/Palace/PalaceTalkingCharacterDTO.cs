/*
 * Chat triggers for a room, each with a type, a group id and the texts it can show.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Palace
{
    public class PalaceRoomChatConfigurationDTO
    {
        public IList<PalaceRoomChatTriggerDTO> Triggers { get; set; }
    }

    /// <summary>
    /// Texts are grouped under their trigger, and GroupId is carried next to Type.
    /// </summary>
    public class PalaceRoomChatTriggerDTO
    {
        public PalaceRoomChatTriggerType Type { get; set; }
        public int GroupId { get; set; }
        public IList<PalaceRoomChatTextDTO> Texts { get; set; }
    }

    /// <summary>
    /// Each text carries its own id alongside its string.
    /// </summary>
    public class PalaceRoomChatTextDTO
    {
        public int Id { get; set; }
        public string Text { get; set; }
    }
}
