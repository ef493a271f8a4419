using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot
{
    /// <summary>
    /// Holds the responses of the game server a slot runs on: the start game response it was started (or
    /// recovered) with, and the last spin response.
    /// </summary>
    public class ResponseWrapper
    {
        public StartGameResponse REStartGameResponse { get; set; }

        public SpinResponse LastResponse { get; set; }

        /// <summary>The game server's result of the last spin (or of the start game), as the machine's own result type.</summary>
        public Slots.Common.API.Model.Machine.SpinResult SpinResult { get; set; }

        public Slots.Common.API.Model.Machine.SpinResult GetSpinResult() => SpinResult;

        /// <summary>The game server's start game answer the slot was started (or recovered) with: its last spin, pay table, features.</summary>
        public Slots.Common.API.Model.Machine.StartGameResponse GameResponse { get; private set; }

        /// <summary>Keeps the server's start game answer and its last spin result.</summary>
        public void ParseResponse(Slots.Common.API.Model.Machine.StartGameResponse response)
        {
            GameResponse = response;
            SpinResult = response?.lastSpinResult;
        }

        /// <summary>The response the reels show now: the last spin's, or before any spin the start game's.</summary>
        public SpinResponse CurrentResponse => LastResponse ?? REStartGameResponse?.SpinResponse;

        /// <summary>Which spins the last result leaves the slot in: re-spins, the first or a further free spin, or ordinary spins.</summary>
        public SpinsState CurrentSpinsState =>
            SpinResult == null ? SpinsState.None
            : SpinResult.reSpinCount > 0 ? SpinsState.ReSpins
            : SpinResult.freeSpins > 0 ? (SpinResult.freeSpins == SpinResult.totalFreeSpins ? SpinsState.StartFreeSpins : SpinsState.FreeSpins)
            : SpinsState.Ordinary;
    }
}
