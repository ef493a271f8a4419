using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.IconEnumerator
{
    /// <summary>A view reels modifier that leaves the reels as they are.</summary>
    public class NullViewReelsModifier : IViewReelsModifier
    {
        public void Modify(List<List<int>> viewReels)
        {
        }
    }
}
