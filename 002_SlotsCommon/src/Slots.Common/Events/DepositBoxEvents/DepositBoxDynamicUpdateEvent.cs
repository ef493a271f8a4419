/*
 * Immutable event carrying a cap and a balance, both fixed when it is constructed.
 */
using Slots.Common.Controllers;
using Slots.Common.Lobby.Model.Payments;

namespace Slots.Common.Events.DepositBoxEvents
{
    public class DepositBoxDynamicUpdateEvent 
    {
		public double Cap { get; } 

		public double Balance { get; }

		public DepositBoxDynamicUpdateEvent(double cap, double balance)
		{
			Cap = cap;
			Balance = balance;
		}
    }
}
