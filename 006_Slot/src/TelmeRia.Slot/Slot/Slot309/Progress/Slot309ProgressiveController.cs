/*
 * Each public method builds a popup DTO from the data provider's current items and completed ids,
 * marks it for one case, and opens Slot309ProgressivePopupController through the machine popup
 * manager. The returned task belongs to that popup. The capture and win cases return a completed
 * task, with no popup, when the last spin captured no item. The user request opens the popup every
 * time.
 */
namespace TelmeRia.Slot.Slot.Slot309.Progress
{
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Shared.Popups;
    using Monosyne;
    using Slots.Common.BlockingAction;

    /// <summary>
    /// Shows the slot 309 progressive popup: when a progress step captures a new jackpot item (chosen at random among
    /// the items not captured yet), when a jackpot item is won in the super free spins, and on the player's request.
    /// </summary>
    public class Slot309ProgressiveController
    {
        /// <summary>
        /// Item states handed to the popup: 0 for items not captured yet, 1 for captured ones; 0 is
        /// also sent as the default state.
        /// </summary>
        private const int InactiveState = 0;
        private const int IdleState = 1;
        /// <summary>
        /// StateName values sent with the capture popup and the win popup respectively.
        /// </summary>
        private const string CaptureStateName = "idle";
        private const string WinStateName = "hide";

        private readonly IMachineOpenPopupManager _popupManager;
        private readonly Slot309ProgressiveDataProvider _dataProvider;
        private readonly Slot309ProgressConfig _config;

        public Slot309ProgressiveController(IMachineOpenPopupManager popupManager, Slot309ProgressiveDataProvider dataProvider,
            Slot309ProgressConfig config)
        {
            _popupManager = popupManager;
            _dataProvider = dataProvider;
            _config = config;
        }

        public Task ShowUpdateProgressiveStateAsync(CancellationToken token)
        {
            var winItem = _dataProvider.GetWinItem();
            if (winItem == null)
            {
                return Task.CompletedTask;
            }

            var dto = CreateDto();
            dto.IsJackpot = true;
            dto.WinItemId = winItem.id;
            dto.StateName = CaptureStateName;
            // The completed ids already include the item just captured, because they are read at
            // the current progress. So this is true only once every item is captured: with three
            // items and progress past all three coordinates, all states are 1.
            dto.IsTopJackpotWin = dto.AdditionalItemStates.All(i => i.Value == IdleState);
            return ShowAsync(dto, token);
        }

        public Task ShowCapturedStateAsync(CancellationToken token)
        {
            var winItem = _dataProvider.GetWinItem();
            if (winItem == null)
            {
                return Task.CompletedTask;
            }

            var dto = CreateDto();
            dto.WinItemId = winItem.id;
            // Unlike the capture case, IsJackpot stays false here.
            dto.StateName = WinStateName;
            return ShowAsync(dto, token);
        }

        public Task ShowUserRequestProgressiveStateAsync(CancellationToken token)
        {
            var dto = CreateDto();
            // No WinItemId or StateName is set, so the popup gets only the item states and
            // amounts.
            dto.IsUserRequest = true;
            return ShowAsync(dto, token);
        }

        private Slot309ProgressiveDto CreateDto()
        {
            // AverageBet comes from the first item in id order, or 0 with no items. Each amount is
            // the multiplier times the average bet, truncated to long; for example, "2.5" with an
            // average bet of 1000 gives 2500. ToDictionary throws on duplicate checkpoint ids.
            var completedItemIds = _dataProvider.GetCompletedItemIds();
            var items = _dataProvider.GetItems();
            return new Slot309ProgressiveDto
            {
                AverageBet = items.Select(i => i.averageBet).FirstOrDefault(),
                AdditionalItemStates = items.ToDictionary(i => i.id, i => completedItemIds.Contains(i.id) ? IdleState : InactiveState),
                JackpotItemsWinAmounts = items.ToDictionary(i => i.id, i => (long)_dataProvider.GetWinAmount(i)),
                ItemDefaultStateId = InactiveState,
                RandomChoiceAnimationDuration = _config.RandomChoiceAnimationDuration,
                ItemChangeFrequencyDuration = _config.ItemChangeFrequencyDuration,
            };
        }

        private Task ShowAsync(Slot309ProgressiveDto dto, CancellationToken token)
        {
            return _popupManager.OpenPopupAsync<Slot309ProgressivePopupController, Slot309ProgressiveDto, Unit>(
                dto,
                token,
                BlockingActionCommandType.MachinePopup,
                false,
                BlockingActionSource.Machine);
        }
    }
}
