/*
 * Turns callers' requests into scene states: each public setter chooses between abstract state
 * methods by its flag or count, and the derived class maps those methods onto its scene. User
 * input flows the other way, through the protected On methods that raise the click and page events
 * to subscribers. Set ids serve as indexes into per-set state lists that the derived class fills.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Album
{
    /// <summary>
    /// The main page of an album: pages of sets with their item counts, new items counters and collected badges, and
    /// the arrows and swipe that turn the pages. The page's scene gives the states; this base drives them.
    /// </summary>
    public abstract class AlbumUiControlBase : UiControl, IAlbumMainPageUiControl
    {
        /// <summary>
        /// Per-set lists indexed by set id, filled by a derived class from its scene; of these, the
        /// base itself reads only ShowCompleteWithNewBadges.
        /// </summary>
        protected List<BitmapTextNode> ItemCounts;
        protected List<BitmapTextNode> NewCounterText;
        protected List<Action> NewCounterEnabledStates;
        protected List<Action> NewCounterDisabledStates;
        protected List<Action> CollectedStates;
        protected List<Action> ShowCompleteBadge;
        protected List<Action> ShowCompleteWithNewBadges;

        protected AlbumUiControlBase(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Raised only through the protected On methods below; with no subscriber a raise does
        /// nothing because of the null-conditional invoke.
        /// </summary>
        public event Action<int> SetClick;
        public event Action NextPageClick;
        public event Action PrevPageClick;
        public event Action PageShowed;

        /// <summary>
        /// Keyed by int and created empty, so a derived class can add entries or replace a whole
        /// dictionary through the protected setter.
        /// </summary>
        public Dictionary<int, Action> TransitionAnimations { get; protected set; } = new Dictionary<int, Action>();
        public Dictionary<int, Action> DotsAnimations { get; protected set; } = new Dictionary<int, Action>();
        public Dictionary<int, Action> AlbumPages { get; protected set; } = new Dictionary<int, Action>();
        public Dictionary<int, Action> NavDotsStates { get; protected set; } = new Dictionary<int, Action>();

        /// <summary>
        /// Calls GetSwipeArea on each read, so it returns whatever node the derived class gives at
        /// that moment.
        /// </summary>
        public WidgetNode SwipeArea => GetSwipeArea();

        /// <summary>
        /// Each arrow is set on its own, so for example (false, true) shows the left arrow disabled
        /// and the right arrow enabled.
        /// </summary>
        public void SetArrowsState(bool prevButtonEnabled, bool nextButtonEnabled)
        {
            if (prevButtonEnabled)
            {
                ShowArrowLeftState();
            }
            else
            {
                ShowArrowLeftDisabledState();
            }

            if (nextButtonEnabled)
            {
                ShowArrowRightState();
            }
            else
            {
                ShowArrowRightDisabledState();
            }
        }

        public void SetNewIndicationCount(int setId, int count)
        {
            // Only a positive count shows the counter: a count of 3 writes the amount and then
            // enables it, while 0 or a negative count only disables it and leaves the old text.
            if (count > 0)
            {
                ShowNewItemsAmount(setId, count);
                ShowNewItemsEnabledState(setId);
            }
            else
            {
                ShowNewItemsDisabledState(setId);
            }
        }

        public void SetItemsCount(int setId, string text)
        {
            SetItemsCountInternal(setId, text);
        }

        /// <summary>
        /// The collected state is always set first; the not-collected badge is added only when
        /// collected is false, so true relies on SetGroupCollectedState alone.
        /// </summary>
        public void SetGroupCollected(int setId, bool collected = true)
        {
            SetGroupCollectedState(setId, collected);
            if (!collected)
            {
                ShowSetNotCollectedBadge(setId);
            }
        }

        /// <summary>
        /// Returns the derived class's task as it is, so cancellation and failures reach the caller
        /// through that task.
        /// </summary>
        public Task OutroGroup(int setId, bool collected, CancellationToken cancellationToken)
        {
            return SetOutroGroupStateAsync(setId, collected, cancellationToken);
        }

        /// <summary>
        /// With new cards the list action at setId runs, so ShowCompleteWithNewBadges must be
        /// filled and setId must be a valid index into it; otherwise the abstract collected state
        /// is used.
        /// </summary>
        public void SetGroupCollectedBadge(int setId, bool newCardsExist)
        {
            if (newCardsExist)
            {
                ShowCompleteWithNewBadges[setId]();
            }
            else
            {
                ShowSetCollectedState(setId);
            }
        }

        /// <summary>
        /// Derived classes call these to raise the public events; the base never calls them itself.
        /// </summary>
        protected void OnSetOnPageClicked(int setId)
        {
            SetClick?.Invoke(setId);
        }

        protected void OnNextPageClicked()
        {
            NextPageClick?.Invoke();
        }

        protected void OnPrevPageClicked()
        {
            PrevPageClick?.Invoke();
        }

        protected void OnPageShowed()
        {
            PageShowed?.Invoke();
        }

        /// <summary>
        /// Hooks for the derived class; in this base each one is called only from the public
        /// members above.
        /// </summary>
        protected abstract WidgetNode GetSwipeArea();

        protected abstract void ShowArrowLeftState();

        protected abstract void ShowArrowLeftDisabledState();

        protected abstract void ShowArrowRightState();

        protected abstract void ShowArrowRightDisabledState();

        protected abstract void ShowNewItemsAmount(int setId, int count);

        protected abstract void ShowNewItemsEnabledState(int setId);

        protected abstract void ShowNewItemsDisabledState(int setId);

        protected abstract void SetItemsCountInternal(int setId, string text);

        protected abstract void SetGroupCollectedState(int setId, bool collected);

        protected abstract void ShowSetCollectedState(int setId);

        protected abstract void ShowSetNotCollectedBadge(int setId);

        protected abstract Task SetOutroGroupStateAsync(int setId, bool collected, CancellationToken cancellationToken);
    }
}
