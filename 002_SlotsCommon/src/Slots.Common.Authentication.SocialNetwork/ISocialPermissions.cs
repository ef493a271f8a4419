/*
 * Exposes three permission strings for email, friends and publish, and an integer batch limit, all
 * read-only.
 */
namespace Slots.Common.Authentication.SocialNetwork
{
    public interface ISocialPermissions
    {
        string Email { get; }
        string Friends { get; }
        string Publish { get; }
        int LimitForBatch { get; }
    }
}
