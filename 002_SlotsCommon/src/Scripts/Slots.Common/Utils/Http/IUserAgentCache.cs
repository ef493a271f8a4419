/*
 * Readable and writable storage for a user agent string.
 */
namespace Slots.Common.Utils.Http
{
    public interface IUserAgentCache
    {
        string UserAgent { get; set; }
    }
}
