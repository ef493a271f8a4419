/*
 * Manages the per-bet progress bar and its size selection button. When InitGame is entered, the
 * facade is enabled only if the spin-progress condition holds, and its data and bet state are then
 * loaded. Bet-panel changes outside free spins and bonus refresh the facade, recompute whether a
 * progress is running and resize the bar. The button is disabled as each spin request starts. When
 * the request state exits, the active flag and the shared size value are recomputed and the model
 * is refreshed. While no progress runs, the button opens the size popup, and its result becomes
 * _progressBarSize, stored under "ActiveProgression".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.Progress;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot261.SpinProgress;
using TelmeRia.Slot.Slot.Slot343.Progress;
using TelmeRia.Slot.Slot.Slot376.Progress;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.StagesBase;
using static TelmeRia.Shared.Slot.Events.SlotEvents;

namespace TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet
{
    public class Slot376ProgressComponent : SlotComponent,
        IListener<BetChanged>
    {
        /// <summary>
        /// Id of the scene control whose first ButtonNode serves as the selection button.
        /// </summary>
        public const string SpinPanelId = "spin_progress";
        
        /// <summary>
        /// Maps a bar length to the index passed to ChangeProgressBarSizeAsync, so 15 maps to 1.
        /// For any other length, BetChanged skips the resize, while RunFlow(true) gets a
        /// KeyNotFoundException from the indexer and logs it.
        /// </summary>
        public readonly Dictionary<int, int> Size = new()
        {
            {10, 0},
            {15, 1},
            {20, 2}
        };

        /// <summary>
        /// Current bar length. It starts at 10 and is overwritten by the calculator for the current
        /// bet or by the popup result.
        /// </summary>
        public int _progressBarSize = 10;

        /// <summary>
        /// True while the bet's progress model has Value different from Size. It blocks both the
        /// popup and enabling the button.
        /// </summary>
        public bool _activeProgress;

        /// <summary>
        /// Last total bet handled. It starts at 0, so a repeat of the same total bet is ignored.
        /// </summary>
        private long _totalFeatureValue;

        private readonly IEventAggregator _eventAggregator;
        private readonly IProgressBarSizeCalculator _progressBarSizeCalculator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot261SpinProgressController _spinProgressController;
        private readonly IStageHolder _stageHolder;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot376ProgressPopupController _progressPopupController;
        private readonly Slot376ProgressFacade _progressFacade;
        private readonly ISlotSharedDataStorage _sharedDataStorage;
        private readonly ICondition _isBaseGame;
        private readonly ICondition _isSpinProgressActive;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly Lazy<ButtonNode> _spinProgressionButton;
        private readonly GameFeatureManager _featureManager;

        public Slot376ProgressComponent(ISlotSceneProvider slotSceneProvider,
            Slot376ProgressPopupController progressPopupController,
            IStageHolder stageHolder,
            ISlot261SpinProgressController spinProgressController,
            IProgressBarSizeCalculator progressBarSizeCalculator,
            IEventAggregator eventAggregator,
            IConditionProvider conditionProvider,
            IResponseProvider<SpinResponse> responseProvider,
            IGameStateMachine<SpinResponse> stateMachine,
            Slot376ProgressFacade progressFacade,
            ISlotSharedDataStorage sharedDataStorage,
            GameFeatureManager featureManager,
            ISlotStateProvider slotStateProvider)
        {
            _stageHolder = stageHolder;
            _spinProgressController = spinProgressController;
            _progressBarSizeCalculator = progressBarSizeCalculator;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _stateMachine = stateMachine;
            _progressFacade = progressFacade;
            _sharedDataStorage = sharedDataStorage;
            _featureManager = featureManager;
            _slotStateProvider = slotStateProvider;
            _progressPopupController = progressPopupController;
            // The scene lookup is deferred until Value is first read, which happens in Subscribe,
            // so the slot scene must be loaded by then.
            _spinProgressionButton = new(() => slotSceneProvider.SlotScene.FindById<ControlNode>(SpinPanelId).FindByType<ButtonNode>().ToList().FirstOrDefault());
            _isBaseGame = conditionProvider.GetCondition<ICondition>("SlotInBaseGame");
            _isSpinProgressActive = conditionProvider.GetCondition<ICondition>("IsSpinProgressActive");
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
            // Entering and Exited of the make-request state bracket each spin request: the button
            // is disabled before it and the progress is recomputed after it.
            _stateMachine.GetMakeRequest().Entering += OnEntering;
            _stateMachine.GetMakeRequest().Exited += OnSpinResponse;
            _stateMachine.GetInitGame().Entered += InitializeProgress;
            _spinProgressionButton.Value.Clicked += OnPopupSelectionButtonClicked;
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            _stateMachine.GetMakeRequest().Entering -= OnEntering;
            _stateMachine.GetMakeRequest().Exited -= OnSpinResponse;
            _stateMachine.GetInitGame().Entered -= InitializeProgress;
            _spinProgressionButton.Value.Clicked -= OnPopupSelectionButtonClicked;
            base.Unsubscribe();
        }

        public async void Handle(BetChanged message)
        {
            try
            {
                // Bet changes from any source other than the bet panel are ignored.
                if (message.BetUpdateSource != BetUpdateSource.BetPanel)
                    return;

                // The bar is not touched while the current response has free spins or is a bonus.
                if (_responseProvider.Current.FreeSpins.Count > 0 || _responseProvider.Current.IsBonus)
                    return;

                if (_totalFeatureValue == message.TotalBet)
                    return;

                _totalFeatureValue = message.TotalBet;
                // Facade bet state is awaited before the active flag and bar length are
                // recomputed.
                await _progressFacade.SetCurrentBetStateAsync();
                CalculateActiveProgressOnBet();
                // The resize runs only if the computed length is a key of Size.
                if (Size.TryGetValue(_progressBarSize, out var barIndex))
                    await _spinProgressController.ChangeProgressBarSizeAsync(barIndex, _stageHolder.CurrentStage.StageCancellationToken);

                // A running progress locks the button. Otherwise EnableButton still checks
                // autospins.
                if (_activeProgress)
                {
                    DisableButton();
                    return;
                }

                EnableButton();
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                Log.Error(e.Message);
            }
        }

        private void OnEntering()
        {
            DisableButton();
        }

        private void OnSlotInit()
        {
            RunFlow(true);
        }

        /// <summary>
        /// Does nothing while a progress runs or autospins are on. Otherwise it clears Disabled and
        /// posts "enable" followed by "up" to the button's state machine.
        /// </summary>
        public void EnableButton()
        {
            if (_activeProgress)
                return;

            if (_slotStateProvider.IsAutospins)
                return;

            _spinProgressionButton.Value.Disabled = false;
            _spinProgressionButton.Value.PostStateMachineEvent("enable");
            _spinProgressionButton.Value.PostStateMachineEvent("up");
        }

        public void DisableButton()
        {
            // Unconditional, unlike EnableButton.
            _spinProgressionButton.Value.Disabled = true;
            _spinProgressionButton.Value.PostStateMachineEvent("disable");
        }

        private void OnSpinResponse()
        {
            // With start false, RunFlow reaches no await, so it finishes before UpdateModel runs.
            RunFlow(false);
            UpdateModel();
        }

        public async void RunFlow(bool start)
        {
            try
            {
                // Always recomputes first, which also rewrites "ActiveProgression".
                CalculateActiveProgressOnBet();
                if (start && SlotInBaseGame())
                {
                    // The bar is resized only when start is true and the slot is in the base game.
                    await _spinProgressController.ChangeProgressBarSizeAsync(Size[_progressBarSize], _stageHolder.CurrentStage.StageCancellationToken);
                }

                if (_activeProgress)
                {
                    DisableButton();
                    return;
                }

                // The popup opens only on start in the base game, when the previous response had
                // no free spins. A null Previous makes the comparison false, so the popup still
                // opens.
                if (!start || !SlotInBaseGame() || _responseProvider.Previous?.FreeSpins.Count > 0)
                    return;

                // The popup's result replaces the bar length after the reset event is sent, and is
                // then stored for requests.
                int value = await _progressPopupController.ShowPopup(_stageHolder.CurrentStage.StageCancellationToken);
                ResetProgressBar();
                UpdateProgressBarSize(value);
                UpdateRequestParams();
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                Log.Error(e.Message);
            }
        }

        public bool SlotInBaseGame() => _isBaseGame.IsSatisfied();

        public void CalculateActiveProgressOnBet()
        {
            // When a model exists, the active flag compares Value with Size. For example, Value 7
            // with Size 15 is active, and the bar length comes from the calculator's GetSize. With
            // no model the flag is cleared and the length is kept.
            ProgressByBetItemModel? progressByBetItemModel = _progressBarSizeCalculator.ProgressByBetItemModel();

            if (progressByBetItemModel is not null)
            {
                _activeProgress = progressByBetItemModel.Value != progressByBetItemModel.Size;
                UpdateProgressBarSize(InitBarSize(progressByBetItemModel.Size));
            }
            else
            {
                _activeProgress = false;
            }

            UpdateRequestParams();
        }

        public void UpdateRequestParams()
        {
            // Publishes the current bar length; RunFlow, CalculateActiveProgressOnBet and the
            // button click all rewrite it.
            _sharedDataStorage.Set("ActiveProgression", _progressBarSize);
        }

        public void ResetProgressBar()
        {
            _eventAggregator.SendMessage(new ProgressBarSelectionPopupClosed());
        }

        public int InitBarSize(int size)
            => _progressBarSizeCalculator.GetSize(size);

        /// <summary>
        /// Ignored while a progress runs; otherwise it follows the same popup, reset, size and
        /// publish sequence as RunFlow.
        /// </summary>
        private async void OnPopupSelectionButtonClicked()
        {
            try
            {
                if (_activeProgress)
                    return;
                int value = await _progressPopupController.ShowPopup(_stageHolder.CurrentStage.StageCancellationToken);
                ResetProgressBar();
                UpdateProgressBarSize(value);
                UpdateRequestParams();
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                Log.Error(e.Message);
            }
        }

        public void UpdateProgressBarSize(int size)
        {
            _progressBarSize = size;
        }

        public async void InitializeProgress()
        {
            bool isSlot376ProgressActive = _isSpinProgressActive.IsSatisfied();

            // The facade is switched on or off to match the condition before anything else runs;
            // when the condition fails, nothing else is loaded.
            _progressFacade.SetEnabled(isSlot376ProgressActive);

            if (!isSlot376ProgressActive)
                return;

            // Spin-progress data is refreshed before the bet state is awaited.
            UpdateModel();
            await _progressFacade.SetCurrentBetStateAsync();
        }

        public void UpdateModel()
        {
            _progressFacade.UpdateSpinProgressData();
        }

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(Slot343ProgressComponent));
    }
}
