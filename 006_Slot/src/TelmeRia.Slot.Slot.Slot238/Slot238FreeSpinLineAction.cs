/*
 * Extends the free-spin win-line action so that it broadcasts Slot238ShowStickyIconsEvent before
 * building the usual line animation, but only when substitute icon positions were supplied.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot238
{
    class Slot238FreeSpinLineAction : FreeSpinLineAction
    {
        private readonly IList<IconIndex> _substituteIconIndexes;
        private readonly IEventAggregator _eventAggregator;

        public Slot238FreeSpinLineAction(
            ReelEngine engine,
            IEnumerable<Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            SoundPlayerNode winSound,
            IList<IconIndex> substituteIconIndexes,
            IEventAggregator eventAggregator) : base(engine, winLines, lineModel, lineRenderer, config, winSound)
        {
            _substituteIconIndexes = substituteIconIndexes;
            _eventAggregator = eventAggregator;
        }

        protected override AbstractIntervalAction Build()
        {
            // The message goes out when Build runs, not when the built action plays. An empty list
            // sends nothing.
            if (_substituteIconIndexes.Count > 0)
            {
                _eventAggregator.SendMessage(new Slot238ShowStickyIconsEvent());
            }

            // The base action is built the same way whether or not the event was sent.
            return base.Build();
        }
    }
}
