/*
 * Keeps the progress-map button's enabled state in step with game events. The button is disabled
 * on OnBonus, Start and Recovery, enabled again on BonusCanceled, BonusFinished and End, and also
 * follows the footer's big-button enable changes. Each change becomes a state name through
 * Slot159Helper and is posted to the button's state machine. Subscribe and Unsubscribe must be
 * called in pairs, because the footer event holds a delegate to this helper.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Slot.Slot159;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot166.Progress
{
    public class Slot166ProgressMapButtonHelper :
        IListener<SlotEvents.OnBonus>,
        IListener<SlotEvents.BonusCanceled>,
        IListener<SlotEvents.BonusFinished>,
        IListener<Start>,
        IListener<Recovery>,
        IListener<End>
    {
        private readonly MachineEnvironment _machineEnvironment;
        private readonly ButtonNode _button;

        public Slot166ProgressMapButtonHelper(MachineEnvironment machineEnvironment, ButtonNode button)
        {
            _machineEnvironment = machineEnvironment;
            _button = button;
        }

        public void Subscribe()
        {
            _machineEnvironment.EventAggregator.AddListener(this);
            _machineEnvironment.Footer.OnBigButtonsEnableChanged += EnableButton;
        }

        public void Unsubscribe()
        {
            _machineEnvironment.Footer.OnBigButtonsEnableChanged -= EnableButton;
            _machineEnvironment.EventAggregator.RemoveListener(this);
        }

        public void Handle(SlotEvents.OnBonus message)
        {
            EnableButton(false);
        }

        public void Handle(SlotEvents.BonusCanceled message)
        {
            EnableButton(true);
        }

        public void Handle(SlotEvents.BonusFinished message)
        {
            EnableButton(true);
        }

        public void Handle(Start message)
        {
            EnableButton(false);
        }

        public void Handle(Recovery message)
        {
            EnableButton(false);
        }

        public void Handle(End message)
        {
            EnableButton(true);
        }

        /// <summary>
        /// Nothing is counted, so the most recent event or footer change decides the state; a
        /// footer enable during a bonus turns the button back on.
        /// </summary>
        private void EnableButton(bool isEnable)
        {
            var state = Slot159Helper.GetButtonState(isEnable);

            _button.PostStateMachineEvent(state);
        }
    }
}
