/*
 * Exposes which DynamicConfigSource the loaded dynamic config came from.
 */
namespace Slots.Common.Config
{
    public interface IDynamicConfigController
    {
        DynamicConfigSource ConfigSource { get; }

    }
}
