/*
 * Tracks the machine's popups through the SDK wrapper and mirrors them into the shared view state,
 * which counts the view as blocked while one is open. The subscriptions are made in
 * OnInitializeAsync, which finishes at once.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.SharedSlot.Sdk;
using Slots.Common.Controllers;

namespace TelmeRia.Shared.SharedSlot.Environment
{
    /// <summary>Follows the machine's popups: while one is open the shared slot's view is blocked by it.</summary>
    public class SharedSlotViewController : ControllerBase
    {
        private readonly SharedSlotSdkWrapper _sharedSlotSdkWrapper;
        private readonly SharedSlotViewStateProvider _viewStateProvider;

        public bool IsPopupOpened { get; private set; }

        /// <summary>
        /// Reads the shared view state, so this is also true for blocks that other code sets, not
        /// only for machine popups.
        /// </summary>
        public bool IsViewBlocked => _viewStateProvider.IsViewBlocked();

        public SharedSlotViewController(SharedSlotSdkWrapper sharedSlotSdkWrapper, SharedSlotViewStateProvider viewStateProvider)
        {
            _sharedSlotSdkWrapper = sharedSlotSdkWrapper;
            _viewStateProvider = viewStateProvider;
        }

        protected override Task OnInitializeAsync()
        {
            _sharedSlotSdkWrapper.Subscribe(SharedSlotConstants.Topics.Machine, SharedSlotConstants.Events.PopupOpened, jsonData =>
            {
                IsPopupOpened = true;
                _viewStateProvider.ChangeViewState(SharedSlotViewState.BlockedByMachinePopup);
            });
            _sharedSlotSdkWrapper.Subscribe(SharedSlotConstants.Topics.Machine, SharedSlotConstants.Events.PopupClosed, jsonData =>
            {
                IsPopupOpened = false;
                // Only the block this controller set is lifted: if the state was changed to
                // another blocked state in the meantime, closing the popup leaves it in place.
                if (_viewStateProvider.ViewState == SharedSlotViewState.BlockedByMachinePopup)
                {
                    _viewStateProvider.ChangeViewState(SharedSlotViewState.Clear);
                }
            });

            return Task.CompletedTask;
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
