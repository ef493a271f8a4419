/*
 * Swaps the spinning reel strips for the set whose SetId matches. An unknown id changes nothing,
 * and a duplicate id makes SingleOrDefault throw.
 */
using System.Linq;
using TelmeRia.Shared.Slot.SlotCommon.Slot240;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot240.FreeSpins
{
    public class Slot240SpinnedReelsComponent : SlotComponent, ISpinnedReelsComponent
    {
        private readonly IReelSets _sets;

        public Slot240SpinnedReelsComponent(IReelSets sets)
        {
            _sets = sets;
        }

        public void SetSpinnedReels(int iconsSetId)
        {
            var set = _sets.Sets.SingleOrDefault(x => x.SetId == iconsSetId);
            if (set != null)
                MachineEnvironment.IconEnumerator.SetSpinedReels(set.GetTransposedReels());
        }
    }
}
