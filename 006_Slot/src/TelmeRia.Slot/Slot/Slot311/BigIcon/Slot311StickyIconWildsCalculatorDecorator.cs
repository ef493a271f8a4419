/*
 * Decorates another big icon calculator by swapping each icon's Id through ReplaceIconsTypes; ids
 * without a key stay unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Components.BigIcon;
using TelmeRia.Slot.Components.BigIcon.Calculator;
using TelmeRia.Slot.Slot.Slot311.Config.StackedIcons;
namespace TelmeRia.Slot.Slot.Slot311.BigIcon
{
	public class Slot311StickyIconWildsCalculatorDecorator : IBigIconCalculator
	{
		private readonly Slot311StackedIconsConfig _iconsConfig;

		private readonly IBigIconCalculator _decoreeCalculator;

		public Slot311StickyIconWildsCalculatorDecorator(Slot311StackedIconsConfig iconsConfig, IBigIconCalculator decoreeCalculator)
		{
			_iconsConfig = iconsConfig;
			_decoreeCalculator = decoreeCalculator;
		}

		public IEnumerable<BigIconDto> GetIcons()
		{
			List<BigIconDto> list = _decoreeCalculator.GetIcons().ToList();
			foreach (BigIconDto item in list)
			{
				if (_iconsConfig.ReplaceIconsTypes.ContainsKey(item.Id))
				{
					// One lookup per icon, not chained: if the map holds 3→8 and 8→9, an icon with
					// Id 3 ends up as 8.
					item.Id = _iconsConfig.ReplaceIconsTypes[item.Id];
				}
			}
			return list;
		}

		public bool IsBigIcons()
		{
			return _decoreeCalculator.IsBigIcons();
		}
	}
}
