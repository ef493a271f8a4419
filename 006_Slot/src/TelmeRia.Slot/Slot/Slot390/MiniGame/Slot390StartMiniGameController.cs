using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot390.Providers;
using Slots.Common.Controllers;

namespace TelmeRia.Slot.Slot.Slot390.MiniGame
{
    /// <summary>
    /// Starts slot 390's mini game: the player picks an item in the mini game popup; the pick is the choice that the next
    /// (miniGame) request sends. Picking the planet respins shows their popup first.
    /// </summary>
    public class Slot390StartMiniGameController
    {
        // which item of the popup starts the planet respins is a guess: nothing in the sources names it
        private const int PlanetRespinsChoice = 1;

        private readonly IControllerFactory _controllerFactory;
        private readonly ISlot390MiniGameUserSelectionProvider _selectionProvider;

        public Slot390StartMiniGameController(IControllerFactory controllerFactory, ISlot390MiniGameUserSelectionProvider selectionProvider)
        {
            _controllerFactory = controllerFactory;
            _selectionProvider = selectionProvider;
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
