/*
 * Board game kinds tagged with Value strings, with None first as the zero default.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.BoardGameTrigger {
  public enum BoardGameType {
    [Value("NONE")] None,

    [Value("CONTEST")] Contest,

    /// <summary>
    /// Blast carries the string RUSH, so the member name and its string differ here.
    /// </summary>
    [Value("RUSH")] Blast,

    [Value("TRAIL")] Trail,

    [Value("MAZE")] Maze,

    [Value("MEMORY")] Memory,

    [Value("SET_MATCHING")] SetMatching,

    [Value("TRAIL_GAME")] TrailGame,

    [Value("TREASURE_HUNT")] TreasureHunt
  }
}
