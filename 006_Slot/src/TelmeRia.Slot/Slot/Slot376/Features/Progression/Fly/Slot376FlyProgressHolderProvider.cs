using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot376.Configs;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot376.Features.Progression.Fly
{
    /// <summary>
    /// The node of slot 376's scene that the progression's icons fly in, for the given free spins colour: the progression
    /// config's chest holder of that colour.
    /// </summary>
    public class Slot376FlyProgressHolderProvider : ISlot376FlyHolderProvider
    {
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly ISlot376ProgressionConfig _progressionConfig;

        public Slot376FlyProgressHolderProvider(ISlotSceneProvider slotSceneProvider, ISlot376ProgressionConfig progressionConfig)
        {
            _slotSceneProvider = slotSceneProvider;
            _progressionConfig = progressionConfig;
        }

        public ContainerNode GetFlyHolder(int colorId)
        {
            return _slotSceneProvider.SlotScene.FindById<ContainerNode>(string.Format(_progressionConfig.ChestHolderFormat, colorId));
        }
    }
}
