/*
 * Minimal payment page data: an int ID, a background URL and a double multiplier.
 */
namespace Slots.Common.Lobby.Model.Payments {
	public interface IPaymentPageBase {
		int PaymentPageId { get; }
		string BackgroundUrl { get; }
	    double TrsMultiplier { get; }
	}
}
