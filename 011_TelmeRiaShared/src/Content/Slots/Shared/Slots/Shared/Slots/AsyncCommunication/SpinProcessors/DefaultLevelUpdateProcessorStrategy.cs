/*
 * Turns a spin response's user level data into a LevelUpdateModel and broadcasts it as a
 * UserLevelUpdateEvent. The LevelExperience flag of the async-flow model picks the path. In sync
 * mode the model is built from response.UserInfo. In async mode it is fetched from the level
 * service with the token. An application error during the fetch opens the something-went-wrong
 * popup with the CancelGame blocking action.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Api.Model;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Shared.Services.Level;
using TelmeRia.Shared.Slot.AsyncCommunication.Events;
using Monosyne;
using Slots.Common;
using Slots.Common.BlockingAction;

namespace TelmeRia.Shared.Slot.AsyncCommunication.SpinProcessors
{
    /// <summary>
    /// Обработка обновления информации об уровне пользователя
    /// </summary>
    public class DefaultLevelUpdateProcessorStrategy : ILevelUpdateProcessorStrategy
    {
        private readonly ISlotLevelService _levelService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMachineOpenPopupManager _popupManager;

        public DefaultLevelUpdateProcessorStrategy(ISlotLevelService levelService, IEventAggregator eventAggregator,
            IMachineOpenPopupManager popupManager)
        {
            _levelService = levelService;
            _eventAggregator = eventAggregator;
            _popupManager = popupManager;
        }

        /// <summary>
        /// Only the LevelExperience flag decides the mode. True sends the caller to
        /// ProcessAsyncModeAsync and false to ProcessSyncModeAsync.
        /// </summary>
        public bool IsAsync(AsyncFlowModel model)
        {
            return model.LevelExperience;
        }

        public Task ProcessSyncModeAsync(SpinResponse response, CancellationToken token)
        {
            var userInfo = response.UserInfo;
            // Rewards are built only when LevelUp is true. They use 0 as the first argument, the
            // level-up rewards, the coin balance cast to long and an empty multiplier list.
            // Otherwise the shared Empty instance is used.
            var levelUpdateModel = new LevelUpdateModel
            {
                Experience = userInfo.Experience, ExpMultiplier = userInfo.ExperienceMultiplier,
                NextLevelReward = userInfo.NextLevelReward,
                Level = userInfo.Level, LevelUp = userInfo.LevelUp,
                LevelUpdateRewards = userInfo.LevelUp
                    ? new UserLevelUpdateRewardsInfoModel(0, userInfo.LevelUpRewards, (long)userInfo.BalanceInCoins,
                        new List<LevelUpdateMultiplierModel>())
                    : UserLevelUpdateRewardsInfoModel.Empty,
                NextLevelExperience = userInfo.NextLevelExperience,
                PrevLevelExperience = userInfo.PrevLevelExperience
            };
            UpdateLevelInfo(levelUpdateModel);
            // All the work is synchronous, so a completed task is returned and the token is never
            // checked.
            return Task.CompletedTask;
        }

        public async Task ProcessAsyncModeAsync(CancellationToken token)
        {
            try
            {
                var levelUpdateModel = await _levelService.GetLevelInfoAsync(token);
                UpdateLevelInfo(levelUpdateModel);
            }
            catch (System.OperationCanceledException)
            {
                // Этот ряд методов будет бросать Task cancelled exception, который нет смысла логировать
            }
            catch (global::Core.AppException)
            {
                // The popup is opened with CancellationToken.None, so showing it does not depend
                // on the token passed in.
                await _popupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing,
                    CancellationToken.None, BlockingActionCommandType.CancelGame, true, BlockingActionSource.Slot);
            }
        }

        /// <summary>
        /// Both modes end here, and each call sends exactly one UserLevelUpdateEvent.
        /// </summary>
        public void UpdateLevelInfo(LevelUpdateModel model)
        {
            _eventAggregator.SendMessage(new UserLevelUpdateEvent(model));
        }
    }
}
