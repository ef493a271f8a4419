/*
 * Exposes the free-spins counter node of the current slot scene by looking it up under a fixed id.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot354.FreeSpins.Providers
{
    public class Slot354FreeSpinsCounterObjectProvider : IFreeSpinsCounterObjectProvider
    {
        private const string FsCounterId = "fs_counter";

        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IConditionProvider _conditionProvider;

        /// <summary>
        /// The scene lookup runs again on every read, so the node found is the one in whatever
        /// scene the scene provider holds at that moment.
        /// </summary>
        public ControlNode GetCounterObject => _slotSceneProvider.SlotScene.FindById<ControlNode>(FsCounterId);

        public Slot354FreeSpinsCounterObjectProvider(ISlotSceneProvider slotSceneProvider,
            IConditionProvider conditionProvider)
        {
            _slotSceneProvider = slotSceneProvider;
            _conditionProvider = conditionProvider;
        }
    }
}
