/*
 * Pet character view exposing its UI control and a sleeping flag. It switches mood asynchronously
 * with cancellation, and shows, hides or checks accessories by integer id.
 */
using ZALVETIA.Common.UI.Model.Pet;
using Slots.Common.Screen;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Pet
{
	public interface IPetCharacter
	{
		UiControl UiControl { get; }
		bool IsSleeping { get; }

		/// <summary>
		/// PetMood is fully qualified from Slots.Common.API.Model.Pet, not taken from the imported
		/// UI pet model namespace.
		/// </summary>
		Task SetMoodStateAsync(
			Slots.Common.API.Model.Pet.PetMood mood,
			CancellationToken cancellationToken);

		void ShowAccessory(int accessoryId);
		void HideAccessory(int accessoryId);
		bool IsAccessoryVisible(int accessoryId);
	}
}
