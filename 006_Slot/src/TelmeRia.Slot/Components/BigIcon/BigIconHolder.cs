using Monosyne.Scene.V3;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Components.BigIcon
{
    /// <summary>
    /// The node of the slot scene (named by holderId, e.g. "stack_anim_pos") where the big icons are shown over the
    /// reels while they play; emptied when they are done.
    /// </summary>
    public class BigIconHolder
    {
        private readonly string _holderId;
        private readonly ISlotSceneProvider _sceneProvider;
        private ContainerNode _holder;

        public BigIconHolder(string holderId, ISlotSceneProvider sceneProvider)
        {
            _holderId = holderId;
            _sceneProvider = sceneProvider;
        }

        private ContainerNode Holder => _holder ?? (_holder = _sceneProvider.SlotScene?.FindById<ContainerNode>(_holderId));

        public void AddIcon(AbstractNode icon)
        {
            Holder?.AddChild(icon);
        }

        public void RemoveAll()
        {
            Holder?.RemoveAllChildren();
        }
    }
}
