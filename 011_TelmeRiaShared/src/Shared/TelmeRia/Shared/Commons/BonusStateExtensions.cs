using System;
using Slots.Common.API.Model.Machine;

namespace TelmeRia
{
    public static class BonusStateExtensions
    {
        private const string ClosedState = "CLOSED";

        /// <summary>
        /// The state of the bonus game that the server's answer gives: closed when the game is over, restored when
        /// the server restores a game the player left, else open.
        /// </summary>
        public static BonusState GetBonusState(this BonusLevelResponse response)
        {
            if (string.Equals(response.bonusState, ClosedState, StringComparison.OrdinalIgnoreCase))
            {
                return BonusState.Closed;
            }

            if (response.additionalValues != null
                && response.additionalValues.TryGetValue(BonusGameConstants.Restore, out var restored)
                && restored != null && bool.TryParse(restored.ToString(), out var isRestored) && isRestored)
            {
                return BonusState.Restored;
            }

            return BonusState.Open;
        }

        /// <summary>Whether the server's answer is the bonus game's last one (the game is closed).</summary>
        public static bool IsLast(this BonusLevelResponse response)
        {
            return response.GetBonusState() == BonusState.Closed;
        }
    }
}
