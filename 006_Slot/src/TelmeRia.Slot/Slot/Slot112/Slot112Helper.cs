using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot112
{
    internal static class Slot112Helper
    {
        private static readonly int[] ProgressiveMiniGameIds = { (int)ProgressiveBonusType.VIVA_SILVER, (int)ProgressiveBonusType.VIVA_GOLD };

        /// <summary>Whether the spin starts one of the progressive bonuses (the silver or the gold pick game).</summary>
        public static bool IsSpinResultContainsProgressiveMiniGame(SpinResult spinResult)
        {
            return spinResult != null && ProgressiveMiniGameIds.Contains(spinResult.minigameId);
        }

        public static bool IsResponseContainsProgressiveMiniGame(SpinResponse response)
        {
            return response != null && ProgressiveMiniGameIds.Contains(response.miniGameId);
        }
    }
}
