/*
 * A bonus mechanic tied to one bowl color. It is applied asynchronously with the bonus state and
 * UI controllers, and it can be stopped through a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot384.Bonus.Controllers;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.GameMechanics
{
	public interface ISlot384GameMechanic
	{
		Slot384BowlColor Color { get; }
		
		Task ApplyMechanicAsync
		(
			Slot384BonusStateController stateController,
			Slot384BonusUiController uiController,
			CancellationToken token
		);
	}
}
