using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot290.Character
{
    /// <summary>
    /// Moves the slot 290 character between its base game and respins states, and keeps the last state it was put in.
    /// </summary>
    public class Slot290CharacterStateHolder
    {
        private const string BaseGameIdle1 = "bg_idle_1";
        private const string BaseGameWin = "bg_win_{0}";
        private const string BaseGameMiss = "bg_miss_{0}";
        private const string ReSpinsIdle1 = "rs_idle_1";
        private const string ReSpinWin = "rs_win_{0}";
        private const string ReSpinsAddRowTransition = "rs_row_add_{0}_transition";
        private const string ReSpinsAddRowIdle = "rs_row_add_{0}_idle";

        private readonly Slot290CharacterController _characterController;

        public Slot290CharacterStateHolder(Slot290CharacterController characterController)
        {
            _characterController = characterController;
        }

        public string CurrentState { get; private set; }

        public void ToBaseGameIdle1()
        {
            SetState(BaseGameIdle1);
        }

        public Task ToBaseGameWinAsync(CancellationToken token)
        {
            return SetStateAsync(BaseGameWin, token);
        }

        public Task ToBaseGameMissAsync(CancellationToken token)
        {
            return SetStateAsync(BaseGameMiss, token);
        }

        public void ToReSpinsIdle()
        {
            SetState(ReSpinsIdle1);
        }

        public void ToReSpinWin()
        {
            SetState(ReSpinWin);
        }

        /// <summary>The character opens the rows of the expansion mode, then stays in its idle.</summary>
        public async Task ToReSpinsAddRowStateAsync(int expansionMode, CancellationToken token)
        {
            await SetStateAsync(string.Format(ReSpinsAddRowTransition, expansionMode), token);
            SetState(string.Format(ReSpinsAddRowIdle, expansionMode));
        }

        /// <summary>The character stays in the idle of the rows opened for the game zone (on recovery).</summary>
        public void ToReSpinsAddRowState(int gameZone)
        {
            SetState(string.Format(ReSpinsAddRowIdle, gameZone));
        }

        private void SetState(string state)
        {
            CurrentState = state;
            _characterController.ProcessCharacter(state);
        }

        private Task SetStateAsync(string state, CancellationToken token)
        {
            CurrentState = state;
            return _characterController.ProcessCharacterAsync(state, token);
        }
    }
}
