/*
 * Extends the shared jackpot helper with a one-time store of eligibility bets taken from jackpot
 * update events.
 */
using System.Linq;
using TelmeRia.Slot.Events.Jackpot;
using TelmeRia.Slot.Slot.Slot166.Jackpot;

namespace TelmeRia.Slot.Slot.Slot170.Jackpot
{
    internal class Slot170JackpotHelper : Slot166JackpotHelper
    {
        public Slot170JackpotHelper(int jackpotsCount)
            : base(jackpotsCount, jackpotsCount)
        {
        }

        /// <summary>
        /// Returns true only on the first non-empty list; later lists and empty ones leave the
        /// stored bets unchanged. Values are truncated to long.
        /// </summary>
        public bool TrySetEligibilityData(JackpotUpdateEvent message)
        {
            if (_eligibilityBets.Any() || !message.EligibilityBets.Any())
            {
                return false;
            }

            _eligibilityBets = message.EligibilityBets.Select(i => (long)i).ToArray();
            return true;
        }
    }
}
