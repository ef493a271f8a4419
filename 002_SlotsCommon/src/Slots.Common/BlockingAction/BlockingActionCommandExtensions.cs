/*
 * Returns the Value() string of the command's ordering type, or the Value() of its command type
 * when the ordering type is None.
 */
using Monosyne.Ext;

namespace Slots.Common.BlockingAction
{
    public static class BlockingActionCommandExtensions
    {
        public static string GetOrderingType(this BlockingActionCommand command)
        {
            var strategyType = command.CommandParams.OrderingType != BlockingActionOrderingType.None
                ? command.CommandParams.OrderingType.Value()
                : command.CommandParams.CommandType.Value();

            return strategyType;
        }
    }
}
