/*
 * Runs bonus mechanics asynchronously, either without a color argument or for one given bowl
 * color. Both calls pass the bonus state and UI controllers through, along with a cancellation
 * token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot384.Bonus.Controllers;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.GameMechanics
{
	public interface ISlot384GameMechanicProcessor
	{
		Task ProcessAsync
		(
			Slot384BonusStateController stateController,
			Slot384BonusUiController slot384BonusUiController,
			CancellationToken token
		);
		
		/// <summary>
		/// The color comes first and has the same Slot384BowlColor type as the Color each
		/// ISlot384GameMechanic exposes.
		/// </summary>
		Task ProcessColorAsync
		(
			Slot384BowlColor color,
			Slot384BonusStateController stateController,
			Slot384BonusUiController uiController,
			CancellationToken token
		);
	}
}
