/*
 * Slot parameters for this machine: a regular footer, no footer in mini-games, six scatter icons,
 * and wild icons 2 plus 36 to 40, with Slot148IconEnumerator as the icon enumerator.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot148
{
	public class Slot148SlotParams : DefaultGraphicsSlotParams
	{
		public Slot148SlotParams()
		{
			base.FooterType = FooterType.Regular;
			base.ScatterIcons = new List<IconDescr>
			{
				new IconDescr(1, 1),
				new IconDescr(35, 1),
				new IconDescr(31, 1),
				new IconDescr(32, 1),
				new IconDescr(33, 1),
				new IconDescr(34, 1)
			};
			base.WildIcons = new List<IconDescr>
			{
				new IconDescr(2, 1)
			};
			// Appends ids 36 to 40 from RandomWildIconIds after wild icon 2.
			base.WildIcons.AddRange(Slot148Constants.RandomWildIconIds.Select((int icon) => new IconDescr(icon, 1)));
			base.ShowFooterInMiniGame = false;
		}

		public override IIconEnumerator CreateIconEnumerator()
		{
			return new Slot148IconEnumerator(base.ReelCount, base.LineCount);
		}
	}
}
