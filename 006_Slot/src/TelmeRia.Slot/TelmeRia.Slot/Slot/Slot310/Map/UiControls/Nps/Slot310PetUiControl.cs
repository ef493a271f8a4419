using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot310.Map.UiControls.Nps
{
    /// <summary>
    /// John's pet on the slot 310 map: it runs to a garbage prize, grabs it (showing the prize it carries) and shows
    /// the player how it works the first time.
    /// </summary>
    [NotUniquePerMoment(1)]
    [SceneResource("game310/slot/tilemap/pet.object")]
    public class Slot310PetUiControl : UiControl
    {
        protected ControlNode _anim;
        protected ControlNode _prize;

        public Slot310PetUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public Task MoveAsync(CancellationToken token) => _anim.PostStateMachineEventAsync("Move", token);

        public Task GrabAsync(CancellationToken token) => _anim.PostStateMachineEventAsync("Grab", token);

        public Task TutorialAsync(CancellationToken token) => _anim.PostStateMachineEventAsync("Tutorial", token);

        /// <summary>Shows the prize the pet carries (the prize's state is its id).</summary>
        public void SetPrize(int prizeId)
        {
            _prize?.PostStateMachineEvent($"prize_{prizeId}");
        }

        protected override void InitializeComponents()
        {
            _anim = _sceneObject.FindById<ControlNode>("anim");
            _prize = _sceneObject.FindById<ControlNode>("prize");
            base.InitializeComponents();
        }
    }
}
