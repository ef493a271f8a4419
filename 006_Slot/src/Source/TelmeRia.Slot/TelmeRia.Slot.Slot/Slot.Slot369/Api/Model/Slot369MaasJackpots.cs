/*
 * Start-game jackpot list, passed from response to model unchanged, reusing the Slot336 jackpot
 * item type.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot369.Api.Model
{
    public class Slot369MaasJackpots
    {
#nullable disable
        public List<Slot336MaasJackpotItem> JackpotsInfo { get; set; }
#nullable restore
    }
}
