/*
 * Immutable holder for one blocking action order string, supplied through the constructor.
 */
namespace Slots.Common.BlockingAction
{
    public class BlockingActionOrderConfigDto
    {
        public string BlockingActionOrder { get; }

        public BlockingActionOrderConfigDto(string blockingActionOrder)
        {
            BlockingActionOrder = blockingActionOrder;
        }
    }
}
