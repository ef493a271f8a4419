/*
 * Supplies the free-spins counter node by looking up "fs_count" in the slot scene. Nothing is
 * cached, so the lookup is repeated on every property read.
 */
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot286.FreeSpins
{
    public class Slot286FreeSpinsCounterObjectProvider : IFreeSpinsCounterObjectProvider
    {
        private readonly ISlotSceneProvider _slotSceneProvider;

        public Slot286FreeSpinsCounterObjectProvider(ISlotSceneProvider slotSceneProvider)
        {
            _slotSceneProvider = slotSceneProvider;
        }

        public ControlNode GetCounterObject => _slotSceneProvider.SlotScene.FindById<ControlNode>("fs_count");
    }
}
