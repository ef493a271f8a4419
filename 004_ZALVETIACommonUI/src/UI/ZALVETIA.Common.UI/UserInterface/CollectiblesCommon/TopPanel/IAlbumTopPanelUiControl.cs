/*
 * The top panel of an album screen is disposable and raises close, info, menu and back events. It
 * shows a star balance in a capsule, item counts, a multiplier badge and a Reward that can only be
 * set. It has calls for the cover, album and background states. ShowCoverAsync and
 * ShowBgStateAndCounterAsync can be awaited and cancelled, and the latter can play its intro
 * animation or skip it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.TopPanel
{
    public interface IAlbumTopPanelUiControl : IDisposable
    {
        event Action CloseButtonClicked;
        event Action InfoButtonClicked;
        event Action MenuButtonClicked;
        event Action BackButtonClicked;

        ContainerNode BackgroundNode { get; }
        ContainerNode CoverNode { get; }
        ContainerNode MenuPlaceholder { get; }

        void SetStarBalanceInCapsule(int starBalance);

        Task ShowCoverAsync(CancellationToken cancellationToken);

        long Reward { set; }
        void SetTotalItemsCount(int cardCount, int collectedCardCount);
        void ShowMultiplierBadgeValue(int rewardMultiplier);
        void HideCoverState();
        void SetMultiplierBadgeState(bool badgeVisible);
        void SetAlbumState();
        void UpdateCapsuleState(bool isCompleted);
        Task ShowBgStateAndCounterAsync(bool withInitAnimation , CancellationToken cancellationToken);
    }
}
