/*
 * Win-line animation that defers to RegularSpinLineAction except where the overlapping-icons
 * controller holds an entity for a cell. For such cells the draw id comes from that entity. The
 * per-line blink actions it builds are the Slot236 variants, which consult the same controller.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine.EntityTools;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot236.Animations
{
    internal class Slot236RegularSpinLineAction : RegularSpinLineAction
    {
        private readonly Shared.Slot.ReelEngineTools.ReelEngineOverlappingIconsController _controller;

        public Slot236RegularSpinLineAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines,
            ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation,
            List<int> wildIndexes, List<int> bonusIndexes, List<int> scatterIndexes, SoundPlayerNode sound,
            Shared.Slot.ReelEngineTools.ReelEngineOverlappingIconsController controller) : base(engine, viewReels, winLines, lineModel,
            lineRenderer, config, animation, wildIndexes, bonusIndexes, scatterIndexes, sound)
        {
            _controller = controller;
        }

        /// <summary>
        /// Lines without sound use the plain blink action, which gets no wild index list.
        /// </summary>
        protected override AbstractIntervalAction GetSingleLineWithoutSoundAction(Line line)
        {
            return new Slot236SingleLineBlinkAction(Engine, WinLines, LineModel, LineRenderer, Config, Animation,
                GetAnimationItem(line), _controller);
        }

        /// <summary>
        /// Lines with sound also get _wildIndexes, which is forwarded to the sound blink action's
        /// base.
        /// </summary>
        protected override AbstractIntervalAction GetSingleLineWithSoundAction(Line line)
        {
            return new Slot236SingleLineSoundBlinkAction(Engine, WinLines, LineModel, LineRenderer, Config, Animation,
                GetAnimationItem(line), _wildIndexes, _controller);
        }

        /// <summary>
        /// A controller entity takes precedence. If TryGet finds one at (reelIndex, lineIndex), its
        /// DrawableIndex component is returned; otherwise the base id for that cell is used.
        /// </summary>
        protected override int GetDrawId(int reelIndex, int lineIndex)
        {
            if (_controller.TryGet(reelIndex, lineIndex, out var entity))
            {
                return entity.Get(Engine.EntityComponents.DrawableIndex);
            }

            return base.GetDrawId(reelIndex, lineIndex);
        }
    }
}
