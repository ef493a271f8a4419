/*
 * Puzzle settings: two bonus room ids, the last puzzle id and two popup delays.
 * MiniGameBonusRoomId has no initializer and so stays 0 unless it is set.
 */
namespace TelmeRia.Slot.Slot.Slot311.Config.Puzzle
{
    public class Slot311PuzzleConfig
    {
        public int MiniGameBonusRoomId { get; set; }
        public int FinalBonusRoomId { get; set; } = 24;
        public int LastPuzzleId { get; set; } = 8;
        public int PuzzleUpdateOpenPopupDelay { get; set; } = 1200;
        public int PuzzlePopupOnUpdateCloseDelay { get; set; } = 1000;
    }
}
