/*
 * Holds the message types for the 311 bonus. NewPicksAndMultiplier is an immutable pair of a pick
 * count and a multiplier, which Slot311AfterBonusDataListenerComponent copies into the final
 * puzzle item.
 */
namespace TelmeRia.Slot.Slot.Slot311.Progressive.Bonus
{
    public class Bonus311Events
    {
        public class NewPicksAndMultiplier
        {
            public int Picks { get; }
            public int Multiplier { get; }

            public NewPicksAndMultiplier(int picks, int multiplier)
            {
                Picks = picks;
                Multiplier = multiplier;
            }
        }
    }
}
