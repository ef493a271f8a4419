using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.UI
{
    /// <summary>The prize that flies from a cell of the re-spins prize grid to the footer, where it shows its win.</summary>
    [SlotResource("slot/prize_grid/fly.object")]
    internal class Slot278FlyUiControl : UiControl
    {
        private ControlNode _root;

        public Slot278FlyUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _root = (ControlNode)_sceneObject;
        }

        public void Show()
        {
            Visible = true;
            _root.PostStateMachineEvent("default");
        }

        public Task ShowWinAsync(CancellationToken token)
        {
            return _root.PostStateMachineEventAsync("win", token);
        }

        public void Hide()
        {
            Visible = false;
        }
    }
}
