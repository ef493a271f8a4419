/*
 * Decorates another big icon calculator so that "AdditionalBigIcon" entries at positions where the
 * holder has a sticky wild are retyped to "StickyWildScatter". That is the IconType reported by
 * the sticky icons animation controller.
 */
using TelmeRia.Slot.Components.BigIcon;
using TelmeRia.Slot.Components.BigIcon.Calculator;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons;
using TelmeRia.Slot.Slot.Slot311.Scatter.Icon;
using System.Collections.Generic;
using System.Linq;
namespace TelmeRia.Slot.Slot.Slot311.BigIcon
{
	public class Slot311StickyIconBigIconCalculatorDecorator : IBigIconCalculator
	{
		private readonly IBigIconCalculator _decoreeCalculator;

		private readonly Slot290IconHolder<Slot311StickyWildControl> _holder;

		public Slot311StickyIconBigIconCalculatorDecorator(IBigIconCalculator decoreeCalculator, Slot290IconHolder<Slot311StickyWildControl> holder)
		{
			_decoreeCalculator = decoreeCalculator;
			_holder = holder;
		}

		public IEnumerable<BigIconDto> GetIcons()
		{
			// Materialised into a list so that the retyped objects are exactly the ones returned,
			// instead of re-enumerating the decoree's sequence.
			List<BigIconDto> list = _decoreeCalculator.GetIcons().ToList();
			foreach (BigIconDto item in from a in list.Where((BigIconDto i) => i.Type == "AdditionalBigIcon")
				where _holder.Exist(a.Position)
				select a)
			{
				item.Type = "StickyWildScatter";
			}
			return list;
		}

		public bool IsBigIcons()
		{
			return _decoreeCalculator.IsBigIcons();
		}
	}
}
