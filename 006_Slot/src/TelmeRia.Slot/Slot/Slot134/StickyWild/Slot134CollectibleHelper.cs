using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot129;

namespace TelmeRia.Slot.Slot.Slot134.StickyWild
{
    /// <summary>The collectable icon that sticks (Slot134Constants.CollectableStuckIconId) in the wheel's collectable free spins.</summary>
    public class Slot134CollectibleHelper : BaseStickyWildHelper
    {
        public Slot134CollectibleHelper(int stickyIconId) : base(stickyIconId)
        {
        }

        public override bool IsActive(SpinResponse response)
        {
            return base.IsActive(response) && Slot134Helper.IsCollectableMinigame(response.freeSpinModeId);
        }
    }
}
