/*
 * Controls the row of item nodes on the Slot190 progress panel. A level uses only the last
 * LevelSize items, and items before the offset stay hidden. ChangeLevel resets the layout and
 * current point, and GoToPoint advances it with item animations and a final prize animation. Each
 * method returns an interval action, but its fields change when it is called, not when the action
 * runs.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Components.ReelsEffects;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot190.ProgressPanel
{
    internal class Slot190ProgressPanelViewController
    {
        private const string BonusIndicatorPattern = "bonus_indicator_{0}"; 
        
        private readonly ContainerNode _panelContainer;
        private int _offset;
        private int _currentBasePoint;
        private int _level;
        private int _pointsCount;
        private ControlNode _bonusIndicator;
        private readonly IList<Slot190ProgressItemController> _items = new List<Slot190ProgressItemController>();
        private readonly int _winEffectOverlay;
        private readonly IReelsEffect _winEffect;

        private int CurrentPoint => _currentBasePoint + _offset;
        private int NextPoint => CurrentPoint + 1;

        private string CurrentShowState => $"level_{_level}";

        /// <summary>
        /// This reads the item after the current point, so the current point must not be the last
        /// item.
        /// </summary>
        public AbstractNode TargetToFly => _items[NextPoint].ParticleTarget;

        public Slot190ProgressPanelViewController(ContainerNode panelContainer, IReelsEffect winEffect, int winEffectOverlay)
        {
            _panelContainer = panelContainer;
            _winEffect = winEffect;
            _winEffectOverlay = winEffectOverlay;
        }

        public void Initialize()
        {
            IReadOnlyList<ControlNode> points = _panelContainer.FindAllByPattern<ControlNode>("item_{0}");
            foreach (ControlNode point in points)
            {
                Slot190ProgressItemController item = new Slot190ProgressItemController(point, 0, 2, 500);
                item.Reset();
                _items.Add(item);
            }
        }

        public AbstractIntervalAction ChangeLevel(Slot190ProgressViewData data)
        {
            _level = data.LevelNumber;
            _pointsCount = data.LevelSize;
            // Example: 10 items and a level of 7 points give offset 3, so items 0–2 are hidden and
            // items 3–9 belong to the level. The level size must not exceed the item count.
            _offset = _items.Count - _pointsCount;
            _currentBasePoint = data.CurrentPoint.Index;
            _bonusIndicator = _panelContainer.FindById<ControlNode>(string.Format(BonusIndicatorPattern, _level));
            Show();
            List<AbstractIntervalAction> actions = _items.Select((t, i) =>
                    i >= _offset ? t.Reset() : new FuncIntervalAction(t.Hide)).ToList();
            // Points already passed are hidden. With offset 3 and current index 2, that is items
            // 3, 4 and 5, and index -1 hides none.
            for (int i = 0; i <= _currentBasePoint; i++)
            {
                actions.Add(new FuncIntervalAction(_items[i + _offset].Hide));
            }

            // A clean start, meaning progress 0 or below, skips the initial fire on the next item.
            if (!data.IsCleanStart)
            {
                actions.Add(_items[NextPoint].InitialFire());
            }

            return new ParallelInterval(actions);
        }

        public void Show()
        {
            _panelContainer.PostStateMachineEvent(CurrentShowState);
        }

        public void Hide()
        {
            _panelContainer.PostStateMachineEvent("off");
        }

        public AbstractIntervalAction UpdateAnimIndicator()
        {
            return _items[NextPoint].RandomFire();
        }

        public AbstractIntervalAction GoToPoint(Slot190ProgressPoint point)
        {
            // A target at or before the current point returns a zero-length action and changes no
            // field.
            if (point.Index <= _currentBasePoint)
            {
                return new EmptyIntervalAction(0f);
            }

            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();
            int j = _currentBasePoint + 1;
            // Example: current 1, target 4 and offset 3 give StartAnim on item 5, then Anim and
            // hide on items 5 and 6, then the final animation on item 7.
            actions.Add(_items[NextPoint].StartAnim());
            for (; j < point.Index; j++)
            {
                Slot190ProgressItemController item = _items[j + _offset];
                AbstractIntervalAction anim = item.Anim();
                anim.SubscribeFireOnceEvent(
                    e => anim.Done += e,
                    e => anim.Done -= e,
                    item.Hide);
                actions.Add(anim);
            }

            // This is set before GetAnimFinal, which reads CurrentPoint to choose the item to
            // finish on.
            _currentBasePoint = point.Index;
            actions.Add(GetAnimFinal(point.WinAmount));
            return new SequenceInterval(actions);
        }

        private AbstractIntervalAction GetAnimFinal(double winAmout)
        {
            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>
            {
                _items[CurrentPoint].AnimFinal(winAmout)
            };
            // Only reaching the last item plays the level's bonus indicator and the win effect.
            if (CurrentPoint == _items.Count - 1)
            {
                AbstractIntervalAction indicatorAnimAction = _bonusIndicator.PostStateMachineEventAndWait("anim");
                // The win effect starts _winEffectOverlay ms before the indicator ends. An 1800 ms
                // indicator with overlay 500 waits 1300 ms, and a shorter indicator waits 0.
                float time = System.Math.Max(0, indicatorAnimAction.DurationInMilliseconds - _winEffectOverlay);
                actions.Add(new ParallelInterval(
                    indicatorAnimAction,
                    new SequenceInterval(
                        new EmptyIntervalAction(time),
                        _winEffect.GetEffectAction()
                    )));
            }

            return new SequenceInterval(actions);
        }
    }
}
