/*
 * Stored frame values keyed by string, returned by start game and copied into FramesRecovery.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot369.Api.Dto.StartGame
{
    public class Slot369FramesRecoveryDto
    {
#nullable disable
        public Dictionary<string, int> frames { get; set; }
#nullable restore
    }
}
