/*
 * Board game progress states, valued 0 to 5 in declared order.
 */
namespace Slots.Common.API.Model.BoardGameTrigger {
  public enum BoardGameProgressStatus {
    Unknown,
    Started,
    Completed,
    CollectingPrizeForTier,
    NotFinished = 4,
    Finished = 5
  }
}
