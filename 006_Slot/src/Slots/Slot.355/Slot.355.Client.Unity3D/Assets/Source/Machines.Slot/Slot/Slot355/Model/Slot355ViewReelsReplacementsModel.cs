/*
 * Server-sent icon overrides for the view reels, each one placed by reel and line.
 */
using TelmeRia.Core.BaseGame;
using Monosyne.Utils;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot355.Model
{
	public class Slot355ViewReelsReplacementsModel
	{
		public List<IconIndex> Replacements { get; set; }

		public Slot355ViewReelsReplacementsModel(List<IconIndex> replacements)
		{
			Replacements = replacements;
		}
	}
}
