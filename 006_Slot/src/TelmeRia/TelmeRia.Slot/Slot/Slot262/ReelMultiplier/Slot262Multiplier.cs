/*
 * Drives one reel's multiplier display. It finds the holder node named after the reel index,
 * writes the multiplier text into each "txt" node, and maps the stored multiplier to a state name
 * through an ordered threshold list. UpdateState sends that state, or "inactive" for reels past
 * the allowed one, to the holder, the re-spin holder and each free-spins line. The animation
 * getters pick child nodes by the same state name. SetMultiplier should run before these, since
 * every state lookup reads the value it stores.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.SceneExtensions;
using Newtonsoft.Json;
using Slots.Common.Utils;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot262.ReelMultiplier
{
    internal class Slot262Multiplier : ISlot262Multiplier
    {
        private readonly int _reel;
        private readonly ControlNode _holder;
        private readonly ContainerNode _freeSpinsHolder;
        private readonly ControlNode _reSpinsHolder;
        private readonly IReadOnlyList<AbstractTextRendererNode> _texts;
        private readonly IReadOnlyList<ControlNode> _fsLines;
        /// <summary>
        /// Pairs of minimum multiplier and state name. They are scanned in list order and the first
        /// threshold reached wins, so with thresholds listed from highest to lowest the highest one
        /// reached is chosen.
        /// </summary>
        private readonly IList<System.Tuple<int, string>> _states;
        private int _multiplier;

        private const string MultiplierPattern = "number_{0}";

        public Slot262Multiplier(ContainerNode scene, int reel, IList<System.Tuple<int, string>> states)
        {
            _reel = reel;
            _states = states;
            var pattern = string.Format(MultiplierPattern, reel);
            _holder = scene.FindById<ControlNode>(pattern);
            _freeSpinsHolder = _holder.FindById<ContainerNode>("freespins");
            _reSpinsHolder = _holder.FindById<ControlNode>("respins");
            _texts = _holder.FindAllById<AbstractTextRendererNode>("txt");
            // The position of each line node in this list is used as its line number in
            // UpdateState's event names.
            _fsLines = _freeSpinsHolder.FindAllByPattern<ControlNode>("line_{0}").ToList();
        }

        public void SetMultiplier(int multiplier)
        {
            _multiplier = multiplier;
            _texts.ForEach(x =>
            {
                x.TextRenderer.Text = multiplier + "x";
            });
        }

        /// <summary>
        /// Example with states [(10,"gold"),(5,"silver"),(1,"bronze")] and multiplier 7: 7 is below
        /// 10, 7 &gt;= 5, so "silver" is returned. If no threshold is reached, the last entry's
        /// name is used. An empty list makes Last() throw.
        /// </summary>
        private string GetStateForMultiplier()
        {
            for (var i = 0; i < _states.Count; i++)
            {
                if (_multiplier >= _states[i].Item1)
                    return _states[i].Item2;
            }

            return _states.Last().Item2;
        }

        public void UpdateState(int maxAllowedReel)
        {
            // Reels past the allowed one only get "inactive" on the holder. The re-spin holder and
            // line nodes receive no event in that case.
            if (_reel > maxAllowedReel)
            {
                _holder.PostStateMachineEvent("inactive");
                return;
            }
            var state = GetStateForMultiplier();
            _holder.PostStateMachineEvent(state);
            _reSpinsHolder.PostStateMachineEvent(state + "_respin");
            for (var i = 0; i < _fsLines.Count; i++)
            {
                // The event name uses the list index, so line nodes must be found in the same
                // order as their line numbers.
                _fsLines[i].PostStateMachineEvent(state + "_line_" + i);
            }
        }

        public AbstractIntervalAction GetFreeSpinsMultiplierAnimation(int line)
        {
            var state = GetStateForMultiplier();
            // Finds the free-spins line by id, then the child named after the current state, and
            // returns its "show" animation.
            return _freeSpinsHolder.FindById<AbstractNode>("line_" + line).FindById<AbstractNode>(state).GetAnimation("show");
        }

        public AbstractIntervalAction GetReSpinsMultiplierAnimation()
        {
            var state = GetStateForMultiplier();
            // The re-spin holder is expected to have a child whose id equals each possible state
            // name.
            return _reSpinsHolder.FindById<AbstractNode>(state).GetAnimation("show");
        }

        public AbstractIntervalAction GetMultiplierResetAnimation()
        {
            return _holder.GetAnimation("reset_number");
        }
    }
}
