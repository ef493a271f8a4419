/*
 * Connection kinds; Undefined is 0, the default for unset values.
 */
namespace Slots.Common.Network
{
    public enum NetworkConnection
    {
        Undefined = 0,
        None = 1,
        Metered = 2,
        NonMetered = 3
    }
}
