/*
 * Shows the wheel animation. Each ShowAsync finds the holder node and creates and initializes a
 * fresh wheel UI control inside it. It then posts the mode's state event and waits for it to
 * finish. Afterwards the holder's children are removed, even if the wait fails or is cancelled. If
 * loading is cancelled, the stored control is cleared and the cancellation goes on to the caller.
 * The control posts "state_" plus the mode number to its root node.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot308
{
    internal class Slot308WheelController
    {
        /// <summary>
        /// This id must match a container node in the slot scene, because the wheel control is
        /// created under it.
        /// </summary>
        private const string HolderId = "good_fortune_holder";

        private readonly ISlotUiControlFactory _factory;
        private readonly ISlotSceneProvider _scene;
        private readonly IFramePulse _pulse;

        private Slot308WheelUiControl _animation;
        private ContainerNode _holder;

        public Slot308WheelController(ISlotSceneProvider scene, ISlotUiControlFactory factory, IFramePulse pulse)
        {
            _scene = scene;
            _factory = factory;
            _pulse = pulse;
        }

        private async Task LoadAsync(CancellationToken token)
        {
            // The holder is looked up again on each load, so changes to the scene between shows
            // are picked up.
            _holder = _scene.SlotScene.FindById<ContainerNode>(HolderId);
            try
            {
                _animation = await _factory.CreateAndInitializeAsync<Slot308WheelUiControl>(_holder, token);
            }
            catch (System.OperationCanceledException)
            {
                // The control is cleared before rethrowing, so a cancelled load leaves no
                // half-made control behind.
                _animation = null;
                throw;
            }
        }

        public async Task ShowAsync(int mode, CancellationToken token)
        {
            await LoadAsync(token);
            // This check stops the show when the factory gave no control.
            if (_animation == null) return;
            try
            {
                await _animation.ShowAsync(mode, _pulse, token);
            }
            finally
            {
                // Removing every child of the holder clears the wheel, and the next ShowAsync
                // creates it again.
                _holder.RemoveAllChildren();
            }
        }
    }


    /// <summary>
    /// The factory creates this control from the scene object at this resource path.
    /// </summary>
    [SlotResource("slot/wheel/scene.object")]
    internal class Slot308WheelUiControl : UiControl
    {
        private ControlNode _root;

        public Slot308WheelUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _root = (ControlNode)_sceneObject;
        }

        public void Show(int mode)
        {
            // The mode is turned into a state name, so mode 2 posts "state_2".
            _root.PostStateMachineEvent($"state_{mode}");
        }

        public Task ShowAsync(int mode, IFramePulse pulse, CancellationToken token)
        {
            return _root.PostStateMachineEventAsync($"state_{mode}", token);
        }

        public void Hide()
        {
            // Posting "default" sends the state machine back to its default state.
            _root.PostStateMachineEvent("default");
        }
    }
}
