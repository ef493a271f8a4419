/*
 * Lists the states of a memory game item: closed, exposed or matched.
 */
namespace Slots.Common.API.Model.BoardMemoryGame
{
  public enum MemoryGameItemStatus
  {
    Closed,
    Exposed,
    Matched
  }
}
