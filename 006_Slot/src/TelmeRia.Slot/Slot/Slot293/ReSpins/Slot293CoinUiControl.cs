/*
 * UI control for a single sticky coin, loaded from the "slot/sticky-icons/scene.object" resource.
 * Show, Hide, Win and WinAsync each post a named state-machine event to the root node.
 * SetCoinValue writes the value into the "coin_txt" text node.
 */
using System.Threading;
using Monosyne.Ext;
using System.Threading.Tasks;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins
{
    [NotUniquePerMoment(30)]
    [SlotResource("slot/sticky-icons/scene.object")]
    internal class Slot293CoinUiControl : UiControl
    {
        private const string CoinTextId = "coin_txt";
        
        private ControlNode _root;
        private TextRendererNode _text;
        
        public Slot293CoinUiControl(AbstractNode rootNode) : base(rootNode) { }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // Assumes the scene object is a ControlNode; any other node type makes this cast throw
            // InvalidCastException.
            _root = (ControlNode) _sceneObject;
            _text = _root.FindById<TextRendererNode>(CoinTextId);
        }

        public void Show(bool animated)
        {
            _root.PostStateMachineEvent(animated ? "show" : "static");
        }
        
        public void Hide()
        {
            _root.PostStateMachineEvent("default");
        }
        
        public void Win()
        {
            _root.PostStateMachineEvent("win");
        }
        
        public Task WinAsync(CancellationToken token)
        {
            return _root.PostStateMachineEventAsync("win", token).WithCancellation(token);
        }

        public void SetCoinValue(double value)
        {
            // Zero or negative values clear the text instead of showing a number; positive values
            // use the shortened string form.
            _text.TextLineRenderer.Text = value > 0 ? value.ToShortenedString() : string.Empty;
        }
    }
}
