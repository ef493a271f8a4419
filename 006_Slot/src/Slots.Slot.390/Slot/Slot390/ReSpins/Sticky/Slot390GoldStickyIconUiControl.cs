/*
 * Renders a coin sticky icon. It writes the value into the label's coin text, plays the coin label
 * state, and then runs the shared land animation. Later value changes rewrite the text and play
 * the multiplier animation.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins.Sticky
{
    [NotUniquePerMoment(40)]
    [DynamicSlotResource("slot/sticky_icons/gold.object")]
    public class Slot390GoldStickyIconUiControl : Slot390BaseStickyIcon
    {
        private const string CoinTextId = "coin_txt";
        private const string CoinsStateId = "coins";
        private TextRendererNode _coinText;

        public Slot390GoldStickyIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // The coin text lives under Label, which the base initialization must set first.
            _coinText = Label.FindById<TextRendererNode>(CoinTextId);
        }

        public override async Task ShowAsync(long value, CancellationToken token)
        {
            // Resetting the label before writing the text lets the coins state replay from the
            // start.
            Label.PostStateMachineEvent("default");
            _coinText.TextLineRenderer.Text = Format(value);
            await Label.PostStateMachineEventAsync(CoinsStateId, token).WithCancellation(token);
            await LandAsync(token);
        }

        public override Task UpdateValueAsync(long value, CancellationToken token)
        {
            UpdateValue(value);
            // The text changes at once, before the multiplier animation plays.
            return MultiplyAsync(token);
        }

        public override void UpdateValue(long value)
        {
            _coinText.TextLineRenderer.Text = Format(value);
        }

        private string Format(long value)
        {
            // Zero or negative values show an empty label, not "0". Larger values use the
            // shortened format from ToShortenedString.
            if (value <= 0)
            {
                return string.Empty;
            }

            return value.ToShortenedString();
        }
    }
}
