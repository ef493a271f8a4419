/*
 * Clickable showroom badge with a root node and image, an old-badge flag, and reward-info and
 * shine controls.
 */
using ZALVETIA.Common.UI.UserInterface.Factory;
using System;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.Badges
{
    public interface IBadgeContainer : IImageContainer, IDisposable, IContainerRoot
    {
        event Action Clicked;

        bool IsOldBadge { get; }

        void HideRewardInfo();

        void ShowShine();
    }
}
