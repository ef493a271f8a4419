/*
 * A cash icon control for slot 377. Each reveal method writes the coin text, then posts a
 * state-machine event and returns the task that waits for it.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot377.Features.CashIcons
{
    /// <summary>
    /// The cash icon stuck over the reels while its value is revealed: green for a small win, red for a big one,
    /// and the free spins icon without a value.
    /// </summary>
    [NotUniquePerMoment(30)]
    [DynamicSlotResource("slot/sticky_icons/scene.object")]
    public class Slot377CashIconRevelUiControl : UiControl, IMovableIcon
    {
        private const string CoinTextId = "coin_txt";
        private const string RevealGreenState = "reveal_green";
        private const string RevealRedState = "reveal_red";
        private const string RevealFsState = "reveal_fs";

        private ControlNode _root;
        private TextRendererNode _coinText;

        public AbstractNode Node => this;

        public Point CurrentPosition { get; set; }

        public Slot377CashIconRevelUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // A direct cast, so a scene object that isn't a ControlNode throws here.
            _root = (ControlNode)_sceneObject;
            // May be null. SetValue then leaves the text alone, and the reveal still plays.
            _coinText = _root.FindById<TextRendererNode>(CoinTextId);
        }

        public Task RevealGreenAsync(long value, CancellationToken token)
        {
            // The text is set before the event, so the reveal state shows the new value.
            SetValue(value);
            return _root.PostStateMachineEventAsync(RevealGreenState, token);
        }

        public Task RevealRedAsync(long value, CancellationToken token)
        {
            SetValue(value);
            return _root.PostStateMachineEventAsync(RevealRedState, token);
        }

        public Task RevealFsIconAsync(CancellationToken token)
        {
            // Writes no text, so a coin text set by an earlier reveal on this control stays in
            // place.
            return _root.PostStateMachineEventAsync(RevealFsState, token);
        }

        private void SetValue(long value)
        {
            if (_coinText != null)
            {
                // Zero or negative values show empty text; all other values use the shortened
                // form.
                _coinText.TextLineRenderer.Text = value > 0 ? value.ToShortenedString() : string.Empty;
            }
        }
    }
}
