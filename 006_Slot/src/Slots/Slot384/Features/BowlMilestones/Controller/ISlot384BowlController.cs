/*
 * Async bowl milestone operations for Slot384: restore, update, bonus progress, emotes, resetting
 * awarded bowls and base-game setup. It also has one synchronous color check, and every async call
 * accepts a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;

namespace TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Controller
{
	public interface ISlot384BowlController
	{
		Task RestoreAsync(CancellationToken token); 
		Task UpdateAsync(CancellationToken token);
		/// <summary>
		/// Takes a milestone model directly, unlike UpdateAsync, which receives only the token.
		/// </summary>
		Task UpdateBonusProgressionAsync(Slot384MilestoneModel milestoneModel, CancellationToken token);
		Task EmoteAsync(CancellationToken token);
		Task ResetAwardedBowlsAsync(CancellationToken token);
		Task InitBonusProgressAsync(CancellationToken token);
		/// <summary>
		/// The only synchronous member. It answers per Slot384BowlColor, a type that also holds the
		/// combined colors and NoColor.
		/// </summary>
		bool ColorAwarded(Slot384BowlColor color);
		Task InitBaseGameBowlsAsync(CancellationToken token);
		/// <summary>
		/// Takes the additional info from a pick bonus response together with the token.
		/// </summary>
		Task AwardOnLastPickAsync(Slot384PickBonusAdditionalInfo additionalInfo, CancellationToken token);
	}
}
