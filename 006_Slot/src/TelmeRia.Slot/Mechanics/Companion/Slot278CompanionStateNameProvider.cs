/*
 * Builds the companion state names for one gift level from its number; 10 gives "idle_gift_at_10",
 * "idle_gift_at_10_react_to_reels", "idle_gift_at_10_react_to_trail" and "reaction_gift_at_10".
 */
namespace TelmeRia.Slot.Slot.Slot278.Companion
{

    public class Slot278CompanionStateNameProvider : ISlot278CompanionStateNameProvider
    {
        private readonly int _levelIndex;

        public Slot278CompanionStateNameProvider(int levelIndex)
        {
            _levelIndex = levelIndex;
        }
        
        public string Idle => $"idle_gift_at_{_levelIndex}";
        public string ReactToReels => $"{Idle}_react_to_reels";
        public string ReactToProgress => $"{Idle}_react_to_trail";
        public string ReactToUpgrade => $"reaction_gift_at_{_levelIndex}";
    }
}
