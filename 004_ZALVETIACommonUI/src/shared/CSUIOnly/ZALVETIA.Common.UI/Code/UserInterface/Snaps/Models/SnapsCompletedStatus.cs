/*
 * Succeeded is 0, so a value that was never set reads as success.
 */
namespace ZALVETIA.Common.UI.UserInterface.Snaps.Models
{
    public enum SnapsCompletedStatus
    {
        Succeeded,
        Canceled,
        Failed
    }
}
