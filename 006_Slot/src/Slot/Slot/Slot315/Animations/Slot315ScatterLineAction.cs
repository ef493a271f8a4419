/*
 * Builds the scatter win animation for Slot315. It collects a yellow bound line and icon info for
 * each scatter position, choosing the extended line model for positions on the extended reel. The
 * sound and blink sequence first stops running animations, then plays the scatter sound, blinks
 * the lines and animates every scatter icon together.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;

namespace TelmeRia.Slot.Slot.Slot315.Animations
{
    internal class Slot315ScatterLineAction : ScatterLineAction
    {
        /// <summary>
        /// These fix the layout used to find extended-reel positions: the extended reel is the
        /// third of five base reels.
        /// </summary>
        private const int BaseReelsCount = 5;
        private const int ExtendedReelId = 2;
        
        private readonly Slot315LineAnimationController _controller;
        private readonly ILineModel _extendedLineModel;
        private readonly SoundPlayerNode _scatterSound;
        
        public Slot315ScatterLineAction(
            Slot315LineAnimationController controller,
            IReelEngine engine, 
            List<List<int>> viewReels, 
            IList<Core.ReelNetAPI.Model.Line> winLines,
            ILineModel lineModel,
            ILineModel extendedModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config, 
            string animation,
            SoundPlayerNode winLinesSound,
            SoundPlayerNode spinSound,
            IEnumerable<int> scatterIcons,
            SoundPlayerNode scatterSound) 
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound, scatterIcons)
        {
            _controller = controller;
            _extendedLineModel = extendedModel;
            _scatterSound = scatterSound;
        }

        protected override AnimationLinesDataItem CreateAnimationItem()
        {
            var animationItem = new AnimationLinesDataItem();
            int reelsCount = Engine.ReelConfig.ReelCount;
            var scatterLine = GetScatterLine(reelsCount);

            // With no scatter line or no icon indexes, an empty item is returned and nothing is
            // drawn.
            if (scatterLine?.IconsIndexes == null)
                return animationItem;

            foreach (var symbolIndex in scatterLine.IconsIndexes)
            {
                // Example: index 7 gives 7 % 5 = 2, so it uses the extended model. Index 8 gives
                // 3, so it uses the regular model. The constant 5 is used here, not the engine's
                // reelsCount.
                var model = symbolIndex % BaseReelsCount == ExtendedReelId 
                ? _extendedLineModel : LineModel;

                animationItem.LinesBatch.Add(new ColoringLine(Color.Yellow, model.GetSymbolBoundLine(symbolIndex).Line));
                animationItem.IconsBatch.Add(GetIconInfo(symbolIndex));
            }

            return animationItem;
        }
        
        protected override AbstractIntervalAction CreateSingleLineSoundBlinkAction(AnimationLinesDataItem animationItem)
        {
            var playAction = new FuncIntervalAction(() => _scatterSound.Play(), true);
            // Scatter icons are gathered from every scatter win line, not from the animation item.
            var scatters = WinLines
                .Where(x => x.IsScatter)
                .SelectMany(x => x.IconsIndexes)
                .ToList();
            // This blink action is given no wild icons, so it draws the lines from the animation
            // item.
            var blinkAction = new SingleLineSoundBlinkAction(Engine, WinLines, animationItem, Enumerable.Empty<int>(), null, LineModel, LineRenderer, Config, Animation, null);

            var activateLines = new FuncIntervalAction(() => _controller.AnimateWinIcons(scatters, true), true);

            // Stopping earlier animations first keeps them from overlapping the scatter highlight.
            return new SequenceInterval(
                new FuncIntervalAction(() => _controller.StopAnimations(), true),
                new ParallelInterval(playAction, blinkAction, activateLines)
            );
        }
    }
}
