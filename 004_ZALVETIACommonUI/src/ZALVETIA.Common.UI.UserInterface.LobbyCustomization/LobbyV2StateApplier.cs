using System.Threading.Tasks;
using Slots.Common.SimpleMessageManager;
using Slots.Common.StatesApplierSystem.StateAppliers;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization
{
    /// <summary>
    /// Moves the lobby's center tabs to the spotlight or to all slots when the lobby enters that UI state, and
    /// takes the bottom panel out while the extra fun state lasts (back in when it is cancelled).
    /// </summary>
    public class LobbyV2StateApplier : BaseStateApplier
    {
        private readonly LobbyV2UiControl _lobby;

        public LobbyV2StateApplier(LobbyV2UiControl lobby)
        {
            _lobby = lobby;
        }

        public override string[] InterestedUiStates { get; } =
        {
            LobbyV2StateConstants.SpotlightStateName,
            LobbyV2StateConstants.AllSlotsStateName,
            LobbyV2StateConstants.ExtraFunStateName
        };

        public override Task ApplyStateAsync(string state, EventPayload payload)
        {
            switch (state)
            {
                case LobbyV2StateConstants.SpotlightStateName:
                    return _lobby.CenterTabStates_ToSpotlightAsync();
                case LobbyV2StateConstants.AllSlotsStateName:
                    return _lobby.CenterTabStates_ToAllSlotsAsync();
                case LobbyV2StateConstants.ExtraFunStateName:
                    return _lobby.ApplyExtraFunStateAsync(DisposeToken);
                default:
                    return Task.CompletedTask;
            }
        }

        public override Task CancelStateAsync(string state, EventPayload payload)
        {
            return state == LobbyV2StateConstants.ExtraFunStateName
                ? _lobby.CancelExtraFunStateAsync(DisposeToken)
                : Task.CompletedTask;
        }
    }
}
