/*
 * Purchase success popup with Unit and orientation support. It has arrow click and collapse
 * events, benefits added as LayoutElementUiControl along with a CleanBenefits call, a free title
 * state, and Enable and Active calls for each arrow.
 */
using System;
using Monosyne;
using Slots.Common.Navigation;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Popups
{
    public interface ICustomPurchaseSuccessfulPopup : IPopupV3<Unit>, IChangeOrientationSupport
    {
        event Action OnLeftArrowClick;
        event Action OnRightArrowClick;
        event Action OnCollapseBenefits;
        void AddPurchaseBenefit(LayoutElementUiControl benefitContent);
        void SetFreeTitleState();
        void LeftArrow_Enable();
        void LeftArrow_Active();
        void RightArrow_Enable();
        void RightArrow_Active();
        void CleanBenefits();
    }
}
