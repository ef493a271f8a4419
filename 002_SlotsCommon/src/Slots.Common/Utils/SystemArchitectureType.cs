/*
 * Architecture labels for 32-bit, 64-bit or unknown; default value is x32.
 */
namespace Slots.Common.Utils
{
    public enum SystemArchitectureType
    {
        x32,
        x64,
        unknown
    }
}
