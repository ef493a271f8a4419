/*
 * Creates fly icons and holders through the slot UI control factory. For icons, the drawable index
 * is passed as the variant that fills the dynamic resource path of IconFlyUiControl.
 */
using TelmeRia.Shared;
using Slots.Common.Machines.Resources;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot286.JackpotProgression
{
	public class Slot286JackpotIconFactory
	{
		private readonly ISlotUiControlFactory _slotUiControlFactory;

		public Slot286JackpotIconFactory(ISlotUiControlFactory slotUiControlFactory)
		{
			_slotUiControlFactory = slotUiControlFactory;
		}

		public async Task<IconFlyUiControl> CreateIconAsync(int icon, CancellationToken token)
		{
			var ui = await _slotUiControlFactory.CreateAndInitializeAsync<IconFlyUiControl>(token, icon);
			// A null control is routed through Utils.ThrowCanceledIfNull, so callers only continue
			// after that check.
			Utils.ThrowCanceledIfNull(ui);
			return ui;
		}

		public async Task<Slot286IconHolderUiControl> CreateHolderAsync(CancellationToken token)
		{
			var ui = await _slotUiControlFactory.CreateAndInitializeAsync<Slot286IconHolderUiControl>(token);
			Utils.ThrowCanceledIfNull(ui);
			return ui;
		}
	}
}
