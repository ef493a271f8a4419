/*
 * Extends the standard scatter line animation so that sticky icons found in the spin are animated
 * again after the win lines. With no such positions it returns the base animation unchanged.
 * Otherwise it wraps the base animation and an icon animation in show and hide events, so
 * listeners can take the sticky icons away while the reel icons play and bring them back
 * afterwards.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.Actions.Lines;

namespace TelmeRia.Slot.Slot.Slot238
{
    internal class Slot238ScatterLineAction : ScatterLineAction
    {
        /// <summary>
        /// Reel positions of the sticky icons; an empty list turns off every extra step in Build.
        /// </summary>
        private readonly IList<IconIndex> _substituteIconIndexes;
        private readonly IEventAggregator _eventAggregator;
        private readonly ReelEngine _reelEngine;
        private readonly SoundPlayerNode _iconAnimationSound;

        public Slot238ScatterLineAction(
            ReelEngine engine,
            List<List<int>> viewReels,
            IEnumerable<Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            SoundPlayerNode winLinesSound,
            SoundPlayerNode spinSound,
            IEnumerable<int> scatterIcons,
            IList<IconIndex> substituteIconIndexes,
            IEventAggregator eventAggregator,
            ReelEngine reelEngine,
			SoundPlayerNode iconAnimationSound
		)
            : base(engine, viewReels,
                winLines, lineModel,
                lineRenderer, config,
                animation, winLinesSound,
                spinSound, scatterIcons)
        {
            _substituteIconIndexes = substituteIconIndexes;
            _eventAggregator = eventAggregator;
            _reelEngine = reelEngine;
            _iconAnimationSound = iconAnimationSound;
        }

        protected override AbstractIntervalAction Build()
        {
            if (_substituteIconIndexes.Count == 0)
            {
                return base.Build();
            }			
            // This is sent synchronously while Build runs, before any step of the returned
            // sequence plays, so listeners show sticky icons during the base scatter animation.
            _eventAggregator.SendMessage(new Slot238ShowStickyIconsEvent());
            // Plays the "anim" animation on every sticky position while the icon sound starts at
            // the same time.
            var parallelInterval = new ParallelInterval(_reelEngine.GetIconsAnimation(_substituteIconIndexes, animation: "anim"), new FuncIntervalAction(() => { _iconAnimationSound.Play(); }, true));
            // Order matters here. The hide event goes out only after the base animation finishes,
            // and the final show event waits for the icon animation to end, so the shown sticky
            // icons and the reel icon animation never overlap.
            return new SeriesAction(new List<AbstractIntervalAction>
            {
                base.Build(),
                new FuncIntervalAction(() => { _eventAggregator.SendMessageAsync(new Slot238HideStickyIconsEvent()); }, true),
                parallelInterval,
                new FuncIntervalAction(() => { _eventAggregator.SendMessageAsync(new Slot238ShowStickyIconsEvent()); }, true)
            });
        }
    }
}
