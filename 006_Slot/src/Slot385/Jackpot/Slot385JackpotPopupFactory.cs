/*
 * Creates and initializes the slot's jackpot popup for one popup type, returning it as the base
 * JackpotPopup. The type string passed to the constructor is also the identifier handed to the
 * control factory.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot;
using TelmeRia.Shared.Popups.Jackpot.Factory;
using Slots.Common.Machines.Resources;
using System.Threading.Tasks;
using System.Threading;

namespace TelmeRia.Slot.Slot.Slot385.Jackpot
{
    public class Slot385JackpotPopupFactory : IJackpotPopupFactory
    {
        public string PopupType { get; }
        private readonly ISlotUiControlFactory _controlFactory;

        public Slot385JackpotPopupFactory(ISlotUiControlFactory controlFactory, string popupType)
        {
            _controlFactory = controlFactory;
            PopupType = popupType;
        }

        public async Task<JackpotPopup> CreatePopupAsync(CancellationToken token)
        {
            // The concrete type is Slot385JackpotPopup, which the jackpot controller casts back
            // to.
            var popup = await _controlFactory.CreateAndInitializeAsync<Slot385JackpotPopup>(token, PopupType);
            return popup;
        }
    }
}
