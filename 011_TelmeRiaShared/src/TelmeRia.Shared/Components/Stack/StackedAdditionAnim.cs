/*
 * Animates ordinary reel icons that complete a win line beside a stack animation. SetLastResponse
 * caches the visible reels and the win lines. When a stack starts, OnAnimStarted collects win-line
 * positions lying outside the stack's columns. It keeps those showing the stack's icon or a wild,
 * starts their reel animations and remembers them per stack. OnAnimEnded stops the icons
 * remembered for that stack and drops the entry.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Entities;
using TelmeRia.Core;
using Slots.Common.API.Model.Machine;
using System;
using System.Linq;
using System.Collections.Generic;

namespace TelmeRia.Slot.Components.Stack
{    
    public class StackedAdditionAnim : IDisposable
    {
        protected List<List<int>> _viewReels;
        private List<int> _wilds;
        /// <summary>
        /// Rebuilt on each OnAnimStarted and read by GetEntitiesForAnim in the same call.
        /// </summary>
        private HashSet<int> _winLineIcons;
        protected List<WinLineResult> _winLines;
        private ReelEngine _reelsEngine;
        private Dictionary<Stack, List<Entity>> _playIcons = new Dictionary<Stack, List<Entity>>();

        public StackedAdditionAnim(ReelEngine reelsEngine, List<int> wilds)
        {
            _reelsEngine = reelsEngine;
            _wilds = wilds;
        }

        public virtual void SetLastResponse(SpinResult response)
        {
            if (response != null)
            {
                _viewReels = response.viewReels;
                // Cleared first, so a response without super stacks or win lines turns
                // OnAnimStarted into a no-op.
                _winLines = null;
                if (response.superStacks != null && response.winLines != null)
                {
                    _winLines = response.winLines;
                }
            }
        }


        public void OnAnimStarted(Stack stack)
        {
            if (_reelsEngine == null || _viewReels == null || _winLines == null)
            {
                return;
            }

            // For example, a stack starting at column 1 with width 3 ends at column 3.
            int lastStackReel = stack.FirstIconPos.Width + stack.Size.Width - 1;
            _winLineIcons = new HashSet<int>();
            foreach (var winLine in _winLines)
            {
                // Win lines no longer than the stack is wide are skipped.
                if (winLine.icons.Count > stack.Size.Width)
                {
                    // The index within a win line is treated as its column. Entries in the stack's
                    // columns are dropped, and the remaining position numbers are merged without
                    // duplicates.
                    _winLineIcons.UnionWith(winLine.icons
                        .Where((item, index) => index < stack.FirstIconPos.Width || index > lastStackReel));
                }
            }

            List<Entity> entities = GetEntitiesForAnim(stack.IconId);
            foreach (Entity entity in entities)
            {
                _reelsEngine.StartAnimation(entity, "");
            }

            // Only stacks with at least one animated icon are recorded, so OnAnimEnded ignores the
            // others.
            if (entities.Count != 0)
            {
                _playIcons.Add(stack, entities);
            }
        }

        /// <summary>
        /// By default, a match is the stack's own icon or any wild. Subclasses can widen or narrow
        /// this.
        /// </summary>
        protected virtual bool IsAnimatedIcon(int icon, int stackedIcon)
        {
            return icon == stackedIcon || _wilds.Contains(icon);
        }

        private List<Entity> GetEntitiesForAnim(int iconId)
        {
            // The length of the first inner list is the divisor used to split position numbers.
            var reelLength = _viewReels.FirstOrDefault().Count;

            var entities = new List<Entity>();

            foreach (var iconNum in _winLineIcons)
            {
                // With a length of 5, position 7 gives row 1 and r 2. That reads _viewReels[1][2]
                // and fetches the engine entity at (2, 1).
                var row = iconNum / reelLength;
                var r = iconNum % reelLength;
                if (IsAnimatedIcon(_viewReels[row][r], iconId))
                {
                    var icon = _reelsEngine.GetStopedEntity(r, row);
                    entities.Add(icon);
                }
            }

            return entities;
        }

        /// <summary>
        /// Stops the same entities that were started for this stack, then forgets them.
        /// </summary>
        public void OnAnimEnded(Stack stack)
        {
            List<Entity> entities;
            if (_playIcons.TryGetValue(stack, out entities))
            {
                foreach (var entity in entities)
                {
                    _reelsEngine.StopAnimation(entity, "");
                }

                _playIcons.Remove(stack);
            }
        }

        public void Dispose()
        {
            _viewReels = null;
            _wilds = null;
            _winLineIcons = null;
            _winLines = null;
            _reelsEngine = null;
            _playIcons = null;
        }
    }
}
