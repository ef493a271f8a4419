/*
 * A scene control for one sticky cash icon. It drives the icon's state machine by composing event
 * names from the animation flag, an optional jackpot state and a colour, and it shows the coin
 * value as shortened text. It can also animate the value toward a new number over AnimDuration
 * through the frame pulse, and play a separate upgrade-coin effect with a "+" value. The child
 * nodes are located in InitializeComponents, which must run before any of the display methods.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Slot.Slot.Slot336.SlotUtils;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot336.Sticky
{
    [NotUniquePerMoment(10 + 20)]
    [DynamicSlotResource("slot/sticky_icons/scene.object")]
    public class Slot336StickyIconUiControl : UiControl, IMovableIcon, IDisposable
    {
        private const int AnimDuration = 1000;
        private const string CoinTextId = "coin_txt";
        private const string UpgradeCoinId = "upgrade_coin";
        private const string UpgradeCoinTextId = "upgrade_coin_text";

        private ControlNode _root;
        private TextRendererNode _coinText;
        private ControlNode _coin;
        private TextRendererNode _upgradeCoinText;
        private readonly IFramePulse _framePulse;

        public AbstractNode Node => this;

        public Point CurrentPosition { get; set; }

        /// <summary>
        /// colorId indexes this array directly, so it must be 0 to 6; index 0 is "blue", which is
        /// what new sticky icons from the spin response carry.
        /// </summary>
        private readonly string[] _colorStates = { "blue", "green", "red", "blue_green", "blue_red", "green_red", "blue_green_red" };

        public Slot336StickyIconUiControl(AbstractNode rootNode, IFramePulse framePulse)
            : base(rootNode)
        {
            _framePulse = framePulse;
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // The ids here must exist in the loaded scene object; the three fields set here are
            // used by every display method below.
            _root = (ControlNode)_sceneObject;
            _coinText = _root.FindById<TextRendererNode>(CoinTextId);
            _coin = _root.FindById<ControlNode>(UpgradeCoinId);
            _upgradeCoinText = _root.FindById<TextRendererNode>(UpgradeCoinTextId);
        }

        public void Show(bool animated, int colorId, string jackpotState = null)
        {
            // Example: animated with no jackpot state and colorId 4 yields "win_blue_red", while
            // not animated with colorId 2 yields "idle_red"; a jackpot state is inserted between
            // the two parts.
            string eventId = animated ? "win" : "idle";

            if (!string.IsNullOrEmpty(jackpotState))
            {
                eventId += "_" + jackpotState;
            }

            eventId += "_" + _colorStates[colorId];

            _root.PostStateMachineEvent(eventId);
        }

        public void SetCoinValue(double value)
        {
            // Zero or negative values clear the text instead of showing a number.
            _coinText.TextLineRenderer.Text = (value > 0) ? value.ToShortenedStringEx() : string.Empty;
        }

        public Task UpdateCoinValueWithAnimationAsync(double value, CancellationToken token)
        {
            // The value is cast to long, so fractional parts are dropped before the text animates
            // to it.
            AbstractIntervalAction action = _coinText.GetAnimateTextShortenedValue((long)value, AnimDuration);

            return _framePulse.StartActionSafeAsync(action, token).WithCancellation(token);
        }

        public void ShowUpgradeAnimationAsync(double value, CancellationToken token)
        {
            // The coin is reset to "default" before "show" is posted, so the show state is entered
            // again on each upgrade.
            _coin.PostStateMachineEvent("default");
            _upgradeCoinText.TextLineRenderer.Text = (value > 0) ? "+" + value.ToShortenedStringEx() : string.Empty;

            _coin.PostStateMachineEventAsync("show", token).WithCancellation(token);
        }
    }
}
