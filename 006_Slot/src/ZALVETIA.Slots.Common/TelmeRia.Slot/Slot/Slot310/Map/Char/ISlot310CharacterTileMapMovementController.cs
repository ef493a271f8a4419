/*
 * Contract for playing the outcomes of a Slot310 character's tile-map movement, with one awaitable
 * method per outcome. Each method acts on the Slot310CharacterUiControl it is given and honours a
 * CancellationToken. No method returns a value, so callers learn only that it finished or was
 * cancelled. The order of the calls is left to the caller.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Character;

namespace TelmeRia.Slot.Slot.Slot310.Map.Char
{
    /// <summary>
    /// Slot310 character tilemap movement.
    /// </summary>
    public interface ISlot310CharacterTileMapMovementController
    {
        Task WinAsync(
            Slot310CharacterUiControl characterView,
            CancellationToken token);

        Task WinAfterDigAsync(
            Slot310CharacterUiControl characterView,
            CancellationToken token);

        Task DigAsync(
            Slot310CharacterUiControl characterView,
            CancellationToken token);

        Task LoseAfterDigAsync(
            Slot310CharacterUiControl characterView,
            CancellationToken token);

        /// <summary>
        /// WinNothingAsync and IdleAsync are the only methods here that also take an int id next to
        /// the character view.
        /// </summary>
        Task WinNothingAsync(
            Slot310CharacterUiControl characterView,
            int id,
            CancellationToken token);

        /// <summary>
        /// The direction arrives as a free-form string, so the implementation decides which values
        /// it accepts.
        /// </summary>
        Task OutOfBoundsAsync(
            Slot310CharacterUiControl characterView,
            string direction,
            CancellationToken token);

        Task LoseOutAsync(
            Slot310CharacterUiControl characterView,
            CancellationToken token);

        Task IdleAsync(
            Slot310CharacterUiControl characterView,
            int id,
            CancellationToken token);

        Task LoseResetAsync(
            Slot310CharacterUiControl characterView,
            CancellationToken token);
    }
}
