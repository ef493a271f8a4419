/*
 * Classifies a wheel minigame id by sector lists: 4 is coins, 9 is collectable, and 7 is neither.
 */
namespace TelmeRia.Slot.Slot.Slot134
{
    public static class Slot134Helper
    {
        public static bool IsCoinsMinigame(int minigameId) => Slot134Constants.CoinsPositions.Contains(minigameId);
        public static bool IsCollectableMinigame(int minigameId) => Slot134Constants.FreeSpinsCollectablePositions.Contains(minigameId);
    }
}
