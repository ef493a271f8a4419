/*
 * Drives the Slot203 jackpot panel and the goblin progress bar. It reads progressive states, the
 * average bet and the goblin count from spin responses, and posts animation states around free
 * spins. The displayed jackpot is the average bet times the line count times a multiplier taken
 * from a progressive checkpoint. MakeRequest exits and AverageBetChanged messages keep that figure
 * current. After each spin, Run compares the previous and current progressive state. A drop in
 * progress means the collection completed, so it shows the jackpot popups, and on the last locked
 * free spin it prepares a presents popup. JackpotWin opens the jackpot popup and then updates the
 * session data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.EventArgs;
using FreeSpins = TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.Jackpot.Old.InnerJackpot;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot203;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.UserInfo;
using Slots.Common.BlockingAction;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot234.Progressive
{
    public class Slot203JackpotPanelProgressiveComponent : ListenerSlotComponent, IListener<Slot203Events.JackpotWin>, IListener<Slot203Events.AverageBetChanged>, IListener<FreeSpins.Start>, IListener<FreeSpins.End>, IListener<FreeSpins.Recovery>, IListener<SlotEvents.ProgressiveBonusCompleted>, IRunnerComponent
    {
        private AbstractNode _goblinProgress;
        private ProgressBarNode _goblinProgressBar;
        private BitmapTextNode _jackpotText;
        private BitmapTextNode _collectText;
        private BitmapTextNode _collectCompletedText;
        private BitmapTextNode _tooltipBonusGoblinsCount;
        private AbstractNode _presentsInfoPopup;
        private AbstractNode _jackpotInfoPopup;
        private AbstractNode _jackpotWinPopup;
        private AbstractNode _jackpotPanel;
        private int _maxProgress;
        private int _currentProgress;
        /// <summary>
        /// The multiplier starts at 1 and changes only when the jackpot state carries checkpoints.
        /// The max and current progress are rewritten on every ParseProgressiveState call.
        /// </summary>
        private double _averageBet;

        private readonly Slot203Config _slotConfig;
        private readonly Slot203Helper _slotHelper;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly IStageHolder _stageHolder;
        private readonly IGameSession _gameSession;
        private ActionLauncher _actionLauncher;

        /// <summary>
        /// Starts out empty, is replaced by the presents popup animation in Run, and is reset to
        /// empty whenever free spins start or recover.
        /// </summary>
        public AbstractIntervalAction FreeSpinsEndAction { get; private set; }= new EmptyIntervalAction();

        private double _multiplier = 1;
        private readonly IActivityFreeSpinsDetector _detector = new FreeSpinsActivityEngineDetector();

        public Slot203JackpotPanelProgressiveComponent(Slot203Config config
                                                     , Slot203Helper slotHelper
                                                     , IMachineOpenPopupManager machineOpenPopupManager
                                                     , IStageHolder stageHolder
                                                     , IGameSession gameSession)
        {
            _slotConfig = config;
            _slotHelper = slotHelper;
            _machineOpenPopupManager = machineOpenPopupManager;
            _stageHolder = stageHolder;
            _gameSession = gameSession;
        }

        public override void Initialize()
        {
            base.Initialize();

            InitializeJackpotPanel();

            // Run awaits animations through this launcher, so Initialize must run before any Run
            // call.
            _actionLauncher = new ActionLauncher(((GameEnvironment)MachineEnvironment).Game.FramePulse);

            var response = MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse;
            // The multiplier and progress must be parsed before the texts below use them.
            UpdateAverageBet(response.GetAverageBet());
            UpdateMultiplier(response.ProgressiveStates);
            ParseProgressiveState(response.ProgressiveStates);

            SetupJackpotProgressSize();
            UpdateJackpot();

            SetupGoblinsProgressBar();
            // The bar's range is set before its value, so the count is applied within 0..7.
            UpdateGoblinsProgressBar(response);

            ShowGoblinsProgress(response);
        }

        private void InitializeJackpotPanel()
        {
            _jackpotPanel = MachineEnvironment.SlotScene.FindById<AbstractNode>("jackpot");
            _goblinProgress = MachineEnvironment.SlotScene.FindById<AbstractNode>("progress_goblin");
            _goblinProgressBar = _goblinProgress.FindById<ProgressBarNode>("progress");
            _jackpotText = _jackpotPanel.FindById<BitmapTextNode>("jackpot_txt");
            _collectText = _jackpotPanel.FindById<BitmapTextNode>("progress_size_txt");
            _collectCompletedText = _jackpotPanel.FindById<BitmapTextNode>("progress_txt");
            _tooltipBonusGoblinsCount = MachineEnvironment.SlotScene.FindById<BitmapTextNode>("collect_goblin_txt");
            _jackpotInfoPopup = MachineEnvironment.SlotScene.FindById<AbstractNode>("info_jackpot_popup");
            _jackpotWinPopup = MachineEnvironment.SlotScene.FindById<AbstractNode>("tooltip_win_jackpot");
            _presentsInfoPopup = MachineEnvironment.SlotScene.FindById<AbstractNode>("info_presents_popup");
        }

        public override void Subscribe()
        {
            base.Subscribe();
            MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;

            if(GameStateMachine != null)
                GameStateMachine.MakeRequest.Exited += OnMakeRequest;
        }

        private void SetupJackpotProgressSize()
        {
            _collectText.Text = string.Format(_slotConfig.FreeSpins.CollectTemplate, _maxProgress);
        }

        private void UpdateJackpot(bool useMax = false)
        {
            var jackpot = GetJackpot().ToCommaSeparatedString();

            _jackpotText.Text = jackpot;
            _jackpotWinPopup.FindById<BitmapTextNode>("jackpot_txt").Text = jackpot;

            // When useMax is true, the completed count shown equals the maximum, so the text
            // reports the collection as full.
            var countCompleted = useMax ? _maxProgress : _currentProgress;
            _collectCompletedText.Text = string.Format(_slotConfig.FreeSpins.CollectCompletedTemplate, countCompleted, _maxProgress);
        }

        private void SetupGoblinsProgressBar()
        {
            _goblinProgressBar.Numeric.Min = 0;
            // The range 0..7 matches the 7 used in UpdateGoblinsProgressBar for the remaining
            // count.
            _goblinProgressBar.Numeric.Max = 7;
        }

        private void UpdateGoblinsProgressBar(SpinResponse spinResponse)
        {
            var countFeature = spinResponse.GetCountFeature();
            _goblinProgressBar.Numeric.Value = countFeature.count;
            // For example, a count of 3 puts the bar at 3 and sets the tooltip to "4".
            _tooltipBonusGoblinsCount.Text = (7 - countFeature.count).ToString();
        }

        private void ShowGoblinsProgress(SpinResponse response)
        {
            var isBonus = response.FreeSpins.Count > 0;

            // "default" is posted first, and then the final state. The final state is "hide" while
            // in the base-spin stage or while the response has any free spins.
            _goblinProgress.PostStateMachineEvent("default");
            _goblinProgress.PostStateMachineEvent(IsGoblinBonusLocked(response) || isBonus ? "hide" : "default");
        }

        private void HideGoblinsProgress()
        {
            _goblinProgress.PostStateMachineEvent("hide");
        }

        private void UpdateMultiplier(IList states)
        {
            var state = GetJackpotProgressState(states);
            // Without checkpoints, the previous multiplier is kept.
            if(state.checkpoints != null)
                _multiplier = GetMultiplier(state);
        }

        private void ParseProgressiveState(IList states)
        {
            var state = GetJackpotProgressState(states);

            _maxProgress = state.progressiveSize;
            _currentProgress = state.currentProgress;
        }

        public void Handle(FreeSpins.End message)
        {
            _jackpotPanel.PostStateMachineEvent("fs");
            ShowGoblinsProgress(CurrentResponse);
        }

        public void Handle(FreeSpins.Start message)
        {
            // Acts only when the message reports zero current free spins.
            if(message.CurrentFreeSpins > 0)
                return;

            PostStatesOnFreeSpinsStart();
        }

        public void Handle(FreeSpins.Recovery message)
        {
            PostStatesOnFreeSpinsStart();
        }

        public void Handle(SlotEvents.ProgressiveBonusCompleted message)
        {
            // The bar is refreshed from the last spin result carried in the start-game data of the
            // message.
            var response = message.StartGame.lastSpinResult.ToSpinResponse();
            UpdateGoblinsProgressBar(response);
        }

        private void PostStatesOnFreeSpinsStart()
        {
            _jackpotPanel.PostStateMachineEvent("fs");
            FreeSpinsEndAction = new EmptyIntervalAction();
            HideGoblinsProgress();
        }

        private void OnMakeRequest()
        {
            // The average bet is re-read from the current response after each request, so the
            // jackpot text follows it.
            UpdateAverageBet(CurrentResponse.GetAverageBet());
            UpdateJackpot();
        }

        public async void Run(Awaiter<bool> awaiter)
        {
            ParseProgressiveState(CurrentResponse.ProgressiveStates);
            // The reference is held across the awaited popup animations and released once the
            // spin's panel work is done.
            awaiter.AddRef();

            // For example, previous progress 49 and current progress 0 count as an end, so the
            // texts show full progress while the win popup plays.
            var isEnd = IsEndOfJackpotProgressReached(PreviousResponse, CurrentResponse);

            if(isEnd)
            {
                DisableControls();
                UpdateJackpot(true);

                // The info popup plays only on the spin where the stage leaves BASE_SPIN.
                if(IsFirstTimeProgressFinished(PreviousResponse, CurrentResponse))
                {
                    await _actionLauncher.StartActionAsync(_jackpotInfoPopup.GetAnimation("show"));
                }

                await _actionLauncher.StartActionAsync(_jackpotWinPopup.GetAnimation("show"));
            }

            // After the popups, the texts revert to the real current progress.
            UpdateJackpot();

            // On the last free spin, while in the base-spin stage and without a collection end,
            // the presents popup is prepared with the remaining count. For example, a max of 50
            // and a current of 42 give "8".
            if(_detector.IsLastFreeSpin(CurrentResponse, PreviousResponse) && IsGoblinBonusLocked(CurrentResponse) && !isEnd)
            {
                _presentsInfoPopup.FindById<BitmapTextNode>("presents_left_text").Text = (_maxProgress - _currentProgress).ToString();
                FreeSpinsEndAction = _presentsInfoPopup.GetAnimation("show");
            }

            awaiter.Release();
        }

        public async void Handle(Slot203Events.JackpotWin message)
        {
            await ShowBonusJackpotPopupAsync(GetJackpot());
            // Session data is updated only after the popup task completes.
            UpdateUserBalance(message.UserLevel, message.UserStatus);
        }

        private void UpdateUserBalance(UserLevel userLevel, UserStatus userStatus)
        {
            _gameSession.UpdateData(userLevel, userStatus);
        }

        private Task ShowBonusJackpotPopupAsync(double jackpot)
        {
            return _machineOpenPopupManager.OpenPopupAsync<InnerJackpotPopupController<InnerJackpotPopupWithSkipV3>, double, Unit> (jackpot, _stageHolder.CurrentStage.StageCancellationToken, BlockingActionCommandType.OpenJackpotPopup, true, BlockingActionSource.Machine);
        }

        private void DisableControls()
        {
            MachineEnvironment.EventAggregator.SendMessageAsync<SlotEvents.PopupIsOpened>();
        }

        private bool IsFirstTimeProgressFinished(SpinResponse previousResponse, SpinResponse currentResponse)
        {
            return IsGoblinBonusLocked(previousResponse) && !IsGoblinBonusLocked(currentResponse);
        }

        private ProgressiveState GetJackpotProgressState(IList states)
        {
            // First() requires at least one state matching the configured jackpot id.
            return _slotHelper.GetProgressStates(states, _slotConfig.FreeSpins.JackpotProgressiveId).First();
        }

        private bool IsGoblinBonusLocked(SpinResponse response)
        {
            return _slotHelper.IsGoblinBonusLocked(response);
        }

        private double GetMultiplier(ProgressiveState state)
        {
            // Uses the value of the first checkpoint with this win type, and falls back to 1 if
            // there is none.
            var checkpoint = state.checkpoints.FirstOrDefault(x => x.winType == "COLLECT_AVERAGE_WITH_CURRENT_BET_MULTIPLIER_PRIZE");
            return checkpoint != null ? checkpoint.ValueAsDouble() : 1;
        }

        private void UpdateAverageBet(double averageBet)
        {
            _averageBet = averageBet;
        }

        private double GetBet()
        {
            return _averageBet * MachineEnvironment.BetManager.LinesCount;
        }

        private double GetJackpot()
        {
            // For example, an average bet of 2 on 5 lines with a multiplier of 10 gives a jackpot
            // of 100.
            return GetBet() * _multiplier;
        }

        private bool IsEndOfJackpotProgressReached(SpinResponse previousResponse, SpinResponse currentResponse)
        {
            var previousProgressiveState = GetJackpotProgressState(previousResponse.ProgressiveStates);
            var currentProgressiveState = GetJackpotProgressState(currentResponse.ProgressiveStates);

            // Only a decrease counts. Equal or rising progress is not an end.
            return currentProgressiveState.currentProgress < previousProgressiveState.currentProgress;
        }

        public void Handle(Slot203Events.AverageBetChanged message)
        {
            UpdateAverageBet(message.AverageBet);
            UpdateJackpot();
        }

        private void OnActiveChanged(Monosyne.Components.GameComponent pulser)
        {
            // The launcher is paused while the game scene is inactive.
            _actionLauncher.Pause = !pulser.Active;
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;

            // Mirrors Subscribe, including the null check on the state machine, so both handlers
            // are detached.
            if(GameStateMachine != null)
                GameStateMachine.MakeRequest.Exited -= OnMakeRequest;

            base.Unsubscribe();
        }
    }
}
