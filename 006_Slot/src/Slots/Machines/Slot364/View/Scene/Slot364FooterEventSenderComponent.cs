/*
 * Footer event sender that suppresses the win message for spins carrying the communal jackpot
 * feature. Those wins are left to the social jackpot presentation, which sets the footer win
 * itself.
 */
namespace TelmeRia.Slot.Slot.Slot364
{
	using TelmeRia.Core.ReelNetAPI;
	using TelmeRia.Shared.Slot.Events;
	using TelmeRia.Slot.Slot.Slot275.Footer;
	using Slots.Common;

	class Slot364FooterEventSenderComponent : Slot275FooterEventSenderComponent
	{
		private readonly IResponseProvider<SpinResponse> _spinResponse;
		
		public Slot364FooterEventSenderComponent(IResponseProvider<SpinResponse> spinResponse, IEventAggregator eventAggregator)
			: base(eventAggregator)
		{
			_spinResponse = spinResponse;
		}
		protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
		{
			// Checks the provider's current response, not the current parameter passed in.
			if (_spinResponse.Current.IsFeatureExists("COMMUNAL_JACKPOT_FEATURE"))
			{
				return;
			}
			
			base.SendWinMessage(current, previous);
		}
	}
}
