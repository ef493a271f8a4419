/*
 * Maps a reel index to the cheat request value for that reel. Indices 0 through 4 each get their
 * own value. Any other index, including a negative one, falls back to the Empty cheat.
 */
using TelmeRia.Shared.Slot.CheatArea.Conventions;
using Monosyne.Ext;
using Slots.Common.Network.ApiRequests;

namespace TelmeRia.Slot.Slot.Slot3
{
    public class Slot3ReelCheatNameConventions : IReelCheatNameConventions
    {
        public string GetCheatForReel(int reelIndex)
        {
            return reelIndex switch
            {
                0 => ApiRequest.Cheat.ReelSlot3Reel0.Value(),
                1 => ApiRequest.Cheat.ReelSlot3Reel1.Value(),
                2 => ApiRequest.Cheat.ReelSlot3Reel2.Value(),
                3 => ApiRequest.Cheat.ReelSlot3Reel3.Value(),
                4 => ApiRequest.Cheat.ReelSlot3Reel4.Value(),
                _ => ApiRequest.Cheat.Empty.Value()
            };
        }
    }
}
