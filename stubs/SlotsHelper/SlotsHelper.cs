// Stands in for the maker's SlotsHelper library (the slots' generated icon ids, game and slot types), which no
// registry serves. Only what the callers name: the icon ids of the 9x3 slot params (slot 322's wilds; the numbers are
// guesses: the regular wild as the other machines' wild 2, the two special wilds the next ids), and the GameType and
// SlotType that slot 322's params alias.
namespace SlotsHelper
{
    public enum GameType
    {
    }

    public enum SlotType
    {
    }
}

namespace SlotsHelper.SlotParams9x3
{
    public static class IconID
    {
        public const int WILD = 2;
        public const int WildGiftWrapped = 3;
        public const int WildDragonBon = 4;
    }
}
