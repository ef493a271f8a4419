/*
 * A single check that reports whether a name string is acceptable, as a plain bool.
 */
namespace Slots.Common.Helpers
{
    public interface INameValidator
    {
        bool IsValid(string name);
    }
}
