/*
 * Each method posts a state machine event to the chip's root node, whose states carry the visuals;
 * only the coin text is set directly. State names are built from an action prefix and an optional
 * jackpot suffix taken from _jackpotStates by index.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot269.Sticky
{
    /// <summary>
    /// A sticky chip of slot 269 on a reel cell: shows its coin value, lands or stands (with the jackpot it gives),
    /// plays its update and win; the red (premium) and green chips are its two kinds.
    /// </summary>
    public abstract class Slot269ChipUiControlBase : UiControl
    {
        /// <summary>
        /// Indexed by jackpot id, so ids 0 to 4 map to mini through mega.
        /// </summary>
        private readonly string[] _jackpotStates = { "mini", "minor", "major", "grand", "mega" };
        private const string CoinTextId = "coin_txt";

        private ControlNode _root;
        private IReadOnlyList<TextRendererNode> _texts;

        protected Slot269ChipUiControlBase(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _root = (ControlNode)_sceneObject;
            // Every text node with id coin_txt gets the coin value.
            _texts = _root.FindAllById<TextRendererNode>(CoinTextId);
        }

        public void Show(bool animated, int jackpotId = -1, bool updated = false)
        {
            var value = animated ? "win" : "idle";
            if (jackpotId >= 0)
            {
                // For example, Show(false, 2) posts "idle_major"; a negative id posts plain "idle"
                // or "win".
                value = value + "_" + _jackpotStates[jackpotId];
            }

            _root.PostStateMachineEvent(value);
        }

        public void Update()
        {
            _root.PostStateMachineEvent("update");
        }

        public void Hide()
        {
            _root.PostStateMachineEvent("default");
        }

        public AbstractIntervalAction GetWinAction(int jackpotId = -1, bool updated = false)
        {
            var value = jackpotId != -1 ? "win_" + _jackpotStates[jackpotId] : "win";
            // Returns to default before the win state, whose completion the returned action waits
            // for.
            _root.PostStateMachineEvent("default");
            return _root.PostStateMachineEventAndWait(value);
        }

        public void SetCoinValue(double value)
        {
            // Zero or negative values clear the text instead of showing a number.
            _texts.ForEach(x => x.TextLineRenderer.Text = value > 0 ? value.ToShortenedStringEx() : string.Empty);
        }
    }
}
