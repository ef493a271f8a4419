/*
 * Contract for a cashback promo inbox item. It shows before and during states, an accumulated
 * value and an accumulation time span, and marks accumulation as completed.
 */
using System;
using ZALVETIA.Common.UI.Model.Inbox;
using Monosyne.MVC;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls.Cashback
{
    #region Interfaces

    public interface ICashbackPromoUiControl : IInboxUiControl, IScrollItem, IDisposable
    {
        /// <summary>
        /// Both events pass an IInboxItemHandlingStrategy, the same type as the Strategy property
        /// inherited from IInboxUiControl.
        /// </summary>
        event Action<IInboxItemHandlingStrategy> OnGoToPaymentPageButtonClicked;
        event Action<IInboxItemHandlingStrategy> OnCountdownCompleted;

        void SetDuringState();

        void SetAccumulatedValue(double value);

        void SetAccumulationTimeSpan(TimeSpan accumulationTimeSpan);

        void SetBeforeState();

        void AccumulationCompleted();
    }

    #endregion
}
