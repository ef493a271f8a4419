/*
 * Drives the dragon bonus visuals by posting named state-machine events to scene nodes: a dragon
 * with shadow, flame and fire parts, and two indexed lists of per-reel indicator nodes. Most
 * methods wrap an event in an interval action, so a caller can sequence it or run it in parallel
 * with other actions, while ShowWildReel and HideWildReel post at once. The fire node's per-reel
 * events are turned into the FireOnReel callback, so listeners learn the reel index as the fire
 * animation reaches each reel.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Nodes.Visual;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot235.Animations
{
    internal class DragonReelsController
    {
        private readonly IList<ControlNode> _wildIndicators;
        private readonly IList<ControlNode> _mageIndicators;
        
        private readonly ControlNode _shadow;
        private readonly ControlNode _flame;
        private readonly ControlNode _fire;

        private readonly int _reelCount;
        private readonly int _spinDelay;

        /// <summary>
        /// Raised with a zero-based reel index whenever the fire node emits "reel_N"; the handlers
        /// are attached once in the constructor.
        /// </summary>
        public event Action<int> FireOnReel;

        public DragonReelsController(ContainerNode scene, int reelCount, int spinDelay)
        {
            _reelCount = reelCount;
            _spinDelay = spinDelay;
            
            var dragon = scene.FindById<AbstractNode>("dragon");
            _shadow = dragon.FindById<ControlNode>("shadow");
            _flame = dragon.FindById<ControlNode>("flame");
            _fire = dragon.FindById<ControlNode>("fire");

            _wildIndicators = scene.FindAllByPattern<ControlNode>("dragon_reel_{0}");
            _mageIndicators = scene.FindAllByPattern<ControlNode>("wild_reel_{0}");

            // Runs after _reelCount is assigned, because Subscribe adds one filter for each reel
            // from 0 to _reelCount - 1.
            Subscribe(_fire);
        }
        
        private void Subscribe(ControlNode source)
        {
            for (var reel = 0; reel < _reelCount; reel++)
            {
                // The copy is needed because a C# for-loop variable is shared by all closures;
                // without it every handler would report _reelCount instead of its own reel.
                var reelId = reel;
                var evt = new EventFilterByEventName($"reel_{reel}", () => { FireOnReel?.Invoke(reelId); });
                source.EventFilters.Add(evt);
            }
        }

        public AbstractIntervalAction GetDragonAppearAction()
        {
            return _shadow.PostStateMachineEventAndWait("show");
        }

        public AbstractIntervalAction GetDragonFlyAction(int direction)
        {
            // Any positive value flies right; zero and negative values both fly left.
            var moveDirection = direction > 0 ? "right" : "left";
            return _fire.PostStateMachineEventAndWait(moveDirection);
        }
        
        public AbstractIntervalAction GetFlameRiseAction()
        {
            // Waits _spinDelay before the flame's "show"; with a delay of 0 the flame starts at
            // once.
            return new SequenceInterval(new EmptyIntervalAction(_spinDelay), _flame.PostStateMachineEventAndWait("show"));
        }

        public AbstractIntervalAction GetCalmDragonAction()
        {
            // Posts all three resets in a single step: shadow and fire go back to "default" and
            // the flame is hidden.
            return new FuncIntervalAction(()=>
            {
                _shadow.PostStateMachineEvent("default");
                _fire.PostStateMachineEvent("default");
                _flame.PostStateMachineEvent("hide");
            }, true);
        }

        public AbstractIntervalAction GetWildReelWinAction(int reel, bool mage = false)
        {
            // The mage flag picks the list found by "wild_reel_{0}" instead of "dragon_reel_{0}";
            // reel must be a valid index into the chosen list.
            if (mage)
                return _mageIndicators[reel].PostStateMachineEventAndWait("win");
            return _wildIndicators[reel].PostStateMachineEventAndWait("win");
        }

        /// <summary>
        /// Only the list found by "dragon_reel_{0}" is shown or hidden here; HideWildReel returns
        /// it to "default".
        /// </summary>
        public void ShowWildReel(int reel)
        {
            _wildIndicators[reel].PostStateMachineEvent("show");
        }
        
        public void HideWildReel(int reel)
        {
            _wildIndicators[reel].PostStateMachineEvent("default");
        }
    }
}
