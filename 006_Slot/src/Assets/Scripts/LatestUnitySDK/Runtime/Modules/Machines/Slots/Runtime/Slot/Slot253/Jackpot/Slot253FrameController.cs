/*
 * Shows a per-jackpot frame inside the scene's "frame_holder" node. PrepareFramesAsync must finish
 * first: it finds the holder and creates the frame control in it. Until then, Show and Hide do
 * nothing because both fields are still null. The control turns frame ids into state machine
 * events, and Hide also empties the holder.
 */
namespace TelmeRia.Slot.Slot.Slot253.Jackpot
{
    using System.Threading.Tasks;
    using TelmeRia.Slot.Scene;
    using Monosyne.Components;
    using Monosyne.Scene.V3;
    using Slots.Common.Machines.Resources;
    using SceneObject = Slots.Common.Scene.Resources.Slot.SlotResourceAttribute;
    using Monosyne.Ext;

    public class Slot253FrameController : IFrameController
    {
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly ISlotUiControlFactory _factory;
        private Slot253FrameUiControl? _frames;
        private ControlNode? _frameHolder;

        public Slot253FrameController(ISlotSceneProvider slotSceneProvider, ISlotUiControlFactory factory)
        {
            _slotSceneProvider = slotSceneProvider;
            _factory           = factory;
        }

        public async Task PrepareFramesAsync()
        {
            _frameHolder = _slotSceneProvider.SlotScene.FindById<ControlNode>("frame_holder");
            _frames = await _factory.CreateAndInitializeAsync<Slot253FrameUiControl>(_frameHolder);
        }

        public void Show(int frameId)
        {
            _frames?.Show(frameId);
        }

        public void Hide()
        {
            _frames?.Hide();
            // The control is sent back to its default state before the holder's children are
            // removed.
            _frameHolder?.RemoveAllChildren(ComponentRemoveMode.Used);
        }
    }

    [SceneObject("slot/frames/scene.object")]
    internal class Slot253FrameUiControl : Slots.Common.Screen.UiControl
    {
        private ControlNode? _root;

        public Slot253FrameUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // The cast throws if the loaded scene object is not a ControlNode.
            _root = (ControlNode)_sceneObject;
        }

        /// <summary>
        /// For example, frameId 2 posts "frame_2". This needs InitializeComponents to have set
        /// _root.
        /// </summary>
        public void Show(int frameId) => _root.PostStateMachineEvent($"frame_{frameId}");

        public void Hide() => _root.PostStateMachineEvent("default");
    }
}
