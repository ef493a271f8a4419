using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot390.Providers;
using Slots.Common.Controllers;

namespace TelmeRia.Slot.Slot.Slot390.MiniGame
{
    /// <summary>
    /// Starts slot 390's mini game: the player picks an item in the mini game popup; the pick is the choice that the
    /// miniGame request then sends. Picking the planet respins shows their popup first.
    /// </summary>
    public class Slot390StartMiniGameController
    {
        // which item of the popup starts the planet respins is a guess: nothing in the sources names it
        private const int PlanetRespinsChoice = 1;

        private readonly IControllerFactory _controllerFactory;
        private readonly ISlot390MiniGameUserSelectionProvider _selectionProvider;
        private readonly ISpinRequestor<SpinResponse> _spinRequestor;
        private readonly ResponseHolder<SpinResponse> _responseHolder;

        public Slot390StartMiniGameController(IControllerFactory controllerFactory, ISlot390MiniGameUserSelectionProvider selectionProvider,
            ISpinRequestor<SpinResponse> spinRequestor, ResponseHolder<SpinResponse> responseHolder)
        {
            _controllerFactory = controllerFactory;
            _selectionProvider = selectionProvider;
            _spinRequestor = spinRequestor;
            _responseHolder = responseHolder;
        }

        public async Task ShowPopupAsync(CancellationToken token)
        {
            using (var selector = await _controllerFactory.CreateEx<Slot390MiniGameSelectorPopupController<Slot390MiniGamePopup>>().BuildAsync())
            {
                if (token.IsCancellationRequested)
                {
                    return;
                }

                selector.Start();
                _selectionProvider.Selection = await selector.Result;
            }

            // its answer is the response that the mini game's state goes on with, as 384's free spins selector sends its pick
            _responseHolder.PushResponse(await _spinRequestor.DoRequest());

            if (_selectionProvider.Selection != PlanetRespinsChoice || token.IsCancellationRequested)
            {
                return;
            }

            using (var planetPopup = await _controllerFactory.CreateEx<Slot390PlanetRespinsPopupController<Slot390PlanetRespinsPopup>>().BuildAsync())
            {
                planetPopup.Start();
                await planetPopup.Result;
            }
        }
    }
}
