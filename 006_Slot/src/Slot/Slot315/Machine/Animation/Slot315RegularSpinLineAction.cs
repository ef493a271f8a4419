/*
 * Draws and animates one win line at a time for the regular spin, building on the shared line
 * action. Each line step first stops every symbol animation on all engines. It then blinks the
 * line while the controller restarts that line's symbols. Line drawing splits the line's path at
 * each winning icon: the icon's frame takes the line colour and the leftover path is drawn in
 * white.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Graphics.Primitives;
using Monosyne.Polyline;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot315.Animations
{
    internal class Slot315RegularSpinLineAction : RegularSpinLineAction
    {
        /// <summary>
        /// Fixed reel count used only to tell which icon indexes sit on the extended reel.
        /// </summary>
        private const int BaseReelsCount = 5;
        private const int ExtendedReelId = 2;
        
        private readonly Slot315LineAnimationController _controller;
        private readonly ILineModel _extendedLineModel;
        private readonly IList<Line> _winLines;

        public Slot315RegularSpinLineAction(Slot315LineAnimationController controller, IReelEngine engine, List<List<int>> viewReels,
            IList<Line> originalLines, IList<Line> winLines, ILineModel lineModel, ILineModel extendedModel, IReelsLinesObject lineRenderer,
            ISpinConfig config, string animation, List<int> wildIndexes,
            List<int> bonusIndexes, List<int> scatterIndexes,
            SoundPlayerNode sound) : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation,
            wildIndexes, bonusIndexes, scatterIndexes, sound)
        {
            _controller = controller;
            // The original lines keep the full icon positions; the base action receives the other
            // list as its win lines.
            _winLines = originalLines;
            _extendedLineModel = extendedModel;
        }

        protected override AbstractIntervalAction GetSingleLineWithoutSoundAction(Line line)
        {
            var animAction = new Slot315SingleLineBlinkAction(Engine, WinLines, LineModel, LineRenderer, Config, Animation, GetAnimationItem(line));
            var iconAnimationAction = GetIconAnimationAction(line);

            // Stopping all animations comes first, so symbols from the previous line stop before
            // the new line's blink and icon animation start together.
            return new SequenceInterval(GetStopAnimationAction(), new ParallelInterval(animAction, iconAnimationAction));
        }
        
        protected override AbstractIntervalAction GetSingleLineWithSoundAction(Line line)
        {
            var animAction = new Slot315SingleLineSoundBlinkAction(Engine, WinLines, GetAnimationItem(line), _wildIndexes, null, LineModel, LineRenderer, Config, Animation);
            var iconAnimationAction = GetIconAnimationAction(line);

            return new SequenceInterval(GetStopAnimationAction(), new ParallelInterval(animAction, iconAnimationAction));
        }

        private AbstractIntervalAction GetIconAnimationAction(Line line)
        {
            return new FuncIntervalAction(() =>
            {
                // Runs when the action plays, not when it is built. First throws if no original
                // line has the same LineIndex.
                _controller.AnimateWinIcons(_winLines.First(x => x.LineIndex == line.LineIndex).IconsIndexes, line.IsScatter);
            }, true);
        }

        private AbstractIntervalAction GetStopAnimationAction()
        {
            return new FuncIntervalAction(() =>
            {
                _controller.StopAnimations();
            }, true);
        }

        protected override AnimationLinesDataItem CreateAnimationItem(Line winLine, int wildIconIndex = -1)
        {
            var item = new AnimationLinesDataItem();
            // LineIndex 0 gets an empty item, so nothing is drawn or highlighted for it.
            if (winLine.LineIndex == 0)
            {
                return item;
            }

            var lineIndex = winLine.LineIndex - 1;
            var lineData = LineModel.GetLineData(lineIndex);
            var color = LineModel.GetLine(lineIndex).Line.Vertices[0].Color;
            var width = LineModel.GetLine(lineIndex).Line.Width;
            foreach (var iconIndex in winLine.IconsIndexes)
            {
                item.IconsBatch.Add(GetIconInfo(iconIndex));

                LineModel.GetSymbolBoundLine(iconIndex).Color = color;

                // With 5 base reels, icon 7 gives 7 % 5 = 2 and uses the extended model, while
                // icon 8 uses the regular one.
                var model = iconIndex % BaseReelsCount == ExtendedReelId ? _extendedLineModel : LineModel;

                // Each icon's frame is cut out of the remaining path, so the white line drawn at
                // the end covers only the parts between icons.
                lineData = LineExcluder.Exclude(lineData, model.GetSymbolBoundLineData(iconIndex));
                item.LinesBatch.Add(new ColoringLine(color, model.GetSymbolBoundLine(iconIndex).Line));
            }

            item.LinesBatch.Add(new ColoringLine(Color.White, new Polyline(lineData.Points, width, false)));

            return item;
        }
    }
}
