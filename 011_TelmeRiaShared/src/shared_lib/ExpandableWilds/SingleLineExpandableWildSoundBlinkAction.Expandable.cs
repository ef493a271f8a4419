/*
 * Plays a line sound around the expandable-wild single-line blink. It starts the sound before the
 * blink sequence and stops it after.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Slot.SlotCommon.Slot106;

namespace TelmeRia.Slot.Actions.ExpandableWilds
{
    /// <summary>
    /// Extends SingleLineExpandableWildBlinkAction to support expandable wilds with sound
    /// </summary>
    internal class SingleLineExpandableWildSoundBlinkAction : SingleLineExpandableWildBlinkAction
    {
		private SoundPlayerNode _sound;

		public SingleLineExpandableWildSoundBlinkAction(
			IReelEngine engine,
			IEnumerable<Line> winLines,
			ILineModel lineModel,
			IReelsLinesObject lineRenderer,
			ISpinConfig config,
			string animation,
			AnimationLinesDataItem animationData,
			List<int> wildIcons,
			IReelAnimationActivator wildActivator)
			: base(
				engine,
				winLines,
				lineModel,
				lineRenderer,
				config,
				animation,
				animationData,
				wildIcons,
				wildActivator)
		{
			// Prefers the first symbol that is not a wild. For example, a batch [10, 3, 3] with
			// wild list [10] picks 3.
			var icons = animationData.IconsBatch.Select(p => p.DrawableIndex).Except(wildIcons).ToArray();
			// If every icon is a wild, the first icon is used, so the batch must not be empty.
			var index = icons.Length > 0 ? icons[0] : animationData.IconsBatch[0].DrawableIndex;
			_sound = engine.IconModel.GetIconSound(index);
		}

		protected override AbstractIntervalAction Build()
		{
			// The sound was chosen once in the constructor, and every Build plays and stops that
			// same node.
			return new SequenceInterval(new PlaySoundAction(_sound), base.Build(), new StopSoundAction(_sound));
		}
	}
}
