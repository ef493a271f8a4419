/*
 * Wheel item identified by a game id, holding its wedges.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame
{
    public class Slot370WheelItem
    {
        public string GameId { get; set; }
        public List<Slot370WedgeInfo> Wedges { get; set; }
    }
}
