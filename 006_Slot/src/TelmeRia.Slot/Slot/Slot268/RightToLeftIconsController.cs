/*
 * Wraps a movable icons controller built for a named container of the slot scene and forwards
 * every IMovableIconsController call to it. Initialize looks up the container, builds the inner
 * controller through the virtual Create, and initializes that controller. Subclasses override
 * Create to choose another implementation. Initialize has to run before any forwarding member,
 * because _icons stays null until then.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.Slot268;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot182.Bugs;
using TelmeRia.Slot.Slot.Slot214.Moving;

namespace TelmeRia.Slot.Slot.Slot268
{
    /// <summary>
    /// Walking wilds that walk from right to left: 214's moving icons (its Sherlock's) in the named container of the
    /// slot scene, found when they are initialized.
    /// </summary>
    public class RightToLeftIconsController : IMovableIconsController
    {
        private readonly string _containerId;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IMovableIconsNameConvention _nameConvention;
        /// <summary>
        /// This field is set only by Initialize. A second Initialize replaces it with a fresh
        /// controller for the same container.
        /// </summary>
        private IMovableIconsController _icons;

        public RightToLeftIconsController(string containerId, ISlotSceneProvider sceneProvider,
            ISlot268RegularConfig config, IMovableIconsNameConvention nameConvention)
        {
            _containerId = containerId;
            _sceneProvider = sceneProvider;
            _nameConvention = nameConvention;
        }

        /// <summary>
        /// Because this is internal virtual, a subclass override runs in its place during
        /// Initialize.
        /// </summary>
        internal virtual IMovableIconsController Create(ContainerNode container, IMovableIconsNameConvention nameConvention)
        {
            return new SherlockIconsController(container, nameConvention);
        }

        public void Initialize()
        {
            // The container is looked up here rather than in the constructor, so the slot scene
            // has to be available when Initialize runs.
            _icons = Create(_sceneProvider.SlotScene.FindById<ContainerNode>(_containerId), _nameConvention);
            _icons.Initialize();
        }

        public void ShowIconsOnPosition(IList<int> positions) => _icons.ShowIconsOnPosition(positions);

        public void HideIconOnPosition(int position) => _icons.HideIconOnPosition(position);

        public void ShowMoveAnimation(int position) => _icons.ShowMoveAnimation(position);

        public void ShowChangeAnimation(ReplaceableIcon icon) => _icons.ShowChangeAnimation(icon);

        public void ShowLeaveAnimation(IList<int> positions) => _icons.ShowLeaveAnimation(positions);

        public void ShowAdditionalAnimation(IList<int> positions) => _icons.ShowAdditionalAnimation(positions);

        public void StopMoveAnimations() => _icons.StopMoveAnimations();

        public Task PlayChangeSoundAsync() => _icons.PlayChangeSoundAsync();
    }
}
