/*
 * Coil explosion table replacements, keyed by flattened reel position. The view reels updater
 * reads the fromIcon of each entry.
 */
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot355.Model
{
	public class Slot355IconReplacementsModel
	{
		public Dictionary<int, Replacement> Replacements { get; set; }

		public Slot355IconReplacementsModel(Dictionary<int, Replacement> replacements)
		{
			Replacements = replacements;
		}
	}
}
