using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.Slot.Slot137.Animations.Actions;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot155.Animations.Actions
{
    internal class Slot155RegularSpinLineAction : RegularSpinNoWinLineAction
    {
        public Slot155RegularSpinLineAction(ReelEngine engine,
                                            List<List<int>> viewReels,
                                            IEnumerable<Line> winLines,
                                            ILineModel lineModel,
                                            IReelsLinesObject lineRenderer,
                                            ISpinConfig config,
                                            string animation,
                                            List<int> wildIndexes,
                                            List<int> bonusIndexes,
                                            List<int> scatterIndexes,
                                            SoundPlayerNode sound)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIndexes, bonusIndexes, scatterIndexes, sound, null)
        {
        }
        
        protected override AnimationLinesDataItem CreateAnimationItem(Line winLine, int wildIconIndex = -1)
        {
            var animationLinesDataItem = new AnimationLinesDataItem();
            
            foreach (var iconsIndex in winLine.IconsIndexes)
            {
                var iconInfo = GetIconInfo(iconsIndex);
                
                if (_wildIndexes.Contains(iconInfo.DrawableIndex))
                    iconInfo.Line = 0;
                
                animationLinesDataItem.IconsBatch.Add(iconInfo);
            }
            
            return animationLinesDataItem;
        }
        
        protected override Monosyne.Actions.Interval.AbstractIntervalAction AllLineBlinkAction(bool isRepeating = true)
            => new Slot137AllLinesBlinkAction(Engine, GetColoringLines(), LineRenderer, Config);
        
        /// <summary>
        /// All is true for an empty sequence, so an empty WinLines also yields the zero-length
        /// empty action. For example, lines with indexes [0, 0] skip the animation, while [0, 3]
        /// builds it.
        /// </summary>
        protected override Monosyne.Actions.Interval.AbstractIntervalAction Build() =>
            WinLines.All(x => x.LineIndex == 0) ? new Monosyne.Actions.Interval.EmptyIntervalAction(0) : base.Build();
    }
}
