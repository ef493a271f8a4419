/*
 * Converts a start-game response and, when a respin round is in progress, replaces every initial
 * reel cell with the configured empty icon. When the respin count is 0, the base conversion is
 * returned untouched.
 */
using TelmeRia.Shared.Slot.SlotCommon.Slot264;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot264.ResponseProvider
{
    public class Slot264StartGameResponseProvider : StartGameResponseProvider
    {
        private readonly int _emptyIconId;

        public Slot264StartGameResponseProvider(int emptyIconId)
        {
            _emptyIconId = emptyIconId;
        }

        public override Core.ReelNetAPI.StartGameResponse ConvertObject(StartGameResponse gameResponse)
        {
            var response = base.ConvertObject(gameResponse);

            // spinsAmount == 0, looks like this spin is just re-createing reels. no need to clear reels
            if (response.SpinResponse.ReSpinCount == 0) return response;

            // All cells are overwritten, so for a 5 by 3 grid all 15 become the empty icon id;
            // transposing there and back keeps the original shape.
            var reels = response.InitialReels.Transpose();
            for (int i = 0; i < reels.Count; i++)
            for (int j = 0; j < reels[i].Count; j++)
                reels[i][j] = _emptyIconId;
            response.InitialReels = reels.Transpose();
            return response;
        }
    }
}
