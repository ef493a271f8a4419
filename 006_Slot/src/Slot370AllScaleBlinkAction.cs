/*
 * Builds the all-lines win animation for Slot370 and passes the row offset down to
 * Slot370SingleScaleBlinkAction, so icon animations play on shifted rows. With no win lines it
 * returns an empty interval, so the caller still gets an action it can run.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Actions.Scale;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Adobe;

namespace TelmeRia.Slot.Slot.Slot370.WinLines
{
    internal class Slot370AllScaleBlinkAction: AllScaleBlinkAction
    {
        /// <summary>
        /// Row offset added to each icon's line index when its animation starts and stops.
        /// </summary>
        private readonly int _offset;

        public Slot370AllScaleBlinkAction(IReelEngine engine, List<Line> winLines, List<List<int>> viewReels,
            ISpinConfig config, SoundPlayerNode winSound, AbstractNode objectToScale, int offset) : base(engine, winLines,
            viewReels, config, winSound, objectToScale)
        {
            _offset = offset;
        }

        protected override AbstractIntervalAction Build()
        {
            return WinLines.Count == 0 ? 
                (AbstractIntervalAction) new EmptyIntervalAction() : 
                    new Slot370SingleScaleBlinkAction(Engine, WinLines, Config, "repeated", GetAllWinIcons(), ObjectToScale, _offset);
        }
    }
}
