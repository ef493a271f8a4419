/*
 * Year-swipe tooltip that can be shown and hidden and reports whether it is shown.
 */
using System;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.GroupByYear
{
    public interface IYearSwipeTooltip : IContainerRoot, IDisposable
    {
        bool IsTooltipShown { get; }

        void SwipeTooltip_Show();

        void SwipeTooltip_Hide();
    }
}
