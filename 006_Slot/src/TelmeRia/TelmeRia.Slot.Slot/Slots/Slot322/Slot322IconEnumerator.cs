/*
 * Wraps the default icon enumerator so that every icon it yields passes through the smart
 * fake-reel replace rules, letting one icon stand in for a random pick from a configured list.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Slot.Slot.Slot322.Config;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext.Utils;
using ReelsEngine;
using ReelsEngine.Components;
using ReelsEngine.SymbolCalculators.Helpers;
namespace TelmeRia.Slot.Slot.Slot322
{
	public class Slot322IconEnumerator: DefaultIconEnumerator
	{
		private readonly ISlot322SmartFakeReelsConfig _smartFakeReelsConfig;

		public Slot322IconEnumerator(
			int reelCount,
			int lineCount,
			ISlot322SmartFakeReelsConfig smartFakeReelsConfig) : base(reelCount, lineCount)
		{
			_smartFakeReelsConfig = smartFakeReelsConfig;
		}

		public override int GetNext(int reelIndex, uint enumerationIndex)
		{
			return ReplaceIcons(reelIndex, enumerationIndex);
		}


		private int ReplaceIcons(int reelIndex, uint enumerationIndex)
		{
			var iconValue = base.GetNext(reelIndex,enumerationIndex);
			IList<int> iconsReplaceRule;
			// Example: a rule mapping 4 to [4, 9] turns each 4 into 4 or 9 at random; icons with
			// no rule pass through unchanged.
			if (_smartFakeReelsConfig.IconReplaceRules.TryGetValue(iconValue, out iconsReplaceRule))
				iconValue = iconsReplaceRule.RandomElement();

			return iconValue;
		}
	}
}
