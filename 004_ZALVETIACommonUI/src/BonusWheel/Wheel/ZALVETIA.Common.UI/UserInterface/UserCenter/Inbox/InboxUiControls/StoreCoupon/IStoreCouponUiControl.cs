/*
 * Contract for a store coupon inbox control. Through ITimedUiControl it also accepts a
 * remaining-time DateTime, alongside its text, background, button and status setters.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls.StoreCoupon
{
    public interface IStoreCouponUiControl : ITimedUiControl
    {
        void SetCouponPercentage(int percent);

        void SetUpToText();
        /// <summary>
        /// The custom text takes text, name and percentage, while SetDefaultCouponText takes only
        /// the percentage.
        /// </summary>
        void SetCustomCouponText(
            string text,
            string name,
            int percentage);

        void SetDefaultCouponText(int percentage);

        void DisableApplyButton();

        void SetErrorState();

        ContainerNode BackgroundHolder { get; }

        void SetCustomBackground();

        void SetDefaultBackground();

        /// <summary>
        /// Each user status has its own setter, and none of them takes arguments.
        /// </summary>
        void SetUSerStatusVip();
        void SetUSerStatusElite();
        void SetUSerStatusConsul();
    }
}
