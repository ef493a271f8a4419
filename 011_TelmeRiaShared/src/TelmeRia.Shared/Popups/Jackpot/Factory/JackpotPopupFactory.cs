/*
 * Creates and initializes a JackpotPopup through the slot UI control factory, passing its
 * PopupType string along with the token. PopupType also keys this factory in
 * JackpotPopupFactoryAggregator, and JackpotPopupModule sets it from its jackpot type key.
 */
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Shared.Popups.Jackpot.Factory
{
    public class JackpotPopupFactory : IJackpotPopupFactory
    {
        private readonly ISlotUiControlFactory _controlFactory;

        public string PopupType { get; }

        public JackpotPopupFactory(ISlotUiControlFactory controlFactory, string popupType)
        {
            _controlFactory = controlFactory;
            PopupType = popupType;
        }

        public Task<JackpotPopup> CreatePopupAsync(CancellationToken token)
        {
            return _controlFactory.CreateAndInitializeAsync<JackpotPopup>(token, PopupType);
        }
    }
}
