/*
 * Four debug display levels; FullInfo is zero, the default value.
 */
namespace Slots.Common.Utils
{
    public enum DebugDisplayMode
    {
        FullInfo,
        ShortInfo,
        Help,
        NoInfo
    }
}
