/*
 * Decides when this slot's GoodFortune animation starts. The base probability check runs first,
 * and only if it passes are the visible reels checked for at least one of the configured icons.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot147;

namespace TelmeRia.Slot.Slot.Slot179.GoodFortune
{
	/// <summary>
	/// Компонент слота, инкапсулирующий логику запуска анимации GoodFortune
	/// </summary>
	internal class Slot179GoodFortuneComponent : Slot147GoodFortuneComponent
	{
		private readonly int[] _icons;

		public Slot179GoodFortuneComponent(int probability, int[] icons) : base(probability, 1)
		{
			_icons = icons;
		}

		protected override bool IsStartGoodFortuneAnimation(SpinResponse current, SpinResponse previous)
		{
			return IsStartByProbability() && current.ViewReels.Any(x => x.Intersect(_icons).Any());
		}
	}
}
