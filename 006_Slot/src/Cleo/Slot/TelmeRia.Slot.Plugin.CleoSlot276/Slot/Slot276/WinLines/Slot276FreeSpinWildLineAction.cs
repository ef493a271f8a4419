/*
 * Free-spin win presentation for one engine. With no win lines it only waits the configured no-win
 * delay. Otherwise it starts the win sound, runs the all-lines blink, then stops the sound, in
 * that order. The blink comes from AllLineBlinkAction, which reads the wild reels from the data
 * provider.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Slot.Slot276.Characters.Cleo;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot276.WinLines
{
	internal class Slot276FreeSpinWildLineAction : BaseWinScaleAction
	{
		private readonly Slot276WildReelDataProvider _dataProvider;
		/// <summary>
		/// Despite its name this holds the controller; the reel list comes from the data provider.
		/// </summary>
		private readonly Slot276WildReelController _wildReels;

		public Slot276FreeSpinWildLineAction(IReelEngine engine, List<Line> winLines, List<List<int>> viewReels, 
			ISpinConfig config, SoundPlayerNode winSound, AbstractNode objectToScale, Slot276WildReelDataProvider dataProvider,
			Slot276WildReelController wildReels) : base(engine, winLines, viewReels, config, winSound, objectToScale)
		{
			_dataProvider = dataProvider;
			_wildReels = wildReels;
		}

		protected override AbstractIntervalAction Build()
		{
			if (WinLines.Count == 0)
			{
				return new DelayAction(Config.NoWinDelay);
			}
            
			return new SequenceInterval(
				new PlaySoundAction(WinSound),
				AllLineBlinkAction(WinLines),
				new StopSoundAction(WinSound)
			);
		}

		/// <summary>
		/// Virtual so a subclass can supply a different blink; the wild reels are read when this
		/// runs during Build, not at construction.
		/// </summary>
		protected virtual AbstractIntervalAction AllLineBlinkAction(List<Line> lines)
		{
			var reels = _dataProvider.GetWildReels();
			return new Slot276AllScaleBlinkAction(Engine, lines, ViewReels, Config, WinSound, ObjectToScale, _wildReels, reels);
		}
	}
}
