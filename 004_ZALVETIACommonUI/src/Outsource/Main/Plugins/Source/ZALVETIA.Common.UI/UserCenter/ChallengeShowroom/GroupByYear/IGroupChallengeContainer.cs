/*
 * Reward challenge container that groups content by year. It raises YearChanged with an index and
 * tracks the current year index. It can remove the current group container asynchronously, add a
 * new one, dispose the old one, report whether one is present, and move between years with swipe
 * up and swipe down.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.UserCenter.ChallengeShowroom;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.GroupByYear
{
    public interface IGroupChallengeContainer : IRewardChallengeContainer
    {
        event Action<int> YearChanged;

        int CurrentYearIndex { get; }

        void EnableNavigation();

        Task RemoveCurrentGroupContainerAsync();

        void AddNewGroupContainer(IGroupContainer groupContainer);

        void DisposeOldGroupContainer();

        void YearSwipeUp();

        void YearSwipeDown();

        bool IsGroupContainerPresent { get; }
    }
}
