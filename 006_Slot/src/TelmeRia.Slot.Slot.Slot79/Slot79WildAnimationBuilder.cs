/*
 * Builds a single interval action. It plays the animations of triggered icons that lie on winning
 * lines, waits for the longest of those animations, and then stops all animations. The engine's
 * reel count decodes each flat icon index, viewReels gives the icon id at that position, and the
 * stopped entity there is the one animated.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI.Model;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot79
{
    internal class Slot79WildAnimationBuilder
    {
        private readonly List<int> _triggeredIcons;
        private readonly ReelEngine _reelEngine;
        private readonly IIconModel _iconModel;
        private readonly int _reelCount;
        
        public Slot79WildAnimationBuilder(List<int> triggeredIcons, ReelEngine engine)
        {
            _triggeredIcons = triggeredIcons;
            _reelEngine = engine;
            _iconModel = _reelEngine.IconModel;
            _reelCount = _reelEngine.ReelConfig.ReelCount;
        }

        public AbstractIntervalAction Build(List<Line> winLines, List<List<int>> viewReels)
        {
            var maxAnimationDuration = 0;
            var animations = new List<AbstractIntervalAction>();

            foreach (var winLine in winLines)
            {
                foreach (var iconIndexes in winLine.IconsIndexes)
                {
                    // Flat indexes run across the reels first. With 5 reels, index 13 gives reel 3
                    // and row 2.
                    var reel = iconIndexes % _reelCount;
                    var iconId = iconIndexes / _reelCount;
                    
                    // A position that lies on several win lines adds one animation per line.
                    if (_triggeredIcons.Contains(viewReels[reel][iconId]))
                    {
                        var iconAnimationDuration = _iconModel.Icon(viewReels[reel][iconId]).GetAnimation().DurationInMilliseconds;
                        
                        if (iconAnimationDuration > maxAnimationDuration)
                        {
                            // The duration is kept in milliseconds and truncated to int.
                            maxAnimationDuration = (int)iconAnimationDuration;
                        }
                        var iconEntity = _reelEngine.GetStopedEntity(reel, iconId);
                        
                        // The lambda captures this iteration's entity, and all the queued starts
                        // run together inside the ParallelInterval.
                        animations.Add(new FuncIntervalAction(() => _reelEngine.StartAnimation(iconEntity), true));
                    }
                }
            }
                
            // With no triggered icons, the parallel group is empty and the wait is 0, but
            // StopAllAnimations still runs.
            return new SequenceInterval(
                new ParallelInterval(animations), 
                new EmptyIntervalAction(maxAnimationDuration),
                new FuncIntervalAction(() => _reelEngine.StopAllAnimations(), true)
            );
        }
    }
}
