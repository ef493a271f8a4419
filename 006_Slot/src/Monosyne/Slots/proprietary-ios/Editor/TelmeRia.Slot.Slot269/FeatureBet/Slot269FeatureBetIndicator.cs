/*
 * Drives two chip buttons in the "switch_panel" node so the player can pick between two feature
 * bet modes. The constructor finds the buttons and their min/max labels, wires their clicks, seeds
 * the last chosen chip from the IsDefaultFeatureBet condition, fills the labels and enables the
 * chips. A click raises ButtonPressed and then records which chip was pressed. UpdateView
 * refreshes the labels and re-marks the chips when the bet id changes. IsEnabled posts enable or
 * disable states based on the chip chosen last.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot269.Chips;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Utils;
using System;

namespace TelmeRia.Slot.Slot.Slot269.FeatureBet
{
    class Slot269FeatureBetIndicator : IFeatureBetIndicator
    {
        private readonly ButtonNode _chip0;
        private readonly ButtonNode _chip1;

        private readonly TextRendererNode _textMin0;
        private readonly TextRendererNode _textMin1;
        private readonly TextRendererNode _textMax0;
        private readonly TextRendererNode _textMax1;

        private readonly IConditionProvider _conditionProvider;
        private readonly IChipsValuesProvider _valuesProvider;

        private bool _isActive;
        /// <summary>
        /// _currentMode starts at 0, so a first UpdateView with featureBetId 0 returns without
        /// posting chip states. _lastMode holds a chip index (0 or 1), not a bet id.
        /// </summary>
        private int _currentMode;
        private int _lastMode;

        bool IsDefaultFeatureBet 
            => _conditionProvider.GetCondition<ICondition>("IsDefaultFeatureBet").IsSatisfied();

        public bool IsEnabled
        {
            get => _isActive;
            set
            {
                // The button states are posted before _isActive is stored, and setting the same
                // value again reposts them.
                if (value)
                {
                    EnableButton();
                }
                else
                {
                    DisableButton();
                }

                _isActive = value;
            }
        }

        public event Action ButtonPressed;

        public Slot269FeatureBetIndicator(ISlotSceneProvider sceneProvider, IConditionProvider conditionProvider, IChipsValuesProvider valuesProvider)
        {
            var switchPanel = sceneProvider.SlotScene.FindById<AbstractNode>("switch_panel");
            _chip0 = switchPanel.FindById<ButtonNode>("chip_0");
            _chip1 = switchPanel.FindById<ButtonNode>("chip_1");

            _textMin0 = _chip0.FindById<TextRendererNode>("chip_min");
            _textMax0 = _chip0.FindById<TextRendererNode>("chip_max");
            _textMin1 = _chip1.FindById<TextRendererNode>("chip_min");
            _textMax1 = _chip1.FindById<TextRendererNode>("chip_max");

            _chip0.Clicked += () => OnBetButtonPressed(0);
            _chip1.Clicked += () => OnBetButtonPressed(1);

            _valuesProvider = valuesProvider;
            _conditionProvider = conditionProvider;

            // Must be set before EnableButton below, which reads it: 0 when the default bet
            // condition holds, 1 otherwise.
            _lastMode = IsDefaultFeatureBet ? 0 : 1;
            UpdateButtonValues();
            EnableButton();
        }

        private void OnBetButtonPressed(int mode)
        {
            // Subscribers run before _lastMode changes, so during the event it still names the
            // previously chosen chip.
            ButtonPressed?.Invoke();
            _lastMode = mode;
        }

        public void UpdateView(int featureBetId, long featureBetValue)
        {
            // The labels are refreshed on every call, even when the bet id has not changed.
            UpdateButtonValues();

            if (_currentMode == featureBetId)
            {
                return;
            }

            // The active chip is chosen from the IsDefaultFeatureBet condition, not from
            // featureBetId: chip 0 for the default bet, chip 1 otherwise.
            if (IsDefaultFeatureBet)
            {
                _chip0.PostStateMachineEvent("active");
                _chip1.PostStateMachineEvent("up");
            }
            else
            {
                _chip1.PostStateMachineEvent("active");
                _chip0.PostStateMachineEvent("up");
            }

            _currentMode = featureBetId;
        }
        
        private void UpdateButtonValues()
        {
            // Chip 0 shows the blue range and chip 1 the green range, with each value shortened by
            // ToShortenedStringEx.
            _textMin0.TextLineRenderer.Text = _valuesProvider.GetBlueMinValue().ToShortenedStringEx();
            _textMax0.TextLineRenderer.Text = _valuesProvider.GetBlueMaxValue().ToShortenedStringEx();
            _textMin1.TextLineRenderer.Text = _valuesProvider.GetGreenMinValue().ToShortenedStringEx();
            _textMax1.TextLineRenderer.Text = _valuesProvider.GetGreenMaxValue().ToShortenedStringEx();
        }

        void EnableButton()
        {
            // The chosen chip gets "static" and the other gets "up". For example, after chip 1 is
            // clicked, _lastMode is 1, so chip 0 gets "up" and chip 1 gets "static".
            if (_lastMode == 0)
            {
                _chip1.PostStateMachineEvent("up");
                _chip0.PostStateMachineEvent("static");
            }
            else
            {
                _chip0.PostStateMachineEvent("up");
                _chip1.PostStateMachineEvent("static");
            }
        }

        void DisableButton()
        {
            // Mirrors EnableButton, except the chip that was not chosen gets "dis" instead of
            // "up".
            if (_lastMode == 0)
            {
                _chip1.PostStateMachineEvent("dis");
                _chip0.PostStateMachineEvent("static");
            }
            else
            {
                _chip0.PostStateMachineEvent("dis");
                _chip1.PostStateMachineEvent("static");
            }
        }
    }
}
