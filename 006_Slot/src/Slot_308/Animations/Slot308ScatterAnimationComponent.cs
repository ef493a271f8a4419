/*
 * Builds the scatter line animation for a spin response. It passes the view reels, win lines,
 * current line model, regular spin config, the "repeated" animation and the regular win and
 * start-spin sounds to a scatter no-win line action. It also passes the scatter icon indexes taken
 * from the graphics parameters.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot308.Animations
{
    internal class Slot308ScatterAnimationComponent : ScatterAnimationComponent
    {
        private readonly IReelEngine _engine;
        private readonly IReelsLinesObject _linesRender;
        private readonly IGraphicsSlotParams _parameters;
        private readonly ILineModelProvider _lineProvider;

        public Slot308ScatterAnimationComponent(
            IReelEngine engine,
            ILineModelProvider lineProvider,
            IReelsLinesObject linesRender,
            IGraphicsSlotParams parameters)
        {
            _engine = engine;
            _parameters = parameters;
            _linesRender = linesRender;
            _lineProvider = lineProvider;
        }


        /// <summary>
        /// The line model is read from the provider on each call, so each animation uses whatever
        /// line model is current.
        /// </summary>
        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            return new Slot308ScatterSpinNoWinLineAction(_engine, response.ViewReels, response.WinLines,
                _lineProvider.LineModel, _linesRender, GetRegularSpinConfig(), "repeated", GetRegularSoundModel().GetWinSound(),
                GetRegularSoundModel().GetStartSpinSound(),
                _parameters.ScatterIcons.Select(icon => icon.IconIndex).ToList());
        }
    }
}
