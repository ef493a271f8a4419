/*
 * Tracks puzzle-feature progress on a panel view: Initialize picks the reel config (the per-engine
 * entry for multi-engine environments), builds the calculator only when checkpoints exist, and
 * creates the feature timer and the view parameters. Each spin, UpdateProgressAsync takes the
 * difference between the server's currentProgress and Current, marks that many random grid cells
 * as collected icons, and wraps progress modulo progressiveSize. It then animates the view and,
 * when a prize checkpoint came back, opens the puzzle popup automatically and sends a balance
 * update. A manual map request from the view goes through the same OnOpenMapRequested path. Reset,
 * OnOpenMapRequested and UpdateProgressAsync dereference _calculator, which exists only if
 * Initialize saw checkpoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Shared.Slot.Components.PuzzleFeature.Popup;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components.ProgressPanel;
using ReelsEngine;
using Slots.Common;
using Slots.Common.Screen;
using Slots.Common.API.Model.Machine;
using XLog;

namespace TelmeRia.Shared.Slot.Components.PuzzleFeature.Panel
{
    internal class PuzzleProgressPanel : ProgressPanel<PuzzleProgressPanelView>
    {
        public const string StartMiniGame = "START_MINI_GAME";
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PuzzleProgressPanel));
        /// <summary>
        /// Starts as NotAllowed, becomes Undefined in Initialize, is changed only through
        /// ActivateFeature, and returns to NotAllowed in Deinitialize.
        /// </summary>
        public PuzzleProgressFeatureStatus ProgressFeatureStatus { get; private set; } = PuzzleProgressFeatureStatus.NotAllowed;
        private readonly ISlotStateProvider _stateProvider;
        /// <summary>
        /// Index into MultiReelsConfigs, read only when the environment is multi-engine.
        /// </summary>
        private readonly int _featureEngineIndex;
        private IReelsConfig _reelEngineConfig;
        private readonly Random _random = new Random();
        protected PuzzleProgressPanelViewParameters _parameters;
        private PuzzleProgressFeatureTimer _featureTimer;
        private PuzzleProgressCalculator _calculator;
        private PuzzleProgressPopup _progressPuzzlePopup;
        private Func<double> _getMinFeatureActivationBet;
        private bool _isInitialized;
        /// <summary>
        /// Chosen as coinsPrizePool modulo _progressivePicturesCount, so a pool of 7 with 2
        /// pictures gives 1; the popup posts show_1 for it.
        /// </summary>
        private int _pictureIndex;
        /// <summary>
        /// Used as a modulo divisor, so a value of zero makes Initialize and UpdateProgressAsync
        /// throw DivideByZeroException.
        /// </summary>
        private readonly int _progressivePicturesCount;

        public PuzzleProgressPanel(PuzzleProgressPanelView view, ISlotStateProvider stateProvider, List<int> progressIcons, int featureEngineIndex,int progressivePicturesCount = 2) : base(view, progressIcons)
        {
            _stateProvider = stateProvider;
            _featureEngineIndex = featureEngineIndex;
            _progressivePicturesCount = progressivePicturesCount;
        }
        
        public override void Initialize(ProgressiveState progressiveState, MachineEnvironment machineEnvironment)
        {
            if (machineEnvironment is MultiEngineMachineEnvironment multiEngineMachineEnvironment)
                _reelEngineConfig = multiEngineMachineEnvironment.MultiReelsConfigs[_featureEngineIndex];
            else
                _reelEngineConfig = machineEnvironment.ReelConfig;
            
            ProgressFeatureStatus = PuzzleProgressFeatureStatus.Undefined;
            
            // Without checkpoints no calculator is built and the view gets no initial progress.
            if (progressiveState.checkpoints.Any())
                _calculator = new PuzzleProgressCalculator(progressiveState);
            // Current is set before the view is initialised so that InitProgress reflects the
            // restored progress.
            Current = progressiveState.currentProgress;
            _featureTimer = new PuzzleProgressFeatureTimer(machineEnvironment.GetGameStateMachine<IGameStateMachine<SpinResponse>>(), machineEnvironment.EventAggregator);
            _parameters = new PuzzleProgressPanelViewParameters(machineEnvironment, _featureTimer, _featureEngineIndex);
            _view.Initialize(_parameters);
            if (_calculator != null)
                _view.InitProgress(_calculator.GetRelativeProgress(Current), _calculator.GetNextProgressiveSize(Current), 0);
            _view.OpenMapRequested += OnOpenMapRequestedManual;
            _pictureIndex = (int)progressiveState.coinsPrizePool % _progressivePicturesCount;
            _isInitialized = true;
        }

        /// <summary>
        /// Handler for the view's map request; because it is async void, every exception is caught
        /// here, and a cancelled popup is ignored without logging.
        /// </summary>
        private async void OnOpenMapRequestedManual(bool _)
        {
            try
            {
                // Requests are ignored while autospins run or the slot is not idle, so the map
                // never opens mid-spin.
                if (!_stateProvider.IsAutospins && _stateProvider.IsIdle)
                    await OnOpenMapRequested(false, null); 
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                Log.Error($"{nameof(PuzzleProgressPanel)} | Puzzle map failed to open: {e}");
            }
        }

        /// <summary>
        /// The size argument is ignored; the bar restarts at zero against the progressive size the
        /// calculator gives for Current + 1.
        /// </summary>
        public override void Reset(int size)
        {
            _view.InitProgress(0, _calculator.GetCurrentProgressiveSize(Current + 1), 0);
        }

        /// <summary>
        /// Virtual factory hook that lets subclasses supply a different popup.
        /// </summary>
        protected virtual Task<PuzzleProgressPopup> CreatePuzzlePopupAsync()
        {
            return _parameters.MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<PuzzleProgressPopup>();
        }

        /// <summary>
        /// Opens the popup and stays awaited until its ShowCompletionSource completes, then
        /// disposes it; progressiveState is read only on the automatic path, so manual opening
        /// passes null.
        /// </summary>
        protected virtual async Task OnOpenMapRequested(bool openedAutomatically, ProgressiveState progressiveState)
        {
            _progressPuzzlePopup = await CreatePuzzlePopupAsync();
            _progressPuzzlePopup.PostInitialize(_featureTimer, _parameters.CancellationTokenSource);
            var passedCheckpointIndex = _calculator.GetPassedCheckpointIndex(Current);
            var nextProgressiveSize = _calculator.GetNextProgressiveSize(Current);
            var relative = _calculator.GetRelativeProgress(Current);
            var nextCheckpointIndex = _calculator.GetNextCheckpointIndex(Current);

            // The automatic path also animates the passed checkpoint and shows its opening prize;
            // the manual path only shows the current state.
            if (openedAutomatically)
            {
                var passedProgressiveSize = _calculator.GetCurrentProgressiveSize(Current);
                _progressPuzzlePopup.ShowWithAnimation(relative, _getMinFeatureActivationBet.Invoke(), nextProgressiveSize, _pictureIndex, nextCheckpointIndex,
                    passedProgressiveSize, passedCheckpointIndex, _calculator.GetPuzzleOpeningPrizeValue(Current, progressiveState));
            }
            else
            {
                _progressPuzzlePopup.ShowWithoutAnimation(relative, _getMinFeatureActivationBet.Invoke(), nextProgressiveSize, _pictureIndex, nextCheckpointIndex);
            }
            
            // The send is not awaited; the method instead waits on the popup's completion source
            // below.
            _parameters.MachineEnvironment.EventAggregator.SendMessageAsync(new ShowPopupV3Event(_progressPuzzlePopup, _progressPuzzlePopup.ShowCompletionSource));
            await _progressPuzzlePopup.ShowCompletionSource.Task;
            _progressPuzzlePopup.Dispose();
            // Cleared so Deinitialize does not close a popup that is already disposed.
            _progressPuzzlePopup = null;
        }

        public void Deinitialize()
        {
            // Status is reset before the view is torn down, even when the view is null.
            ProgressFeatureStatus = PuzzleProgressFeatureStatus.NotAllowed;
            if (_view != null)
            {
                _view.OpenMapRequested -= OnOpenMapRequestedManual;
                _progressPuzzlePopup?.Close();
                _view.Deinitialize();
            }
        }
        
        /// <summary>
        /// Example with progressiveSize 10, Current 8 and server currentProgress 13: five icons are
        /// drawn and relativeCurrentProgress is 3. Since 8 &gt; 3, a START_MINI_GAME checkpoint
        /// makes it a bonus with Current pinned at 10; without one, Current becomes 3.
        /// </summary>
        public override async Task<ProgressResult> UpdateProgressAsync(SpinResult spinResult, ProgressiveState progressiveState)
        {
            _pictureIndex = (int) progressiveState.coinsPrizePool % _progressivePicturesCount;
            var result = new ProgressResult();
            // Number of icons to reveal this spin; zero or a negative value yields no icons.
            var progressiveCount = progressiveState.currentProgress - Current;
            var icons = FindIcons(spinResult, progressiveCount, _reelEngineConfig.ReelCount, _reelEngineConfig.LineCount);
            var relativeCurrentProgress = progressiveState.currentProgress % progressiveState.progressiveSize;
            bool openPopupRequired = false;

            // Any COLLECT_AVG_BET_MULTIPLIER_PRIZE checkpoint means a puzzle piece was opened, so
            // the popup is shown automatically after the bar animates.
            var puzzleProgressiveCheckPoints = progressiveState.checkpoints?.Where(x => x.winType == "COLLECT_AVG_BET_MULTIPLIER_PRIZE").ToArray();
            if (puzzleProgressiveCheckPoints != null && puzzleProgressiveCheckPoints.Any())
                openPopupRequired = true;
           
            // When Current already equals progressiveSize, the previous spin ended in a bonus.
            // Only the wrapped count of icons is kept: with Current 10, server 12 and size 10, two
            // icons are drawn and both are kept.
            if (Current != progressiveState.progressiveSize)
            {
                // check bonus feature
                if (Current > relativeCurrentProgress && IsFeatureAvailable(progressiveState))
                {
                    result.IsBonus = true;

                    if (IsNeedSkipNextIcon)
                    {
                        icons = icons.Skip(relativeCurrentProgress).ToList();
                    }

                    Current = progressiveState.progressiveSize;
                }
                else
                {
                    Current = relativeCurrentProgress;
                }
            }
            else
            {
                icons = icons.Take(relativeCurrentProgress).ToList();
                Current = relativeCurrentProgress;              
            }
            
            var relativeProgress = _calculator.GetRelativeProgress(Current);

            //if it's an exact value to open the Puzzle
            var isExactValueForOpenPuzzle = relativeProgress == 0 && Current > 0;
            int progress;
            int nextProgressiveSize;

            if (isExactValueForOpenPuzzle)
            {
                // On an exact boundary the bar is shown full, with both progress and size set to
                // the size of the progressive just completed.
                progress = _calculator.GetCurrentProgressiveSize(Current);
                nextProgressiveSize = progress;
            }
            else
            {
                progress = relativeProgress;
                nextProgressiveSize = _calculator.GetNextProgressiveSize(Current);
            }

            await _view.IncrementProgress(progress, nextProgressiveSize, progressiveState.coinsPrizePool, icons);

            // Waits for the popup to close before crediting the prize, which the calculator
            // derives from Current and the server state and which is sent truncated to long.
            if (openPopupRequired && Current != 0)
            {
                await OnOpenMapRequested(true, progressiveState);
                _parameters.MachineEnvironment.EventAggregator.SendMessage(
                    new UpdateUserBalance((long) _calculator.GetPuzzleOpeningPrizeValue(Current, progressiveState)));
                // A next checkpoint index of -1 means none is left; otherwise the bar is moved on
                // to the next segment without awaiting the animation.
                if (isExactValueForOpenPuzzle && _calculator.GetNextCheckpointIndex(Current) != -1)
                {
                    _view.IncrementProgress(relativeProgress, _calculator.GetNextProgressiveSize(Current));
                }
            }
            
            return result;
        }

        /// <summary>
        /// The mini game counts as available only when a checkpoint with the StartMiniGame win type
        /// is present.
        /// </summary>
        bool IsFeatureAvailable(ProgressiveState progressiveState)
        {
            return progressiveState.checkpoints != null && progressiveState.checkpoints.Any(x => x.winType == StartMiniGame);
        }

        /// <summary>
        /// Draws distinct random cells and pairs each with the symbol at viewReels[line][reel]. The
        /// do-while repeats until it finds an unused cell, so progressiveCount has to stay within
        /// reelCount * lineCount for the loop to end.
        /// </summary>
        List<IconIndex> FindIcons(SpinResult spinResult, int progressiveCount, int reelCount, int lineCount)
        {
            var result = new List<IconIndex>();

            for (int i = 0; i < progressiveCount; i++)
            {
                int reel;
                int line;
                bool isContain;

                do
                {
                    reel = _random.Next(reelCount);
                    line = _random.Next(lineCount);
                    isContain = result.Any(x => x.Reel == reel && x.Line == line);
                } while (isContain);
             
                result.Add(new IconIndex(reel, line, spinResult.viewReels[line][reel],false));
            }
            
            return result;
        }

        /// <summary>
        /// The view is updated only on an actual change. The activate flag is true only when the
        /// status moves from a non-active state to an active one.
        /// </summary>
        public void ActivateFeature(PuzzleProgressFeatureStatus status)
        {
            if (ProgressFeatureStatus != status && _view != null)
            {
                var isActivateFeature = status.IsActiveState() && ProgressFeatureStatus.IsNotActiveState();
                _view.ActivateFeature(status, ProgressFeatureStatus,isActivateFeature);
                ProgressFeatureStatus = status;
            }
        }

        /// <summary>
        /// Stored delegate, invoked each time the popup is shown to read the current minimum
        /// activation bet; it must be set before any popup opens.
        /// </summary>
        public void SetMinFeatureValue(Func<double> getMinFeatureActivationBet)
        {
            _getMinFeatureActivationBet = getMinFeatureActivationBet;
        }

        /// <summary>
        /// Before Initialize has run, this call and EnableTouch do nothing.
        /// </summary>
        public void EnableFeatureActivation(bool isEnable)
        {
            if(_isInitialized)
                _view.EnableFeatureActivation(isEnable, ProgressFeatureStatus);
        }

        public void EnableTouch(bool isEnabled)
        {
            if(_isInitialized)
                _view.SetActive(isEnabled);
        }
    }
}
