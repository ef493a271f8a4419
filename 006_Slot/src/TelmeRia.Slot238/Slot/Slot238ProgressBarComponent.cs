/*
 * Draws a progress meter for the slot's progressive feature from the progressive states in each
 * spin response. It lights numbered progress cells, writes a "current/size" counter and fires
 * checkpoint states when progress reaches half or full size. It also locks or unlocks the bar
 * depending on whether the feature bet value reaches a threshold taken from the start-game
 * response. Load hooks slot start to restore the display, Subscribe hooks end of free spins and
 * bet changes, and Run updates the meter per spin. The field _previousProgress records how many
 * cells are already drawn, and every update works from it.
 */
using Monosyne.Events.Filters;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.Utils;
using Slots.Common.API.Model.Machine;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.SlotGame;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.SlotCommon;
using XLog;
using Monosyne.Ext;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;

namespace TelmeRia.Slot.Slot.Slot238
{
    internal class Slot238ProgressBarComponent : SlotComponent, IRunnerComponent, IListener<BetChanged>
    {
        static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot238ProgressBarComponent));		
        ContainerNode _progressBar;
        ActionLauncher _actionLauncher;
        ControlNode _animationSwitcher;
        private int _previousProgress;
        private long _betForProgressValue;
        private ISlotGame _graphicsSlotGame;

        /// <summary>
        /// True when the bet manager's feature value is at least the threshold read in Initialize;
        /// it decides between the "restore" and "locked" bar states.
        /// </summary>
        public bool IsFeatureActive => MachineEnvironment.BetManager.FeatureValue >= _betForProgressValue;

        public override void Initialize()
        {
            base.Initialize();
            _progressBar = MachineEnvironment.SlotScene.FindById<ContainerNode>("progress_bar");
            _actionLauncher = new ActionLauncher(MachineEnvironment.Game.FramePulse, MachineEnvironment.CancellationTokenSource);
            _animationSwitcher = _progressBar.FindById<ControlNode>("progressBarStates");
            // When the bar's animation emits "updateTxtProgress", the counter text is refreshed,
            // so during normal spins the number changes in step with the animation.
            _animationSwitcher.EventFilters.Add(new EventFilterByEventName("updateTxtProgress", UpdateProgressCounter));
            var denominationFeature = StartGameResponse.GetDenominationFeature();
            // The threshold is the bet value of the last entry in the denomination feature,
            // truncated to long.
            _betForProgressValue = (long)MachineEnvironment.BetManager.GetBetValue(denominationFeature.Last());
        }

        public override void Load(LoadContext context)
        {
            _graphicsSlotGame = context.GraphicsSlotGame;
            // Unsubscribe removes this handler without a null check, so Load must run before
            // Unsubscribe.
            _graphicsSlotGame.SlotStarted += OnSlotStarted;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            GameStateMachine.EndOfFreeSpins.Entered += OnEndOfFreeSpinsEntered;

            MachineEnvironment.EventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.EndOfFreeSpins.Entered -= OnEndOfFreeSpinsEntered;
            }

            MachineEnvironment.EventAggregator.RemoveListener(this);
            _graphicsSlotGame.SlotStarted -= OnSlotStarted;
            base.Unsubscribe();
        }

        private void OnEndOfFreeSpinsEntered()
        {
            UpdateProgressPanel();
        }

        private void OnSlotStarted()
        {
            SwitchProgressBarState();
            UpdateProgressPanel(true);
        }

        public async void Run(Awaiter<bool> awaiter)
        {
            // Skips the update when the current spin is not a scatter but the previous response
            // still had free spins. The return comes before AddRef, so nothing waits in that case.
            if (!CurrentResponse.IsScatter && PreviousResponse.FreeSpins.Count > 0)
            {
                return;
            }
            // AddRef before the await and Release after it keep the awaiter waiting until the
            // panel update, including its checkpoint animation, has finished.
            awaiter.AddRef();
            // The total bet is the average bet times the line count. For example, an average of
            // 0.5 over 40 lines gives 20, sent as a long.
            var averageBet = CurrentResponse.GetAverageBet() * CurrentResponse.LinesCount;						
            MachineEnvironment.EventAggregator.SendMessageAsync(new Slot238SetAverageBetEvent((long)averageBet));
			await UpdateProgressPanel();
            awaiter.Release();
        }

        /// <summary>
        /// Reads only the first progressive state and logs an error on a null or empty list. The
        /// counter text is set here at once on restore or at zero progress; otherwise it waits for
        /// the animation event. Cells and checkpoints update only when progress differs from
        /// _previousProgress. That field is stored last, after the checkpoint animation is awaited.
        /// </summary>
        private async Task UpdateProgressPanel(bool isRestore = false)
        {
            var progressiveStates = CurrentResponse.ProgressiveStates as IList<ProgressiveState>;

            if (progressiveStates == null || progressiveStates.Count == 0)
            {
                Log.Error("Server Error: Progressive state == 0 or null");
                return;
            }

            var currentProgress = progressiveStates.First().currentProgress;
            var progressiveSize =  progressiveStates.First().progressiveSize;

            if (isRestore || currentProgress == 0)
            {
                UpdateProgressCounter();
            }

            // _previousProgress starts at 0, so a restore at zero progress stops here after
            // setting the text.
            if (currentProgress == _previousProgress)
            {
                return;
            }

            UpdateProgressBar(currentProgress, isRestore);

            await RunCheckPointsAnimation(currentProgress, progressiveSize, isRestore);

            _previousProgress = currentProgress;
        }

        /// <summary>
        /// At zero progress every "progress_{0}" cell is reset to "default". Otherwise the cells
        /// from _previousProgress up to currentProgress - 1 change: for example, going from 3 to 5
        /// changes progress_3 and progress_4. Restore uses "completed" and a live spin uses "anim".
        /// If progress drops to a non-zero value, the loop changes nothing.
        /// </summary>
        private void UpdateProgressBar(int currentProgress, bool isRestore)
        {
            if (currentProgress == 0)
            {
                _progressBar.FindAllByPattern("progress_{0}").ForEach((it) => it.PostStateMachineEventAsync("default"));
                return;
            }
            var progressItemsToChange = new List<AbstractNode>();
            for (int i = _previousProgress; i < currentProgress; i++)
            {
                progressItemsToChange.Add(_progressBar.FindById($"progress_{i}"));
            }
            progressItemsToChange.ForEach((it) => it.PostStateMachineEventAsync(isRestore ? "completed" : "anim"));
        }

        private void UpdateProgressCounter()
        {			
            var progressiveState = CurrentResponse.ProgressiveStates as IList<ProgressiveState>;
            var lastProgressiveState = progressiveState?.Last();
			var progressiveText = _progressBar.FindById<AbstractNode>("txt_progress")
                                         .FindById<AbstractTextRendererNode>("txt");

			// Uses the last progressive state and shows, for example, "7/20" for progress 7 of
			// size 20.
			progressiveText.TextRenderer.Text = $"{lastProgressiveState.currentProgress}/{lastProgressiveState.progressiveSize}";
        }

        private async Task RunCheckPointsAnimation(int currentProgress, int progressiveSize, bool isRestore)
        {
            if (currentProgress == 0)
            {
                await _animationSwitcher.PostStateMachineEventAsync("default");
                return;
            }
            // Integer division sets the first checkpoint: size 20 gives 10, size 15 gives 7.
            var halfOfProgressiveSize = progressiveSize / 2;
            if (isRestore)
            {
                RestoreCheckpoints(currentProgress, progressiveSize, halfOfProgressiveSize);
                return;
            }
            if (!CurrentResponse.IsScatter)
            {
                return;
            }
            // On a live scatter spin, a checkpoint fires only when progress lands exactly on the
            // half ("state_0") or the full size ("state_1"); passing over them without landing
            // fires nothing.
            if (currentProgress != halfOfProgressiveSize && currentProgress != progressiveSize)
            {
                return;
            }			
            await _animationSwitcher.PostStateMachineEventAsync(currentProgress == halfOfProgressiveSize ? "state_0" : "state_1");
        }

        private void RestoreCheckpoints(int currentProgress, int progressiveSize, int halfOfProgressiveSize)
        {
            // On restore, the checkpoints are set by range instead: "super_cont" from half upward
            // and "ultra_cont" only at full size, both shown as completed without animation.
            if (currentProgress >= halfOfProgressiveSize)
            {
                _progressBar.FindById<AbstractNode>("super_cont").PostStateMachineEventAsync("completed");
            }

            if (currentProgress == progressiveSize)
            {
                _progressBar.FindById<AbstractNode>("ultra_cont").PostStateMachineEventAsync("completed");
            }
        }

        public void Handle(BetChanged message) {
            SwitchProgressBarState();			
        }

        private void SwitchProgressBarState() {
            // Runs on slot start and on every BetChanged, so the lock state follows bet changes as
            // they happen.
            _animationSwitcher.PostStateMachineEventAsync(IsFeatureActive ? "restore" : "locked");
        }

        public override void Dispose()
        {
            _actionLauncher?.Dispose();			
            base.Dispose();
        }
    }
}
