/*
 * Turns level data into UserLevelUpdateEvent messages in two modes. In sync mode the update is
 * built from the spin response's UserInfo. In async mode it is fetched from the level service,
 * unless a free-spins or super-free-spins round is ending. Both paths end in UpdateLevelInfo,
 * which only publishes the event; Slot379LevelExperienceComponent is one handler of it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Api.Model;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Shared.Services.Level;
using TelmeRia.Shared.Slot.AsyncCommunication.Events;
using TelmeRia.Shared.Slot.AsyncCommunication.SpinProcessors;
using Monosyne;
using Slots.Common;
using Slots.Common.BlockingAction;
using Unit = Monosyne.Unit;

namespace TelmeRia.Slot.Slot.Slot379.Features.LevelExperience
{
    public class Slot379LevelUpdateProcessorStrategy : ILevelUpdateProcessorStrategy
    {
        private readonly ISlotLevelService _levelService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly ICondition _isFreeSpinEnd;
        private readonly ICondition _isSuperFreeSpinsEndCurrentRound;

        public Slot379LevelUpdateProcessorStrategy(IConditionProvider conditionProvider, ISlotLevelService levelService,
                                            IEventAggregator eventAggregator, IMachineOpenPopupManager popupManager)
        {
            _levelService = levelService;
            _eventAggregator = eventAggregator;
            _popupManager = popupManager;
            _isFreeSpinEnd = conditionProvider.GetCondition<ICondition>("IsFreeSpinsEndFunc");
            _isSuperFreeSpinsEndCurrentRound = conditionProvider.GetCondition<ICondition>("IsEndSuperFreeSpinsCurrentRound");
        }

        /// <summary>
        /// Returns the flow model's LevelExperience flag unchanged.
        /// </summary>
        public bool IsAsync(AsyncFlowModel model) => model.LevelExperience;

        public Task ProcessSyncModeAsync(SpinResponse response, CancellationToken token)
        {
            UserInfoModel userInfo = response.UserInfo;
            // Copies the response's user info field by field. Rewards are built only on level-up,
            // from LevelUpRewards and the balance cast to long; otherwise the shared Empty
            // instance is used, which the level component treats as no reward.
            LevelUpdateModel levelUpdate = new LevelUpdateModel
            {
                Experience = userInfo.Experience,
                ExpMultiplier = userInfo.ExperienceMultiplier,
                NextLevelReward = userInfo.NextLevelReward,
                Level = userInfo.Level,
                LevelUp = userInfo.LevelUp,
                LevelUpdateRewards = userInfo.LevelUp ? new(0, userInfo.LevelUpRewards, (long)userInfo.BalanceInCoins, new()) : UserLevelUpdateRewardsInfoModel.Empty,
                NextLevelExperience = userInfo.NextLevelExperience,
                PrevLevelExperience = userInfo.PrevLevelExperience,
            };

            UpdateLevelInfo(levelUpdate);

            // All work is done synchronously, so an already completed task is returned.
            return Task.CompletedTask;
        }

        public async Task ProcessAsyncModeAsync(CancellationToken token)
        {
            try
            {
                // Skips the service call while a free-spins or super-free-spins round is ending,
                // the same conditions the level component checks for UserLevelUpdateEvent.
                if (_isFreeSpinEnd.IsSatisfied() || _isSuperFreeSpinsEndCurrentRound.IsSatisfied())
                {
                    return;
                }

                // Cancellation through the token is swallowed. An AppException leads to the popup
                // below, and any other exception propagates.
                UpdateLevelInfo(await _levelService.GetLevelInfoAsync(token));
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
            catch (AppException)
            {
                // The error popup is opened with CancellationToken.None, so the request's token
                // cannot cut it short; the method awaits the popup call before returning.
                await _popupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing,
                                                                                                      CancellationToken.None, BlockingActionCommandType.SHOW_FREESPIN_WIN);
            }
        }

        public void UpdateLevelInfo(LevelUpdateModel model)
        {
            // Only publishes the event; building and validating the model is left to the callers.
            _eventAggregator.SendMessage(new UserLevelUpdateEvent(model));
        }
    }
}
