/*
 * A single check that reports whether an email string is acceptable, as a plain bool.
 */
namespace Slots.Common.Helpers
{
    public interface IEmailValidator
    {
        bool IsValid(string email);
    }
}
