/*
 * Renders a green sticky icon. It first shows a multiplier and can later turn into a coin.
 * ShowAsync writes the multiplier text, plays the multiplier label state and lands.
 * TurnToGoldAsync writes the coin value, switches the label to coins and moves the body to its
 * gold idle state, pausing AnimDelay after the label switch and after the body switch.
 * HideLabelAsync returns the label to its default state. The update methods rewrite the coin text,
 * like the gold icon.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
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
    [DynamicSlotResource("slot/sticky_icons/green.object")]
    public class Slot390GreenStickyIconUiControl : Slot390BaseStickyIcon
    {
        private const string MultiplierStateId = "multiplier";
        private const string CoinsStateId = "coins";
        private const string IdleGoldStateId = "idle_gold";
        private const string LandGoldStateId = "land_gold";
        private const string MultiplierTxtId = "multiplier_txt";
        private const string CoinTextId = "coin_txt";
        private const int AnimDelay = 100;
        private TextRendererNode _multiplierTxt;
        private TextRendererNode _coinText;

        public Slot390GreenStickyIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // Both text nodes sit under Label, so the base initialization must run first.
            _multiplierTxt = Label.FindById<TextRendererNode>(MultiplierTxtId);
            _coinText = Label.FindById<TextRendererNode>(CoinTextId);
        }

        public override async Task ShowAsync(long value, CancellationToken token)
        {
            // The value is shown with an x suffix, so 3 shows as "3x".
            _multiplierTxt.TextLineRenderer.Text = $"{value}x";
            await Label.PostStateMachineEventAsync(MultiplierStateId, token).WithCancellation(token);
            await LandAsync(token);
        }

        public async Task TurnToGoldAsync(long value, CancellationToken token)
        {
            _coinText.TextLineRenderer.Text = Format(value);
            // The label switches to coins before the body's gold idle state. The waits space the
            // two transitions apart.
            await Label.PostStateMachineEventAsync(CoinsStateId, token);
            await GameTimer.Wait(AnimDelay, token: token);
            Anim.PostStateMachineEvent(IdleGoldStateId);
            await GameTimer.Wait(AnimDelay, token: token);
        }

        public Task HideLabelAsync(CancellationToken token)
        {
            return Label.PostStateMachineEventAsync("default", token).WithCancellation(token);
        }

        public override Task UpdateValueAsync(long value, CancellationToken token)
        {
            UpdateValue(value);
            return MultiplyAsync(token);
        }

        public override void UpdateValue(long value)
        {
            _coinText.TextLineRenderer.Text = Format(value);
        }

        private async Task LandGoldAsync(CancellationToken token)
        {
            // This follows the base LandAsync pattern: reset, then await the land animation. The
            // only differences are the gold land state and the pauses around the gold idle state.
            Anim.PostStateMachineEvent("default");
            await Anim.PostStateMachineEventAsync(LandGoldStateId, token).WithCancellation(token);
            await GameTimer.Wait(AnimDelay, token: token);
            Anim.PostStateMachineEvent(IdleGoldStateId);
            await GameTimer.Wait(AnimDelay, token: token);
        }

        private string Format(long value)
        {
            // Zero or negative values give an empty text, as on the gold icon.
            if (value <= 0)
            {
                return string.Empty;
            }

            return value.ToShortenedString();
        }
    }
}
