/*
 * Renders a jackpot sticky icon. ShowAsync ignores the value; it plays the jackpot label state and
 * lands. The icon can then show a counter, whose text UpdateCounter rewrites only when the number
 * changes. It can also show a named jackpot state. _currentValue caches the last counter value so
 * that repeated updates skip the text lookup.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.Jackpot;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins.Sticky
{
    [NotUniquePerMoment(40)]
    [DynamicSlotResource("slot/sticky_icons/red.object")]
    public class Slot390RedStickyIconUiControl : Slot390BaseStickyIcon
    {
        private const string JackpotLabelStateId = "jackpot";
        private const string JackpotCounterStateId = "jackpot_counter";
        private const string JackpotCounterTxtId = "jp_counter_txt";
        public int CurrentValue => _currentValue;
        /// <summary>
        /// Starting at -1 means the first UpdateCounter call with any value other than -1 writes
        /// the text.
        /// </summary>
        private int _currentValue = -1;

        public Slot390RedStickyIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public override async Task ShowAsync(long value, CancellationToken token)
        {
            await Label.PostStateMachineEventAsync(JackpotLabelStateId, token).WithCancellation(token);
            await LandAsync(token);
        }

        public void ShowCounter()
        {
            // Setting the body to idle with the counter makes sure the counter appears on a
            // resting icon.
            Label.PostStateMachineEvent(JackpotCounterStateId);
            Anim.PostStateMachineEvent("idle");
        }

        public void UpdateCounter(int value)
        {
            if (_currentValue == value)
            {
                return;
            }

            _currentValue = value;

            // The counter node is looked up on each real change. If it is missing, only the cached
            // value is updated.
            var counterNode = RootNode.FindById<TextRendererNode>(JackpotCounterTxtId);
            if (counterNode != null)
            {
                counterNode.TextLineRenderer.Text = value.ToString();
            }
        }

        public Task ShowJackpotLabelAsync(CancellationToken token)
        {
            return Label
                .PostStateMachineEventAsync(JackpotLabelStateId, token)
                .WithCancellation(token);
        }

        public Task ShowJackpotAsync(NamedJackpot state, CancellationToken token)
        {
            // Resetting the cache to 0 means a later UpdateCounter(0) is skipped, while any other
            // value is written. The label event is the enum member's name in lower case. None
            // posts nothing.
            _currentValue = 0;
            return state == NamedJackpot.None
                ? Task.CompletedTask
                : Label
                    .PostStateMachineEventAsync(state.ToString().ToLower(), token)
                    .WithCancellation(token);
        }
    }
}
