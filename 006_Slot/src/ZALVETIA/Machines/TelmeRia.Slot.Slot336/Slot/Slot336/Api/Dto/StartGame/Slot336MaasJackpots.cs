/*
 * Wraps the list of jackpot definitions sent in the start-game reply.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame
{
    [UsedImplicitly]
    public class Slot336MaasJackpots
    {
        public List<Slot336MaasJackpotItem> JackpotsInfo { get; set; }
    }
}
