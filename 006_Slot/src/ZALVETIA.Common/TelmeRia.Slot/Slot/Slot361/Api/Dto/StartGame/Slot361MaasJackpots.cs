/*
 * Wraps the start-game jackpot list, reusing the jackpot item type from Slot336.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot361.Api.Dto.StartGame
{
    public class Slot361MaasJackpots
    {
        public List<Slot336MaasJackpotItem> JackpotInfo { get; set; }
    }
}
