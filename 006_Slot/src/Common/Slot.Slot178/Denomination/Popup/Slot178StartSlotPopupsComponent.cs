/*
 * Sets up the Slot178 start popups. It builds the bet selection popup from the start-game spin
 * response, and ShowStartSlotPopup completes at once without showing anything.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Common.Denomination;
using TelmeRia.Slot.Slot.Slot125.Popups;

namespace TelmeRia.Slot.Slot.Slot178.Denomination.Popup
{
    internal class Slot178StartSlotPopupsComponent : Slot125StartSlotPopupsComponent
    {
        public Slot178StartSlotPopupsComponent(IDenominationHelper denominationHelper) : base(denominationHelper)
        {
        }

        protected override async Task<Slot125BetSelectionPopup> CreateBetSelectionPopup(bool showIdleAnimation, CancellationToken token)
        {
            // Paytables and bet ids both come from the same start-game spin response.
            var payTables = DenominationHelper.GetDenominationPaytables(MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse);
            var betIds = MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse.GetDenominationFeature();
            var popup = await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<Slot178BetSelectionPopup>(token);
            // Checked after the await, so a cancelled token stops the popup before PostInitialize.
            token.ThrowIfCancellationRequested();
            // Idle animation is always off here, whatever showIdleAnimation the caller passed.
            popup.PostInitialize(MachineEnvironment, payTables, betIds, false);
            return popup;
        }

        protected override Task ShowStartSlotPopup()
        {
            // A completed task, so callers that await it continue immediately.
            return Task.FromResult(0);
        }
    }
}
