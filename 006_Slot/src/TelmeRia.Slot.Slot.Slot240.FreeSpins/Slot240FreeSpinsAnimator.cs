/*
 * Drives the Slot240 free-spin visuals by posting state-machine events to named scene nodes: the
 * background, two panels, a counter with its effect, ten symbols and one scatter per line count.
 * Turning free spins on or off waits 500 ms and then switches three nodes to "fs" or "default". A
 * counter update plays a scatter "fly" animation, changes one reel entity's drawable, pulses the
 * counter effect, sets the text and waits out the "win" animation. Win lines play through an
 * ActionLauncher, followed by clearing the lines. The wrapper subclass swallows
 * OperationCanceledException from the overridable steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.Components;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot240.FreeSpins
{
    public class Slot240FreeSpinsAnimator : SlotComponent, IFreeSpinsAnimator
    {
        /// <summary>
        /// Milliseconds, the same unit as the animation durations passed to GameTimer.Wait.
        /// </summary>
        private const int PopupAppearDelay = 500;

        private AbstractNode _background;
        private AbstractTextRendererNode _counterText;
        private List<AbstractNode> _symbols;
        private Dictionary<int, AbstractNode> _scatters;
        private AbstractNode _rapidPanel;
        private AbstractNode _fsIconsPanel;
        private AbstractNode _counterEffect;

        /// <summary>
        /// Every other method reads these fields, so Initialize has to run first; until then they
        /// are null.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            _background = MachineEnvironment.SlotScene.FindById<AbstractNode>("reel_bg_0");
            _rapidPanel = MachineEnvironment.SlotScene.FindById<AbstractNode>("rapid_panel");
            _fsIconsPanel = MachineEnvironment.SlotScene.FindById<AbstractNode>("disappear_panel");
            _counterText = MachineEnvironment.SlotScene.FindById<AbstractTextRendererNode>("fs_counter");
            _counterEffect = MachineEnvironment.SlotScene.FindById<AbstractNode>("fs_counter_update");
            _symbols = new List<AbstractNode>();
            // Exactly ten symbol nodes are found, "symbol_0" to "symbol_9". SetSymbolStatesAsync
            // indexes isActive by this list.
            for (var i = 0; i < 10; i++)
                _symbols.Add(MachineEnvironment.SlotScene.FindById<AbstractNode>($"symbol_{i}"));
            _scatters = new Dictionary<int, AbstractNode>();
            // Scatters are keyed 0 to LineCount - 1. UpdateFreeSpinsCountAsync looks up its row
            // here, so a row outside that range throws KeyNotFoundException.
            for (var i = 0; i < MachineEnvironment.ReelConfig.LineCount; i++)
                _scatters.Add(i, MachineEnvironment.SlotScene.FindById<AbstractNode>($"scatter_{i}"));
        }

        /// <summary>
        /// Async void, so callers cannot await the switch. If the token is cancelled during the
        /// delay, the method returns without changing the scene.
        /// </summary>
        public virtual async void TurnOnFreeSpins()
        {
            try
            {
                await GameTimer.Wait(PopupAppearDelay, null, MachineEnvironment.CancellationTokenSource.Token);
            }
            catch (OperationCanceledException)
            {
                return;
            }
            RecoverFreeSpinsScene();
        }

        /// <summary>
        /// Posts the free-spin states at once, with no delay. Recovery uses this directly, and
        /// TurnOnFreeSpins uses it after its wait.
        /// </summary>
        public void RecoverFreeSpinsScene()
        {
            _background.PostStateMachineEvent("fs");
            _rapidPanel.PostStateMachineEvent("fs");
            _fsIconsPanel.PostStateMachineEvent("fs");
        }

        /// <summary>
        /// The mirror of TurnOnFreeSpins: after the same 500 ms wait, the three nodes return to
        /// "default". A cancellation skips the switch.
        /// </summary>
        public virtual async void TurnOffFreeSpins()
        {
            try
            {
                await GameTimer.Wait(PopupAppearDelay, null, MachineEnvironment.CancellationTokenSource.Token);
            }
            catch (OperationCanceledException)
            {
                return;
            }
            _background.PostStateMachineEvent("default");
            _rapidPanel.PostStateMachineEvent("default");
            _fsIconsPanel.PostStateMachineEvent("default");
        }

        public void SetFreeSpinsCount(int count)
        {
            _counterText.TextRenderer.Text = count.ToString();
        }

        /// <summary>
        /// Runs strictly in order: the fly animation, a wait for its length, then the drawable
        /// change, counter effect and text, then a wait for the "win" animation. Nothing after the
        /// first wait runs if that wait ends by cancellation.
        /// </summary>
        public virtual async Task UpdateFreeSpinsCountAsync(int count, int row)
        {
            var flyDuration = _scatters[row].GetAnimation("fly").DurationInMilliseconds;
            _scatters[row].PostStateMachineEvent("fly");
            await GameTimer.Wait((int) flyDuration, null, MachineEnvironment.CancellationTokenSource.Token);
            var scatterEntity = MachineEnvironment.ReelEngine.GetForceStopedEntity(4, row);
            var drawableIndex = MachineEnvironment.ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            // The entity's drawable index is overwritten directly on the reel engine, so the
            // change shows without a respin.
            scatterEntity.Set(drawableIndex, 14);
            _counterEffect.PostStateMachineEvent("anim");
            SetFreeSpinsCount(count);
            await GameTimer.Wait((int)_scatters[row].GetAnimation("win").DurationInMilliseconds, null, MachineEnvironment.CancellationTokenSource.Token);
        }

        public void EnableAllSymbols()
        {
            _symbols.ForEach(s => s.PostStateMachineEvent("on"));
        }

        /// <summary>
        /// Not async: it posts every state immediately and returns the wait task. The wait length
        /// always comes from the first symbol's "off" animation, even when every symbol is on.
        /// isActive must hold at least ten entries.
        /// </summary>
        public virtual Task SetSymbolStatesAsync(IList<bool> isActive)
        {
            for (var i = 0; i < _symbols.Count; i++)
            {
                var state = isActive[i] ? "on" : "off";
                _symbols[i].PostStateMachineEvent(state);
            }
            var disableDuration = _symbols.First().GetAnimation("off").DurationInMilliseconds;
            return GameTimer.Wait((int) disableDuration, null, MachineEnvironment.CancellationTokenSource.Token);
        }

        /// <summary>
        /// The launcher is disposed only after the whole sequence finishes, so the lines are shown
        /// first and then cleared.
        /// </summary>
        public async Task PlayWinLinesAsync(List<Line> winLines)
        {
            using (var actionLauncher = new ActionLauncher(MachineEnvironment.Game.FramePulse, MachineEnvironment.CancellationTokenSource))
            {
                var clearLinesAction = new ClearLinesAction(MachineEnvironment.LineRenderObject);
                var winLinesAction = BuildFreeSpinLineAction(winLines, MachineEnvironment.GameConfig.FreeSpinConfig);
                await actionLauncher.StartActionAsync(new SequenceInterval(winLinesAction, clearLinesAction));
            }
        }

        /// <summary>
        /// Builds the plain FreeSpinLineAction with the free-spin config and win sound. It plays no
        /// Slot238 sticky-icon behaviour.
        /// </summary>
        private AbstractIntervalAction BuildFreeSpinLineAction(List<Line> winLines, ISpinConfig spinConfig)
        {
            return new FreeSpinLineAction(
                MachineEnvironment.ReelEngine,
                winLines,
                MachineEnvironment.LineModel,
                MachineEnvironment.LineRenderObject,
                spinConfig,
                MachineEnvironment.FreeSpinSoundModel.GetWinSound());
        }
    }

    /// <summary>
    /// Wraps the overridable steps so that OperationCanceledException does not escape to the state
    /// machine. RecoverFreeSpinsScene, SetFreeSpinsCount and PlayWinLinesAsync are not overridable
    /// and pass through unwrapped.
    /// </summary>
    public class Slot240FreeSpinsAnimatorWrapper : Slot240FreeSpinsAnimator
    {
        public override void TurnOnFreeSpins()
        {
            SafeCancelation(base.TurnOnFreeSpins);
        }

        public override void TurnOffFreeSpins()
        {
            SafeCancelation(base.TurnOffFreeSpins);
        }

        public override Task UpdateFreeSpinsCountAsync(int count, int row)
        {
            // The lambda calls the base implementation, not this override, so there is no
            // recursion.
            return SafeCancelationAsync(() => base.UpdateFreeSpinsCountAsync(count, row));
        }

        public override Task SetSymbolStatesAsync(IList<bool> isActive)
        {
            return SafeCancelationAsync(() => base.SetSymbolStatesAsync(isActive));
        }

        /// <summary>
        /// Catches only what escapes the call itself. The base methods it wraps already catch
        /// cancellation of their own delay.
        /// </summary>
        private void SafeCancelation(Action action)
        {
            try
            {
                action();
            }
            catch (OperationCanceledException)
            {
                // Prevent an error when the player has left the game.
                // The exception can't be caught in the state machine.
            }
        }

        /// <summary>
        /// Awaits the task, so cancellation thrown during any of the base method's waits is
        /// swallowed here too.
        /// </summary>
        private async Task SafeCancelationAsync(Func<Task> func)
        {
            try
            {
                await func();
            }
            catch (OperationCanceledException)
            {
                // Prevent an error when the player has left the game.
                // The exception can't be caught in the state machine.
            }
        }
    }
}
