/*
 * Factory whose Create returns an ActionActivator.
 */
namespace Slots.Common.Utils
{
    using Monosyne.Actions;

    public interface IActionActivatorFactory
    {
        ActionActivator Create();
    }
}
