/*
 * Lists payment transaction states, each paired by Value with its upper snake-case string.
 */
using Monosyne.Ext;

namespace Slots.Common.Lobby.Model.Payments
{
  public enum TransactionStatus
  {
    [Value("CREATED")]
    Created,
    [Value("IN_PROGRESS")]
    InProgress,
    [Value("COMPLETED")]
    Completed,
    [Value("FAILED")]
    Failed
  }
}
