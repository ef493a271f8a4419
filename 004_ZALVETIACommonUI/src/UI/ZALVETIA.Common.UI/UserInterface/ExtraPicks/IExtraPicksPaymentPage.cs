/*
 * The extra-picks payment popup returns an int and supports back navigation and orientation
 * changes. It exposes its content control and raises BuyBtnClicked. It takes benefit icons, a coin
 * quantity and a cost as doubles, an extra-picks count and a background image node.
 */
using System;
using Slots.Common.Navigation;
using ZALVETIA.Common.UserInterface.BenefitIcons;
using Monosyne;
using Slots.Common.Models;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.ExtraPicks
{
    public interface IExtraPicksPaymentPage
        : IPopupV3<int>
            , INavigationBackSupport, IChangeOrientationSupport
    {
        UiControl Content { get; }

        event Action BuyBtnClicked;

        void AddBenefitIcons(BenefitIconsUiControl benefitIcons);

        void SetCoinsValue(double quantity);

        void SetCost(double cost);

        void SetExtraPicksValue(int value);

        void SetBg(WebImageNode imageNode);
    }
}
