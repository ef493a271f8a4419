using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot310.Map.UiControls.Prizes
{
    /// <summary>
    /// A prize lying on a tile of the slot 310 map (coins, chest, wheel, pick bonus, garbage): it is put on its tile
    /// empty (hidden), appears, and plays its win when the character reaches it. Its animations are the states of
    /// its "anim" node.
    /// </summary>
    public abstract class Slot310PrizeUiControl : UiControl
    {
        protected ControlNode _anim;

        protected Slot310PrizeUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void Empty()
        {
            _anim.PostStateMachineEvent("Empty");
        }

        public Task AppearAsync(CancellationToken token)
        {
            return _anim.PostStateMachineEventAsync("Appear", token);
        }

        public Task WinAsync(CancellationToken token)
        {
            return _anim.PostStateMachineEventAsync("Win", token);
        }

        protected override void InitializeComponents()
        {
            _anim = _sceneObject.FindById<ControlNode>("anim");
            base.InitializeComponents();
        }
    }
}
