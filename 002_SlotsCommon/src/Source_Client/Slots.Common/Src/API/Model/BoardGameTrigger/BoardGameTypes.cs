/*
 * Lists board game kinds. Only the last three members carry a Value string; Contest, Blast, Trail
 * and Maze have none.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.BoardGameTrigger
{
  public enum BoardGameTypes
  {
    Contest,
    Blast,
    Trail,
    Maze,
    [Value("MEMORY")]
    MemoryBoardGame,
    [Value("DRAGON_RUN")]
    DragonRun,
    [Value("TREASURE_HUNT")]
    TreasureHunt
  }
}
