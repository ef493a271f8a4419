using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.FastSpin.Controllers;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.FastSpin.Components
{
    /// <summary>
    /// Puts the fast spin button scene in its holder on the slot scene (the node named by the holder name); the
    /// derived component shows and hides the holder ("show"/"hide") as the slot's states come and go.
    /// </summary>
    public abstract class FastSpinButtonVisibilityComponentBase : SlotComponent
    {
        private readonly string _holderName;
        private readonly FastSpinButtonController _controller;
        private readonly ISlotSceneProvider _sceneProvider;

        protected ControlNode FastSpinHolder { get; private set; }

        protected FastSpinButtonVisibilityComponentBase(string holderName, FastSpinButtonController controller,
            ISlotSceneProvider sceneProvider)
        {
            _holderName = holderName;
            _controller = controller;
            _sceneProvider = sceneProvider;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);
            FastSpinHolder = _sceneProvider.SlotScene.FindById<ControlNode>(_holderName);
            if (_controller.ButtonScene != null)
            {
                FastSpinHolder.AddChild(_controller.ButtonScene);
            }
        }
    }
}
