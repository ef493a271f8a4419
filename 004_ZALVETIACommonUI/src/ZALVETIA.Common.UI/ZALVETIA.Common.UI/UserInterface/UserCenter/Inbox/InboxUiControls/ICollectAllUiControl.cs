/*
 * Collect-all inbox control contract covering gift counts and values, total coins, a
 * coin-visibility checkbox and a view style. It also has singular or plural text switches and
 * unsubscribe calls for the collect-all and gift-back buttons.
 */
using ZALVETIA.Common.UserInterface.UserCenter.Inbox;
using Monosyne.MVC;
using System;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    public interface ICollectAllUiControl : IInboxUiControl, IScrollItem, IDisposable
    {
        void CollectAllGiftBackBtn_Dis();
        /// <summary>
        /// Methods suffixed _Many and _One switch between two text variants for the same label.
        /// </summary>
        void GiftsCollectedSwitch_Many();
        void GiftsCollectedSwitch_One();
        void GiftsValueSwitch_Many();
        void GiftsValueSwitch_One();
        void SetCheckboxState(bool isCoinsVisible);
        void SetGiftsCollectedText(int value);
        void SetGiftsNumber(int value);
        /// <summary>
        /// Gift value and coin totals take long, while gift counts take int.
        /// </summary>
        void SetGiftsValueText(long value);
        void SetTotalCoinsCount(long value);
        void SetTotalCoinsText(long value);
        void SetViewStyle(InboxUiControlViewStyle viewStyle);
        void UnsubscribeCollectAllAndGiftBack();
        void UnsubscribeCollectAllButton();
    }
}
