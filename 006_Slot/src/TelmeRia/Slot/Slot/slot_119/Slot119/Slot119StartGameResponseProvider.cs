/*
 * Converts a start-game message with the base provider, then reverses the order of its initial
 * reels before returning it.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;

namespace TelmeRia.Slot.Slot.Slot119
{
    class Slot119StartGameResponseProvider : StartGameResponseProvider
    {
        public override StartGameResponse ConvertObject(Slots.Common.API.Model.Machine.StartGameResponse gameResponse)
        {
            var response = base.ConvertObject(gameResponse);
            response.InitialReels.Reverse();
            return response;
        }
    }
}
