/*
 * Holds the rus flag and a long boost multiplier.
 */
namespace Slots.Common.Lobby.Model.Payments {

	public class PaymentAdditionalData
	{
		public bool rus { get; set; }
		public long boostMultiplier { get; set; }
	}
}
