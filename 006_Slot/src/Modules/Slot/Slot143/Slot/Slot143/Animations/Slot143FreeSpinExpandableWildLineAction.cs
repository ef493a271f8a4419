/*
 * Builds the free-spin win animation for one reel engine. It expands wilds first, then waits, then
 * blinks the colored win lines with sound, and finally stops the wild animation. The wild
 * expansion fills ReelActivatorParameters, which the final stop step reads.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Icons;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot143.Animations
{
	internal class Slot143FreeSpinExpandableWildLineAction:
		FreeSpinExpandableWildLineAction
	{
		public Slot143FreeSpinExpandableWildLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines,
			ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, List<int> wildIcons, SoundPlayerNode winSound,
			IWildEnumerator wildEnumerator, IReelAnimationActivator wildActivator, IExpandableWildOperations wildOperations) : base(engine,
			viewReels, winLines, lineModel, lineRenderer, config, wildIcons, winSound, wildEnumerator, wildActivator, wildOperations)
		{
		}
		protected override AbstractIntervalAction Build()
		{
			var coloringLines = GetColoringLines();

			// When there are no win lines this part becomes an empty action, so the expand, pause
			// and stop steps still run. Otherwise the win sound is started before the blink and
			// stopped after it.
			var coloredLinesAction = WinLines.Any() ? 
			                         new SequenceInterval(new PlaySoundAction(WinSound), AllLineBlinkAction(coloringLines), new StopSoundAction(WinSound)) :
				new EmptyIntervalAction() as AbstractIntervalAction;
            
			var wildAndScattersAction = WildOperations.ExpandWildAction(ViewReels, WildIcons, WildEnumerator, WildActivator, WildReels);
			// The activator parameters returned with the expansion are kept so that
			// GetStopWildAction below can undo exactly what this expansion started.
			ReelActivatorParameters = wildAndScattersAction.Item1;
			

			// The steps run strictly in order: wild expansion, a fixed pause of 500 units, the
			// line blink, then the wild stop.
			return new SeriesAction(
				wildAndScattersAction.Item2,
				new EmptyIntervalAction(500f),
				coloredLinesAction,
				WildOperations.GetStopWildAction(WildActivator, ReelActivatorParameters));
		}
	}
	
}
