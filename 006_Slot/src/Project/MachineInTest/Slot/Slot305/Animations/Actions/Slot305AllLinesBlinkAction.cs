/*
 * Blinks all winning icons together as one action. It gathers the icon positions of every win line
 * except line index 0, adds each position once, and hands them to SingleLineBlinkAction with the
 * "repeated" animation. With no win lines it returns a zero-length empty action instead.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;
using Monosyne.Scene.Common.Basic;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot305.Animations.Actions
{
    internal class Slot305AllLinesBlinkAction : BaseAnimWinLineAction
    {
        public Slot305AllLinesBlinkAction(
            IReelEngine engine, 
            IEnumerable<Line> winLines, 
            Core.Lines.ILineModel lineModel, 
            Core.ReelsSceneObjects.IReelsLinesObject lineRenderer, 
            ISpinConfig config, 
            string animation, 
            List<List<int>> viewReels,
            SoundPlayerNode winSound = null) : 
            base(engine, winLines, lineModel, lineRenderer, config, animation, viewReels, winSound)
        {
        }
        
        protected override AbstractIntervalAction Build()
        {
            // A zero-duration empty action lets the caller's sequence go on without building a
            // blink.
            if (!WinLines.Any())
            {
                return new EmptyIntervalAction(0f);
            }

            return new SingleLineBlinkAction(Engine, WinLines, LineModel, LineRenderer, Config, "repeated", GetAllWinIcons(), null);
        }

        private AnimationLinesDataItem GetAllWinIcons()
        {
            var animationLinesDataItem = new AnimationLinesDataItem();

            // Lines with index 0 are left out of the icon set, though they are still passed in
            // WinLines to the blink action.
            var winLinesExceptZero = WinLines.Where(line => line.LineIndex != 0);
            var reelsCount = Engine.ReelConfig.ReelCount;
            var linesCount = Engine.ReelConfig.LineCount;
            // Holds one flag per grid cell, reels times lines: 5 reels by 3 lines gives 15. Icon
            // indexes are used directly as positions here, so each must be below that product.
            var isWinIconBeAdded = new bool[reelsCount * linesCount];
            foreach (var line in winLinesExceptZero)
            {
                foreach (var icon in line.IconsIndexes)
                {
                    // An icon shared by several lines, such as position 6 on two lines, is added
                    // only once, so each cell blinks once.
                    if (!isWinIconBeAdded[icon])
                    {
                        animationLinesDataItem.IconsBatch.Add(GetIconInfo(icon));
                        isWinIconBeAdded[icon] = true;
                    }
                }
            }

            return animationLinesDataItem;
        }
    }
}
