/*
 * Drives the feature's progress panel, which has an item counter, a row of progress items and an
 * upper info panel with a remaining-count text. All scene nodes are resolved lazily on first
 * access, so the slot scene must be loaded before any call. RestoreFeaturePanel sets everything
 * directly from the given values. UpdateFeaturePanel returns an action that first plays fire
 * animations for the given icons, then updates the counter and plays its win event. Finally it
 * updates the items and the upper panel alongside the panel's "show" animation. A step id counts
 * reached items, and an id equal to the item count means all are reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Scene;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot270.SwapIconsFeature
{
    public class Slot270SwapIconsFeaturePanelController
    {
        private readonly Lazy<ControlNode> _upperInfoPanelUpdateAnimation;
        private readonly Lazy<AbstractNode> _upperInfoPanelItems;
        private readonly Lazy<AbstractTextRendererNode> _upperInfoPanelText;
        private readonly Lazy<List<AbstractNode>> _progressItemsList;
        /// <summary>
        /// The "progress" child of each item, in the same order and with the same count as
        /// _progressItemsList.
        /// </summary>
        private readonly Lazy<List<AbstractNode>> _progressItemElementsList;
        private readonly Lazy<AbstractNode> _itemsCounter;
        private readonly Lazy<AbstractNode> _flyingFireItems;
        private readonly Lazy<AbstractTextRendererNode> _itemsCounterText;
        
        public Slot270SwapIconsFeaturePanelController(ISlotSceneProvider slotSceneProvider)
        {
            var upperInfoPanel = new Lazy<AbstractNode>(() => slotSceneProvider.SlotScene.FindById<AbstractNode>("InfoText"));
            var itemsCounterObject = new Lazy<AbstractNode>(() => slotSceneProvider.SlotScene.FindById<AbstractNode>("ItemCounter"));
            _flyingFireItems = new Lazy<AbstractNode>(() =>  slotSceneProvider.SlotScene.FindById<AbstractNode>("HitComponent"));
            var progressItems = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("ProgessItems"));
            // Items are found by the "Item_{0}" id pattern, and their order defines which item
            // each step id refers to.
            _progressItemsList = new Lazy<List<AbstractNode>>(() => progressItems.Value.FindAllByPattern<AbstractNode>("Item_{0}"));
            _progressItemElementsList = new Lazy<List<AbstractNode>>(() => _progressItemsList.Value.Select(i => (i.FindById<AbstractNode>("progress"))).ToList());
            _upperInfoPanelItems = new Lazy<AbstractNode>(() =>upperInfoPanel.Value.FindById<AbstractNode>("Items"));
            _upperInfoPanelUpdateAnimation = new Lazy<ControlNode>(() => upperInfoPanel.Value.FindById<ControlNode>("UpdateAnim"));
            _upperInfoPanelText = new Lazy<AbstractTextRendererNode>(() => upperInfoPanel.Value.FindById<AbstractTextRendererNode>("Value"));
            _itemsCounterText = new Lazy<AbstractTextRendererNode>(() => itemsCounterObject.Value.FindById<AbstractTextRendererNode>("Value"));
            _itemsCounter = new Lazy<AbstractNode>(() => itemsCounterObject.Value.FindById<AbstractNode>("Item"));
        }
        
        /// <summary>
        /// With 3 items, ids of 3 and above count as completed.
        /// </summary>
        private bool ProgressIsCompleted(int stateId) => stateId >= _progressItemElementsList.Value.Count;
        
        /// <summary>
        /// Sets the counter, items and upper panel directly from the given values, with no flying
        /// or win animations.
        /// </summary>
        public void RestoreFeaturePanel(int currentProgressId, int currentProgress, int remainToReachProgress)
        {
            SetIndicatorText(currentProgress);
            RestoreAnimalPanel(currentProgressId);
            SetUpperPanelRemainCounter(remainToReachProgress);
            SetUpperPanelAnimalState(currentProgressId);
        }
        
        public AbstractIntervalAction UpdateFeaturePanel(int currentProgress, int currentProgressId, int remainToReachProgress, int stepsPassed, IList<IconIndex> flyingFireIcons, bool isProgressCompleted)
        {
            var flyFireActions = new SequenceInterval(GetFlyingFireAction(flyingFireIcons),
                new FuncIntervalAction(() => SetIndicatorText(currentProgress), true),
                GetIndicatorWinAnimation());
            var addLevelItemAction = new FuncIntervalAction(() =>
            {
                UpdateAnimalPanel(currentProgressId);
                SetUpperPanelAnimalState(currentProgressId);
                SetUpperPanelRemainCounter(remainToReachProgress);
            }, true);
            // When progress is completed, the "show" animation is replaced with a zero-length
            // action.
            var upperInfoPanelWinAnimation = isProgressCompleted ? (AbstractIntervalAction) new EmptyIntervalAction(0) : GetUpperInfoPanelWinAnimation();
            // Panel state changes are applied instantly at the start of the "show" animation,
            // after the counter has updated.
            var progressUpdateActions = new ParallelInterval(addLevelItemAction, upperInfoPanelWinAnimation);
            return new SequenceInterval(flyFireActions, progressUpdateActions);
        }

        private void UpdateAnimalPanel(int stateId)
        {
            ResetToDefaultState();
            // Every item is reset to "empty" first. Reached items then get "transform" and the
            // next one gets "first": with 3 items, id 2 transforms items 0 and 1 and marks item 2.
            for (var i = 0; i < stateId; i++)
            {
                _progressItemElementsList.Value[i].PostStateMachineEvent("transform");
            }
            // At an id equal to the item count, all items are reached and there is no next item to
            // mark.
            if (stateId == _progressItemsList.Value.Count)
            {
                return;
            }
            _progressItemElementsList.Value[stateId].PostStateMachineEvent("first");
        }

        private void RestoreAnimalPanel(int stateId)
        {
            ResetToDefaultState();
            // Restore marks reached items "second" rather than "transform", and it skips "first"
            // when all items are reached.
            if (!ProgressIsCompleted(stateId))
            {
                _progressItemElementsList.Value[stateId].PostStateMachineEvent("first");
            }
            for (var i = 0; i < stateId; i++)
            {
                _progressItemElementsList.Value[i].PostStateMachineEvent("second");
            }
        }
        
        private void SetIndicatorText(int value)
        {
            _itemsCounterText.Value.TextRenderer.Text = value.ToString();
        }
        
        public AbstractIntervalAction GetIndicatorWinAnimation()
        {
            return new FuncIntervalAction(() => _itemsCounter.Value.PostStateMachineEvent("win"), true);
        }

        private AbstractIntervalAction GetUpperInfoPanelWinAnimation()
        {
            return _upperInfoPanelUpdateAnimation.Value.GetAnimation("show");
        }

        private void SetUpperPanelAnimalState(int stateId)
        {
            // A completed id is stepped back to the last item, so id 3 with 3 items posts
            // "item_2".
            if (ProgressIsCompleted(stateId))
            {
                stateId--;
            }
            _upperInfoPanelItems.Value.PostStateMachineEvent($"item_{stateId}");
        }
        
        private void SetUpperPanelRemainCounter(int remainToReachProgress)
        {
            _upperInfoPanelText.Value.TextRenderer.Text = remainToReachProgress.ToString();
        }
        
        private AbstractIntervalAction GetFlyingFireAction(IList<IconIndex> flyingFireIcons)
        {
            var flyingFireActions = new List<AbstractIntervalAction>();
            foreach (var icon in flyingFireIcons)
            {
                flyingFireActions.Add(_flyingFireItems.Value.FindById<ControlNode>($"{"win"}_{icon.Reel}_{icon.Line}").GetAnimation("show"));
            }
            return new ParallelInterval(flyingFireActions);
        }
        
        private void ResetToDefaultState()
        {
            _progressItemElementsList.Value.ForEach(i => i.PostStateMachineEvent("empty"));
        }
    }
}
