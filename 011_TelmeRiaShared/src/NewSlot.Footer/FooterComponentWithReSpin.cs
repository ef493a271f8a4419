/*
 * Adds re-spin handling on top of the state-machine footer. Re-spin start, recovery and last-spin
 * events set SkipIdle and put the footer in re-spin mode with a busy button, and End undoes both.
 */
using TelmeRia.Core.EventArgs.ReSpins;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Footer
{
	public class FooterComponentWithReSpin : FooterWithGameStateMachine,
		IListener<Start>,
		IListener<Recovery>,
		IListener<Last>,
		IListener<End>,
		IListener<ReSpinInResult>
	{
		public FooterComponentWithReSpin(IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession,
			IFeaturesChecker featuresChecker, Slots.Common.SpinSkin.ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams)
			: base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
		{
		}

		/// <summary>
		/// SkipIdle is set before the await, so idle transitions are held while the awaiter is
		/// pending; the mode switch waits for the awaiter. Last follows the same order.
		/// </summary>
		public async void Handle(Start message)
		{
			SkipIdle = true;
			await message.Awaiter.Task;
			_footer.SetReSpinMode(true);
			_footer.ToBusySpin();
		}

		public void Handle(Recovery message)
		{
			SkipIdle = true;
			_footer.SetReSpinMode(true);
			_footer.ToBusySpin();
		}

		public async void Handle(Last message)
		{
			SkipIdle = true;
			await message.Awaiter.Task;
			_footer.SetReSpinMode(true);
			_footer.ToBusySpin();
		}

		public void Handle(End message)
		{
			_footer.SetReSpinMode(false);
			_footer.ToIdleSpin();
			SkipIdle = false;
		}

		public void Handle(ReSpinInResult message)
		{
			SkipIdle = true;
		}
	}
}
