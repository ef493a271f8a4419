/*
 * Animates big icons of type "StickyWildScatter". For the DTO's position it fetches the holder's
 * sticky control, awaits its win animation and only then switches it to the wild state, so the
 * holder must have an icon at that position.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Components.BigIcon;
using TelmeRia.Slot.Components.BigIcon.Controller;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons;
using TelmeRia.Slot.Slot.Slot311.Scatter.Icon;
namespace TelmeRia.Slot.Slot.Slot311.BigIcon
{
	public class Slot311StickyIconsAnimationController : IBigIconController
	{
		private readonly Slot290IconHolder<Slot311StickyWildControl> _holder;

		public string IconType => "StickyWildScatter";

		public Slot311StickyIconsAnimationController(Slot290IconHolder<Slot311StickyWildControl> holder)
		{
			_holder = holder;
		}

		public async Task ProcessIconAsync(BigIconDto bigIconDto, CancellationToken token)
		{
			Slot311StickyWildControl icon = _holder.GetIcon(bigIconDto.Position);
			await icon.SetWinAsync(token);
			icon.SetWild();
		}
	}
}
