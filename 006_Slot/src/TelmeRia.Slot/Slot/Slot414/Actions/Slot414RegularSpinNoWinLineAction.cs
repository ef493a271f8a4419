/*
 * Customises the regular-spin no-win-line action. The all-lines blink times each icon by the
 * length of its own default animation. The single-line steps are replaced by the Slot414 no-sound
 * and sound blink actions. GetAnimationData merges the icon positions of all win lines without
 * repeats, in order of first appearance. It sizes its flag array from the base engine's reel and
 * row counts and hands each new position to the base GetIconInfo.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot414.Actions {
	internal class Slot414RegularSpinNoWinLineAction : RegularSpinNoWinLineAction {
		public Slot414RegularSpinNoWinLineAction(IReelEngine engine, List<List<Int32>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, String animation, List<Int32> wildIndexes, List<Int32> bonusIndexes, List<Int32> scatterIndexes, SoundPlayerNode sound, IList<Int32> excludeIndexes = null) : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIndexes, bonusIndexes, scatterIndexes, sound, excludeIndexes) {
		}

		/// <summary>
		/// Each icon waits for its drawable's animation length. A missing icon or animation gives a
		/// wait of 0, so its start and stop run back to back. Because the sequences run in
		/// parallel, the whole step lasts as long as the longest icon animation.
		/// </summary>
		protected override AbstractIntervalAction AllLineBlinkAction(Boolean isRepeating = true) {
			var itemsList = new List<AbstractIntervalAction>();
			var animationData = GetAnimationData();

			for (var i = 0; i < animationData.IconsBatch.Count; i++) {
				var icon = animationData.IconsBatch[i];

				if (!icon.IsAnimated) {
					continue;
				}

				var enity = new SequenceInterval(StartAnimationOnIcon(icon.Reel, icon.Line),
					new EmptyIntervalAction(Engine.IconModel.Icon(icon.DrawableIndex, true)?.GetAnimation()?.DurationInMilliseconds ?? 0),
					StopAnimationOnIcon(icon.Reel, icon.Line));
				itemsList.Add(enity);
			}

			return new ParallelInterval(itemsList);
		}

		/// <summary>
		/// Builds the per-line blink from this line's animation item, without sound.
		/// </summary>
		protected override AbstractIntervalAction GetSingleLineWithoutSoundAction(Line line) {
			return new Slot414SingleLineNoSoundBlinkAction(Engine, WinLines, LineModel, LineRenderer, Config, Animation, GetAnimationItem(line));
		}

		/// <summary>
		/// The sound variant receives the wild indexes and a null no-sound action, and takes the
		/// line renderer, config and animation from this action.
		/// </summary>
		protected override AbstractIntervalAction GetSingleLineWithSoundAction(Line line) {
			return new Slot414SingleLineSoundBlinkAction(Engine, WinLines, GetAnimationItem(line), _wildIndexes, null, LineModel, LineRenderer, Config, Animation);
		}

		/// <summary>
		/// Same merging as the auto-spin action. Every flat icon index must be below
		/// reelCount*lineCount, or the flag lookup throws.
		/// </summary>
		AnimationLinesDataItem GetAnimationData() {
			var animationData = new AnimationLinesDataItem();
			var reelCount = Engine.ReelConfig.ReelCount;
			var lineCount = Engine.ReelConfig.LineCount;
			var animated = new Boolean[reelCount * lineCount];

			foreach (var line in WinLines) {
				foreach (var icon in line.IconsIndexes) {
					if (!animated[icon]) {
						animationData.IconsBatch.Add(GetIconInfo(icon));
						animated[icon] = true;
					}
				}
			}

			return animationData;
		}
	}
}
