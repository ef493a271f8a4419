/*
 * Scatter-win animation for Slot370 that keeps ScatterScaleAction's behaviour except for the
 * all-lines blink. That blink is replaced by Slot370AllScaleBlinkAction, so the row offset given
 * at construction reaches the per-icon animations.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Actions.Scale;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Adobe;
using Slots.Common.Models;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot370.WinLines
{
    internal class Slot370ScatterScaleAction: ScatterScaleAction
    {
        private readonly int _offset;

        public Slot370ScatterScaleAction(IReelEngine engine, List<List<int>> viewReels, List<Line> winLines, ISpinConfig config, string animation, SoundPlayerNode winLinesSound, 
            SoundPlayerNode spinSound, IEnumerable<int> scatterIcons, AbstractNode objectToScale, int offset) : base(engine,
            viewReels, winLines, config, animation, winLinesSound, spinSound, scatterIcons, objectToScale)
        {
            _offset = offset;
        }
        
        /// <summary>
        /// Passes the stored WinSound, not the spin sound, along with the offset.
        /// </summary>
        protected override AbstractIntervalAction AllLinesBlinkAction()
        {
            return new Slot370AllScaleBlinkAction(Engine, WinLines, ViewReels, Config, WinSound, ObjectToScale, _offset);
        }
    }
}
