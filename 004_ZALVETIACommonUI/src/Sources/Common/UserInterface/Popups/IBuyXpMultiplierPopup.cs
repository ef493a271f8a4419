/*
 * A bool-result popup for buying an XP multiplier that is set up from its cost info, receives
 * benefit icons and raises an event on buy.
 */
using System;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.StagesBase;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UserInterface.Popups
{
    public interface IBuyXpMultiplierPopup: IPopupV3<bool>
    {

        event Action BuyXpMultiplierClicked;
        
        void PostInitialize(XpMultiplierCurrencyInfo costInfo);
        
        void AddBenefitIcons(ControlNode benefitIcons);
        
    }
}
