/*
 * Drives the experience bar and the level-up flow for each spin of the shared slot. When the SDK
 * reports that the reels started, a fresh cancellation scope and level-update task are created and
 * the indicator animates. When the spin is ready to stop, level info is fetched, stored in the
 * task, and experience is added for the current bet. When the reels stop, the stored level data
 * goes to the game session and a level-up is shown at once or, after a special win, once the
 * reward cycle finishes. Respins skip the experience steps, and stopping the controller cancels
 * the pending level-update task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.SharedSlot.Bets;
using TelmeRia.Shared.SharedSlot.Sdk;
using TelmeRia.Shared.SharedSlot.Sdk.Dto;
using TelmeRia.Shared.Maas.Api.Model;
using TelmeRia.Shared.Services.Level;
using Newtonsoft.Json;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.UserInfo;
using Slots.Common.Controllers;
using Slots.Common.Helpers;
using Slots.Common.Slot.Model;
using Slots.Common.StagesBase;
using XLog;

namespace TelmeRia.Shared.SharedSlot.Environment.Controllers
{
    public class SharedSlotLevelExperienceController : ControllerBase
    {
        private readonly SharedSlotSdkWrapper _sharedSlotSdkWrapper;
        private readonly IGameSession _gameSession;
        private readonly IStageHolder _stageHolder;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISlotLevelService _levelService;
        private readonly SharedSlotBetController _betController;
        private readonly ISharedSlotBetService _betService;
        private readonly SharedSlotSpinStateProvider _sharedSlotSpinStateProvider;
        private readonly SharedSlotErrorHandlingController _errorHandlingController;
        /// <summary>
        /// Per-spin source, cancelled and replaced at each spin start by RefreshToken.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();
        /// <summary>
        /// Linked to the current stage's token and _cts, so work stops when either the stage ends
        /// or a new spin starts; null until the first spin start.
        /// </summary>
        private CancellationTokenSource _linkedCts;
        /// <summary>
        /// Carries the level info fetched at spin-response time to the reels-stopped handler; at
        /// each spin start the old instance is cancelled and a new one created.
        /// </summary>
        private TaskCompletionSource<LevelUpdateModel> _levelUpdateTask = new TaskCompletionSource<LevelUpdateModel>();
        /// <summary>
        /// True when the last reels stop showed a special win, so TryLevelUpAsync runs from
        /// OnRewardCycleFinished instead of right away.
        /// </summary>
        private bool _delayLevelUpShow;

        public SharedSlotLevelExperienceController(SharedSlotSdkWrapper sharedSlotSdkWrapper, IGameSession gameSession, IStageHolder stageHolder,
            IEventAggregator eventAggregator, ISlotLevelService levelService, SharedSlotBetController betController, ISharedSlotBetService betService, SharedSlotSpinStateProvider sharedSlotSpinStateProvider, SharedSlotErrorHandlingController errorHandlingController)
        {
            _sharedSlotSdkWrapper = sharedSlotSdkWrapper;
            _gameSession = gameSession;
            _stageHolder = stageHolder;
            _eventAggregator = eventAggregator;
            _levelService = levelService;
            _betController = betController;
            _betService = betService;
            _sharedSlotSpinStateProvider = sharedSlotSpinStateProvider;
            _errorHandlingController = errorHandlingController;
            _sharedSlotSdkWrapper.MachineInitialized += OnMachineInitialized;
        }

        protected override Task OnInitializeAsync()
        {
            return Task.CompletedTask;
        }

        private void OnMachineInitialized()
        {
            _sharedSlotSdkWrapper.Subscribe(SharedSlotEventKeys.MACHINE, SharedSlotEventKeys.SPIN_REELS_STARTED, OnSpinStarted);
            _sharedSlotSdkWrapper.Subscribe(SharedSlotEventKeys.MACHINE, SharedSlotEventKeys.SPIN_REELS_READY_TO_STOP, OnSpinResponseReceived);
            _sharedSlotSdkWrapper.Subscribe(SharedSlotEventKeys.MACHINE, SharedSlotEventKeys.SPIN_REELS_STOPPED, OnReelsStopped);
            _sharedSlotSdkWrapper.Subscribe(SharedSlotEventKeys.MACHINE, SharedSlotEventKeys.SPIN_REWARD_CYCLE_FINISHED, OnRewardCycleFinished);
        }

        /// <summary>
        /// Order matters: the old source is cancelled before it and the linked source are disposed,
        /// and the old task is cancelled before it is replaced, so any awaiter from the previous
        /// spin ends with cancellation instead of waiting forever.
        /// </summary>
        private void RefreshToken()
        {
            _cts.Cancel();
            _linkedCts?.Dispose();
            _cts.Dispose();
            _cts = new CancellationTokenSource();
            _levelUpdateTask?.TrySetCanceled();
            _levelUpdateTask = new TaskCompletionSource<LevelUpdateModel>();
            _linkedCts = CancellationTokenSource.CreateLinkedTokenSource(_stageHolder.CurrentStage.StageCancellationToken, _cts.Token);
        }

        private void OnSpinStarted(string jsonData)
        {
            // The token is refreshed even for respins, so a respin still ends any pending work
            // from the spin before it.
            RefreshToken();
            
            if(_sharedSlotSpinStateProvider.IsRespins)
                return;
            
            _gameSession.ExperienceController.AnimateIndicator();
        }
        
        private void OnSpinResponseReceived(string jsonData)
        {
            // _linkedCts is read without a null check, so this handler relies on OnSpinStarted
            // having run first.
            if(_sharedSlotSpinStateProvider.IsRespins || _linkedCts.IsCancellationRequested)
                return;
            
            OnSpinResponseReceivedInternal();
        }
        
        private async void OnSpinResponseReceivedInternal()
        {
            try
            {
                var levelInfo = await _levelService.GetLevelInfoAsync(_linkedCts.Token);
                // A spin superseded during the fetch cancels the task instead of publishing its
                // result.
                if (_linkedCts.IsCancellationRequested)
                {
                    _levelUpdateTask.TrySetCanceled();
                    return;
                }
                _levelUpdateTask.TrySetResult(levelInfo);
                // The result is published before experience is added, so OnReelsStopped can
                // continue while the bar updates.
                _gameSession.ExperienceController.Add(_betController.CurrentBet, levelInfo.ExpMultiplier);
            }
            catch (OperationCanceledException)
            {
                _levelUpdateTask?.TrySetCanceled();
            }
            catch (Exception e)
            {
                _levelUpdateTask?.TrySetException(e);
                Log.Error($"An error occurred in {nameof(OnSpinResponseReceivedInternal)}", e);
            }
        }

        private async void OnReelsStopped(string jsonData)
        {
            // Skips respins and spins already cancelled; otherwise waits for the fetched level
            // info, but gives up if the spin scope is cancelled first.
            if (_levelUpdateTask == null || _sharedSlotSpinStateProvider.IsRespins || _linkedCts.IsCancellationRequested)
                return;

            try
            {
                var levelModel = await _levelUpdateTask.Task.WithCancellation(_linkedCts.Token);
                
                if (levelModel == null || _levelUpdateTask.Task.IsCanceled || _levelUpdateTask.Task.IsFaulted)
                    return;
                
                UpdateLevelData(levelModel, levelModel.LevelUp);

                var reelsStoppedData = JsonConvert.DeserializeObject<SpinReelsStoppedDto>(jsonData);

                // Delayed only when the win has a non-empty special type other than Win.NORMAL; a
                // missing special object or an empty type counts as normal, so the level-up shows
                // at once.
                _delayLevelUpShow = !string.IsNullOrEmpty(reelsStoppedData.result.win.special?.type) &&
                                    reelsStoppedData.result.win.special?.type != Win.NORMAL;
                
                if(!_delayLevelUpShow)
                    await TryLevelUpAsync();
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
            catch (Exception e)
            {
                Log.Error($"An error occurred in {nameof(OnReelsStopped)}", e);
            }
        }
        
        private async Task TryLevelUpAsync()
        {
            try
            {
                // Awaits the same task again; in the normal path it has already completed, so this
                // returns at once.
                var levelModel = await _levelUpdateTask.Task;
    
                // The coin reward popup is sent only for a level-up whose rewards are neither null
                // nor the Empty instance; the bet service is still told of any level-up, even one
                // without rewards.
                if (levelModel.LevelUp && levelModel.LevelUpdateRewards != null && levelModel.LevelUpdateRewards != UserLevelUpdateRewardsInfoModel.Empty)
                {
                    _eventAggregator.SendMessage(new LevelReward(new Awaiter<bool>(),
                        new LevelRewards() { rewardCointAmount = levelModel.LevelUpdateRewards.TotalReward },
                        new BoostLevelUpInfo(), RateStatus.ALREADY_RATED));
                }

                if (!levelModel.LevelUp)
                    return;

                await _betService.OnLevelUpAsync();
            }
            catch (Exception e)
            {
                Log.Error($"An error occurred in {nameof(TryLevelUpAsync)}", e);
                // Errors here also go to the error-handling controller, unlike the other handlers
                // in this class, which only log.
                _errorHandlingController.UnhandledError(e);
            }
        }
        
        private async void OnRewardCycleFinished(string jsonData)
        {
            // Runs the deferred level-up once per special win and clears the flag only after it
            // completes.
            if (_delayLevelUpShow)
            {
                await TryLevelUpAsync();
                _delayLevelUpShow = false;
            }
        }
  
        private void UpdateLevelData(LevelUpdateModel model, bool levelUp)
        {
            var level = new UserLevel
            {
                level = model.Level, 
                levelUp = levelUp, 
                nextLevelExperience = model.NextLevelExperience, 
                prevLevelExperience = model.PrevLevelExperience, 
                nextLevelReward = model.NextLevelReward
            };
            
            _gameSession.UpdateLevelData(level, model.Experience);
        }

        protected override void OnStop()
        {
            // Cancelling the task ends any OnReelsStopped call that is still waiting for level
            // info.
            _levelUpdateTask?.TrySetCanceled();
        }

        protected override void OnDispose()
        {
            _sharedSlotSdkWrapper.MachineInitialized -= OnMachineInitialized;
        }
    }
}
