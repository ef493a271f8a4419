/*
 * Wild positions as strings, carried by the minigame response.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame
{
    public class Slot370WildsReplacement
    {
        public List<string> WildsPosition { get; set; }
    }
}
