/*
 * Forwards each map sound request to a single sound UI control. That control is created
 * asynchronously in OnInitializeAsync with the current stage's cancellation token and disposed in
 * OnDispose. Every call goes through a null-conditional, so requests made before the control
 * exists are dropped, and the task-returning ones then complete at once.
 */
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot310.Map.Sounds
{
    /// <summary>
    /// The sounds of the slot 310 map: creates the map's sound control when it starts and plays on it what the
    /// character, the prizes and the voice-over do.
    /// </summary>
    public class Slot310MapSoundController : ControllerBase
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IStageHolder _stageHolder;

        /// <summary>
        /// Null until OnInitializeAsync finishes, and it stays null if creation is cancelled or
        /// throws.
        /// </summary>
        private Slot310MapSoundsUiControl _soundsUiControl;

        public Slot310MapSoundController(ISlotUiControlFactory controlFactory, IStageHolder stageHolder)
        {
            _controlFactory = controlFactory;
            _stageHolder = stageHolder;
        }

        protected override async Task OnInitializeAsync()
        {
            _soundsUiControl = await _controlFactory.CreateAndInitializeAsync<Slot310MapSoundsUiControl>(_stageHolder.CurrentStage.StageCancellationToken);
        }

        public void Move(string direction) => _soundsUiControl?.Move(direction);

        public void Default() => _soundsUiControl?.Default();

        public void Idle(int id) => _soundsUiControl?.Idle(id);

        public void Win() => _soundsUiControl?.Win();

        public void WinAfterDig() => _soundsUiControl?.WinAfterDig();

        public void LoseAfterDig() => _soundsUiControl?.LoseAfterDig();

        public void WinNothing(int id) => _soundsUiControl?.WinNothing(id);

        public void LoseOut() => _soundsUiControl?.LoseOut();

        public void LoseReset() => _soundsUiControl?.LoseReset();

        public void OutOfBound(string animation) => _soundsUiControl?.OutOfBound(animation);

        /// <summary>
        /// The ?? gives Task.CompletedTask when the control is missing, so callers can always await
        /// the result.
        /// </summary>
        public Task DigAsync(CancellationToken token) => _soundsUiControl?.DigAsync(token) ?? Task.CompletedTask;

        public void AppearGarbage(int prizeId) => _soundsUiControl?.AppearGarbage(prizeId);

        public void NpcRestore() => _soundsUiControl?.Npc_Restore();

        public Task PostMoveAsync(int id, CancellationToken token) => _soundsUiControl?.PostMoveAsync(id, token) ?? Task.CompletedTask;

        public Task PrizeEffectAsync(CancellationToken token) => _soundsUiControl?.PrizeEffectAsync(token) ?? Task.CompletedTask;

        public Task PrizeTextWinAsync(CancellationToken token) => _soundsUiControl?.PrizeTextWinAsync(token) ?? Task.CompletedTask;

        public Task PrizeCoinsWinAsync(CancellationToken token) => _soundsUiControl?.PrizeCoinsWinAsync(token) ?? Task.CompletedTask;

        /// <summary>
        /// Stopping leaves the control alive; it is released only in OnDispose.
        /// </summary>
        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Disposing before the control was created does nothing.
            _soundsUiControl?.Dispose();
        }
    }
}
