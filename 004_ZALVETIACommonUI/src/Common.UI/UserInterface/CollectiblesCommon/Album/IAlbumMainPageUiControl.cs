/*
 * Album main page control that raises set, next-page and previous-page click events. It exposes
 * animation, page and navigation-dot actions keyed by int, and it updates per-set counts,
 * collected state and badges. OutroGroup is the only async member and takes a cancellation token.
 */
using System;
using System.Collections.Generic;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Album
{
    public interface IAlbumMainPageUiControl
    {
        event Action<int> SetClick;
        event Action NextPageClick;
        event Action PrevPageClick;

        Dictionary<int, Action> TransitionAnimations { get; }
        Dictionary<int, Action> DotsAnimations { get; }
        Dictionary<int, Action> AlbumPages { get; }
        Dictionary<int, Action> NavDotsStates { get; }
        WidgetNode SwipeArea { get; }

        void SetArrowsState(bool prevButtonEnabled, bool nextButtonEnabled);

        void SetNewIndicationCount(int setId, int count);
        void SetItemsCount(int setId, string text);
        /// <summary>
        /// collected defaults to true, so a call with only setId passes true.
        /// </summary>
        void SetGroupCollected(int setId, bool collected = true);

        System.Threading.Tasks.Task OutroGroup(int setId, bool collected, System.Threading.CancellationToken cancellationToken);
        void SetGroupCollectedBadge(int setId, bool newCardsExist);
    }
}
