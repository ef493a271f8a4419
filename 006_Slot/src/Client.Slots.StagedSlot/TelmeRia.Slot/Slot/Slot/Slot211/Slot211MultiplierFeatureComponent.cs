/*
 * Keeps the on-screen multiplier in step with the progress value that the spin response stores for
 * the current bet id. It posts state events to the "multiplier_number" container, plays transition
 * animations, and locks every indicator but the current one during free spins. Initialize reads
 * the start-game response. Run changes the multiplier after spins with no win lines and no active
 * free spins, while the bonus line animation and free-spin end handling request the change in
 * other cases. _currentProgress remembers the last value shown, so a request for the same value
 * yields an empty action. When a bonus follows the last free spin, OnMakeRequest moves IsBonus
 * into IsStartBonusAfterFreeSpins and FreeSpins.End restores it, and Slot211StartBonusComponent
 * plays the change before the bonus. Bet changes are intercepted and may need confirmation in a
 * popup.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.Slot.Slot125;
using TelmeRia.Slot.Slot.Slot211.ChangeBet;
using TelmeRia.Slot.SlotCommon.Slot211;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.Scene.Resources;
using Slots.Common.Slot;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using ConditionExtensions = TelmeRia.Core.Conditions.ConditionExtensions;
using DelayAction = TelmeRia.Slot.Actions.DelayAction;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot211
{
    internal class Slot211MultiplierFeatureComponent : ListenerSlotComponent,
        IListener<SlotEvents.BonusCanceled>,
        IListener<SlotEvents.ProgressiveBonusCompleted>,
        IListener<TelmeRia.Slot.Events.SoundEvents.StartFreeSpinsClose>,
        IListener<TelmeRia.Core.EventArgs.FreeSpins.End>,
        IListener<BetChanged>,
        IListener<BetChangeRequest>,
        IRunnerComponent
    {
        private readonly Slot211Config _config;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly IFaceliftFeatureChecker _faceliftFeatureChecker;
        private readonly IStageHolder _stageHolder;

        /// <summary>
        /// Starts fire-and-forget multiplier changes (ChangeMultiplier). InitializeMultiplier calls
        /// End on it, and OnActiveChanged pauses it together with _actionLauncher.
        /// </summary>
        private Slot125ActionActivatorProvider _actionActivatorProvider;
        /// <summary>
        /// Starts multiplier changes that the caller awaits (ChangeMultiplierAsync).
        /// </summary>
        private ActionLauncher _actionLauncher;
        private ContainerNode _multiplierNumbers;

        private readonly Slot211Helper _slotHelper = new Slot211Helper();
        /// <summary>
        /// Position in this list is compared with the progress value in EnableMultipliers, so index
        /// i is the indicator for progress i.
        /// </summary>
        private readonly List<AbstractNode> _multiplierIndicatorList = new List<AbstractNode>();
        private readonly IActivityFreeSpinsDetector _freeSpinsDetector = new FreeSpinsActivityEngineDetector();

        /// <summary>
        /// Set by OnMakeRequest on the last free spin when that response was a bonus, and read by
        /// Slot211StartBonusComponent and the free-spin end handlers.
        /// </summary>
        public bool IsStartBonusAfterFreeSpins { get; private set; }

        /// <summary>
        /// Last progress value shown; -1 until InitializeMultiplier first runs.
        /// </summary>
        private int _currentProgress = -1;
        /// <summary>
        /// After the player confirms the popup once, later bet changes skip it until the next spin
        /// request clears this flag.
        /// </summary>
        private bool _isBetChangePopupShown = false;

        public Slot211MultiplierFeatureComponent(
            Slot211Config config,
            IGameStateMachine<SpinResponse> stateMachine,
            IMachineOpenPopupManager machineOpenPopupManager,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IStageHolder stageHolder)
        {
            _config = config;
            _stateMachine = stateMachine;
            _machineOpenPopupManager = machineOpenPopupManager;
            _faceliftFeatureChecker = faceliftFeatureChecker;
            _stageHolder = stageHolder;
        }

        public override void Initialize()
        {
            base.Initialize();
            _actionActivatorProvider = new Slot125ActionActivatorProvider(MachineEnvironment.Game.FramePulse);
            _actionLauncher = new ActionLauncher(MachineEnvironment.Game.FramePulse);
            _multiplierNumbers = MachineEnvironment.SlotScene.FindById<ContainerNode>("multiplier_number");
            _multiplierIndicatorList.AddRange(_multiplierNumbers.FindAllByPattern<AbstractNode>("number_{0}"));

            // Order matters: InitializeMultiplier sets _currentProgress and the container state
            // before EnableMultipliers sets each indicator to locked or active.
            _slotHelper.UpdateMultipliers(_multiplierNumbers, StartGameResponse);
            InitializeMultiplier(StartGameResponse);
            EnableMultipliers(StartGameResponse);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetMakeRequest().ParamedEntered += OnMakeRequest;
            _stateMachine.GetEndFreeSpinToIdle().Triggered += OnFreeSpinsEnded;
            _stateMachine.GetEndOfFreeSpinsToExtraWin().Triggered += OnFreeSpinsEnded;
            MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetMakeRequest().ParamedEntered -= OnMakeRequest;
            _stateMachine.GetEndFreeSpinToIdle().Triggered -= OnFreeSpinsEnded;
            _stateMachine.GetEndOfFreeSpinsToExtraWin().Triggered -= OnFreeSpinsEnded;
            MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;
            base.Unsubscribe();
        }

        private void OnMakeRequest(SpinResponse current, SpinResponse previous)
        {
            IsStartBonusAfterFreeSpins = false;
            _isBetChangePopupShown = false;
            // On the last free spin the bonus flag is stored here and cleared on the response.
            // Checks on current.IsBonus therefore see false until Handle(FreeSpins.End) sets it
            // back.
            if (_freeSpinsDetector.IsLastFreeSpin(current, previous))
            {
                IsStartBonusAfterFreeSpins = current.IsBonus;
                current.IsBonus = false;
            }
        }

        private void OnActiveChanged(GameComponent pulser)
        {
            // Both launchers stop advancing while the game scene is inactive and resume when it
            // becomes active.
            _actionActivatorProvider.Pause(!pulser.Active);
            _actionLauncher.Pause = !pulser.Active;
        }

        private void OnFreeSpinsStarted()
        {
            EnableMultipliers(CurrentResponse);
        }

        private void OnFreeSpinsEnded(Monosyne.Events.Event e)
        {
            EnableMultipliers(CurrentResponse);

            // When a bonus follows the free spins, the change is left to
            // Slot211StartBonusComponent, which awaits ChangeMultiplierAsync before starting the
            // bonus.
            if (!IsStartBonusAfterFreeSpins)
            {
                ChangeMultiplier();
            }
        }

        public void Handle(SlotEvents.BonusCanceled e)
        {
            // Passing true shows "x{progress}" even if the start response is flagged as a bonus.
            InitializeMultiplier(StartGameResponse, true);
            EnableMultipliers(StartGameResponse);
        }

        public void Handle(SlotEvents.ProgressiveBonusCompleted e)
        {
            // The event carries the start game in the common model, so it is converted to the core
            // StartGameResponse before its SpinResponse is read.
            var startGameResponse = MachineEnvironment.ResponseConverter.Convert<StartGameResponse, TelmeRia.Core.ReelNetAPI.StartGameResponse>(e.StartGame);
            InitializeMultiplier(startGameResponse.SpinResponse);
            EnableMultipliers(startGameResponse.SpinResponse);
        }

        public void Handle(TelmeRia.Slot.Events.SoundEvents.StartFreeSpinsClose e)
        {
            OnFreeSpinsStarted();
        }

        public void Handle(TelmeRia.Core.EventArgs.FreeSpins.End e)
        {
            // Undoes what OnMakeRequest did: IsBonus is set back on the current response, and the
            // previous response's free-spin count is zeroed so checks on it no longer see free
            // spins.
            if (IsStartBonusAfterFreeSpins)
            {
                CurrentResponse.IsBonus = true;
                PreviousResponse.FreeSpins.Count = 0;
            }
        }

        public void Handle(BetChanged message)
        {
            InitializeMultiplier(CurrentResponse);
        }

        /// <summary>
        /// The bet changes only if the popup can be skipped or the player closes it with true (the
        /// back button). For example, on a bet with progress 2, no earlier confirmation and a plain
        /// increase, the popup opens; a true result applies the change and sets the flag, and a
        /// false result leaves the bet unchanged.
        /// </summary>
        public async void Handle(BetChangeRequest message)
        {
            if (IsCanSkipPopup(message.BetChangeType))
            {
                message.ChangeBetAction();
            }
            else if (await ShowBetChangePopupAsync())
            {
                message.ChangeBetAction();
                _isBetChangePopupShown = true;
            }
        }

        /// <summary>
        /// Any single reason is enough. The last one covers a current bet with zero progress.
        /// </summary>
        private bool IsCanSkipPopup(BetChangeType type)
        {
            return _isBetChangePopupShown
                || IsCanSkipMaxBet(type)
                || IsCanSkipMaxBetFs(type)
                || IsCanSkipIncreaseMax(type)
                || IsCanSkipDecreaseMax(type)
                || !IsCurrentMultiplierHasProgress();
        }

        private bool IsCanSkipMaxBet(BetChangeType type)
        {
            // MaxBet while the bet is already at its maximum skips the popup only when the
            // facelift feature is off.
            return !_faceliftFeatureChecker.FaceliftEnabled()
                && type == BetChangeType.MaxBet
                && MachineEnvironment.BetManager.TotalFeatureValue == MachineEnvironment.BetManager.MaxFeatureValue;
        }

        private bool IsCanSkipIncreaseMax(BetChangeType type)
        {
            // IncreaseMax at the maximum bet, like DecreaseMax at the minimum below, is allowed
            // without asking.
            return type == BetChangeType.IncreaseMax
                && MachineEnvironment.BetManager.TotalFeatureValue == MachineEnvironment.BetManager.MaxFeatureValue;
        }

        private bool IsCanSkipDecreaseMax(BetChangeType type)
        {
            return type == BetChangeType.DecreaseMax
                && MachineEnvironment.BetManager.TotalFeatureValue == MachineEnvironment.BetManager.MinFeatureValue;
        }

        private bool IsCanSkipMaxBetFs(BetChangeType type)
        {
            // Any MaxBet request during free spins skips the popup.
            return type == BetChangeType.MaxBet
                && MachineEnvironment.SlotState.IsFreespins;
        }

        private Task<bool> ShowBetChangePopupAsync()
        {
            return _machineOpenPopupManager.OpenPopupAsync<ChangeBetPopupController, Unit, bool>(
                Unit.Nothing,
                _stageHolder.CurrentStage.StageCancellationToken,
                BlockingActionCommandType.ShowChangeBetPopup,
                true,
                BlockingActionSource.Machine);
        }

        private bool IsCurrentMultiplierHasProgress()
        {
            return GetBetProgress(CurrentResponse) > 0;
        }

        private void InitializeMultiplier(SpinResponse response, bool isCancelBonus = false)
        {
            // Ends any running activator action before posting states, so an unfinished animation
            // does not overwrite them. "default" is posted first, then "bonus" or "x" plus the
            // progress; for example, progress 3 on a non-bonus response gives "x3".
            var progress = GetBetProgress(response);
            _currentProgress = progress;
            _actionActivatorProvider.End();
            _multiplierNumbers.PostStateMachineEvent("default");
            _multiplierNumbers.PostStateMachineEvent(response.IsBonus && !isCancelBonus ? "bonus" : ("x" + progress));
        }

        private int GetBetProgress(SpinResponse response)
        {
            var betId = MachineEnvironment.BetManager.BetId;
            // The feature entry whose id matches the current BetId supplies the value; if no entry
            // matches, the result is 0.
            var progress = response.GetProgressFeature().FirstOrDefault(x => x.id == betId);
            return progress?.value ?? 0;
        }

        /// <summary>
        /// Compares the current response's progress with _currentProgress and stores the new value
        /// as soon as it differs, so calling this twice for the same response gives an empty action
        /// the second time. The animation name uses the previous response's progress: previous 1
        /// and current 2 give "x1_to_x2".
        /// </summary>
        public AbstractIntervalAction GetChangeMultiplierAction()
        {
            var value = GetBetProgress(CurrentResponse);
            var previousValue = GetBetProgress(PreviousResponse);

            if (value == _currentProgress)
                return new EmptyIntervalAction(0);

            _currentProgress = value;

            // Progress 0 on a bonus response sends PopupIsOpened and plays "x{previous}_to_bonus"
            // between the configured delays. Progress 0 without a bonus plays "to_x0" with zero
            // delays.
            if (value == 0)
            {
                if (CurrentResponse.IsBonus)
                {
                    MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsOpened>();
                }
                var changeMultiplierAction = _multiplierNumbers.GetAnimation(CurrentResponse.IsBonus ? $"x{previousValue}_to_bonus" : "to_x0");
                return new SequenceInterval(
                    new DelayAction(CurrentResponse.IsBonus ? _config.MultiplierFeature.DelayBeforeChangeToBonus : 0),
                    changeMultiplierAction,
                    new DelayAction(CurrentResponse.IsBonus ? _config.MultiplierFeature.DelayAfterChangeToBonus : 0)
                );
            }

            return _multiplierNumbers.GetAnimation($"x{previousValue}_to_x{value}");
        }

        public AbstractIntervalAction GetImmediatelyChangeMultiplierAction()
        {
            return new FuncIntervalAction(() => ChangeMultiplier(), true);
        }

        private void ChangeMultiplier()
        {
            _actionActivatorProvider.StartAction(GetChangeMultiplierAction());
        }

        public Task ChangeMultiplierAsync()
        {
            return _actionLauncher.StartActionAsync(GetChangeMultiplierAction());
        }

        private void EnableMultipliers(SpinResponse response)
        {
            // Indicators are locked only while the response has free spins, and then all except
            // the one at the progress index are locked. For example, with progress 2 during free
            // spins, index 2 is active and all others are locked; outside free spins all are
            // active.
            var value = GetBetProgress(response);
            for (int i = 0; i < _multiplierIndicatorList.Count; i++)
            {
                bool isLocked = response.FreeSpins.Count > 0 && i != value;
                _multiplierIndicatorList[i].PostStateMachineEvent(isLocked ? "locked" : "active");
            }
        }

        public override void Dispose()
        {
            // Null-conditional because _actionLauncher is only created in Initialize.
            _actionLauncher?.Dispose();
            base.Dispose();
        }

        private bool IsWin()
        {
            return CurrentResponse.WinLines.Count > 0;
        }

        /// <summary>
        /// Runner hook after a spin: it updates the multiplier numbers and animates only if the
        /// spin had no win lines and the free-spin detector reports no activity.
        /// </summary>
        public void Run(Awaiter<bool> awaiter)
        {
            _slotHelper.UpdateMultipliers(_multiplierNumbers, CurrentResponse);

            if (!IsWin() && !_freeSpinsDetector.IsActive(null, CurrentResponse, PreviousResponse))
            {
                ChangeMultiplier();
            }
        }
    }
}
