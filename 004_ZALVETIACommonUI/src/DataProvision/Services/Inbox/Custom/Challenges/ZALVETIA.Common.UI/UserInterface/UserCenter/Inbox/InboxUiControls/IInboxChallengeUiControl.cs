/*
 * Contract for a challenge inbox item. Name, progress and remaining time arrive as preformatted
 * strings, state arrives as a completed flag with a prize, and a view-prizes button event is
 * raised.
 */
using Monosyne.MVC;
using System;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    public interface IInboxChallengeUiControl : IInboxUiControl, IScrollItem, IDisposable
    {
        event Action OnViewPrizesButtonClicked;

        void SetChallengeName(string name);

        void SetChallengeProgress(string progress);

        void SetChallengeRemainigTime(string time);

        void SetChallengeState(bool completed, double prize);
    }
}
