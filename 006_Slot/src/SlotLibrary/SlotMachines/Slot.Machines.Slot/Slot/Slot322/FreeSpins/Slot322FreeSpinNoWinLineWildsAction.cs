/*
 * Free-spin no-win-line action that handles win lines containing wild icons in its own way. When
 * at least one win line contains a wild from the given list, it lowers the free-spin sound, plays
 * the wild animation in parallel with the wild sound, restores the free-spin sound and then stops
 * the wild sound. In every other case it falls back to the base build.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.NoWinLines;
using TelmeRia.Slot.Actions.NoWinLines.Actions.Wilds;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot322.FreeSpins
{
	internal class Slot322FreeSpinNoWinLineWildsAction : FreeSpinNoWinLineWildsAction
	{
		private readonly SoundPlayerNode _wildSound;
		private readonly string _anim;
		private readonly List<int> _wildsList;
		private readonly List<int> _playedNonWildsList;

		public Slot322FreeSpinNoWinLineWildsAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, SoundPlayerNode winSound, SoundPlayerNode fsSound, SoundPlayerNode wildSound, string animation, List<int> wilds, List<int> playedNonWilds = null)
			: base(engine, viewReels, winLines, lineModel, lineRenderer, config, winSound, fsSound, animation, wilds, playedNonWilds)
		{
			_anim = animation;
			_wildsList = wilds;
			_playedNonWildsList = playedNonWilds;
			_wildSound = wildSound;
		}

		protected override AbstractIntervalAction Build()
		{
			// Both checks are needed: with no win lines the base path runs even if wilds are
			// present on the reels.
			if (WinLines.Length > 0 && NoWinLinesUtils.IsWildOnWinLines(WinLines, ViewReels, _wildsList))
			{
				var wildAnimationBuilder = new WildAnimationBuilder(Engine, LineRenderer, Config, LineModel, WinSound, WinLines, ViewReels, _wildsList, _anim, _playedNonWildsList, true);
				// The steps run in series, so the free-spin sound comes back only after the wild
				// animation finishes.
				return new SeriesAction(
					new LowSoundAction(FsSound),
					new ParallelInterval(
						wildAnimationBuilder.BuildWildAnimation(false),
						new PlaySoundAction(_wildSound)), 
					new PlaySoundAction(FsSound),
					new StopSoundAction(_wildSound)
				);
			}

			return base.Build();
		}
	}
}
