/*
 * Minigame start data: the wheel items to present.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame
{
    public class Slot370MiniGame
    {
        public List<Slot370WheelItem> Items { get; set; }
    }
}
