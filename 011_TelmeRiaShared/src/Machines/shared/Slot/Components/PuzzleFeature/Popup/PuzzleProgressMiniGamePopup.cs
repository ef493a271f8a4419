/*
 * Runs the pick-a-button mini game popup on top of the scatter mini game base. It resolves the
 * instruction, falling-coin and sound nodes, plus one win_text node per button. A pick plays the
 * button's win state, writes the multiplier the server chose on that button, and waits for the
 * coin animation. The finish sequence swaps PossibleWins so the clicked button holds the server's
 * InnerChoice value, labels and dims every other button, waits, then stops the background sound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.Components.PopupsComponents.Scatter;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Widgets.Drawers.TextWidget;
using Slots.Common.Utils;
using Monosyne.Actions.Interval;

namespace TelmeRia.Shared.Slot.Components.PuzzleFeature.Popup
{
    internal class PuzzleProgressMiniGamePopup : ScatterMinigamePopupV3
    {
        private const string BgSoundsComponentName = "bg_sounds";
        private const string SoundsItemComponentName = "sounds_item";
        private const string DownStateComponentName = "down";
        private const string InstructionComponentName = "instruction";
        private const string MoneyAnimationComponentName = "money_anim";
        private const int BeforeShowWinPopupDelay = 3000;
        
        private ControlNode _instruction;
        private ControlNode _fallingCoins;
        private ControlNode _bgSounds;
        private ControlNode _itemSound;
        private IList<AbstractTextRendererNode> _buttonsTextNodes;

        public PuzzleProgressMiniGamePopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _instruction = FindById<ControlNode>(InstructionComponentName);
            _fallingCoins = FindById<ControlNode>(MoneyAnimationComponentName);
            _bgSounds = BfSearch<ControlNode>(BgSoundsComponentName);
            _itemSound = BfSearch<ControlNode>(SoundsItemComponentName);

            // Built in the same order as Buttons, so button index and text node index line up.
            _buttonsTextNodes = Buttons.Select(b => b.FindById<AbstractTextRendererNode>("win_text")).ToList();
        }

        /// <summary>
        /// Runs three steps in sequence: the button and item-sound win states together, padded to
        /// the button's win-state duration, then the multiplier label and instruction change, then
        /// the coin animation, which is awaited to its end.
        /// </summary>
        protected override Task ProcessButtonClickAsync(ScatterResponse result)
        {
            List<Monosyne.Actions.Interval.AbstractIntervalAction> actions = new List<Monosyne.Actions.Interval.AbstractIntervalAction>();
            actions.Add(new Monosyne.Actions.Interval.ParallelInterval(new Monosyne.Actions.Interval.AbstractIntervalAction[]
            {
                new Monosyne.Actions.FuncIntervalAction(() => PressedButton.PostStateMachineEvent("win"), true),
                new Monosyne.Actions.FuncIntervalAction(() => _itemSound.PostStateMachineEvent("win"), true),
                new Monosyne.Actions.Interval.EmptyIntervalAction(PressedButton.GetStateActionDuration("win"))
            }));
            actions.Add(new Monosyne.Actions.FuncIntervalAction(() =>
                {
                    // Shows PossibleWins[InnerChoice], the value picked by the server, on the
                    // button the player actually pressed.
                    _buttonsTextNodes[SelectedButtonIndex].TextRenderer.Text =
                        "X" + result.PossibleWins[result.InnerChoice].ToShortenedStringEx();
                    _instruction.PostStateMachineEvent("win");
                }, true
            ));
            actions.Add(_fallingCoins.PostStateMachineEventAndWait("win"));
            return StartActionAsync(new Monosyne.Actions.Interval.SequenceInterval(actions));
        }

        protected override void ButtonClicked()
        {
            // The press sound is posted before the base click handling starts.
            _itemSound.PostStateMachineEvent(DownStateComponentName);
            base.ButtonClicked();
        }

        protected override async Task ProcessFinishSequenceAsync(ScatterResponse clickResult, int selectedIndex)
        {
            // The swap has to happen before the other buttons are labelled, otherwise one of them
            // would show the value that was won.
            ReorderPossibleWins(clickResult, selectedIndex);

            for (var i = 0; i < Buttons.Count; i ++)
                if (i != selectedIndex)
                {
                    _buttonsTextNodes[i].TextRenderer.Text = "X" + clickResult.PossibleWins[i].ToShortenedStringEx();
                    Buttons[i].PostStateMachineEvent("dimmed");
                }

            // Keeps the revealed board visible for a while before the background sound stops and
            // the base class continues.
            await GameTimer.Wait(BeforeShowWinPopupDelay);
            _bgSounds.PostStateMachineEvent("stop");
        }

        /// <summary>
        /// Example: PossibleWins [2, 5, 10], InnerChoice 2 and selectedIndex 0 become [10, 5, 2],
        /// so the clicked slot holds the won 10. When selectedIndex equals InnerChoice, the list is
        /// unchanged. The array is modified in place.
        /// </summary>
        public static void ReorderPossibleWins(ScatterResponse clickResult, int selectedIndex)
        {
            var temp = clickResult.PossibleWins[selectedIndex];
            clickResult.PossibleWins[selectedIndex] = clickResult.PossibleWins[clickResult.InnerChoice];
            clickResult.PossibleWins[clickResult.InnerChoice] = temp;
        }
    }
}
