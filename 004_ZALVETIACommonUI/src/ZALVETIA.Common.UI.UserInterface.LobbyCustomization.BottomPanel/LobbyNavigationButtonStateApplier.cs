using System.Threading.Tasks;
using Slots.Common.SimpleMessageManager;
using Slots.Common.StatesApplierSystem.StateAppliers;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.BottomPanel
{
    /// <summary>
    /// Shows a bottom panel navigation button as selected while the lobby is in the button's UI state
    /// (e.g. "lobby.allSlots"), and as not selected when the state is cancelled.
    /// </summary>
    public class LobbyNavigationButtonStateApplier : BaseStateApplier
    {
        private readonly IBottomCenterButton _button;

        public LobbyNavigationButtonStateApplier(IBottomCenterButton button, string uiState)
        {
            _button = button;
            InterestedUiStates = new[] { uiState };
        }

        public override string[] InterestedUiStates { get; }

        public override Task ApplyStateAsync(string state, EventPayload payload)
        {
            _button.AnimSelect();
            return Task.CompletedTask;
        }

        public override Task CancelStateAsync(string state, EventPayload payload)
        {
            _button.AnimEmpty();
            return Task.CompletedTask;
        }
    }
}
