/*
 * One year's group in the showroom, with a root node, swipe and exit events, and five badge
 * animation states. It hides its content asynchronously and returns its content as any requested
 * IGroupContent type.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Input;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.GroupByYear
{
    public interface IGroupContainer : IContainerRoot, IDisposable
    {
        event Action<SwipeDirection> SwipeContent;

        event Action Exited;

        int YearIndex { get; }

        void BadgeState_Static();

        void BadgeState_Up();

        void BadgeState_Down();

        void BadgeState_Left();

        void BadgeState_Right();

        Task HideContentAsync();

        T GetGroupContent<T>() where T : IGroupContent;
    }
}
