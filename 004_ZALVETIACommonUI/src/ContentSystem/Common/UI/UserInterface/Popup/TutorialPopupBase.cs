/*
 * Runs a modal, paged tutorial that shows one page at a time inside a swipe node. StartAsync
 * begins showing the popup, loads the start page and adds the swipe node to the subclass's pages
 * holder, then awaits the popup's result. Swipes and the click handlers both call InitNextPage,
 * which holds a lock, gets the page from the factory, runs the transition and removal hooks, and
 * swaps the new page in. A scroll-controls aggregator, built from GetScrollBehaviorControls, is
 * updated with each new index, and its index-change notifications are forwarded through
 * PageIndexChanged. Subclasses supply the page count, holder, state machine, state name pattern
 * and the button enable and disable hooks.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.Model.SceneBehaviors;
using ZALVETIA.Common.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.Widgets.SwipeTable;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using Slots.Common.Widgets;
using XLog;

namespace ZALVETIA.Common.UI.UserInterface.Popups
{
    public abstract class TutorialPopupBase<TPage, TPageFactory, TResult> : PopupV3Base<TResult>,
        ITutorialPopup<TResult>,
        ISceneBehaviorTarget<CenterOnScreenLayoutBehavior>,
        ISceneBehaviorTarget<ChangeOrientationLayoutBehavior>,
        ISceneBehaviorTarget<ScalableLayoutBehavior>,
        IRewindOneNavigationControl
        where TPage : UiControl
        where TPageFactory : ITutorialPageFactoryAsync
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(TutorialPopupBase<TPage, TPageFactory , TResult>));

        /// <summary>
        /// Zero-based index of the shown page; InitNextPage changes it only after the old page has
        /// been removed.
        /// </summary>
        protected int CurrentPageIndex;
        /// <summary>
        /// Page now inside the swipe node; null until the first page is loaded, so no transition
        /// runs for that first page.
        /// </summary>
        private TPage CurrentPage;

        protected readonly TPageFactory PageFactory;

        protected abstract int PagesCount { get; }
        protected abstract ContainerNode PagesHolder { get; }
        protected abstract Monosyne.Fsm.BaseState PagesStateMachine { get; }
        protected abstract string PagesStateNamePattern { get; }

        private readonly Game _game;

        protected SwipeNode _swipeNode;
        protected ScrollControlsBehaviorAggregator _scrollControlsBehavior;

        /// <summary>
        /// Lets only one page switch run at a time.
        /// </summary>
        private readonly LockWithCancellation _switchPageLock;

        public event Action NextClicked;
        public event Action PreviousClicked;
        /// <summary>
        /// Raised with the index reported by the scroll-controls aggregator, not directly by
        /// InitNextPage.
        /// </summary>
        public event Action<int> PageIndexChanged;

        protected TutorialPopupBase(Game game, ContainerNode node, TPageFactory pageFactory) : base(node)
        {
            _game = game;
            PageFactory = pageFactory;

            _switchPageLock = new LockWithCancellation();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The swipe area takes the size of the pages holder's bounding rect.
            _swipeNode = new SwipeNode(_game, PagesHolder.BoundingRect.Size(), false);
            _swipeNode.SwipeNext += ClickNextButton;
            _swipeNode.SwipePrevious += ClickPreviousButton;
        }

        public async Task<TResult> StartAsync(IViewContext viewContext, CancellationToken token, int startPageIndex = 0)
        {
            CurrentPageIndex = startPageIndex;

            // The aggregator is built from the current behavior list, which uses PagesCount and
            // PagesStateMachine, so those must be ready before StartAsync.
            _scrollControlsBehavior = new ScrollControlsBehaviorAggregator(GetScrollBehaviorControls().ToArray());

            OnScrollBehaviorCreated();
            // Not awaited here, so the first page loads while the popup is being shown; the result
            // is awaited on the last line.
            var startShowingPopup = viewContext.ShowModalPopupV3Async(this, token);
            await InitNextPage(CurrentPageIndex);
            // The swipe node goes into the holder only after the first page is already inside it.
            PagesHolder.AddChild(_swipeNode);
            return await startShowingPopup;
        }
        
        private async Task InitNextPage(int nextPageIndex)
        {
            try
            {
                using (await _switchPageLock.ExecuteWithCancellationAsync(ExecuteLockType.WaitWithCancellation))
                {
                    var pageFactory = PageFactory;
                    // The new page is fetched before the old one is touched, so the transition
                    // hook gets both pages.
                    var page = await pageFactory.GetPageAsync<TPage>(nextPageIndex);

                    if (CurrentPage != null && !CurrentPage.IsDisposed)
                    {
                        // Direction comes from comparing indexes: going from 2 to 3 gives Right,
                        // and going from 3 to 2 gives Left.
                        await OnPagesTransition(CurrentPage, page, nextPageIndex > CurrentPageIndex ? TutorialPageMoveDirection.Right : TutorialPageMoveDirection.Left);
                        await OnBeforePageRemovedAsync(CurrentPage, CurrentPageIndex);
                        // The old page is disposed on removal, so the factory must not give it out
                        // again.
                        _swipeNode.RemoveChild(CurrentPage, ComponentRemoveMode.Dispose);
                    }

                    // A page with no parent is added directly; one under another container is
                    // detached first; one already in the swipe node is left where it is.
                    if (page.Parent == null)
                    {
                        _swipeNode.AddChild(page);
                    }
                    else if (page.Parent != _swipeNode)
                    {
                        (page.Parent as ContainerNode)?.RemoveChild(page);
                        _swipeNode.AddChild(page);
                    }

                    CurrentPageIndex = nextPageIndex;
                    CurrentPage = page;

                    // Tells the navigation behaviors the new index, which can raise
                    // CurrentPageIndexChanged and then PageIndexChanged.
                    _scrollControlsBehavior.Update(nextPageIndex);

                    await OnPageChangedAsync(page, nextPageIndex);
                }
            }
            catch (OperationCanceledException)
            {
                // A cancelled lock wait drops this switch: the index and page stay as they were.
                Log.Warn("Skip switching to be page due to previous transition is in progress.");
            }
        }
        
        /// <summary>
        /// By default, navigation goes through the pages state machine and a rewind-one behavior
        /// that knows the page count; overrides can add or replace behaviors.
        /// </summary>
        protected virtual List<IScrollControlsBehavior> GetScrollBehaviorControls()
        {
            var pageNavigationBehavior = new PageNavigationBehavior(PagesStateMachine, PagesStateNamePattern);
            var rewindOneNavigationBehavior = new RewindOneNavigationBehavior(this, PagesCount);
            return new List<IScrollControlsBehavior>() { pageNavigationBehavior , rewindOneNavigationBehavior };
        }

        /// <summary>
        /// Routes an enable or disable request to the subclass's Next button hooks.
        /// </summary>
        public void SetNextState(bool isEnabled)
        {
            if (isEnabled)
            {
                EnableNextButton();
            }
            else
            {
                DisableNextButton();
            }
        }

        public void SetPreviousState(bool isEnabled)
        {
            if (isEnabled)
            {
                EnablePreviousButton();
            }
            else
            {
                DisablePreviousButton();
            }
        }

        /// <summary>
        /// The four button hooks do nothing by default; subclasses that have real buttons override
        /// them.
        /// </summary>
        protected virtual void EnableNextButton()
        {

        }

        protected virtual void DisableNextButton()
        {

        }

        protected virtual void EnablePreviousButton()
        {

        }

        protected virtual void DisablePreviousButton()
        {

        }
        
        public enum TutorialPageMoveDirection
        {
            Left,
            Right
        }

        protected virtual Task OnBeforePageRemovedAsync(TPage pageToBeRemoved, int index)
        {
            return Task.CompletedTask;
        }
        
        protected virtual Task OnPagesTransition(TPage currentPage, TPage newPage, TutorialPageMoveDirection moveDirection)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Only disables buttons at the ends: with 3 pages, index 0 disables Previous and index 2
        /// disables Next; enabling is left to the SetNextState and SetPreviousState calls.
        /// Overrides that skip the base call lose this.
        /// </summary>
        protected virtual Task OnPageChangedAsync(TPage addedPage, int index)
        {
            if (CurrentPageIndex == 0)
            {
                DisablePreviousButton();
            }

            if (CurrentPageIndex >= PagesCount - 1)
            {
                DisableNextButton();
            }
            
            return Task.CompletedTask;
        }

        private void OnScrollBehaviorCreated()
        {
            _scrollControlsBehavior.CurrentPageIndexChanged += PageChanged;
        }

        /// <summary>
        /// Called by swipes and clicks; NextClicked fires before the switch, even if the switch is
        /// later dropped.
        /// </summary>
        protected async void ClickNextButton()
        {
            if (CurrentPageIndex == PagesCount - 1)
            {
                return;
            }

            NextClicked?.Invoke();
            await InitNextPage(CurrentPageIndex + 1);
        }

        /// <summary>
        /// Mirrors ClickNextButton, stopping at index 0.
        /// </summary>
        protected async void ClickPreviousButton()
        {
            if (CurrentPageIndex == 0)
            {
                return;
            }
            
            PreviousClicked?.Invoke();
            await InitNextPage(CurrentPageIndex - 1);
        }

        private void PageChanged(int index)
        {
            PageIndexChanged?.Invoke(index);
        }
        
        /// <summary>
        /// Clears PageIndexChanged subscribers and disposes the swipe node and the aggregator;
        /// NextClicked and PreviousClicked are not cleared here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PageIndexChanged = null;
                _swipeNode?.Dispose();
                _scrollControlsBehavior?.Dispose();
            }
            
            base.Dispose(disposing);
        }
        
    }
}
