/*
 * Plays the no-win-line step for auto-spin style spins on whichever reel engine is currently
 * active in a multi-reel engine. Build returns only the configured no-win delay when there are no
 * win lines. Otherwise it wraps an all-icons animation between starting and stopping the win
 * sound. The icons come from GetAnimationData, which merges the positions of every win line
 * without repeats and maps each flat position to a reel and row. Each position gets its own start,
 * fixed wait and stop, and all of them run in parallel. Engine calls go through
 * GetActiveReelEngine instead of the engine given to the base class.
 */
using Monosyne.Core;
using Monosyne.Actions.Backend;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Core.Lines;
using Monosyne.Actions.Interval;
using Monosyne.Actions;
using Monosyne.Scene.V3;
using System;
using Slots.Common.Utils;
using TelmeRia.Shared.Slot.MultiEngine;
using System.Linq;



namespace TelmeRia.Slot.Slot.Slot414.Actions {
	class Slot414AutoSpinNoWinLineAction: AutoSpinNoWinLineAction {		
		/// <summary>
		/// The same wait is used for every icon, whatever length the icon's own animation has.
		/// </summary>
		const Int32 AnimationDuration = 1500;
		private readonly IMultiReelEngine _multiReelEngine;

		public Slot414AutoSpinNoWinLineAction(IReelEngine engine, List<List<Int32>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, SoundPlayerNode winSound, SoundPlayerNode fsSound, IMultiReelEngine multiReelEngine) : base(engine, viewReels, winLines, lineModel, lineRenderer, config, winSound, fsSound) {
			_multiReelEngine = multiReelEngine;
		}

		protected override AbstractIntervalAction Build() {
			// With no win lines nothing animates and the sound never starts; only
			// Config.NoWinDelay elapses.
			if (WinLines.Length == 0) return new DelayAction(Config.NoWinDelay);
			// The sequence stops the sound only after the parallel block ends, which is after the
			// slowest icon sequence.
			return new SequenceInterval(new PlaySoundAction(WinSound),											
										AllLineBlinkAction(true),
										new StopSoundAction(WinSound));
		}

		/// <summary>
		/// Each animated icon gets a start, wait and stop sequence, and ParallelInterval runs them
		/// all at once, so every icon animates together.
		/// </summary>
		protected override AbstractIntervalAction AllLineBlinkAction(Boolean isRepeating) {
			var itemsList = new List<AbstractIntervalAction>();
			var animationData = GetAnimationData();
			
			for (var i = 0; i < animationData.IconsBatch.Count; i++) {
				var icon = animationData.IconsBatch[i];
				
				if (!icon.IsAnimated) continue;

				var enity = new SequenceInterval(StartAnimationOnIcon(icon.Reel, icon.Line),
												new EmptyIntervalAction(AnimationDuration),
												StopAnimationOnIcon(icon.Reel, icon.Line));
				itemsList.Add(enity);
			}

			return new ParallelInterval(itemsList);
		}

		/// <summary>
		/// Flags are indexed by flat icon position, so an icon shared by several win lines is added
		/// once, at its first appearance. Example: with 5 reels and 3 rows there are 15 flags, and
		/// lines [0,1,2] and [0,6,12] give icons 0,1,2,6,12. A position at or above
		/// reelCount*lineCount throws IndexOutOfRangeException.
		/// </summary>
		AnimationLinesDataItem GetAnimationData() {
			var activeEngine = GetActiveReelEngine();
			var animationData = new AnimationLinesDataItem();
			var reelCount = activeEngine.ReelConfig.ReelCount;
			var lineCount = activeEngine.ReelConfig.LineCount;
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
		
		protected virtual IconIndex GetIconInfo(Int32 icon) {
			var reelCount = GetActiveReelEngine().ReelConfig.ReelCount;
			var reel = icon % reelCount;
			var line = icon / reelCount;
			var stopedIndex = GetDrawId(reel, line);
			
			return new IconIndex(reel, line, stopedIndex, true);
		}

		/// <summary>
		/// ViewReels is indexed by reel, then row.
		/// </summary>
		protected virtual Int32 GetDrawId(Int32 reelIndex, Int32 lineIndex) {
			return ViewReels[reelIndex][lineIndex];
		}

		protected virtual AbstractIntervalAction StartAnimationOnIcon(Int32 reelIndex, Int32 lineIndex) {
			var engine = GetActiveReelEngine();
			
			// The engine is resolved when the action is created, and the entity is looked up only
			// when the action runs. A null entity makes the step do nothing.
			return new FuncIntervalAction(() => {
				var enity = engine.GetStopedEntity(reelIndex, lineIndex);

				if (enity == null) return;
				
				engine.StartAnimation(enity, "repeated");
			});
		}

		protected virtual AbstractIntervalAction StopAnimationOnIcon(Int32 reelIndex, Int32 lineIndex) {
			var engine = GetActiveReelEngine();

			return new FuncIntervalAction(() => {
				var enity = engine.GetStopedEntity(reelIndex, lineIndex);

				if (enity == null) return;

				engine.StopAnimation(enity, "repeated");
			});
		}

		/// <summary>
		/// Returns null when no engine is flagged Active.
		/// </summary>
		IReelEngine GetActiveReelEngine() {
			return _multiReelEngine.ReelEngines.FirstOrDefault(x => x.Active);
		}
	}
}
