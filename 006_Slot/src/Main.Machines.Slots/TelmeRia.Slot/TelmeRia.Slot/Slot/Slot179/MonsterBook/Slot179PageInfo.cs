/*
 * Tracks one monster-book page: an ordered set of dragons, each fed cards until its progress
 * completes, after which the next dragon takes over. The constructor builds one dragon per complex
 * card and takes their animations from the page's "dragon" node. It then moves past completed
 * dragons and starts either the page-completed animation or the current dragon's show animation.
 * FeedDragonAsync is the path for each feed. The Dragon* properties always read the current
 * dragon.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot125;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot179.MonsterBook
{
    internal class Slot179PageInfo
    {
        /// <summary>
        /// One entry per complex card, in the page's order, with Id set to the card's index.
        /// </summary>
        private readonly List<Slot179DragonInfo> _dragons = new List<Slot179DragonInfo>();
        private readonly ControlNode _pageControl;
        private readonly ActionLauncher _actionLauncher;
        private readonly Monosyne.Actions.ActionActivator _feedActionActivator;
        private readonly Slot125ActionActivatorProvider _actionActivatorProvider;
        /// <summary>
        /// Index into _dragons; IncreaseDragonIndex keeps it no higher than Count - 1.
        /// </summary>
        private int _currentDragon;

        public Slot179PageInfo(int pageId, BookPage page, ControlNode pageControl, ActionLauncher actionLauncher, Monosyne.Actions.ActionActivator feedActionActivator, Slot125ActionActivatorProvider actionActivatorProvider)
        {
            PageId = pageId;
            _pageControl = pageControl;
            _actionLauncher = actionLauncher;
            _feedActionActivator = feedActionActivator;
            _actionActivatorProvider = actionActivatorProvider;
            // A locked page is inactive, but UpdatePage still marks it "active" once it is
            // completed.
            IsPageActive = !page.locked;

            var dragonNode = _pageControl.FindById<ControlNode>("dragon");
            var winAnimation = (AbstractIntervalAction)dragonNode.GetAnimation("completed");

            var complexCards = page.complexCardMessages;
            for (var i = 0; i < complexCards.Count; i++)
            {
                // cardPrices is read at the same index, so it needs at least as many entries as
                // complexCardMessages.
                var progressSize = complexCards[i].cardsCount;

                var dragonInfo = new Slot179DragonInfo
                {
                    Id = i,
                    ProgressSize = progressSize,
                    CurrentProgress = complexCards[i].collectedCardsCount,
                    FeedPrice = page.cardPrices[i],
                    ShowAnimation = dragonNode.GetAnimation("static_" + i),
                    IdleAnimation = dragonNode.GetAnimation("idle_" + i),
                    FeedAnimation = dragonNode.GetAnimation("feed_" + i),
                    GrowAnimation = dragonNode.GetAnimation("anim_" + i),
                };
                _dragons.Add(dragonInfo);
            }

            // The index advances once per completed dragon, wherever that dragon sits. For
            // example, three dragons with the first two completed end at index 2. If all three are
            // completed the index reaches 3 and is clamped back to 2.
            foreach (var dragonInfo in _dragons)
            {
                if (dragonInfo.IsCompleted)
                {
                    IncreaseDragonIndex();
                }
            }
            UpdatePage();

            // A fully completed page shows the "completed" animation instead of a dragon.
            _actionActivatorProvider.StartAction(IsPageCompleted ? winAnimation : CurrentDragon.ShowAnimation);
        }

        private Slot179DragonInfo CurrentDragon => _dragons[_currentDragon];
        public bool IsPageActive { get; }

        public int DragonId => CurrentDragon.Id;

        public int DragonProgress => CurrentDragon.CurrentProgress;
        public int DragonProgressSize => CurrentDragon.ProgressSize;

        public int DragonFeedPrice => CurrentDragon.FeedPrice;
        public bool IsPageCompleted => _dragons.All(x => x.IsCompleted);

        public int PageId { get; }

        public void SetVisible(bool isVisible)
        {
            _pageControl.Hidden = !isVisible;
        }

        public async Task FeedDragonAsync(double winAmount,
            AbstractIntervalAction progressUpdateAction,
            AbstractIntervalAction winUpdateAction,
            AbstractIntervalAction cancelAllClicksAction,
            System.Action newDragonActivateAction,
            Slot179BookFlyingObjectActivator feedFlyActivator,
            Slot179BookFlyingObjectActivator winFlyActivator)
        {
            // Progress is raised before any animation runs, so the Dragon* properties read the
            // dragon after this increase.
            CurrentDragon.IncreaseProgress();

            WaitAction waitAction = null;

            // A new feed animation starts only if the feed activator is idle. waitAction is then
            // skipped when that animation raises Done, which lets the code below wait for it.
            if (!_feedActionActivator.Started)
            {
                waitAction = new WaitAction();
                var feedAnimation = CurrentDragon.FeedAnimation;
                // The handler unsubscribes itself after the first Done.
                EventUtils.SubscribeFireOnceEvent(a => feedAnimation.Done += a, a => feedAnimation.Done -= a,
                    () => waitAction.Skip = true);
                _feedActionActivator.Action = feedAnimation;
                _feedActionActivator.Start();
            }

            // The progress, win and both flying-object animations play together and are awaited as
            // one.
            var parallelInterval = new ParallelInterval(progressUpdateAction, winUpdateAction,
                feedFlyActivator.GetFlyAnimation(CurrentDragon.FeedPrice),
                winFlyActivator.GetFlyAnimation(winAmount));
            
            await _actionLauncher.StartActionAsync(parallelInterval);
            if (CurrentDragon.IsCompleted)
            {
                // cancelAllClicksAction is started, not awaited, before the grow sequence.
                _actionActivatorProvider.StartAction(cancelAllClicksAction);
                // Waits for the feed animation only if this call started it and the activator is
                // still running.
                if (_feedActionActivator.Started && waitAction != null)
                {
                    await _actionLauncher.StartActionAsync(waitAction);
                }
                await _actionLauncher.StartActionAsync(CurrentDragon.GrowAnimation);
                // On the last dragon the index stays where it is and no new dragon is shown.
                if (!IsPageCompleted)
                {
                    IncreaseDragonIndex();
                    newDragonActivateAction();
                    // Re-run after the index moves, so it plays again while the Dragon* properties
                    // read the next dragon.
                    _actionActivatorProvider.StartAction(progressUpdateAction);
                    _actionActivatorProvider.StartAction(CurrentDragon.ShowAnimation);
                }
            }
        }

        public void StartIdleAnimation()
        {
            _actionActivatorProvider.StartAction(CurrentDragon.IdleAnimation);
        }

        private void UpdatePage()
        {
            // Posts "active" for an unlocked or completed page and "dis" for any other page.
            _pageControl.PostStateMachineEvent(IsPageActive || IsPageCompleted ? "active" : "dis");
        }

        private void IncreaseDragonIndex()
        {
            _currentDragon++;

            // Clamps at the last dragon instead of wrapping, so calls past the end keep pointing
            // at it.
            if (_currentDragon >= _dragons.Count)
            {
                _currentDragon = _dragons.Count - 1;
            }
        }
    }
}
