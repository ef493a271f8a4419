/*
 * Drives the progress panel scene, which has a row of 19 item nodes, an indicator, a panel state
 * and an average-bet text. Node lookups are put off until first use through Lazy and then cached.
 * SetProgress sets the whole item row at once and stores the value, and SetBaseGameMode reads that
 * value to decide whether the indicator is lit. ShowProgressAsync plays the animation for one new
 * step and waits for it to finish. The mode methods post the panel states state_0, state_1 and
 * state_2 for base game, free spins and respins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot287.Config;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot287.Progress
{
    internal class Slot287ProgressPanelController
    {
        /// <summary>
        /// Number of items and the progress value at which the indicator lights; the scene must
        /// provide at least this many Item_ nodes, or SetProgress indexes past the list.
        /// </summary>
        private const int ProgressTopValue = 19;
        private const string IndicatorDisabledState = "show_0";
        private const string IndicatorEnabledState = "show_1_idle";
        private const string IndicatorSuperState = "show_2";
        private const string IndicatorWinState = "show_1_win";
        
        private readonly Lazy<ControlNode> _panel;
        private readonly Lazy<ControlNode> _indicator;
        private readonly Lazy<TextRendererNode> _value;
        private readonly Lazy<List<ControlNode>> _items;
        private readonly IFramePulse _pulse;
        private readonly Slot287ProgressConfig _config;
        
        /// <summary>
        /// Last value passed to SetProgress; ShowProgressAsync does not change it.
        /// </summary>
        private int _progress;

        public Slot287ProgressPanelController(ISlotSceneProvider scene, IFramePulse pulse, Slot287ProgressConfig config)
        {
            _panel = new (() => scene.SlotScene.FindById<ControlNode>("ProgressPanelComponent"));
            _items = new (() => _panel.Value.FindAllByPattern<ControlNode>("Item_{0}").ToList());
            _value = new (() => _panel.Value.FindById<TextRendererNode>("Value"));
            _indicator = new (() => _panel.Value.FindById<ControlNode>("Indicator"));
            _config = config;
            _pulse = pulse;
        }

        public void SetBaseGameMode()
        {
            _panel.Value.PostStateMachineEvent("state_0");
            // In base game the indicator is lit only when the stored progress has reached the top
            // value, while free spins mode always turns it off.
            _indicator.Value.PostStateMachineEvent(_progress < ProgressTopValue ? IndicatorDisabledState : IndicatorEnabledState);
        }

        public void SetFreeSpinsMode()
        {
            _panel.Value.PostStateMachineEvent("state_1");
            _indicator.Value.PostStateMachineEvent(IndicatorDisabledState);
        }

        public void SetReSpinsMode()
        {
            _panel.Value.PostStateMachineEvent("state_2");
        }

        public void SetProgress(int value)
        {
            _progress = value;
            // Items below value become Active; for example, value 5 activates indices 0 to 4 and
            // deactivates 5 to 18.
            for (var i = 0; i < ProgressTopValue; i++)
            {
                _items.Value[i].PostStateMachineEvent(i < value ? "Active" : "Inactive");
            }

            // Only an exact 19 lights the indicator here; larger values leave it as it was.
            if (value == ProgressTopValue)
            {
                _indicator.Value.PostStateMachineEvent(IndicatorEnabledState);
            }
        }

        public void SetAverageBet(double value)
        {
            _value.Value.TextLineRenderer.Text = value.ToShortenedStringEx();
        }

        public async Task ShowProgressAsync(int value, CancellationToken token)
        {
            if (value == ProgressTopValue)
            {
                _indicator.Value.PostStateMachineEvent(IndicatorEnabledState);
            }
            
            // A step from 1 to 19 upgrades the item for that step, so value 3 animates index 2;
            // values of 0 or less do nothing.
            if (value > 0 && value <= ProgressTopValue)
            {
                _items.Value[value - 1].PostStateMachineEvent("Upgrade");
                await GameTimer.Wait(_config.ProgressiveAnimDuration, _pulse, token);
                return;
            }
            
            // Beyond the top the indicator plays its win state and then its super state, each
            // followed by its configured wait, and the token cancels those waits.
            if (value > ProgressTopValue)
            {
                _indicator.Value.PostStateMachineEvent(IndicatorWinState);
                await GameTimer.Wait(_config.ProgressiveAnimDuration, _pulse, token);
                _indicator.Value.PostStateMachineEvent(IndicatorSuperState);
                await GameTimer.Wait(_config.SuperAnimDuration, _pulse, token);
            }
        }
    }
}
