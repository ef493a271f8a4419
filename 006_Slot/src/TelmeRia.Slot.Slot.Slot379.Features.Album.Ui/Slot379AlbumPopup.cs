/*
 * Album popup view: it finds its scene nodes, builds an item control for each "item_N" child, and
 * exposes the methods a caller uses to show pages, prices, item states, reward animations and the
 * watermark counter. Page arrows and item clicks are passed on as events rather than handled here,
 * and item clicks are dropped while input is off. The close button is the one control that acts
 * directly, closing the popup. Most methods act only on the items whose Page matches the given
 * page, and reward strings are matched against Slot379AlbumRewardType string forms to choose each
 * item's animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Slot.Slot.Slot379.Features.Album.Data;
using TelmeRia.Slot.Slot.Slot379.Features.Album.Data.Model;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot379.Features.Album.Ui
{
    [SlotResource("slot/popups/album/scene.object")]
    public class Slot379AlbumPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// The popup does not change page itself; a listener has to respond, for example with
        /// SetCurrentPage.
        /// </summary>
        public event Action NextPageClicked;
        public event Action PreviousPageClicked;
        /// <summary>
        /// Carries the id reported by the clicked item control and is suppressed while
        /// ToggleInput(false) is in effect.
        /// </summary>
        public event Action<int> Selected;
        
        private AbstractButtonNode _prevPageButton;
        private AbstractButtonNode _nextPageButton;
        private AbstractButtonNode _closeButton;
        private ControlNode _totalWatermarksCounterContainer;
        private AbstractTextRendererNode _totalWatermarksCounterTextNode;
        private ControlNode _totalWatermarksCounterTextColor;
        
        private ControlNode _page;
        private ControlNode _pageFx;
        private AbstractTextRendererNode _pageAwardFreeSpinsCount;
        private AbstractTextRendererNode _pageAwardFreeSpinsRounds;
        
        private ControlNode _pageItems;
        private ControlNode _pageIndicator;
        private readonly List<Slot379AlbumItemUiControl> _albumItems = new List<Slot379AlbumItemUiControl>();

        /// <summary>
        /// Gates only item selection; the arrows and the close button are enabled or disabled
        /// through the Toggle*Button methods instead.
        /// </summary>
        private bool _allowTouches = true;

        public Slot379AlbumPopup(ContainerNode node) : base(node)
        {
        }

        public void ToggleInput(bool enabled)
        {
            _allowTouches = enabled;
        }
        
        public void ToggleCloseButton(bool enabled) => _closeButton.Disabled = !enabled;
        public void ToggleNextPageButton(bool enabled) => _nextPageButton.Disabled = !enabled;
        public void TogglePrevPageButton(bool enabled) => _prevPageButton.Disabled = !enabled;
        
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _prevPageButton = _sceneObject.FindById<AbstractButtonNode>("arrow_L");
            _nextPageButton = _sceneObject.FindById<AbstractButtonNode>("arrow_R");
            _closeButton = _sceneObject.FindById<ButtonNode>("btn_close");
       
            _page = _sceneObject.FindById<ControlNode>("info_page");
            _pageFx = _page.FindById<ControlNode>("page_fx");
            _pageAwardFreeSpinsCount = _page.FindById<AbstractTextRendererNode>("freeSpins_text");
            _pageAwardFreeSpinsRounds = _page.FindById<AbstractTextRendererNode>("bonusRounds_text");

            _pageItems = _sceneObject.FindById<ControlNode>("items");
            _pageIndicator = _sceneObject.FindById<ControlNode>("page_indicator");

            // Only ControlNode children of "items" become album items, and each id must be "item_"
            // followed by an integer or int.Parse throws.
            var allItems = _pageItems.Children.OfType<ControlNode>();

            foreach (var itemNode in allItems)
            {
                var itemIndex = int.Parse(itemNode.Id.Substring("item_".Length));
                
                // Nine items per row, so item_20 gives row 20 / 9 = 2 and column 20 % 9 = 2.
                var row = itemIndex / 9;
                var column = itemIndex % 9;
                
                var control = new Slot379AlbumItemUiControl(itemNode,row,column);
                // Every control shares one handler, so the input gate in OnItemClicked covers them
                // all.
                control.Selected += OnItemClicked;
                
                _albumItems.Add(control);
            }
            
            _totalWatermarksCounterContainer = _sceneObject.FindById<ControlNode>("gems_counter");
            _totalWatermarksCounterTextNode = _sceneObject.FindById<AbstractTextRendererNode>("gems_counter_text");
            _totalWatermarksCounterTextColor = _totalWatermarksCounterContainer.FindById<ControlNode>("text_color");

            SubscribeButtonsClicked();
        }

        private void SubscribeButtonsClicked()
        {
            _nextPageButton.Clicked += OnNextPageClicked;
            _prevPageButton.Clicked += OnPreviousPageClicked;
            _closeButton.Clicked += OnCloseButtonClicked;
        }

        private void OnItemClicked(int id)
        {
            if(!_allowTouches) return;

            Selected?.Invoke(id);
        }

        private void OnNextPageClicked()
        {
            NextPageClicked?.Invoke();
        }

        private void OnPreviousPageClicked()
        {
            PreviousPageClicked?.Invoke();
        }
        
        private void OnCloseButtonClicked()
        {
            Close();
        }

        /// <summary>
        /// Always returns true, whatever the page or input state.
        /// </summary>
        public override bool OnNavigateBack()
        {
            return true;
        }

        /// <summary>
        /// State names come from the index: index 2 posts "page_2" to the items and the indicator,
        /// and "page_2" or, once completed, "page_2_active" to the page. pageReward and its value
        /// must be non-null for the award texts.
        /// </summary>
        public void SetCurrentPage(int index, AlbumPageReward pageReward, bool pageCompleted)
        {
            string idleState = $"page_{index}";
            string idleActiveState = $"page_{index}_active";

            _page.PostStateMachineEvent(pageCompleted ? idleActiveState : idleState);
            _pageItems.PostStateMachineEvent(idleState);
            _pageIndicator.PostStateMachineEvent(idleState);

            _pageAwardFreeSpinsCount.TextRenderer.Text = pageReward.value.spins.ToString();
            _pageAwardFreeSpinsRounds.TextRenderer.Text = pageReward.value.rounds.ToString();
        }

        /// <summary>
        /// The active state is posted at once while the page effect plays "show" in parallel. The
        /// task ends when the parallel interval finishes and cannot be cancelled, since it runs
        /// with CancellationToken.None.
        /// </summary>
        public Task CompletePageAsync(int index)
        {
            string state = $"page_{index}_active";

            var vfx = new ParallelInterval(
                new FuncIntervalAction(() => _page.PostStateMachineEvent(state), true),
                _pageFx.PostStateMachineEventAndWait("show"));

            return FramePulse.StartActionSafeAsync(vfx, CancellationToken.None);
        }

        /// <summary>
        /// Every item on the page gets the same price.
        /// </summary>
        public void SetItemsCost(int pageId, int pickPrice)
        {
            _albumItems
                .Where(i => i.Page == pageId)
                .ForEach(x => x.SetCost(pickPrice));
        }
        
        /// <summary>
        /// Restores the known icons without animation. Being async void, it cannot be awaited by
        /// callers. It stops at the first icon that has no matching item, so later icons get no
        /// state and the animations already started are not awaited.
        /// </summary>
        public async void SetItemsState(int pageId, IList<AlbumIcon> albumIcons)
        {
            var tasks = new List<Task>();

            foreach (var albumIcon in albumIcons)
            {
                var item = _albumItems.Find(i => i.Id == albumIcon.position && i.Page == pageId);
                if (item == null) return;

                tasks.Add(SetItemStateAsync(item, albumIcon.reward.type, albumIcon.reward.value, false, CancellationToken.None));
            }

            await Task.WhenAll(tasks);
        }

        /// <summary>
        /// A single reward goes through AwardItem, which also updates the items not yet revealed;
        /// zero or several go through AwardMultipleRewards, and an empty list just completes.
        /// </summary>
        public Task AwardItemsAsync(int currentPageIndex, List<SelectedIcon> rewards, CancellationToken token)
        {
            if (rewards.Count != 1)
                return AwardMultipleRewards(currentPageIndex, rewards, token);

            return AwardItem(currentPageIndex, rewards.First(), token);
        }
        
        private async Task AwardItem(int currentPageIndex, SelectedIcon reward, CancellationToken token)
        {
            // This query is lazy, so its filter runs only when ForEach enumerates it at the end
            // and sees the item states after the reward has been shown.
            var currentItems = _albumItems.Where(i => i.Page == currentPageIndex && i.RewardType == Slot379AlbumRewardType.None);
            var item = _albumItems.Find(i => i.Id == reward.position && i.Page == currentPageIndex);

            var rewardType = reward.type == Slot379AlbumRewardType.CoinsMultiplied.String()
                ? Slot379AlbumRewardType.Coins.String()
                : reward.type;

            // Other reward types start their animation without awaiting it. Multiplied coins play
            // in two awaited phases: an animated multiplied step showing half the value, then 100
            // ms later the award-all step showing the full value, so a value of 500 shows 250 and
            // then 500.
            if (reward.type != Slot379AlbumRewardType.CoinsMultiplied.String())
                SetItemState(item, rewardType, reward.value, true);
            else
            {
                await SetItemStateAsync(item, Slot379AlbumRewardType.CoinsMultiplied.String(), reward.value, true, token);
                await Task.Delay(100, token);
                await SetItemStateAsync(item, Slot379AlbumRewardType.CoinsMultipliedAwardAll.String(), reward.value, true, token);
            }

            // For a pick-again reward the unrevealed items only hide their price; for any other
            // reward they go to idle.
            if (reward.type == Slot379AlbumRewardType.PickAgain.String())
                currentItems.ForEach(currentItem => currentItem.HidePrice());
            else
                currentItems.ForEach(currentItem => currentItem.Idle());
        }

        /// <summary>
        /// Starts all the item animations together and skips any reward with no item at its
        /// position on this page. Once they finish, the multiplied-coin items get their second
        /// phase. The dictionary uses reference keys, so passing the same SelectedIcon instance
        /// twice would throw on Add.
        /// </summary>
        private async Task AwardMultipleRewards(int currentPageIndex, List<SelectedIcon> rewards, CancellationToken token)
        {
            var rewardToItem = new Dictionary<SelectedIcon, Slot379AlbumItemUiControl>();
            var tasks = new List<Task>();

            foreach (var reward in rewards)
            {
                var item = _albumItems.Find(i => i.Id == reward.position && i.Page == currentPageIndex);

                if (item != null)
                {
                    rewardToItem.Add(reward, item);
                    tasks.Add(SetItemStateAsync(item, reward.type, reward.value, true, token));
                }
            }

            await Task.WhenAll(tasks);

            var rewardedCoins = rewardToItem.Where(pair => pair.Key.type == Slot379AlbumRewardType.CoinsMultiplied.String()).ToList();

            if (!rewardedCoins.Any()) return;

            await Task.Delay(100, token);

            // This second phase replaces the halved value shown in the first phase with the full
            // value.
            await Task.WhenAll(rewardedCoins.Select(pair => SetItemStateAsync(pair.Value, Slot379AlbumRewardType.CoinsMultipliedAwardAll.Value(), pair.Key.value, true, token)).ToList());
        }

        /// <summary>
        /// Reward types that match none of the branches leave the item unchanged.
        /// </summary>
        private void SetItemState(Slot379AlbumItemUiControl item, string rewardType, double rewardValue, bool isAnimated)
        {
            if (rewardType == Slot379AlbumRewardType.Coins.String())
            {
                item.SetValue(rewardValue);
                item.WinCoins(isAnimated);
            }
            if (rewardType == Slot379AlbumRewardType.CoinsMultiplied.String())
            {
                // An animated multiplied win shows half the value, for example 300 shows as 150,
                // so that the later award-all step can show the full amount; when not animated,
                // the full value is shown at once.
                item.SetValue(isAnimated ? rewardValue / 2 : rewardValue);
                item.WinCoinsMultiplied(isAnimated);
            }
            if (rewardType == Slot379AlbumRewardType.PickAgain.String())
                item.PickAgain(isAnimated);
            if (rewardType == Slot379AlbumRewardType.AwardAll.String())
                item.RewardAll(isAnimated);
            if(rewardType == Slot379AlbumRewardType.CoinsMultipliedAwardAll.String())
            {
                item.SetValue(rewardValue);
                item.WinCoinsMultiplied(isAnimated);
            }
        }

        /// <summary>
        /// Uses the same mapping as SetItemState but returns the item's animation task. Unknown
        /// types return a completed task, so callers that await Task.WhenAll do not wait for those
        /// items.
        /// </summary>
        private Task SetItemStateAsync(Slot379AlbumItemUiControl item, string rewardType, double rewardValue, bool isAnimated, CancellationToken token)
        {
            if (rewardType == Slot379AlbumRewardType.Coins.String())
            {
                item.SetValue(rewardValue);
                return item.WinCoinsAsync(isAnimated, token);
            }

            if (rewardType == Slot379AlbumRewardType.CoinsMultiplied.String())
            {
                item.SetValue(isAnimated ? rewardValue / 2 : rewardValue);
                return item.WinCoinsMultipliedAsync(isAnimated, token);
            }

            if (rewardType == Slot379AlbumRewardType.PickAgain.String())
                return item.PickAgainAsync(isAnimated, token);
            if (rewardType == Slot379AlbumRewardType.AwardAll.String())
                return item.RewardAllAsync(isAnimated, token);

            if (rewardType == Slot379AlbumRewardType.CoinsMultipliedAwardAll.String())
            {
                item.SetValue(rewardValue);
                return item.WinCoinsMultipliedAsync(isAnimated, token);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// The counter container blinks on every update, even when the count has not changed.
        /// </summary>
        public void SetWatermarkCount(int count)
        {
            _totalWatermarksCounterTextNode.TextRenderer.Text = count.ToString();
            BlinkWatermarkContainer();
        }

        public void BlinkWatermarkContainer()
        {
            _totalWatermarksCounterContainer.PostStateMachineEvent("update");
        }

        /// <summary>
        /// Makes the same pick-again or idle choice as AwardItem, but over every item on the page,
        /// including items already revealed.
        /// </summary>
        public void IdlePage(int pageIndex, bool isPickAgain)
        {
            var albumItems = _albumItems.Where(i => i.Page == pageIndex);

            if (isPickAgain)
                albumItems.ForEach(x => x.HidePrice());
            else
                albumItems.ForEach(x => x.Idle());
        }

        public void UnlockPage(int pageIndex)
        {
            _albumItems.Where(i => i.Page == pageIndex).ForEach(x => x.Unlock());
        }

        /// <summary>
        /// Only posts "red"; nothing in this class posts a state that turns the counter back.
        /// </summary>
        public void InvalidateGemsCounter()
        {
            _totalWatermarksCounterTextColor.PostStateMachineEvent("red");
        }
    }
}
