/*
 * Empty message type; carries no data, so its type alone signals that the auto-scroll timer
 * finished.
 */
namespace ZALVETIA.Common.UI.Model.VipCenter
{
    public class AutoScrollingTimerFinishedEvent
    {
    }
}
