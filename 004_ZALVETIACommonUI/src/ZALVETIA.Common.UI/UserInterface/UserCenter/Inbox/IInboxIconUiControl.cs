/*
 * Inbox icon contract, disposable, with an IsDisposed flag. It raises an int through
 * MultiplierClicked and sets the tooltip multiplier, tip count and double-friends-gift timer. Each
 * badge method picks one combination of badge kinds, named by its suffix; BadgesContainer_Init is
 * the one without a kind suffix.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox
{
    public interface IInboxIconUiControl : IDisposable
    {
        event Action<int> MultiplierClicked;

        ButtonNode InboxButton { get; }

        bool IsDisposed { get; }

        /// <summary>
        /// Write-only: there is no getter, so the current multiplier cannot be read back through
        /// this interface.
        /// </summary>
        int Multiplier { set; }

        void SetTooltipMultiplier(int tooltipMultiplier);

        ControlNode DoubleFriendsGift { get; }

        void SetDoubleFriendsGiftsTimer(TimeSpan leftTime);

        void SetTipCount(int value);

        #region Badges logic
        void BadgesContainer_FsBonus();

        void BadgesContainer_FsCoupon();

        void BadgesContainer_FreeSpins();

        void BadgesContainer_FsBonusCoupon();

        void BadgesContainer_GiftBonusCoupon();

        void BadgesContainer_BonusCoupon();

        void BadgesContainer_GiftBonus();

        void BadgesContainer_GiftCoupon();

        void BadgesContainer_Coupon();

        void BadgesContainer_Bonus();

        void BadgesContainer_Gift();

        void BadgesContainer_Init();
        #endregion
    }
}
