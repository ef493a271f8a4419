using System.Threading.Tasks;
using Slots.Common.SimpleMessageManager;
using Slots.Common.StatesApplierSystem.StateAppliers;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.BottomPanel
{
    /// <summary>
    /// Brings the extra fun popup's content in while the lobby is in the extra fun state ("lobby.extraFun"),
    /// and takes it out when the state is cancelled.
    /// </summary>
    public class ExtraFunContentStateApplier : BaseStateApplier
    {
        private readonly ExtraFunUiControl _extraFun;

        public ExtraFunContentStateApplier(ExtraFunUiControl extraFun)
        {
            _extraFun = extraFun;
        }

        public override string[] InterestedUiStates { get; } = { LobbyV2StateConstants.ExtraFunStateName };

        public override Task ApplyStateAsync(string state, EventPayload payload)
        {
            _extraFun.ExtraFunContentIntro();
            return Task.CompletedTask;
        }

        public override Task CancelStateAsync(string state, EventPayload payload)
        {
            _extraFun.ExtraFunContentOutro();
            return Task.CompletedTask;
        }
    }
}
