/*
 * Drives the map character by pairing sound and animation. Each action first calls the matching
 * method on Slot310MapSoundController and then the same-named action on the character view.
 * Movement comes through the base class's MoveActionAsync override, which calls both synchronously
 * and returns a completed task. Most other actions return the view's task so callers can await the
 * animation. WinAsync is the only action that chains a second one: after the win animation it
 * starts idle with id 0.
 */
namespace TelmeRia.Slot.Slot.Slot310.Map.Char
{
    using TelmeRia.Shared.TileMapInfra.Char;
    using TelmeRia.Slot.Slot.Slot310.Map.Sounds;
    using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Character;
    using Monosyne;
    using System.Threading;
    using System.Threading.Tasks;

    public class Slot310CharacterTileMapMovementController : CharacterTileMapMovementControllerBase<Slot310CharacterUiControl>,
                                                             ISlot310CharacterTileMapMovementController
    {
        private readonly Slot310MapSoundController _soundController;

        public Slot310CharacterTileMapMovementController(
            IFramePulse framePulse,
            Slot310MapSoundController soundController)
            : base(framePulse)
        {
            _soundController = soundController;
        }

        protected override Task MoveActionAsync(Slot310CharacterUiControl characterView, string direction, CancellationToken token)
        {
            // Neither call is awaited. The returned task is already complete, so awaiting it does
            // not wait for the move animation.
            _soundController.Move(direction);
            characterView.Move(direction);

            return Task.CompletedTask;
        }

        public async Task WinAsync(Slot310CharacterUiControl characterView, CancellationToken token)
        {
            _soundController.Win();
            await characterView.WinAsync(token);
            // IdleAsync is started without await, so WinAsync finishes when the win animation ends
            // and does not wait for the idle animation.
            IdleAsync(characterView, 0, token);
        }

        public Task WinAfterDigAsync(Slot310CharacterUiControl characterView, CancellationToken token)
        {
            _soundController.WinAfterDig();

            return characterView.WinAfterDigAsync(token);
        }

        public Task DigAsync(Slot310CharacterUiControl characterView, CancellationToken token)
        {
            // The sound controller's DigAsync result is not awaited. Only the view's dig task is
            // returned, so callers wait for the animation alone.
            _soundController.DigAsync(token);

            return characterView.DigAsync(token);
        }

        public Task LoseAfterDigAsync(Slot310CharacterUiControl characterView, CancellationToken token)
        {
            _soundController.LoseAfterDig();

            return characterView.LoseAfterDigAsync(token);
        }

        public Task WinNothingAsync(Slot310CharacterUiControl characterView, int id, CancellationToken token)
        {
            // The same id goes to both the sound and the view, so they select matching variants.
            _soundController.WinNothing(id);

            return characterView.WinNothingAsync(id, token);
        }

        public Task OutOfBoundsAsync(Slot310CharacterUiControl characterView, string direction, CancellationToken token)
        {
            // For direction "Left" the name becomes "Lose_Left", and the same string is passed to
            // both the sound controller and the view.
            var animation = "Lose_" + direction;
            _soundController.OutOfBound(animation);

            return characterView.OutOfBoundAsync(animation, token);
        }

        public Task LoseOutAsync(Slot310CharacterUiControl characterView, CancellationToken token)
        {
            _soundController.LoseOut();

            return characterView.LoseOutAsync(token);
        }

        public Task IdleAsync(Slot310CharacterUiControl characterView, int id, CancellationToken token)
        {
            _soundController.Idle(id);

            return characterView.IdleAsync(id, token);
        }

        public Task LoseResetAsync(Slot310CharacterUiControl characterView, CancellationToken token)
        {
            _soundController.LoseReset();

            return characterView.LoseResetAsync(token);
        }

        /// <summary>
        /// Synchronous reset of sound and view, with no task to await.
        /// </summary>
        public void Default(Slot310CharacterUiControl characterView)
        {
            _soundController.Default();
            characterView.Default();
        }
    }
}
