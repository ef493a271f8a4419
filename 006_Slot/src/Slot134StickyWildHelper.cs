/*
 * Sticky wild helper for slot 134. The feature counts as active only when the base check passes
 * and the free spin mode is not a collectable minigame.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot129;

namespace TelmeRia.Slot.Slot.Slot134.StickyWild
{
    public class Slot134StickyWildHelper : BaseStickyWildHelper
    {
        public Slot134StickyWildHelper(int stickyWildId) : base(stickyWildId)
        {
        }

        public override bool IsActive(SpinResponse response)
        {
            return base.IsActive(response) && !Slot134Helper.IsCollectableMinigame(response.freeSpinModeId);
        }
    }
}
