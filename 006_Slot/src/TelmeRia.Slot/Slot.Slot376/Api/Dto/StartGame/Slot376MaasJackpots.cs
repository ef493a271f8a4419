/*
 * Wraps the start-game jackpot list, using Slot336's jackpot item type.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.StartGame
{
    public class Slot376MaasJackpots
    {
        public List<Slot336MaasJackpotItem> JackpotsInfo { get; set; }
    }
}
