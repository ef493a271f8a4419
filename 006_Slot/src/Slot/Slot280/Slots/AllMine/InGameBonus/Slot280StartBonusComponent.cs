/*
 * Extends the Slot190 start-bonus component. It puts the footer into a busy, non-re-spin state
 * before the bonus controller runs the bonus. It then writes the result's win type and total win
 * onto the current spin response, where later steps read them.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot190;
using TelmeRia.Slot.Slot.Slot190.InGameBonus;
using Slots.Common.Machines;
using Slots.Common.Slot;

namespace TelmeRia.Slot.Slot.Slot280.Slots.AllMine.InGameBonus
{

    internal class Slot280StartBonusComponent : Slot190StartBonusComponent
    {

        private readonly ISpinStopFooter _footer;
        private readonly IResponseProvider<SpinResponse> _responseProvider;


        public Slot280StartBonusComponent(ISpinStopFooter footer, InGameBonusControllerBase<Slot190BonusResult> controller, IResponseProvider<SpinResponse> responseProvider, IGameService gameService, int inGameBonusId = 0)
            : base(gameService, controller, inGameBonusId)
        {
            _footer = footer;
            _responseProvider = responseProvider;
        }


        /// <summary>
        /// Must be async void because it overrides a void method. Cancellation is caught here
        /// because an exception that escapes an async void method cannot be observed by any caller.
        /// </summary>
        protected override async void OnBonusRecovery()
        {
            try
            {
                await StartBonusAsync(true, -1);
            }
            catch (OperationCanceledException)
            {
                // Suppress.
            }
        }

        protected override async Task ProcessInGameBonusAsync(MinigameStartParams startParams)
        {
            // The footer is set busy and re-spin mode is cleared before the bonus runs, so the
            // footer shows that state for the whole bonus.
            _footer.ToBusySpin();
            _footer.SetReSpinMode(false);

            var result = await BonusController.ProcessBonusAsync(startParams);
            // The result overwrites the current response's win type and collapsing win amount,
            // replacing whatever values the spin response held.
            _responseProvider.Current.WinType = result.WinType;
            _responseProvider.Current.CollapsingWinAmount = result.TotalWin;
        }

    }

}
