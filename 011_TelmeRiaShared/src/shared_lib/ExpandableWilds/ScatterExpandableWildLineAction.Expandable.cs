/*
 * Applies the expandable-wild handling to scatter win presentation. The wild reels are found once
 * at construction. Build wraps the base presentation between an expand step and a stop-wild step.
 * The all-lines blink is also followed by a stop-wild step. Unlike the regular-spin variant, the
 * blink stores the parameters returned to it in ReelActivatorParameters, so that stop step uses
 * the blink's own parameters.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Icons;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.SlotCommon.Slot94;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Slot.SlotCommon.Slot106;

namespace TelmeRia.Slot.Actions.ExpandableWilds
{
	/// <summary>
	/// Contains functions from ScatterLineAction base class needed to support expandable wilds
	/// </summary>
	internal class ScatterExpandableWildLineAction : ScatterLineAction
    {
        protected readonly List<int> WildIcons;
        protected readonly IWildEnumerator WildEnumerator;
        protected readonly IReelAnimationActivator WildActivator;
        protected readonly IExpandableWildOperations WildOperations;
        protected readonly List<int> WildReels;
        protected readonly int ReelCount;

        /// <summary>
        /// This is empty until Build or AllLinesBlinkAction replaces it with parameters returned by
        /// the wild operations.
        /// </summary>
        protected List<ReelActivatorParameters> ReelActivatorParameters;

        public ScatterExpandableWildLineAction(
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
            List<int> wildIcons,
            IWildEnumerator wildEnumerator,
            IReelAnimationActivator wildActivator,
            IExpandableWildOperations wildOperations)
            : base(
                engine,
                viewReels,
                winLines,
                lineModel,
                lineRenderer,
                config,
                animation,
                winLinesSound,
                spinSound,
                scatterIcons)
        {
            WildIcons = wildIcons;
            WildEnumerator = wildEnumerator;
            WildActivator = wildActivator;
            // Engine is read here, so it must already be set by the base constructor.
            ReelCount = Engine.ReelConfig.ReelCount;

            ReelActivatorParameters = new List<ReelActivatorParameters>();

            // Must be assigned before the next line, which calls into it to find the wild reels.
            WildOperations = wildOperations;
            WildReels = WildOperations.GetExpandableWildReels(ViewReels, WinLines, WildIcons, WildEnumerator);
        }

        protected override AbstractIntervalAction Build()
        {
            var actionsData = WildOperations.ExpandWildAction(
                ViewReels,
                WildIcons,
                WildEnumerator,
                WildActivator,
                WildReels);
            // Stored before base.Build() runs, so anything that base.Build() reaches, including
            // AllLinesBlinkAction, starts from the expand parameters.
            ReelActivatorParameters = actionsData.Item1;
            // The order is expand, inherited scatter presentation, then stop the wild animations
            // with the stored parameters.
            return new SeriesAction(
                actionsData.Item2,
                base.Build(),
				WildOperations.GetStopWildAction(WildActivator, ReelActivatorParameters));
        }

        protected override AbstractIntervalAction AllLinesBlinkAction()
        {
            var action = WildOperations.AllLinesBlinkAction(
                base.AllLinesBlinkAction(), 
                ReelActivatorParameters,
                ViewReels, 
                WinLines,
                WildIcons,
                WildEnumerator,
                WildActivator,
                WildReels,
                ReelCount);
            // The blink's returned parameters replace the stored ones, and the stop step that
            // follows uses them.
            ReelActivatorParameters = action.Item1;
            // This makes every all-lines blink end with its own wild-stop step, separate from the
            // one Build appends.
            return new SeriesAction(action.Item2, WildOperations.GetStopWildAction(WildActivator, ReelActivatorParameters));
        }
    }
}
