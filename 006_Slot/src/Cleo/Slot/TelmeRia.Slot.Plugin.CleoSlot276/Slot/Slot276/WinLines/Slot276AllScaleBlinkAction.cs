/*
 * Replaces the base scale-blink with Slot276SingleWildBlinkAction and passes it the wild-reel
 * controller and reel list. Winning icons on those reels are then animated through the controller
 * rather than one by one.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.Slot.Slot276.Characters.Cleo;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot276.WinLines
{
	internal class Slot276AllScaleBlinkAction : AllScaleBlinkAction
	{
		private readonly Slot276WildReelController _controller;
		private readonly IList<int> _wildReels;

		public Slot276AllScaleBlinkAction(IReelEngine engine, List<Line> winLines, List<List<int>> viewReels, 
			ISpinConfig config, SoundPlayerNode winSound, AbstractNode objectToScale, Slot276WildReelController controller, IList<int> wildReels) : 
			base(engine, winLines, viewReels, config, winSound, objectToScale)
		{
			_controller = controller;
			_wildReels = wildReels;
		}

		protected override AbstractIntervalAction Build()
		{
			// With no win lines, a zero-length empty action is returned so the caller's sequence
			// moves on at once.
			if (WinLines.Count == 0)
			{
				return new EmptyIntervalAction(0);
			}
			
			// GetAllWinIcons supplies the icon batch that the single blink action walks;
			// "repeated" is passed as the animation name.
			return new Slot276SingleWildBlinkAction(Engine, WinLines, Config, "repeated", GetAllWinIcons(), ObjectToScale, _controller, _wildReels);
		}
	}
}
