/*
 * Start and stop hooks for an item's idle state.
 */
namespace Slots.Common.UI
{
    public interface IIdleStatedItem
    {
        void StartIdleState();

        void StopIdleState();
    }
}
