/*
 * Nests a message class that carries, in a read-only field, the icon index whose landing has
 * started.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.RandomFeature;

namespace TelmeRia.Slot.Slot.Slot179
{
	public class Slot179Events
	{
		public class LandingStarted
		{
			public readonly IconIndex Icon;

			public LandingStarted(IconIndex icon)
			{
				Icon = icon;
			}
		}
	}
}
