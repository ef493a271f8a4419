/*
 * Drives the Slot180 progress meter and the bonus it triggers. The detector maps a progressive id
 * to a quest type. The panel clamps progress and flags a bonus when the meter is full. The
 * component then runs the bonus popup, sends the win, fetches fresh game state and resets the
 * meter to the next progressive. It also runs post_bonus features from trigger events before
 * passing the event's awaiter to the base Run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Slot.Components.RandomFeature;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Slot.Slot.Slot166;
using Monosyne.Components;
using Newtonsoft.Json;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines;
using Slots.Common.Settings;
using Slots.Common.Slot;
using ProgressResult = TelmeRia.Slot.Components.ProgressPanel.ProgressResult;

namespace TelmeRia.Slot.Slot.Slot180.ProgressPanel
{
    /// <summary>
    /// Splits a contiguous id range into stateCount bands of stateRange ids each and numbers them
    /// from 1.
    /// </summary>
    internal class Slot180ProgressivePanelStateDetector
    {
        private readonly int _minState;
        private readonly int _stateRange;
        private readonly int _stateCount;
        private readonly int _maxState;

        public Slot180ProgressivePanelStateDetector(int minState, int stateCount, int stateRange)
        {
            _minState = minState;
            _stateCount = stateCount;
            _stateRange = stateRange;

            // Last id in the range, e.g. min 10, count 3, range 5 gives 24.
            _maxState = _minState + stateCount * _stateRange - 1;
        }

        public int DetectState(int progressiveId)
        {
            if (progressiveId < _minState || progressiveId > _maxState)
            {
                return -1;
            }

            // Counts bands back from the top: with min 10, count 3, range 5, id 10 gives 3 - 14/5
            // = 1, id 15 gives 3 - 9/5 = 2, id 24 gives 3.
            return _stateCount - (_maxState - progressiveId) / _stateRange;
        }
    }

    internal class Slot180ProgressPanel : ProgressPanel<Slot180ProgressPanelView>
    {
        public Slot180ProgressPanel(Slot180ProgressPanelView view) 
            : base(view, Array.Empty<int>())
        {
        }

        public override void Reset(int size)
        {
            base.Reset(size);
            // Progress is zeroed after the base reset, so the full-meter check in
            // UpdateProgressAsync sees a fresh meter.
            Current = 0;
        }

        public override async Task<ProgressResult> UpdateProgressAsync(SpinResult spinResult, ProgressiveState progressiveState)
        {
            FixProgressive(progressiveState);
            // If a fresh panel is handed a meter that is already full, it shows the meter filled
            // and reports a bonus directly, skipping the base update.
            if (Current == 0 && progressiveState.currentProgress == progressiveState.progressiveSize)
            {
                await _view.IncrementProgress(progressiveState.currentProgress, progressiveState.progressiveSize, progressiveState.coinsPrizePool, new List<IconIndex>());
                return new ProgressResult { IsBonus = true };
            }
            return await base.UpdateProgressAsync(spinResult, progressiveState);
        }

        public void SetQuestType(RandomFeatureType questType)
        {
            _view.SetQuestType(questType);
        }

        public void SetLastTriggeredFeatureInfo(RandomFeatureTriggerInfo<IRandomFeatureItem> info)
        {
            _view.SetLastTriggeredFeatureInfo(info);
        }

        /// <summary>
        /// Caps currentProgress at progressiveSize in place, so the caller's state object is
        /// changed too.
        /// </summary>
        private void FixProgressive(ProgressiveState progressiveState)
        {
            if (progressiveState.currentProgress > progressiveState.progressiveSize)
            {
                progressiveState.currentProgress = progressiveState.progressiveSize;
            }
        }
    }

    internal class Slot180ProgressPanelComponent : ProgressPanelComponent<Slot180ProgressPanel, Slot180ProgressBonus>,
        IListener<RandomFeatureEvents.FeatureTriggered<IRandomFeatureItem>>
    {
        private const int PopupCloseDelay = 1000;

        private readonly IGameService _gameService;
        private readonly Slot180ProgressivePanelStateDetector _stateDetector;

        protected override ProgressiveState ProgressiveState => GetProgressiveState(SpinResult);

        public Slot180ProgressPanelComponent(IGameService gameService,
            Slot180ProgressivePanelStateDetector stateDetector,
            Slot180ProgressPanel panel, Slot180ProgressBonus progressBonus) 
            : base(panel, progressBonus)
        {
            _gameService = gameService;
            _stateDetector = stateDetector;
        }

        public override void Initialize()
        {
            base.Initialize();
            _progressPanel.SetQuestType((RandomFeatureType)_stateDetector.DetectState(ProgressiveState.id));
        }

        public override void Subscribe()
        {
            base.Subscribe();
            MachineEnvironment.EventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.EventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        protected override async void SlotStarted()
        {
            // Only a bonus being restored on start runs here. Afterwards the state machine is
            // resumed whether the bonus completed or was cancelled.
            if (!IsRestoreProgressBonus)
            {
                return;
            }
            try
            {
                await RunBonusAsync(SpinResult.averageBet);
            }
            catch (OperationCanceledException)
            {
            }
            
            GameStateMachine.Resume();
        }

        /// <summary>
        /// Left empty so the base Run happens only from Handle, after any post_bonus feature has
        /// been triggered.
        /// </summary>
        public override void Run(Awaiter<bool> awaiter) { }

        protected override async Task ProgressBonus(ProgressResult progressResult, ProgressiveState progressiveDto)
        {
            if (progressResult.IsBonus)
            {
                await RunBonusAsync(Slot166Helper.GetAverageBet(SpinResult));
            }
        }

        protected override void SendWinMessage() { }

        /// <summary>
        /// Waits a frame and clears the footer win. It runs the popup until a pick is made, then
        /// announces and records the win. Finally it fetches state, shows the finish popup and
        /// resets the meter from the fetched last spin result.
        /// </summary>
        private async Task RunBonusAsync(double averageBet)
        {
            await ((GameEnvironment)MachineEnvironment).Game.NextFrameActionPass;
            MachineEnvironment.Footer.ResetWin();
            var result = await _progressBonus.Run(averageBet);
            MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.Win(result.Win));
            ProcessBonusResult(result);
            var startGame = SendStartGameRequestAsync();
            // The state request and the delay run together, so the finish popup waits for
            // whichever is slower.
            await Task.WhenAll(startGame, Task.Delay(PopupCloseDelay));
            await _progressBonus.ShowFinishPopupAsync();
            ResetProgress(GetProgressiveState(startGame.Result.lastSpinResult));
        }

        protected override void ProcessBonusResult(ProgressBonusResult result)
        {
            CurrentResponse.WinAmount = result.Win;
        }

        /// <summary>
        /// Repeats the state call while it fails, with a token that is never cancelled here. Any
        /// exception that still escapes is swallowed and null is returned.
        /// </summary>
        private async Task<StartGameResponse> SendStartGameRequestAsync()
        {
            StartGameResponse response = null;
            var requestFacade = MachineEnvironment.SlotRequestFacade;
            var gameInfo = MachineEnvironment.GameInfo;
            try
            {
                using (var ts = new System.Threading.CancellationTokenSource())
                {
                    response = await requestFacade.CallAndRepeatWhileFails(async () =>
                    {
                        return await _gameService.StateAsync(gameInfo.gameSubTypeId);
                    }, ts.Token);
                }
            }
            catch (OperationCanceledException) { }
            catch (Exception) { }
            return response;
        }

        /// <summary>
        /// Runs on each feature trigger event. A post_bonus feature is triggered and awaited first,
        /// then the panel records the trigger info and the event's awaiter goes to the base Run.
        /// </summary>
        public async void Handle(RandomFeatureEvents.FeatureTriggered<IRandomFeatureItem> message)
        {
            await ConditionalTriggerAsync(message.FeatureInfo, message.Awaiter);
            _progressPanel.SetLastTriggeredFeatureInfo(message.FeatureInfo);
            base.Run(message.Awaiter);
        }

        private ProgressiveState GetProgressiveState(SpinResult spinResult)
        {
            // Picks the first progressive that is not stopped and whose id is not 16; First throws
            // if none qualifies.
            return spinResult.progressiveStates.First(i => !i.stopped && i.id != 16);
        }

        private void ResetProgress(ProgressiveState state)
        {
            _progressPanel.SetQuestType((RandomFeatureType)_stateDetector.DetectState(state.id));
            _progressPanel.Reset(state.progressiveSize);
        }

        private Task ConditionalTriggerAsync(RandomFeatureTriggerInfo<IRandomFeatureItem> info, Awaiter<bool> awaiter)
        {
            if (info.Feature.FeatureType != RandomFeatureType.post_bonus)
            {
                return Task.FromResult(0);
            }

            // The extra reference keeps the event's awaiter from completing until TriggerAsync
            // ends. ContinueWith releases it whether that task succeeds or fails.
            awaiter.AddRef();
            return info.TriggerAsync()
                .ContinueWith(t => awaiter.Release());
        }
    }
}
